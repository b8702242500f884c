/*
 * Holds the row type that CDNDane fills from cash-desk reports and bank payments, and two lists
 * that write such rows as CSV. Both lists pass one fixed column list to the inherited
 * ZapiszCSVWybraneProp of ListEksportCSV, once with and once without an explicit text encoding.
 */
using System.Text;
using SelroTro.Ogolne;
using System.Xml.Serialization;

namespace SelroTro.ObiektyDanych.EksportComarchOptima.CDN {
    /// <summary>
    /// XmlSerializer writes this list under the type name BANKDOKHERPKLASYKA. The cash-desk list
    /// below differs from it only in that name.
    /// </summary>
    [XmlType(TypeName = "BANKDOKHERPKLASYKA")]
    public class CDNKlasykaXXXXDoKhBank_Pozycje : ListEksportCSV<CDNKlasykaXXXXDoKH_Pozycja> {

        public override void ZapiszCSVWybraneProp() {
            // The names follow the declaration order of CDNKlasykaXXXXDoKH_Pozycja, 18 in all. A
            // new property has to be added here, in the encoding overload and in both overloads of
            // the cash-desk list.
            ZapiszCSVWybraneProp(@"FLAGA, DATA, KWOTA, KWOTAWAL, WALUTA, NRDOK, FPPUSER, FPPIDBAZY, FPPID, FPPLP, TYP, D1, D2,D3,BANKID,KON,KNAZWA,OPIS",false,null,null);
        }

        public void ZapiszCSVWybraneProp(System.Text.Encoding enc) {
            ZapiszCSVWybraneProp(@"FLAGA, DATA, KWOTA, KWOTAWAL, WALUTA, NRDOK, FPPUSER, FPPIDBAZY, FPPID, FPPLP, TYP, D1, D2,D3,BANKID,KON,KNAZWA,OPIS",
                false, null, null, enc);
        }

        public CDNKlasykaXXXXDoKhBank_Pozycje()
        {
        }
    }

    [XmlType(TypeName = "KASADOKHERPKLASYKA")]
    public class CDNKlasykaXXXXDoKhKasa_Pozycje : ListEksportCSV<CDNKlasykaXXXXDoKH_Pozycja> {
        public CDNKlasykaXXXXDoKhKasa_Pozycje()
        {
        }

        public override void ZapiszCSVWybraneProp() {
            ZapiszCSVWybraneProp(@"FLAGA, DATA, KWOTA, KWOTAWAL, WALUTA, NRDOK, FPPUSER, FPPIDBAZY, FPPID, FPPLP, TYP, D1, D2,D3,BANKID,KON,KNAZWA,OPIS",false,null,null);
        }

        public void ZapiszCSVWybraneProp(System.Text.Encoding enc) {
            ZapiszCSVWybraneProp(@"FLAGA, DATA, KWOTA, KWOTAWAL, WALUTA, NRDOK, FPPUSER, FPPIDBAZY, FPPID, FPPLP, TYP, D1, D2,D3,BANKID,KON,KNAZWA,OPIS",
                false, null, null, enc);
        }
    }

    /// <summary>
    /// DATA is a whole-day count from entDate in CDNDane, not a DateTime. CDNDane cuts the text
    /// fields to fixed lengths before storing them, for example NRDOK to 30 and KNAZWA to 40
    /// characters.
    /// </summary>
    public class CDNKlasykaXXXXDoKH_Pozycja
    {
        public CDNKlasykaXXXXDoKH_Pozycja()
        {
        }

        public byte FLAGA {get; set;}
        public long DATA {get; set;}
        public decimal KWOTA {get; set;}
        public decimal KWOTAWAL {get; set;}
        public string WALUTA {get; set;}
        public string NRDOK {get; set;}
        public string FPPUSER {get; set;}
        public long FPPIDBAZY {get; set;}
        public long FPPID {get; set;}
        public short FPPLP {get; set;}
        public short TYP {get; set;}
        public string D1 {get; set;}
        public long D2 {get; set;}
        public string D3 {get; set;}
        public string BANKID {get; set;}
        public string KON {get; set;}
        public string KNAZWA {get; set;}
        public string OPIS {get; set;}
    }
}
