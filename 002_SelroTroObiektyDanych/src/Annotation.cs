/*
 * Holds one annotation record, which is either read from a DataRow or built from separate values,
 * and hands it to ZWSlowniki to be saved as a new record or as an update. The yes/no flags are
 * kept as bool in memory. The row and the save calls use the characters 'T' and 'N' instead, and
 * the *Char properties convert the flags back for ZapiszAdnotacje and EdytujAdnotacje. A customer
 * link is optional: a row without a customer gives KontrId 0 and an empty short name.
 */
using System;
using System.Data;
using System.Diagnostics;

using SelroTro.Zwrotnica;

namespace SelroTro.ObiektyDanych
{
    public class Annotation
    {
        /// <summary>
        /// Record id; only the update path sends it, since ZapiszAdnotacje passes no id at all.
        /// </summary>
        private int m_Adn_id;
        private bool m_aktywna;
        private string m_nazwa;
        private string m_tekst;
        private bool m_naFV;
        private bool m_naWZ;
        private bool m_naFVex;
        private bool m_naFP;
        private int m_nrWaluty;
        private string m_skontoTerminowe;
        private bool m_przedprocesoweWezwanieDoZaplaty;
        private bool m_przypomnienieOZadluzeniu;

        /// <summary>
        /// Hidden from debugger variable windows, as is m_KontrId below.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_KontrSkrot;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int32 m_KontrId;

        /// <summary>
        /// Reads the row by column name, so a column missing from the row's table makes the DataRow
        /// indexer throw an ArgumentException.
        /// </summary>
        public Annotation(DataRow drAdnotacja)
        {
            // Int32.Parse throws on an empty or non-numeric value; for example, a DBNull id turns
            // into "" and fails with a FormatException.
            m_Adn_id = Int32.Parse(drAdnotacja["adn_id"].ToString());
            // Only the exact text "T" gives true; "t", "N" and DBNull (which becomes "") all give
            // false, and the same rule holds for every flag below.
            m_aktywna = (drAdnotacja["aktywna"].ToString() == "T" ? true : false);
            m_nazwa = drAdnotacja["nazwa"].ToString();
            m_tekst = drAdnotacja["tekst"].ToString();
            m_naFV = (drAdnotacja["naFV"].ToString() == "T" ? true : false);
            m_naWZ = (drAdnotacja["naWZ"].ToString() == "T" ? true : false);
            m_naFVex = (drAdnotacja["narFVex"].ToString() == "T" ? true : false);
            m_naFP = (drAdnotacja["naFP"].ToString() == "T" ? true : false);
            SkontoTerminowe = drAdnotacja["skonterm"].ToString();
            // TryParse leaves 0 in m_nrWaluty when parsing fails, for example on "" from DBNull or
            // on "1.5", so a bad currency number does not throw the way a bad id does.
            Int32.TryParse(drAdnotacja["nrWaluty"].ToString(), out this.m_nrWaluty);

            this.PrzedprocesoweWezwanieDoZaplaty = (drAdnotacja["przedp_wezw_zap"].ToString() == "T");
            this.PrzypomnienieOZadluzeniu = (drAdnotacja["przyp_zad"].ToString() == "T");

            // kontr_skrot is read only when kontr_klient holds a value; otherwise the link is
            // cleared to id 0 and an empty short name.
            if (!drAdnotacja.IsNull("kontr_klient"))
            {
                this.m_KontrId = Convert.ToInt32(drAdnotacja["kontr_klient"]);
                this.m_KontrSkrot = drAdnotacja["kontr_skrot"].ToString();
            }
            else
            {
                this.m_KontrId = 0;
                this.m_KontrSkrot = string.Empty;
            }

        }

        /// <summary>
        /// Builds an annotation from plain values; no customer short name is passed, so KontrSkrot
        /// stays null here rather than empty.
        /// </summary>
        public Annotation(int _adn_id,
            bool _aktywna,
            string _nazwa,
            string _tekst,
            bool _naFV,
            bool _naWZ,
            bool _naFVex,
            bool _naFP,
            int _nrWaluty,
            string _skonterm,
            int _kontr_id,
            bool przedprocesoweWezwanie,
            bool przypomnienieOZadluzeniu)
        {
            this.m_Adn_id = _adn_id;
            this.m_aktywna = _aktywna;
            this.m_nazwa = _nazwa;
            this.m_tekst = _tekst;
            this.m_naFV = _naFV;
            this.m_naWZ = _naWZ;
            this.m_naFVex = _naFVex;
            this.m_naFP = _naFP;
            this.m_nrWaluty = _nrWaluty;

            this.m_przedprocesoweWezwanieDoZaplaty = przedprocesoweWezwanie;
            this.m_przypomnienieOZadluzeniu = przypomnienieOZadluzeniu;
            
            SkontoTerminowe = _skonterm;
            this.KontrId = _kontr_id;
        }

        #region "public properties" //------------------------------------------

        public int AnnotationId
        {
            get { return m_Adn_id; }
            set { m_Adn_id = value; }
        }

        public bool Active
        {
            get { return m_aktywna; }
            set { m_aktywna = value; }
        }
        /// <summary>
        /// Maps the flag back to the 'T'/'N' form that the row constructor reads and the save calls
        /// send; the other *Char properties do the same for their own flags.
        /// </summary>
        public char AktywnaChar
        {
            get
            {
                return ((m_aktywna) ? 'T' : 'N');
            }
        }


        public string Name
        {
            get { return m_nazwa; }
            set { m_nazwa = value; }
        }

        public string Tekst
        {
            get { return m_tekst; }
            set { m_tekst = value; }
        }

        public bool OnInvoice
        {
            get { return m_naFV; }
            set { m_naFV = value; }
        }
        public char NaFVChar
        {
            get
            {
                return ((m_naFV) ? 'T' : 'N');
            }
        }

        public bool OnDelivery
        {
            get { return m_naWZ; }
            set { m_naWZ = value; }
        }
        public char NaWZChar
        {
            get
            {
                return ((m_naWZ) ? 'T' : 'N');
            }
        }

        public bool OnExportInvoice
        {
            get { return m_naFVex; }
            set { m_naFVex = value; }
        }
        public char NaFVexChar
        {
            get
            {
                return ((m_naFVex) ? 'T' : 'N');
            }
        }

        public bool OnProforma
        {
            get { return m_naFP; }
            set { m_naFP = value; }
        }
        public char NaFPChar
        {
            get
            {
                return ((m_naFP) ? 'T' : 'N');
            }
        }

        public int NrWaluty
        {
            get { return m_nrWaluty; }
            set { m_nrWaluty = value; }
        }

        public string SkontoTerminowe
        {
            get { return m_skontoTerminowe; }
            set { m_skontoTerminowe = value; }
        }

        public string KontrSkrot
        {
            get { return this.m_KontrSkrot; }
            set { this.m_KontrSkrot = value; }
        }

        public int KontrId
        {
            get { return this.m_KontrId; }
            set { this.m_KontrId = value; }
        }

        public bool PrzedprocesoweWezwanieDoZaplaty
        {
            get { return m_przedprocesoweWezwanieDoZaplaty; }
            set { m_przedprocesoweWezwanieDoZaplaty = value; }
        }

        public char PrzedprocesoweWezwanieDoZaplatyChar
        {
            get
            {
                return ((this.m_przedprocesoweWezwanieDoZaplaty) ? 'T' : 'N');
            }
        }


        public bool PrzypomnienieOZadluzeniu
        {
            get { return m_przypomnienieOZadluzeniu; }
            set { m_przypomnienieOZadluzeniu = value; }
        }

        public char PrzypomnienieOZadluzeniuChar
        {
            get
            {
                return (this.m_przypomnienieOZadluzeniu) ? 'T' : 'N';
            }
        }


        #endregion


        #region "public methods" //------------------------------------------

        /// <summary>
        /// Inserts this annotation through ZWSlowniki with every flag sent as 'T' or 'N' and
        /// without AnnotationId, and returns whatever char ZWSlowniki reports.
        /// </summary>
        public char ZapiszAdnotacje()
        {
            ZWSlowniki ZWSlo = new ZWSlowniki();
            return ZWSlo.ZapiszAdnotacje(this.AktywnaChar, this.m_nazwa, this.m_tekst, this.NaFVChar, this.NaWZChar, this.NaFVexChar, this.NaFPChar, this.m_nrWaluty, this.SkontoTerminowe, this.KontrId, this.PrzedprocesoweWezwanieDoZaplatyChar, this.PrzypomnienieOZadluzeniuChar);
        }

        /// <summary>
        /// Updates the stored record with this object's own values, keyed by AnnotationId and
        /// stamped with the current user's id. The argument is used only for its name.
        /// </summary>
        public char EdytujAdnotacje(Annotation AdnotacjaEdytowana)
        {
            bool wymuszZapisTekstu = false;

            // A differing name sets the flag that forces the text to be written. For example,
            // "Rabat" against "rabat" gives true because string != is ordinal and case-sensitive,
            // while equal names give false.
            if (this.m_nazwa != AdnotacjaEdytowana.m_nazwa) { wymuszZapisTekstu = true; }

            ZWSlowniki ZWSlo = new ZWSlowniki();
            return ZWSlo.AktualizujAdnotacje(this.AktywnaChar, this.m_nazwa, this.m_tekst, this.NaFVChar, this.NaWZChar, this.NaFVexChar, this.NaFPChar, this.m_nrWaluty, wymuszZapisTekstu, this.SkontoTerminowe, this.m_Adn_id, this.KontrId, User.CurrentUser.Uzyt_id, this.PrzedprocesoweWezwanieDoZaplatyChar, this.PrzypomnienieOZadluzeniuChar);
        }

        #endregion

        #region "public enum types" //------------------------------------------

        public enum Tryb
        {
            Nowa,
            Edit
        }

        #endregion
    }
}
