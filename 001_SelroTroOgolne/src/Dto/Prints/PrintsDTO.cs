using System;

namespace SelroTro.Ogolne.Dto.Prints
{
    /// <summary>
    /// One stored print of a document, linking the user, contractor, template and source document.
    /// </summary>
    public class PrintsDTO
    {
        public int Id { get; set; }  // NR id dokumentu print - PK
        public int UserID { get; set; }  // NR id uzytkownika drukującego dokument
        public int ContractorID { get; set; }  // NR id kontrahenta
        public int TemplateID { get; set; } // NR id szablonu
        public int DocumentID { get; set; } // NR id dokumentu sprzedazy/zakupu
        public char DocumentType { get; set; } // Typ dokumentu
        public DateTime CreatedDate { get; set; } // Data utworzenia 
        public string DocumentName { get; set; } // Stworzona nazwa dokumentu do wyswietlenia w systemie
        /// <summary>
        /// Holds the generated text of the printed document.
        /// </summary>
        public string DocumentText { get; set; }
    }
}
