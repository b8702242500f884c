using System.Xml.Serialization;

namespace SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly
{
    /// <summary>
    /// Unlike PozycjaSprzedaz, this class also ignores KOLUMNA_KPR, even though that field is
    /// documented as required. The last written element is ODLICZENIA_VAT.
    /// </summary>
    [XmlType(TypeName = "POZYCJA")]
    public class PozycjaZakup
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor.
        /// </summary>
        public PozycjaZakup()
        {
        }

        /// <summary>
        /// Akronim kategorii grupy pozycji faktury (Tekst[20]) - opcjonalne
        /// </summary>
        [XmlIgnore]
        [XmlElement("KATEGORIA_POS", typeof(XmlCDataSectionDoCSV), Order = 1)]
        public XmlCDataSectionDoCSV KATEGORIA_POS { get; set; }

        /// <summary>
        /// ID kategorii grupy pozycji faktury, wyznaczone na podstawie akronimu kategorii (Tekst[20]) - opcjonalne
        /// Podanie wartości tego parametru automatycznie wypełni KATEGORIA_POS.
        /// </summary>
        [XmlIgnore]
        [XmlElement("KATEGORIA_ID_POS", typeof(XmlCDataSectionDoCSV), Order = 2)]
        public XmlCDataSectionDoCSV KATEGORIA_ID_POS { get; set; }

        /// <summary>
        /// Akronim kategorii grupy pozycji faktury powiązanej (Tekst[20]) - opcjonalne
        /// </summary>
        [XmlElement("KATEGORIA_POS_2", typeof(XmlCDataSectionDoCSV), Order = 3)]
        [XmlIgnore]
        public XmlCDataSectionDoCSV KATEGORIA_POS_2 { get; set; }

        /// <summary>
        /// ID kategorii grupy pozycji faktury powiazanej, wyznaczone na podstawie akronimu kategorii (Tekst[20]) - opcjonalne
        /// Podanie wartości tego parametru automatycznie wypełni KATEGORIA_POS_2.
        /// </summary>
        [XmlElement("KATEGORIA_ID_POS_2", typeof(XmlCDataSectionDoCSV), Order = 4)]
        [XmlIgnore]
        public XmlCDataSectionDoCSV KATEGORIA_ID_POS_2 { get; set; }

        /// <summary>
        /// Stawka VAT [%] - wymagana
        /// </summary>
        [XmlElement("STAWKA_VAT", typeof(decimal), Order = 5)]
        public decimal STAWKA_VAT { get; set; }

        /// <summary>
        /// Status VAT. Wartość dopuszczalna SP. - wymagana
        /// Dopuszczalne wartości:
        /// ZW - zwolniony
        /// E - export
        /// NP - nie podlega
        /// </summary>
        [XmlElement("STATUS_VAT", typeof(string), Order = 6)]
        public string STATUS_VAT { get; set; }

        /// <summary>
        /// Kwota netto w pozycji (Liczba 16) - wymagana
        /// </summary>
        [XmlElement("NETTO", typeof(decimal), Order = 7)]
        public decimal NETTO { get; set; }

        /// <summary>
        /// VAT (Liczba 16) - wymagana (gdy jest STAWKA_VAT - wstawia wartość 0)
        /// </summary>
        [XmlElement("VAT", typeof(decimal), Order = 8)]
        public decimal VAT { get; set; }

        /// <summary>
        /// Kwota netto w pozycji w walucie systemu (Liczba 16) - wymagana
        /// </summary>
        [XmlElement("NETTO_SYS", typeof(decimal), Order = 9)]
        public decimal NETTO_SYS { get; set; }

        /// <summary>
        /// VAT (Liczba) - wymagana (gdy jest STAWKA_VAT - wstawia wartość 0)
        /// </summary>
        [XmlElement("VAT_SYS", typeof(decimal), Order = 10)]
        public decimal VAT_SYS { get; set; }

        /// <summary>
        /// Kwota netto w pozycji dokumentu powiązanego (Liczba 16) - opcjonalne
        /// </summary>
        [XmlElement("NETTO_SYS2", typeof(decimal), Order = 11)]
        public decimal NETTO_SYS2 { get; set; }

        /// <summary>
        /// VAT dokumentu powiązanego (Liczba) - opcjonalne
        /// </summary>
        [XmlElement("VAT_SYS2", typeof(decimal), Order = 12 )]
        public decimal VAT_SYS2 { get; set; }

        /// <summary>
        /// Rodzaj zakupu (tylko dla Ryczałtowców) - opcjonalne
        /// </summary>
        [XmlElement("RODZAJ_ZAKUPU", typeof(string), Order = 13)]
        public string RODZAJ_ZAKUPU { get; set; }

        /// <summary>
        /// Odliczenia VAT dla zakupu (tylko dla Ryczałtowców) - opcjonalne
        /// </summary>
        [XmlElement("ODLICZENIA_VAT", typeof(string), Order = 14)]
        public string ODLICZENIA_VAT { get; set; }

        /// <summary>
        /// Nazwa kolumny KPR (Tekst) - z listy kolumn -wymagane
        /// </summary>
        [XmlIgnore]
        [XmlElement("KOLUMNA_KPR", typeof(XmlCDataSectionDoCSV), Order = 15)]
        public XmlCDataSectionDoCSV KOLUMNA_KPR { get; set; }

        /// <summary>
        /// Pozycja Uwagi do zakupu [Tekst(255)] - opcjonalne
        /// </summary>
        [XmlIgnore]
        [XmlElement("OPIS_POZ", typeof(XmlCDataSectionDoCSV), Order = 16)]
        public XmlCDataSectionDoCSV OPIS_POZ { get; set; }

        /// <summary>
        /// Pozycja Uwagi do sprzedaży [Tekst(255)] - opcjonalne
        /// </summary>
        [XmlIgnore]
        [XmlElement("OPIS_POZ_2", typeof(XmlCDataSectionDoCSV), Order = 17)]
        public XmlCDataSectionDoCSV OPIS_POZ_2 { get; set; }
    }
}
