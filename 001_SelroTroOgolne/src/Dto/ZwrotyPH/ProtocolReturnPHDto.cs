/*
 * Holds a returns protocol and its settlement flag. DocumentPdf is typed object, so readers must
 * cast it themselves.
 */
using System;

namespace SelroTro.Ogolne.Dto.ZwrotyPH
{
    public class ProtocolReturnPHDto
    {
        public int ProtocolId { get; set; }
        public DateTime CreationDate { get; set; }
        public string Barcode { get; set; }
        public int ContractorId { get; set; }
        public object DocumentPdf { get; set; }
        public bool IsSettled { get; set; }
    }
}
