/*
 * Holds a 132-column record and a list that writes such records as CSV, with and without an
 * explicit text encoding. Both overloads of ZapiszCSVWybraneProp pass the same column list to the
 * inherited overloads of ListEksportCSV. The record's properties carry no logic, so any filling,
 * rounding or formatting is up to the code that builds the records. Under XmlSerializer the list
 * takes the type name ERP_Klasyka_VAT_R and each record takes VAT_R.
 */
using System.Text;
using System.Xml.Serialization;
using SelroTro.Ogolne;

namespace SelroTro.ObiektyDanych.EksportComarchOptima.CDN {
    [XmlType(TypeName = "ERP_Klasyka_VAT_R")]
    public class CDNKlasykaVAT_R_Pozycje: ListEksportCSV<CDNKlasykaVAT_R>
    {
        public CDNKlasykaVAT_R_Pozycje()
        {
        }

        public override void ZapiszCSVWybraneProp()
        {
            // The names run in the same order as the properties of CDNKlasykaVAT_R: 60 single
            // columns, then 18 groups of FLAGA_n, STAWKA_n, NETTO_n and VAT_n. IK, DOKUMENT and
            // USER are written in square brackets here, while the properties carry the bare names.
            // The verbatim string spans several lines, so line breaks and spaces sit between some
            // names. How these are handled is left to the base overload.
            ZapiszCSVWybraneProp(@"ID,GRUPA,DATA_TR,DATA_WYST,[IK],[DOKUMENT],KOREKTA_DO,TYP,KOREKTA,ZAKUP,ODLICZENIA,KASA,KON,K_NAZWA1,K_NAZWA2,K_ADRES1,K_KODP,K_MIASTO,NIP,
KONTO,FIN,EXPORT,ID_O,KOD_O,OPIS, NETTO1, NETTO2, NETTO3,NETTO4,NETTO5, VAT3,VAT4,VAT5,ST5,USLUGI,PRODUKCJA,ROZLICZONO,PLATNOSC,TERMIN,BRUTTO,ZAPLATA,ID_FPP,NR_FPP,WARTOSC_Z,CLO,AKCYZA,POD_IMP,
[USER],KAUCJA,NETTO6,NETTO7,VAT6,VAT7,X1,X2,X3,X4,X5,WARTOSC_S,VAT_S,FLAGA_1,STAWKA_1,NETTO_1,VAT_1,FLAGA_2,STAWKA_2,NETTO_2,VAT_2,FLAGA_3,STAWKA_3,NETTO_3,VAT_3,FLAGA_4,STAWKA_4,NETTO_4,VAT_4,
FLAGA_5,STAWKA_5,NETTO_5,VAT_5,FLAGA_6,STAWKA_6,NETTO_6,VAT_6,FLAGA_7,STAWKA_7,NETTO_7,VAT_7,FLAGA_8,STAWKA_8,NETTO_8,VAT_8,FLAGA_9,STAWKA_9,NETTO_9,VAT_9,
FLAGA_10,STAWKA_10,NETTO_10,VAT_10,FLAGA_11,STAWKA_11,NETTO_11,VAT_11,FLAGA_12,STAWKA_12,NETTO_12,VAT_12,FLAGA_13,STAWKA_13,NETTO_13,VAT_13,FLAGA_14,STAWKA_14,NETTO_14,VAT_14,
FLAGA_15,STAWKA_15,NETTO_15,VAT_15,FLAGA_16,STAWKA_16,NETTO_16,VAT_16,FLAGA_17,STAWKA_17,NETTO_17,VAT_17,FLAGA_18,STAWKA_18,NETTO_18,VAT_18",false,null,null);
        }

        public void ZapiszCSVWybraneProp(System.Text.Encoding enc)
        {
            // The list must stay identical to the one in the overload above, because the two
            // overloads differ only in passing enc on.
            ZapiszCSVWybraneProp(@"ID,GRUPA,DATA_TR,DATA_WYST,[IK],[DOKUMENT],KOREKTA_DO,TYP,KOREKTA,ZAKUP,ODLICZENIA,KASA,KON,K_NAZWA1,K_NAZWA2,K_ADRES1,K_KODP,K_MIASTO,NIP,
KONTO,FIN,EXPORT,ID_O,KOD_O,OPIS, NETTO1, NETTO2, NETTO3,NETTO4,NETTO5, VAT3,VAT4,VAT5,ST5,USLUGI,PRODUKCJA,ROZLICZONO,PLATNOSC,TERMIN,BRUTTO,ZAPLATA,ID_FPP,NR_FPP,WARTOSC_Z,CLO,AKCYZA,POD_IMP,
[USER],KAUCJA,NETTO6,NETTO7,VAT6,VAT7,X1,X2,X3,X4,X5,WARTOSC_S,VAT_S,FLAGA_1,STAWKA_1,NETTO_1,VAT_1,FLAGA_2,STAWKA_2,NETTO_2,VAT_2,FLAGA_3,STAWKA_3,NETTO_3,VAT_3,FLAGA_4,STAWKA_4,NETTO_4,VAT_4,
FLAGA_5,STAWKA_5,NETTO_5,VAT_5,FLAGA_6,STAWKA_6,NETTO_6,VAT_6,FLAGA_7,STAWKA_7,NETTO_7,VAT_7,FLAGA_8,STAWKA_8,NETTO_8,VAT_8,FLAGA_9,STAWKA_9,NETTO_9,VAT_9,
FLAGA_10,STAWKA_10,NETTO_10,VAT_10,FLAGA_11,STAWKA_11,NETTO_11,VAT_11,FLAGA_12,STAWKA_12,NETTO_12,VAT_12,FLAGA_13,STAWKA_13,NETTO_13,VAT_13,FLAGA_14,STAWKA_14,NETTO_14,VAT_14,
FLAGA_15,STAWKA_15,NETTO_15,VAT_15,FLAGA_16,STAWKA_16,NETTO_16,VAT_16,FLAGA_17,STAWKA_17,NETTO_17,VAT_17,FLAGA_18,STAWKA_18,NETTO_18,VAT_18",false,null,null,enc);
        }
    }

    /// <summary>
    /// Each instance is one row of the list above. The properties are declared in the same order as
    /// the column names so that the two can be checked side by side.
    /// </summary>
    [XmlType(TypeName = "VAT_R")]
    public class CDNKlasykaVAT_R
    {
        public CDNKlasykaVAT_R() {
        }
        
        /// <summary>
        /// ID, ID_O, ID_FPP and NR_FPP are long, so they hold 64-bit values.
        /// </summary>
        public long ID {get; set;}
        public string GRUPA {get; set;}
        /// <summary>
        /// DATA_TR, DATA_WYST and TERMIN are plain strings, so their date format is whatever the
        /// caller puts in. The day count used by DATA in CDNKlasykaXXXXDoKH_Pozycja is not applied
        /// here.
        /// </summary>
        public string DATA_TR {get; set;}
        public string DATA_WYST {get; set;}
        public string IK {get; set;}
        public string DOKUMENT {get; set;}
        public string KOREKTA_DO {get; set;}
        /// <summary>
        /// TYP through KASA, like FIN, EXPORT, ROZLICZONO and PLATNOSC, are bytes and hold only
        /// values from 0 to 255.
        /// </summary>
        public byte TYP {get; set;}
        public byte KOREKTA {get; set;}
        public byte ZAKUP {get; set;}
        public byte ODLICZENIA {get; set;}
        public byte KASA {get; set;}
        public string KON {get; set;}
        public string K_NAZWA1 {get; set;}
        public string K_NAZWA2 { get; set; }
        public string K_ADRES1 { get; set; }
        public string K_KODP {get; set;}
        public string K_MIASTO {get; set;}
        public string NIP {get; set;}
        public string KONTO {get; set;}
        public byte FIN {get; set;}
        public byte EXPORT {get; set;}
        public long ID_O {get; set;}
        public string KOD_O {get; set;}
        public string OPIS {get; set;}
        /// <summary>
        /// The unnumbered NETTO columns run from 1 to 7, but the matching VAT columns exist only
        /// from 3 to 7. NETTO6, NETTO7, VAT6 and VAT7 are declared further down, after KAUCJA, in
        /// line with the column list.
        /// </summary>
        public decimal NETTO1 {get; set;}
        public decimal NETTO2 {get; set;}
        public decimal NETTO3 {get; set;}
        public decimal NETTO4 {get; set;}
        public decimal NETTO5 {get; set;}
        public decimal VAT3 {get; set;}
        public decimal VAT4 {get; set;}
        public decimal VAT5 {get; set;}
        /// <summary>
        /// ST5 is the only string among the unnumbered amount columns.
        /// </summary>
        public string ST5 {get; set;}
        public decimal USLUGI {get; set;}
        public decimal PRODUKCJA {get; set;}
        public byte ROZLICZONO {get; set;}
        public byte PLATNOSC {get; set;}
        public string TERMIN {get; set;}
        public decimal BRUTTO {get; set;}
        public decimal ZAPLATA {get; set;}
        public long ID_FPP { get; set; }
        public long NR_FPP {get; set;}
        public decimal WARTOSC_Z {get; set;}
        public decimal CLO {get; set;}
        public decimal AKCYZA {get; set;}
        public decimal POD_IMP {get; set;}
        /// <summary>
        /// USER is the property that the column list names as [USER].
        /// </summary>
        public string USER {get; set;}
        public decimal KAUCJA { get; set; }
        public decimal NETTO6 {get; set;}
        public decimal NETTO7 {get; set;}
        public decimal VAT6 {get; set;}
        public decimal VAT7 {get; set;}
        /// <summary>
        /// X1 to X5 are plain decimals with no other use in this file.
        /// </summary>
        public decimal X1 {get; set;}
        public decimal X2 {get; set;}
        public decimal X3 {get; set;}
        public decimal X4 {get; set;}
        public decimal X5 {get; set;}
        /// <summary>
        /// WARTOSC_S and VAT_S close the 60 single columns. The numbered groups start at FLAGA_1.
        /// </summary>
        public decimal WARTOSC_S {get; set;}
        public decimal VAT_S {get; set;}
        /// <summary>
        /// From here there are 18 groups of four properties, FLAGA_n as a byte and STAWKA_n,
        /// NETTO_n and VAT_n as decimals, for n from 1 to 18. A 19th group would need four new
        /// properties and the matching names in both column lists.
        /// </summary>
        public byte FLAGA_1 { get; set; }
        public decimal STAWKA_1 {get; set;}
        public decimal NETTO_1 {get; set;}
        public decimal VAT_1 {get; set;}
        public byte FLAGA_2 { get; set; }
        public decimal STAWKA_2 {get; set;}
        public decimal NETTO_2 {get; set;}
        public decimal VAT_2 {get; set;}
        public byte FLAGA_3 { get; set; }
        public decimal STAWKA_3 {get; set;}
        public decimal NETTO_3 {get; set;}
        public decimal VAT_3 {get; set;}
        public byte FLAGA_4 { get; set; }
        public decimal STAWKA_4 {get; set;}
        public decimal NETTO_4 {get; set;}
        public decimal VAT_4 {get; set;}
        public byte FLAGA_5 { get; set; }
        public decimal STAWKA_5 {get; set;}
        public decimal NETTO_5 {get; set;}
        public decimal VAT_5 {get; set;}
        public byte FLAGA_6 { get; set; }
        public decimal STAWKA_6 {get; set;}
        public decimal NETTO_6 {get; set;}
        public decimal VAT_6 {get; set;}
        public byte FLAGA_7 { get; set; }
        public decimal STAWKA_7 {get; set;}
        public decimal NETTO_7 {get; set;}
        public decimal VAT_7 {get; set;}
        public byte FLAGA_8 { get; set; }
        public decimal STAWKA_8 {get; set;}
        public decimal NETTO_8 {get; set;}
        public decimal VAT_8 {get; set;}
        public byte FLAGA_9 { get; set; }
        public decimal STAWKA_9 {get; set;}
        public decimal NETTO_9 {get; set;}
        public decimal VAT_9 {get; set;}
        public byte FLAGA_10 { get; set; }
        public decimal STAWKA_10 {get; set;}
        public decimal NETTO_10 {get; set;}
        public decimal VAT_10 {get; set;}
        public byte FLAGA_11 { get; set; }
        public decimal STAWKA_11 {get; set;}
        public decimal NETTO_11 {get; set;}
        public decimal VAT_11 {get; set;}
        public byte FLAGA_12 { get; set; }
        public decimal STAWKA_12 {get; set;}
        public decimal NETTO_12 {get; set;}
        public decimal VAT_12 {get; set;}
        public byte FLAGA_13 { get; set; }
        public decimal STAWKA_13 {get; set;}
        public decimal NETTO_13 {get; set;}
        public decimal VAT_13 {get; set;}
        public byte FLAGA_14 { get; set; }
        public decimal STAWKA_14 {get; set;}
        public decimal NETTO_14 {get; set;}
        public decimal VAT_14 {get; set;}
        public byte FLAGA_15 { get; set; }
        public decimal STAWKA_15 {get; set;}
        public decimal NETTO_15 {get; set;}
        public decimal VAT_15 {get; set;}
        public byte FLAGA_16 { get; set; }
        public decimal STAWKA_16 {get; set;}
        public decimal NETTO_16 {get; set;}
        public decimal VAT_16 {get; set;}
        public byte FLAGA_17 { get; set; }
        public decimal STAWKA_17 {get; set;}
        public decimal NETTO_17 {get; set;}
        public decimal VAT_17 {get; set;}
        public byte FLAGA_18 { get; set; }
        public decimal STAWKA_18 {get; set;}
        public decimal NETTO_18 {get; set;}
        public decimal VAT_18 {get; set;}

    }
}
