/*
 * Reservation id with its array of positions. The array reference is stored as given, and the
 * parameterless constructor leaves Pozycje null.
 */
namespace SelroTro.Ogolne.Dto.Magazyn
{
    public class RezerwacjaDto
    {
        public RezerwacjaDto(int id, PozycjaRezerwacjiDto[] pozycje)
        {
            this.Id = id;
            this.Pozycje = pozycje;
        }
        public RezerwacjaDto() { }
        public int Id { get; set; }
        public PozycjaRezerwacjiDto[] Pozycje { get; set; }
    }
}
