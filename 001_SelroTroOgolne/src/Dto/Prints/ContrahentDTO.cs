/*
 * Holds a contractor's identity and contact details as plain settable properties with no checks.
 * Nip, PostCode and Phone are strings, so leading zeros and separators are kept as given.
 */
namespace SelroTro.Ogolne.Dto.Prints
{
    /// <summary>
    /// Klasa przenosi informację o Kontrachencie w ogłoszeniu.
    /// </summary>
    public class ContrahentDTO
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Adress { get; set; }
        public string PostCode { get; set; }
        public string City { get; set; }
        public string Nip { get; set; }
        public string ContrahentCode { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
    }
}
