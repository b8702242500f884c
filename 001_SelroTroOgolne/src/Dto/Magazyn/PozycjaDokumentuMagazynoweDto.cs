/*
 * Defines three shapes of a document line item. The base line holds prefix, index, quantity, net
 * price, discount and name. A reservation line can be filled from a base line but keeps prefix and
 * index together as one NumerCyvedor, and adds reservation quantities and ids. A removed-item line
 * extends the base with ids, VAT, price flags and a derived remaining quantity.
 */
using SelroTro.Ogolne.ValueObjects.Artykuly;

namespace SelroTro.Ogolne.Dto.Magazyn
{
    public class PozycjaDokumentuBaseDto
    {
        public string Prefiks { get; set; }
        public string Indeks { get; set; }
        public decimal Ilosc { get; set; }
        public decimal CenaNetto { get; set; }
        public decimal Rabat { get; set; }
        public string Nazwa { get; set; }
    }

    public class PozycjaRezerwacjiDto
    {
        /// <summary>
        /// Copies the base line and joins Prefiks and Indeks into one NumerCyvedor; the reservation
        /// IDs and amounts stay zero.
        /// </summary>
        public PozycjaRezerwacjiDto(PozycjaDokumentuBaseDto baseDok)
        {
            this.Ilosc = baseDok.Ilosc;
            this.CenaNetto = baseDok.CenaNetto;
            this.Nazwa = baseDok.Nazwa;
            this.NumerCyvedor = new NumerCyvedor(baseDok.Prefiks, baseDok.Indeks);
            this.Rabat = baseDok.Rabat;
        }

        /// <summary>
        /// Leaves every property at its default, so NumerCyvedor is null until it is assigned.
        /// </summary>
        public PozycjaRezerwacjiDto()
        {
        }

        public NumerCyvedor NumerCyvedor { get; set; }
        public decimal Ilosc { get; set; }
        public decimal CenaNetto { get; set; }
        public decimal Rabat { get; set; }
        public string Nazwa { get; set; }
        public decimal IloscZarezerwowana { get; set; }
        public decimal IloscOczekujaca { get; set; }
        public int PozycjaId { get; set; }
        public int PozycjaOczekujacaId { get; set; }
    }

    public class PozycjaUsuwanaDokumentWz : PozycjaDokumentuBaseDto
    {
        public int IdPozycji { get; set; }
        public decimal VatProcent { get; set; }
        public decimal IloscCalkowita { get; set; }
        /// <summary>
        /// Derived on each read, not stored: IloscCalkowita minus the inherited Ilosc. For example,
        /// a total of 10 with Ilosc 3 gives 7. It goes negative when Ilosc exceeds the total.
        /// </summary>
        public decimal IloscPozostala { get { return IloscCalkowita - Ilosc; } }
        public int DokMagId { get; set; }
        public int DokSpId { get; set; }
        public char SztywnaCena { get; set; }
        public char Docelowo { get; set; }
    }
}
