/*
 * Holds the online ordering settings of one supplier: two web-service addresses, flags stored as
 * 'T' or 'N' characters, EDI and commission values, and a CLDostOnLineNumery helper for its
 * numbers. The static methods query ZWZamowienie, mostly for CLOgolne.AktualnieWybranaFilia. They
 * return null when no row comes back, or wrap the first row with the DataRow constructor. Zapisz
 * writes the settings through ZWZamowienie and then the numbers, and UsunDostawceOnline deletes by
 * id.
 */
using System.Data;
using SelroTro.Zwrotnica;
using SelroTro.Ogolne;
using SelroTro.UslugiZewnetrzne;
using System.Diagnostics;

namespace SelroTro.ObiektyDanych
{
    public class CLDostawcaOnLine
    {
        private int dosId;
        public int Dos_id { get { return dosId; } set { dosId = value; } }

        /// <summary>
        /// Each flag is kept in one char field, which both properties of the flag read and write.
        /// </summary>
        private char aktywnyZnak;

        public bool Aktywny
        {
            // True only for an uppercase 'T'; a value assigned to Aktywny is stored as 'T' or 'N'.
            get { return aktywnyZnak == 'T'; }
            set { aktywnyZnak = value ? 'T' : 'N'; }
        }

        public char AktywnyChar
        {
            // Returns the stored character; Zapisz sends this value.
            get { return aktywnyZnak; }
            set { aktywnyZnak = value; }
        }

        private string ws1;

        public string WS1
        {
            get { return ws1; }
            set { ws1 = value; }
        }

        private string ws2;

        public string WS2
        {
            get { return ws2; }
            set { ws2 = value; }
        }

        private char pobierzDokZnak;

        public bool PobierzDok
        {
            get { return pobierzDokZnak == 'T'; }
            set { pobierzDokZnak = value ? 'T' : 'N'; }
        }

        public char PobierzDokChar
        {
            // Same as AktywnyChar: Zapisz sends the stored character.
            get { return pobierzDokZnak; }
            set { pobierzDokZnak = value; }
        }

        /// <summary>
        /// Hidden from the debugger's variable views, like every other field marked this way; it
        /// changes only the debugger display.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string mpf;

        public string MPF
        {
            get { return mpf; }
            set { mpf = value; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string gp;

        public string GP
        {
            get { return gp; }
            set { gp = value; }
        }

        /// <summary>
        /// The "N" default holds until a value is loaded or set; Zapisz sends only the first
        /// character, so the string must not be empty when saving.
        /// </summary>
        private string sprawdzajStanCene = "N";
        public string SprawdzajStanCene
        {
            get { return sprawdzajStanCene; }
            set { sprawdzajStanCene = value; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int kontrId;
        public int KontrId
        {
            get { return kontrId; }
            set { kontrId = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string ediMpRef;
        public string EdiMpRef
        {
            get { return ediMpRef; }
            set { ediMpRef = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string ediStd;
        public string EdiStd
        {
            get { return ediStd; }
            set { ediStd = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string komisCyvedor;

        public string KomisCyvedor
        {
            get { return komisCyvedor; }
            set { komisCyvedor = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string komisFiks;
        public string KomisFiks
        {
            get { return komisFiks; }
            set { komisFiks = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string komisPin;
        public string KomisPin
        {
            get { return komisPin; }
            set { komisPin = value; }
        }
        /// <summary>
        /// NrFiks, NrCyvedor and Pin all read through Numery with its main number id, so they need
        /// Numery, which only the DataRow constructor creates.
        /// </summary>
        public string NrFiks
        {
            get { return Numery.ZwrocFiks(Numery.ZwrocGlownyNumerID()); }
        }
        public string NrCyvedor
        {
            get { return Numery.ZwrocCyvedor(Numery.ZwrocGlownyNumerID()); }
        }
        public string Pin
        {
            get {return Numery.ZwrocPin(Numery.ZwrocGlownyNumerID()); }
        }
        /// <summary>
        /// Public field, null unless the DataRow constructor or a caller sets it; Zapisz skips
        /// saving numbers while it is null.
        /// </summary>
        public CLDostOnLineNumery Numery = null;

        /// <summary>
        /// Konstruktor wykorzystywany do wyświetlania danych online
        /// </summary>
        public CLDostawcaOnLine(DataRow dr)
        {
            // The row combines Dost_ and DostOln_ columns; a null id or flag cell becomes an empty
            // string, which the parse calls reject.
            Dos_id = int.Parse(dr["Dost_id"].ToString());
            // Loading assigns the char side of the flags, which both properties of each flag read.
            AktywnyChar = char.Parse(dr["Dost_Aktywny"].ToString());
            PobierzDokChar = char.Parse(dr["Dost_PobierzDok"].ToString());
            WS1 = dr["DostOln_WS1"].ToString();
            WS2 = dr["DostOln_WS2"].ToString();
            MPF = dr["DostOln_MPF"].ToString();
            GP = dr["DostOln_GP"].ToString();
            KontrId = dr["AktNaz_aktyw_id"].ToInt();
            EdiMpRef = dr["DostOln_EdiMpRef"].ToString();
            EdiStd = dr["DostOln_EdiStd"].ToString();
            KomisFiks = dr["DostOln_KomisFiks"].ToString();
            KomisCyvedor = dr["DostOln_KomisMt"].ToString();
            KomisPin = dr["DostOln_KomisPin"].ToString();
            SprawdzajStanCene = dr["DostOln_SprawdzajStanCene"].ToString();
            // Built from Dos_id, so the numbers belong to the loaded supplier.
            Numery = new CLDostOnLineNumery(Dos_id);
        }

        /// <summary>
        /// Assigns the flags through the bool properties, which store them as 'T' or 'N'.
        /// </summary>
        public CLDostawcaOnLine(int _kontr_id, bool _pobierzDok, string _ws1, string _ws2, bool _aktywny, string ediMpRef
            , string ediStd, string k_fiks, string k_cyvedor, string k_pin)
        {
            // Dos_id, MPF and GP stay unset and Numery stays null; SprawdzajStanCene keeps its "N"
            // default.
            KontrId = _kontr_id;
            PobierzDok = _pobierzDok;
            WS1 = _ws1;
            WS2 = _ws2;
            Aktywny = _aktywny;
            EdiMpRef = ediMpRef;
            EdiStd = ediStd;
            KomisCyvedor = k_cyvedor;
            KomisFiks = k_fiks;
            KomisPin = k_pin;
        }

        /// <summary>
        /// Returns the raw table for the current branch; each caller checks Rows.Count before
        /// reading.
        /// </summary>
        private static DataTable ZwrocDaneDostawcyOnline(int dost_id)
        {
            ZWZamowienie zwZ = new ZWZamowienie();
            return zwZ.ZwrocDaneDostawcyOnline(dost_id, CLOgolne.AktualnieWybranaFilia);
        }

        /// <summary>
        /// Uses no branch argument, unlike ZwrocDostawceMPF; returns null on an empty result, else
        /// wraps only the first row.
        /// </summary>
        public static CLDostawcaOnLine ZwrocDostawceMPFGlownaFilia()
        {
            ZWZamowienie zwZ = new ZWZamowienie();
            DataTable tab = zwZ.ZwrocDostawceMPFGlownaFilia();
            if (tab.Rows.Count == 0)
            {
                return null;
            }
            else
                return new CLDostawcaOnLine(tab.Rows[0]);
        }

        public static CLDostawcaOnLine ZwrocDostawceMPF()
        {
            ZWZamowienie zwZ = new ZWZamowienie();
            // Queries for the current branch, and likewise returns null on an empty result or
            // wraps the first row.
            DataTable tab = zwZ.ZwrocDostawceMPF(CLOgolne.AktualnieWybranaFilia);
            if (tab.Rows.Count == 0)
            {
                return null;
            }
            else
                return new CLDostawcaOnLine(tab.Rows[0]);
        }

        /// <summary>
        /// Zwraca aktywny adres webSerwisu
        /// </summary>
        public string ZwrocAktywnyAdresWS()
        {
            // Leaves the choice between WS1 and WS2 to CLDostawcaMP, passing empty strings for its
            // other three arguments.
            CLDostawcaMP dostMp =  new CLDostawcaMP(WS1, WS2, string.Empty, string.Empty, string.Empty);
            return dostMp.ZwrocAktywnyAdresWS();
        }

        public static CLDostawcaOnLine ZwrocDostawceOnline(int dost_id)
        {
            DataTable dt = ZwrocDaneDostawcyOnline(dost_id);
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            else return new CLDostawcaOnLine(dt.Rows[0]);
        }

        public bool Zapisz()
        {
            ZWZamowienie zwolnienie = new ZWZamowienie();
            // Identifies the supplier by KontrId and the current branch, not by Dos_id; the flags
            // go as their stored characters and SprawdzajStanCene as its first character.
            if (!zwolnienie.ZapiszDostawceOnline(KontrId, WS1, WS2, AktywnyChar, PobierzDokChar, CLOgolne.AktualnieWybranaFilia, 
                EdiMpRef, EdiStd, SprawdzajStanCene[0], KomisFiks, KomisCyvedor, KomisPin))
            {
                return false;
            }
            else
            {
                // Numbers are saved only after the supplier save succeeds and only when Numery
                // exists; the returned true does not reflect the numbers save.
                if(Numery != null) Numery.ZapiszNumery();
                return true;
            }
        }

        public static int UsunDostawceOnline(int dos_id)
        {
            ZWZamowienie zwolnienie = new ZWZamowienie();
            // Returns the data layer's int result unchanged.
            return zwolnienie.UsunDostawceOnline(dos_id);
        }
    }
}
