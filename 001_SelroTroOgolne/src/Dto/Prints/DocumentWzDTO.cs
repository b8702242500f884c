/*
 * Describes a WZ document header for printing, with its receiver and its position lines. Dates,
 * amounts and the barcode are all held as strings, so callers must format them before filling this
 * object. Nothing here parses or checks them.
 */
using System.Collections.Generic;

namespace SelroTro.Ogolne.Dto.Prints
{
    public class DocumentWzDTO
    {
        public int Id { get; set; }
        public string Numer { get; set; }
        public ContrahentDTO Receiver { get; set; }
        public string MagazineNr { get; set; }
        public string Route { get; set; }
        public string PrintStatus { get; set; }
        public string CreatedDate { get; set; }
        public string IssueDate { get; set; }
        public string Symbol { get; set; }
        public string NrFiks { get; set; }
        public string TotalAmount { get; set; }
        public string TotalAmountInWords { get; set; }
        public string Annotation { get; set; }
        public string Comment { get; set; }
        public string AuthorizedPersonSignature { get; set; }
        public string BarCode { get; set; }
        public string PrintWzType { get; set; }
        public string DateGenerated { get; set; }
        /// <summary>
        /// Position rows are DocumentWzPositionDTO objects. Their order in the collection is
        /// whatever the caller supplies; the rows' own Lp values are not used to sort it.
        /// </summary>
        public ICollection<DocumentWzPositionDTO> Positions { get; set; }
    }
}
