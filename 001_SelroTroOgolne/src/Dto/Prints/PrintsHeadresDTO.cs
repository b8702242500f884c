/*
 * Holds the identifiers of a print record: user, contractor, template and document. It also holds
 * a one-character document type, a creation time and a name.
 */
using System;

namespace SelroTro.Ogolne.Dto.Prints
{
    public class PrintsHeadresDTO
    {
        public int Id { get; set; }
        public int UserID { get; set; }
        public int ContractorID { get; set; }
        public int TemplateID { get; set; }
        public int DocumentID { get; set; }
        public char DocumentType { get; set; }
        public DateTime CreatedDate { get; set; }
        public string DocumentName { get; set; }
    }
}
