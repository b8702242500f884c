using System.Text;
using System.Xml.Serialization;

namespace SelroTro.ObiektyDanych.EksportComarchOptima.CDN
{
    /// <summary>
    /// The list is serialized under the type name ERP_Klasyka_Kasa.
    /// </summary>
    [XmlTypeAttribute(TypeName = "ERP_Klasyka_Kasa")]
    public class CDNKlasykaKasaBufPozycje : ListEksportCSV<CDNKlasykaKasaBufPozycja>
    {
        public CDNKlasykaKasaBufPozycje() { }

        /// <summary>
        /// Metoda zapisuje do CSV wybrane propercje z listy wybranych obiektów.
        /// Writes the produktCSVs to CSV.
        /// </summary>
        public override void ZapiszCSVWybraneProp()
        {
            // Both overloads pass DOSImport, false, null and null. The Encoding overload differs
            // only by passing enc through.
            ZapiszCSVWybraneProp(Ogolne.PodstawoweObiekty.DOSImport, false, null, null);
        }
        public void ZapiszCSVWybraneProp(Encoding enc)
        {
            ZapiszCSVWybraneProp(Ogolne.PodstawoweObiekty.DOSImport, false, null, null, enc);
        }
    }
}
