/*
 * Pairs an invoice number with its creation date.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace SelroTro.Ogolne.Dto.Prints
{
    public class InvoiceDTO
    {
        public string InvoicesNr { get; set; }

        /// <summary>
        /// The DisplayFormat attribute affects only how the date is displayed, as four-digit year,
        /// month and day. The stored DateTime keeps its time part.
        /// </summary>
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}")]
        public DateTime InvoicesCreationDate { get; set; }
    }
}
