// Stand-in for the client of the product's data server (SelroTro.Zwrotnica), which can't be had
// here: its members work on one in-memory store (MagazynDanych).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace SelroTro.Zwrotnica
{
    public class ZWSlowniki
    {
        private static readonly CultureInfo inv = CultureInfo.InvariantCulture;

        internal static DataTable Waluty { get { return MagazynDanych.Tabela("Waluty", "Wal_ID:int", "Wal_Aktywna", "Wal_Symbol", "Wal_Panstwo", "Wal_Domyslna"); } }
        internal static DataTable StawkiVat { get { return MagazynDanych.Tabela("StawkiVat", "nr:int", "oznaczenie", "procent:decimal", "domyslna", "nr_mp:int"); } }
        internal static DataTable JednostkiMiary { get { return MagazynDanych.Tabela("JednostkiMiary", "nr:int", "nazwa", "domyslna", "nr_mp:int", "aktywna"); } }
        private static DataTable GrupyRabatowe { get { return MagazynDanych.Tabela("GrupyRabatowe", "nr:int", "nazwa", "prawo_edycji", "min_marza:decimal"); } }
        private static DataTable ProfileRabatowe { get { return MagazynDanych.Tabela("ProfileRabatowe", "nr:int", "nazwa"); } }

        /// <summary>
        /// Rate tables; rodzaj: ZWCeny.RodzajDetaliczny, RodzajExportowy, RodzajSpecjalny, RodzajNBP.
        /// </summary>
        internal static DataTable TabeleKursow { get { return MagazynDanych.Tabela("TabeleKursow", "id:int", "rodzaj:char", "nazwa", "data_obowiazywania:DateTime", "data_publikacji:DateTime"); } }
        internal static DataTable Kursy { get { return MagazynDanych.Tabela("Kursy", "id_tabeli:int", "nr_waluty:int", "kurs:decimal"); } }

        /// <summary>
        /// Annotations (standard texts), with the columns Annotation(DataRow) reads.
        /// </summary>
        internal static DataTable Adnotacje
        {
            get
            {
                return MagazynDanych.Tabela("Adnotacje", "adn_id:int", "aktywna", "nazwa", "tekst", "naFV", "naWZ", "narFVex", "naFP", "skonterm",
                    "nrWaluty:int", "kontr_klient:int", "kontr_skrot", "przedp_wezw_zap", "przyp_zad", "uzyt_id:int");
            }
        }

        #region Waluty, VAT, jednostki, rabaty

        public DataTable ZwrocTabeleWaluty()
        {
            return MagazynDanych.Wybierz(Waluty, r => true);
        }

        /// <summary>
        /// Adds a currency (a default one takes the flag from the others); returns its number.
        /// </summary>
        internal int ZapiszWalute(string symbol, string panstwo, bool aktywna, bool domyslna)
        {
            lock (MagazynDanych.Blokada)
            {
                if (domyslna)
                    foreach (DataRow r in Waluty.Rows)
                        r["Wal_Domyslna"] = "N";
                return Dodaj(Waluty, "Waluty", aktywna ? "T" : "N", symbol, panstwo, domyslna ? "T" : "N");
            }
        }

        /// <summary>
        /// "number|label|percent|default T/N|number in the central base" rows.
        /// </summary>
        public IEnumerable<string> ZwrocSlownikVat()
        {
            lock (MagazynDanych.Blokada)
            {
                return StawkiVat.Rows.Cast<DataRow>().Select(r => r["nr"] + "|" + r["oznaczenie"] + "|" + ((decimal)r["procent"]).ToString("0.##", inv)
                    + "|" + r["domyslna"] + "|" + r["nr_mp"]).ToList();
            }
        }

        internal int ZapiszStawkeVat(string oznaczenie, decimal procent, bool domyslna, int nrMP)
        {
            lock (MagazynDanych.Blokada)
            {
                if (domyslna)
                    foreach (DataRow r in StawkiVat.Rows)
                        r["domyslna"] = "N";
                return Dodaj(StawkiVat, "StawkiVat", oznaczenie, procent, domyslna ? "T" : "N", nrMP);
            }
        }

        /// <summary>
        /// "number|name|default T/N|number in the central base|in use T/N" rows.
        /// </summary>
        public IEnumerable<string> ZwrocSlownikJednostkiMiar()
        {
            lock (MagazynDanych.Blokada)
                return JednostkiMiary.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)).ToList();
        }

        internal int ZapiszJednostkeMiary(string nazwa, bool domyslna, int nrMP, bool aktywna)
        {
            lock (MagazynDanych.Blokada)
            {
                if (domyslna)
                    foreach (DataRow r in JednostkiMiary.Rows)
                        r["domyslna"] = "N";
                return Dodaj(JednostkiMiary, "JednostkiMiary", nazwa, domyslna ? "T" : "N", nrMP, aktywna ? "T" : "N");
            }
        }

        /// <summary>
        /// "number|name||edit right|minimum margin" rows (field 2 is not read).
        /// </summary>
        public IEnumerable<string> ZwrocGrupyRabatowe(int tryb)
        {
            lock (MagazynDanych.Blokada)
            {
                return GrupyRabatowe.Rows.Cast<DataRow>().Select(r => r["nr"] + "|" + r["nazwa"] + "||" + r["prawo_edycji"] + "|"
                    + ((decimal)r["min_marza"]).ToString(inv)).ToList();
            }
        }

        internal int ZapiszGrupeRabatowa(string nazwa, char prawoEdycji, decimal minMarza)
        {
            lock (MagazynDanych.Blokada)
                return Dodaj(GrupyRabatowe, "GrupyRabatowe", nazwa, prawoEdycji.ToString(), minMarza);
        }

        /// <summary>
        /// "number|name" rows.
        /// </summary>
        public string[] ZwrocProfileRabatowe(bool tryb)
        {
            lock (MagazynDanych.Blokada)
                return ProfileRabatowe.Rows.Cast<DataRow>().Select(r => r["nr"] + "|" + r["nazwa"]).ToArray();
        }

        internal int ZapiszProfilRabatowy(string nazwa)
        {
            lock (MagazynDanych.Blokada)
                return Dodaj(ProfileRabatowe, "ProfileRabatowe", nazwa);
        }

        /// <summary>
        /// Multiplier of each prefix, from the prefix definitions.
        /// </summary>
        public Dictionary<string, decimal> ZwrocPrzelicznikPrefiks()
        {
            lock (MagazynDanych.Blokada)
            {
                Dictionary<string, decimal> wynik = new Dictionary<string, decimal>();
                foreach (DataRow r in ZWArtykul.Prefiksy.Rows)
                    if (!r.IsNull("prefiks") && !r.IsNull("przelicznik"))
                        wynik[(string)r["prefiks"]] = (decimal)r["przelicznik"];
                return wynik;
            }
        }

        #endregion

        #region Tabele kursow

        /// <summary>
        /// Makes the rate table, or changes the dates of the one of that kind and number; returns
        /// its id.
        /// </summary>
        public int ZapiszEdytujTabeleKursow(char rodzaj, string numerTabeli, DateTime dataObowiazywania, DateTime dataPublikacji)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow t = TabeleKursow.Rows.Cast<DataRow>().FirstOrDefault(r => (char)r["rodzaj"] == rodzaj && r["nazwa"] as string == numerTabeli);
                if (t == null)
                    return Dodaj(TabeleKursow, "TabeleKursow", rodzaj, numerTabeli, dataObowiazywania, dataPublikacji);
                t["data_obowiazywania"] = dataObowiazywania;
                t["data_publikacji"] = dataPublikacji;
                return (int)t["id"];
            }
        }

        /// <summary>
        /// Sets the currency's rate in the table; false when there is no such table.
        /// </summary>
        public bool EdytujKurs(int idTabeli, int nrWaluty, decimal kurs)
        {
            lock (MagazynDanych.Blokada)
            {
                if (!TabeleKursow.Rows.Cast<DataRow>().Any(r => (int)r["id"] == idTabeli))
                    return false;
                DataRow k = Kursy.Rows.Cast<DataRow>().FirstOrDefault(r => (int)r["id_tabeli"] == idTabeli && (int)r["nr_waluty"] == nrWaluty);
                if (k == null)
                    Kursy.Rows.Add(idTabeli, nrWaluty, kurs);
                else
                    k["kurs"] = kurs;
                return true;
            }
        }

        public bool UsunTabKursow(int idTab)
        {
            lock (MagazynDanych.Blokada)
            {
                ZWArtykul.Usun(Kursy, r => (int)r["id_tabeli"] == idTab);
                int przed = TabeleKursow.Rows.Count;
                ZWArtykul.Usun(TabeleKursow, r => (int)r["id"] == idTab);
                return TabeleKursow.Rows.Count < przed;
            }
        }

        /// <summary>
        /// The rate table's header; "nazwa" is its number.
        /// </summary>
        public DataTable ZwrocNaglowekTabeliKursu(int idTabeli)
        {
            return MagazynDanych.Wybierz(TabeleKursow, r => (int)r["id"] == idTabeli);
        }

        /// <summary>
        /// The value of the document in the default currency, at the document's own rate (its
        /// currency being out of use has no rate table); 0 when there is no such document.
        /// </summary>
        public decimal PrzeliczWartoscDlaNieaktywnejWaluty(decimal wartosc, int dokspId)
        {
            DataTable dok = new ZWDokument().ZaladujNaglowekDokumentu(dokspId, false);
            if (dok.Rows.Count == 0)
                return 0;
            return Math.Round(wartosc * Convert.ToDecimal(dok.Rows[0]["dok_kurs"]), 2, MidpointRounding.AwayFromZero);
        }

        #endregion

        #region Adnotacje

        /// <summary>
        /// 's' = saved.
        /// </summary>
        public char ZapiszAdnotacje(char aktywna, string nazwa, string tekst, char naFV, char naWZ, char naFVex, char naFP, int nrWaluty, string skontoTerminowe,
            int kontrId, char przedprocesoweWezwanie, char przypomnienieOZadluzeniu)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow a = Adnotacje.NewRow();
                a["adn_id"] = MagazynDanych.NastepnyId("Adnotacje");
                UstawAdnotacje(a, aktywna, nazwa, tekst, naFV, naWZ, naFVex, naFP, nrWaluty, skontoTerminowe, kontrId, przedprocesoweWezwanie, przypomnienieOZadluzeniu);
                Adnotacje.Rows.Add(a);
                return 's';
            }
        }

        /// <summary>
        /// 's' = saved, 'b' = no such annotation. The text is always written, so the force flag
        /// changes nothing.
        /// </summary>
        public char AktualizujAdnotacje(char aktywna, string nazwa, string tekst, char naFV, char naWZ, char naFVex, char naFP, int nrWaluty, bool wymuszZapisTekstu,
            string skontoTerminowe, int adnId, int kontrId, int uzytId, char przedprocesoweWezwanie, char przypomnienieOZadluzeniu)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow a = Adnotacje.Rows.Cast<DataRow>().FirstOrDefault(r => (int)r["adn_id"] == adnId);
                if (a == null)
                    return 'b';
                UstawAdnotacje(a, aktywna, nazwa, tekst, naFV, naWZ, naFVex, naFP, nrWaluty, skontoTerminowe, kontrId, przedprocesoweWezwanie, przypomnienieOZadluzeniu);
                a["uzyt_id"] = uzytId;
                return 's';
            }
        }

        private static void UstawAdnotacje(DataRow a, char aktywna, string nazwa, string tekst, char naFV, char naWZ, char naFVex, char naFP, int nrWaluty,
            string skontoTerminowe, int kontrId, char przedprocesoweWezwanie, char przypomnienieOZadluzeniu)
        {
            a["aktywna"] = aktywna.ToString();
            a["nazwa"] = nazwa;
            a["tekst"] = tekst;
            a["naFV"] = naFV.ToString();
            a["naWZ"] = naWZ.ToString();
            a["narFVex"] = naFVex.ToString();
            a["naFP"] = naFP.ToString();
            a["nrWaluty"] = nrWaluty;
            a["skonterm"] = skontoTerminowe;
            a["kontr_klient"] = kontrId == 0 ? (object)DBNull.Value : kontrId;
            a["przedp_wezw_zap"] = przedprocesoweWezwanie.ToString();
            a["przyp_zad"] = przypomnienieOZadluzeniu.ToString();
        }

        #endregion

        /// <summary>
        /// Adds a row: the table's next id, then the values for the following columns; returns the id.
        /// </summary>
        private static int Dodaj(DataTable tabela, string nazwa, params object[] wartosci)
        {
            int id = MagazynDanych.NastepnyId(nazwa);
            tabela.Rows.Add(new object[] { id }.Concat(wartosci).ToArray());
            return id;
        }
    }
}
