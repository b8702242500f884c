/*
 * Describes a stored HTML print template. Its document type is kept in one char field that can be
 * read either as the raw char or as Consts.DocumentType.
 */
using System;

namespace SelroTro.Ogolne.Dto.Prints
{
    public class PrintTemplateDTO
    {
        public int Id                           { get; set; }
        public DateTime EntryDate               { get; set; }
        public string TemplateName              { get; set; }
        public string HtmlTemplateContent       { get; set; }
        public string Config                    { get; set; }
        private char _documentType;
        public char DocumentType
        {
            get { return _documentType; }
            set { _documentType = value; }
        }
        /// <summary>
        /// Casts to char and back over the same _documentType, so setting either view changes the
        /// other.
        /// </summary>
        public Consts.DocumentType DocumentTypeEnum
        {
            get { return (Consts.DocumentType)_documentType; }
            set { _documentType = (char)value; }
        }
    }
}
