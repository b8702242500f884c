/*
 * Wraps text in an XML CDATA node that can also write itself as one CSV field through
 * ICSVEksportowalny, taking the separator, delimiter, character filter and length limit from
 * CSVKonfiguracja.
 */
namespace SelroTro.ObiektyDanych.EksportComarchOptima
{
    using System.Collections.Generic;
    using System.Text;
    using System.Xml;

    public class XmlCDataSectionDoCSV : XmlCDataSection, ICSVEksportowalny
    {
        public XmlCDataSectionDoCSV(string data, XmlDocument doc)
            : base(data, doc)
        {
        }
        public XmlCDataSectionDoCSV(): base(string.Empty, new XmlDocument())
        {
        }
        public XmlCDataSectionDoCSV(string data)
            : base(data, new XmlDocument())
        {
        }

        public void DopiszDoCSV(ref StringBuilder linia, System.Type parentType, object parentData)
        {
            // A null InnerText becomes empty, so the field still emits its separator and later
            // columns stay aligned.
            string dane = InnerText ?? string.Empty;
            CSVKonfiguracja.FiltrujNiedozwoloneZnaki(ref dane);
            CSVKonfiguracja.OgraniczTekst(ref dane, GetType());
            dane += CSVKonfiguracja.Separator.ToString();
            linia.Append(dane);
        }

        public string DajNaglowek(KeyValuePair<string, bool> pole, ref StringBuilder linia)
        {
            // The header wraps the key in the delimiter, while DopiszDoCSV writes the value
            // without it.
            var naglowek = CSVKonfiguracja.Ogranicznik.ToString() + pole.Key + CSVKonfiguracja.Ogranicznik.ToString() + CSVKonfiguracja.Separator.ToString();
            return naglowek;
        }

        public override string ToString()
        {
            string tekst = InnerText;
            return tekst;
        }
    }
}
