using System.Drawing;

namespace SelroTro.Ogolne.Dto.Dokument
{
    /// <summary>
    /// Dane troszkę podmienione lub dodatkowe potrzebne do wydruku dokumentów 
    /// </summary>
    public class WydrukDataDto
    {
        /// <summary>
        /// Contractor data substituted for printing.
        /// </summary>
        public string SkrotKontrahenta { get; set; }
        public string NazwaKontrahenta { get; set; }
        public string Miejscowosc { get; set; }
        public string Ulica_nr { get; set; }
        public string Kod { get; set; }
        public string Trasa { get; set; }
        /// <summary>
        /// Logo image printed on the document.
        /// </summary>
        public Image Logo { get; set; }
    }
}
