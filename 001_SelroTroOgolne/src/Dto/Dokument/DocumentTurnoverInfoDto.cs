/*
 * Flat row for one document entry in a turnover listing. It carries the contractor abbreviation,
 * the entry's quantity and its purchase and unit net prices, plus the document's number,
 * one-character type, issue date and supplier invoice number.
 */
using System;
using System.Dynamic;

namespace SelroTro.Ogolne.Dto.Dokument
{
    public class DocumentTurnoverInfoDto
    {
        public string ContractorAbbreviation { get; set; }
        public decimal EntryPurchasePrice { get; set; }
        public decimal EntryQuantity { get; set; }
        public decimal EntryUnitNetPrice { get; set; }
        public int EntryId { get; set; }
        public string DocumentNumber { get; set; }
        public char DocumentType { get; set; }
        public DateTime DocumentIssueDate { get; set; }
        public string DocumentSupplierInvoiceNumber { get; set; }
    }
}
