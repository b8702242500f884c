/*
 * Maps the POZYCJA_KD XML type; XmlSerializer writes each public field as a child element with the
 * same name. Inline comments split the fields into category, amount, account, currency,
 * description and second-category groups. Decimal fields are always written, as 0 when unset,
 * while string fields left null are omitted.
 */
using System.Xml.Serialization;

namespace SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly
{
    [XmlType(TypeName = "POZYCJA_KD")]
    public class PozycjaKd
    {
        //Kategoria - wymagane
        [XmlElement("KATEGORIA_KD")]
        public string KATEGORIA_KD;
        [XmlElement("KATEGORIA_ID_KD")]
        public string KATEGORIA_ID_KD;

        //Kwota - wymagane
        [XmlElement("KWOTA_KD")]
        public decimal KWOTA_KD;
        /// <summary>
        /// Paired with KWOTA_KD, and likewise always written, even when only one of the two is
        /// filled.
        /// </summary>
        [XmlElement("KWOTA_KD_SYS")]
        public decimal KWOTA_KD_SYS;

        //Konta
        [XmlElement("KONTO_WN")]
        public string KONTO_WN;
        [XmlElement("KONTO_MA")]
        public string KONTO_MA;

        //Waluta
        [XmlElement("WALUTA_KD")]
        public string WALUTA_KD;
        [XmlElement("KURS_NUMER_KD")]
        public string KURS_NUMER_KD;
        [XmlElement("NOTOWANIE_WALUTY_ILE_KD")]
        public decimal NOTOWANIE_WALUTY_ILE_KD;
        [XmlElement("NOTOWANIE_WALUTY_ZA_ILE_KD")]
        public string NOTOWANIE_WALUTY_ZA_ILE_KD;
        [XmlElement("DATA_KURSU_KD")]
        public string DATA_KURSU_KD;

        //Dodatkowy opis
        [XmlElement("OPIS_KD")]
        public string OPIS_KD;

        //Kategoria dodatkowa
        [XmlElement("KATEGORIA_KD_2")]
        public string KATEGORIA_KD_2;
        /// <summary>
        /// Pairs with KATEGORIA_KD_2 just as KATEGORIA_ID_KD pairs with KATEGORIA_KD.
        /// </summary>
        [XmlElement("KATEGORIA_ID_KD_2")]
        public string KATEGORIA_ID_KD_2;
        [XmlElement("OPIS_KD_2")]
        public string OPIS_KD_2;
    }
}
