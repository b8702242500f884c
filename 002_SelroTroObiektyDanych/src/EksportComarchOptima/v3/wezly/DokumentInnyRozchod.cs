/*
 * Describes one other-issue document for XmlSerializer as a DOKUMENT_INNY_ROZCHOD element with
 * children in Order 1 to 35. In order, these are: identifiers and dates, the counterparty's names,
 * tax number and address, a description, totals and currency data, two flag strings, and last the
 * nested POZYCJE list of PozycjaInnyRozchod lines. The three decimal members are value types, so
 * they are always written, as 0 when never set. A null reference member is left out.
 */
using System.Xml.Serialization;

namespace SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly
{
    /// <summary>
    /// An other-issue document with its lines (POZYCJE).
    /// </summary>
    [XmlType(TypeName = "DOKUMENT_INNY_ROZCHOD")]
    public class DokumentInnyRozchod
    {
        [XmlElement("ID_ZRODLA", typeof(XmlCDataSectionDoCSV), Order = 1)]
        public XmlCDataSectionDoCSV ID_ZRODLA { get; set; }

        [XmlElement("SYMBOL_DOKUMENTU", typeof(XmlCDataSectionDoCSV), Order = 2)]
        public XmlCDataSectionDoCSV SYMBOL_DOKUMENTU { get; set; }

        /// <summary>
        /// The dates are typed XmlCDataSectionDoCSV rather than DateTime, so XmlSerializer applies
        /// no date format of its own to them.
        /// </summary>
        [XmlElement("DATA_WYSTAWIENIA", typeof(XmlCDataSectionDoCSV), Order = 3)]
        public XmlCDataSectionDoCSV DATA_WYSTAWIENIA { get; set; }

        [XmlElement("DATA_OPERACJI", typeof(XmlCDataSectionDoCSV), Order = 4)]
        public XmlCDataSectionDoCSV DATA_OPERACJI { get; set; }

        [XmlElement("DATA_WPLYWU", typeof(XmlCDataSectionDoCSV), Order = 5)]
        public XmlCDataSectionDoCSV DATA_WPLYWU { get; set; }

        [XmlElement("NUMER", typeof(XmlCDataSectionDoCSV), Order = 6)]
        public XmlCDataSectionDoCSV NUMER { get; set; }

        [XmlElement("REJESTR", typeof(XmlCDataSectionDoCSV), Order = 7)]
        public XmlCDataSectionDoCSV REJESTR { get; set; }

        /// <summary>
        /// TYP_PODMIOTU is a plain string, unlike the counterparty fields around it, which are
        /// XmlCDataSectionDoCSV.
        /// </summary>
        [XmlElement("TYP_PODMIOTU", typeof(string), Order = 8)]
        public string TYP_PODMIOTU { get; set; }

        [XmlElement("PODMIOT", typeof(XmlCDataSectionDoCSV), Order = 9)]
        public XmlCDataSectionDoCSV PODMIOT { get; set; }

        [XmlElement("PODMIOT_ID", typeof(XmlCDataSectionDoCSV), Order = 10)]
        public XmlCDataSectionDoCSV PODMIOT_ID { get; set; }

        [XmlElement("NAZWA1", typeof(XmlCDataSectionDoCSV), Order = 11)]
        public XmlCDataSectionDoCSV NAZWA1 { get; set; }

        [XmlElement("NAZWA2", typeof(XmlCDataSectionDoCSV), Order = 12)]
        public XmlCDataSectionDoCSV NAZWA2 { get; set; }

        [XmlElement("NAZWA3", typeof(XmlCDataSectionDoCSV), Order = 13)]
        public XmlCDataSectionDoCSV NAZWA3 { get; set; }

        /// <summary>
        /// The counterparty's tax and address fields repeat the Adres elements, from NIP_KRAJ and
        /// NIP through KRAJ to POCZTA, inline rather than as a nested ADRES. An Adres object
        /// therefore cannot be assigned here as a whole.
        /// </summary>
        [XmlElement("NIP_KRAJ", typeof(XmlCDataSectionDoCSV), Order = 14)]
        public XmlCDataSectionDoCSV NIP_KRAJ { get; set; }

        [XmlElement("NIP", typeof(XmlCDataSectionDoCSV), Order = 15)]
        public XmlCDataSectionDoCSV NIP { get; set; }

        [XmlElement("KRAJ", typeof(XmlCDataSectionDoCSV), Order = 16)]
        public XmlCDataSectionDoCSV KRAJ { get; set; }

        [XmlElement("WOJEWODZTWO", typeof(XmlCDataSectionDoCSV), Order = 17)]
        public XmlCDataSectionDoCSV WOJEWODZTWO { get; set; }

        [XmlElement("POWIAT", typeof(XmlCDataSectionDoCSV), Order = 18)]
        public XmlCDataSectionDoCSV POWIAT { get; set; }

        [XmlElement("GMINA", typeof(XmlCDataSectionDoCSV), Order = 19)]
        public XmlCDataSectionDoCSV GMINA { get; set; }

        [XmlElement("ULICA", typeof(XmlCDataSectionDoCSV), Order = 20)]
        public XmlCDataSectionDoCSV ULICA { get; set; }

        [XmlElement("NR_DOMU", typeof(XmlCDataSectionDoCSV), Order = 21)]
        public XmlCDataSectionDoCSV NR_DOMU { get; set; }

        [XmlElement("NR_LOKALU", typeof(XmlCDataSectionDoCSV), Order = 22)]
        public XmlCDataSectionDoCSV NR_LOKALU { get; set; }

        [XmlElement("MIASTO", typeof(XmlCDataSectionDoCSV), Order = 23)]
        public XmlCDataSectionDoCSV MIASTO { get; set; }

        [XmlElement("KOD_POCZTOWY", typeof(XmlCDataSectionDoCSV), Order = 24)]
        public XmlCDataSectionDoCSV KOD_POCZTOWY { get; set; }

        [XmlElement("POCZTA", typeof(XmlCDataSectionDoCSV), Order = 25)]
        public XmlCDataSectionDoCSV POCZTA { get; set; }

        [XmlElement("OPIS", typeof(XmlCDataSectionDoCSV), Order = 26)]
        public XmlCDataSectionDoCSV OPIS { get; set; }

        /// <summary>
        /// XmlSerializer writes decimals independently of culture, with a dot as the separator, so
        /// 1234.5 stays 1234.5 whatever the Windows locale. KWOTA_RAZEM_PLN is a separate value and
        /// is not computed here from KWOTA_RAZEM and the rate.
        /// </summary>
        [XmlElement("KWOTA_RAZEM", typeof(decimal), Order = 27)]
        public decimal KWOTA_RAZEM { get; set; }

        [XmlElement("KWOTA_RAZEM_PLN", typeof(decimal), Order = 28)]
        public decimal KWOTA_RAZEM_PLN { get; set; }

        [XmlElement("WALUTA", typeof(XmlCDataSectionDoCSV), Order = 29)]
        public XmlCDataSectionDoCSV WALUTA { get; set; }

        /// <summary>
        /// KURS_WALUTY is text while NOTOWANIE_WALUTY_ILE is a decimal. The rate therefore keeps
        /// whatever form the caller gives it, and only the quote count goes through decimal
        /// formatting.
        /// </summary>
        [XmlElement("KURS_WALUTY", typeof(XmlCDataSectionDoCSV), Order = 30)]
        public XmlCDataSectionDoCSV KURS_WALUTY { get; set; }

        [XmlElement("NOTOWANIE_WALUTY_ILE", typeof(decimal), Order = 31)]
        public decimal NOTOWANIE_WALUTY_ILE { get; set; }

        [XmlElement("DATA_KURSU", typeof(XmlCDataSectionDoCSV), Order = 32)]
        public XmlCDataSectionDoCSV DATA_KURSU { get; set; }

        /// <summary>
        /// KONTROLA_SUMY and GENERACJA_PLATNOSCI are plain strings, and nothing here limits which
        /// values they hold.
        /// </summary>
        [XmlElement("KONTROLA_SUMY", typeof(string), Order = 33)]
        public string KONTROLA_SUMY { get; set; }

        [XmlElement("GENERACJA_PLATNOSCI", typeof(string), Order = 34)]
        public string GENERACJA_PLATNOSCI { get; set; }

        /// <summary>
        /// POZYCJE has the last Order, so the lines follow every header field. When it is null, no
        /// POZYCJE element is written.
        /// </summary>
        [XmlElement("POZYCJE", typeof(ListEksportCSV<PozycjaInnyRozchod>), Order = 35)]
        public ListEksportCSV<PozycjaInnyRozchod> POZYCJE { get; set; }
    }
}
