/*
 * Wraps the header of a sales-type document, which is read from a DataRow, and runs the database
 * operations that create, issue, correct, return and cancel such documents. WypelnijPolaWsMask
 * parses the columns this class adds on top of CLDokumentBase, and ZwrocSlownikPoleWartosc writes
 * the same fields back as column/value strings. The static factories load a header row through
 * ZWDokument or create a preparation through ZWSprzedaz, and then build an instance from the row.
 * The issuing methods check permissions and the cash register first, call the ZW layer, and then
 * reload this instance with PrzeladujDokument so that Netto, Kurs, Vat and Numer come from the
 * saved document. Only after that reload do they write KP or KW cash documents and payments, and
 * only for payment methods flagged in SposobPlatnosci. Documents of kind KI use
 * korekta_zbiorcza_id as their id and skip most of the extra columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using SelroTro.Ogolne;
using SelroTro.Zwrotnica;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Every issuing method switches the instance to the id that the database returns and re-reads
    /// it. After a call, the object therefore describes the issued document rather than the
    /// preparation it started from.
    /// </summary>
    public class CLDokumentSp : CLDokumentBase
    {
        #region Właściwości
        #region Pola
        /// <summary>
        /// Set to 0 when the column is null. It is passed with DokId to the correction-check and
        /// correction-delete calls.
        /// </summary>
        int idPowiazanego;
        /// <summary>
        /// Set to -1 when the column is null. Every lookup in
        /// SposobPlatnosci.ZwrocSposobPlatnosci() in this class is guarded by a test that this is
        /// greater than 0.
        /// </summary>
        int nrSposobuPlatnosci;
        /// <summary>
        /// Set to DateTime.MinValue when the column is null, and serialised as that value's string.
        /// </summary>
        DateTime terminPlatnosci;
        /// <summary>
        /// Read from the column "zfiskalizowano" (spelled differently from the field).
        /// DefiskalizujDokument sets it to "N".
        /// </summary>
        string zafiskalizowany;
        string elektroniczny;
        /// <summary>
        /// Set to -1 when the column is null.
        /// </summary>
        int nrFaktora;
        private string nrFaktDostawcy;
        /// <summary>
        /// Set to -1 when the column is null, and only for kinds other than KI.
        /// </summary>
        int tytulKorektyId;
        decimal wartoscFakturyDost;
        DateTime dataTransakcji;
        /// <summary>
        /// Set to "N" when the column is null.
        /// </summary>
        string pomijanyRotacja;
        /// <summary>
        /// Only ever set to true, from bit 2 of _znacznik. A reload whose row has the bit cleared
        /// leaves an earlier true in place. AnulujDokument passes this value on.
        /// </summary>
        private bool fakturaParagonowa;
        /// <summary>
        /// Only ever set to true, from bit 1 of _znacznik, with the same carry-over on reload as
        /// FakturaParagonowa.
        /// </summary>
        private bool maKorekty;

        /// <summary>
        /// Filled from nr_korygowanej for kinds other than KI. A null column gives an empty string.
        /// </summary>
        private string nrKorygowanej;

        private bool maBraki;

        #endregion

        #region String

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string miesiacVat;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string tytulKorekty;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string pochodzenieKorekty;
        /// <summary>
        /// Holds "T" or "N", derived from bit 64 of _znacznik, and is written back under the key
        /// skonto_ter_kw.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string skontoTerminowe;

        public string MiesiacVAT
        {
            get { return miesiacVat; }
            set { miesiacVat = value; }
        }

        public string TytulKorekty
        {
            get { return tytulKorekty; }
            set { tytulKorekty = value; }
        }

        public string PochodzenieKorekty
        {
            get { return pochodzenieKorekty; }
            set { pochodzenieKorekty = value; }
        }

        public string SkontoTerminowe
        {
            get
            {
                return skontoTerminowe;
            }
            set
            {
                skontoTerminowe = value;
            }
        }

        #endregion

        /// <summary>
        /// For kinds other than KI this comes from korekta_zbiorcza_id, or 0 when that is null. For
        /// KI the same column becomes the document id instead and this field is not filled.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int zbiorczaId;

        public int ZbiorczaId
        {
            get { return zbiorczaId; }
            set { zbiorczaId = value; }
        }
        
        /// <summary>
        /// Loaded only for FV and PAR. While it is null, WystawDokumentSp books the whole amount on
        /// NrSposobuPlatnosci; when it is set, the amount is split between the two methods.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private ClDokumentDodSpPlatnosci dodatkowySposobPlatnosci;

        #region Atrybuty
        /// <summary>
        /// Nr korygowanej faktury
        /// </summary>
        public string NrKorygowanej
        {
            set { nrKorygowanej = value; }
            get { return nrKorygowanej; }
        }
        /// <summary>
        /// Znacznik - faktura paragonowa
        /// </summary>
        public bool FakturaParagonowa
        {
            set { fakturaParagonowa = value; }
            get { return fakturaParagonowa; }
        }
        /// <summary>
        /// Znacznik - ma korekty
        /// </summary>
        public bool MaKorekty
        {
            set { maKorekty = value; }
            get { return maKorekty; }
        }

        public bool MaBraki
        {
            set { maBraki = value; }
            get { return maBraki; }
        }

        /// <summary>
        /// id powiązanego dokumentu (np. dla WS id wz powiązanego dla korekty)
        /// </summary>
        public int IdPowiazanego
        {
            set { idPowiazanego = value; }
            get { return idPowiazanego; }
        }
        /// <summary>
        /// id sposobu płatności
        /// </summary>
        public int NrSposobuPlatnosci
        {
            set { nrSposobuPlatnosci = value; }
            get { return nrSposobuPlatnosci; }
        }
        /// <summary>
        /// Termin płatności
        /// </summary>
        public DateTime TerminPlatnosci
        {
            set { terminPlatnosci = value; }
            get { return terminPlatnosci; }
        }
        /// <summary>
        /// Zatwierdzone w fiskalizacji = znacznik tego czy wystawiony FP drukarką fiskalną
        /// </summary>
        public string Zafiskalizowany
        {
            set { zafiskalizowany = value; }
            get { return zafiskalizowany; }
        }
        /// <summary>
        /// Znak elektroniczny
        /// </summary>
        public string Elektroniczny
        {
            set { elektroniczny = value; }
            get { return elektroniczny; }
        }
        /// <summary>
        /// Nr faktora
        /// </summary>
        public int NrFaktora
        {
            set { nrFaktora = value; }
            get { return nrFaktora; }
        }
        /// <summary>
        /// Nr faktury dostawcy
        /// </summary>
        public string NrFaktDostawcy
        {
            set { nrFaktDostawcy = value; }
            get { return nrFaktDostawcy; }
        }
        /// <summary>
        /// Numer tytułu korygowanej
        /// </summary>
        public int TytulKorektyId
        {
            set { tytulKorektyId = value; }
            get { return tytulKorektyId; }
        }
        /// <summary>
        /// Wartość faktury dostawcy
        /// </summary>
        public decimal WartoscFakturyDost
        {
            set { wartoscFakturyDost = value; }
            get { return wartoscFakturyDost; }
        }
        /// <summary>
        /// Pomijany rotacyjny
        /// </summary>
        public string PomijanyRotacja
        {
            set { pomijanyRotacja = value; }
            get { return pomijanyRotacja; }
        }
        /// <summary>
        /// Wartość faktury dostawcy tekst
        /// </summary>
        public string WartoscFakturyDostTekst
        {
            // Read-only. It formats the decimal with CLOgolne.FormatCenaNetto under the current
            // culture.
            get { return wartoscFakturyDost.ToString(CLOgolne.FormatCenaNetto); }
        }

        /// <summary>
        /// Data transakcji
        /// </summary>
        public DateTime DataTransakcji
        {
            set { dataTransakcji = value; }
            get { return dataTransakcji; }
        }

        /// <summary>
        /// Dodatkowy sposób płatności
        /// </summary>
        public ClDokumentDodSpPlatnosci DodatkowySposobPlatnosc
        {
            set { dodatkowySposobPlatnosci = value; }
            get { return dodatkowySposobPlatnosci; }
        }
        #endregion
        #endregion

        #region Metody Prywatne
        /// <summary>
        /// Called by the DataRow constructor and by PrzeladujDokument after the base fields are
        /// filled. Numbers and dates are parsed from the cell's ToString, so a non-null cell that
        /// does not parse throws. Dates depend on the current culture. A null string column yields
        /// an empty string, because DBNull.ToString returns one. Rows of kind KI only need the
        /// columns korekta_zbiorcza_id, sposob_plat_id, termin_platnosci, nr_faktora and
        /// elektroniczny.
        /// </summary>
        private void WypelnijPolaWsMask(DataRow wiersz)
        {
            // For a collective correction (KI) the id column is korekta_zbiorcza_id, so _dok_id
            // holds the collective correction's id rather than a doksp_id.
            if (Rodzaj == CLJezykCorel.TytulDokumentu_KI)
            {
                _dok_id = int.Parse(wiersz["korekta_zbiorcza_id"].ToString());
            }
            else
            {
                _dok_id = int.Parse(wiersz["doksp_id"].ToString());
            }
            nrSposobuPlatnosci = wiersz.IsNull("sposob_plat_id") ? -1 : int.Parse(wiersz["sposob_plat_id"].ToString());
            terminPlatnosci = wiersz.IsNull("termin_platnosci") ? DateTime.MinValue : DateTime.Parse(wiersz["termin_platnosci"].ToString());
            nrFaktora = wiersz.IsNull("nr_faktora") ? -1 : int.Parse(wiersz["nr_faktora"].ToString());
            elektroniczny = wiersz["elektroniczny"].ToString();
            // For KI none of these columns are read, so these fields and _znacznik keep whatever
            // the base class or an earlier load left in them.
            if (Rodzaj != CLJezykCorel.TytulDokumentu_KI)
            {
                nrFaktDostawcy = wiersz["nr_fakt_dost"].ToString();
                tytulKorektyId = wiersz.IsNull("tytul_korekty_id") ? -1 : int.Parse(wiersz["tytul_korekty_id"].ToString());
                wartoscFakturyDost = wiersz.IsNull("wartosc_faktury_dost") ? decimal.Zero : decimal.Parse(wiersz["wartosc_faktury_dost"].ToString());
                nrKorygowanej = wiersz["nr_korygowanej"].ToString();
                _znacznik = wiersz.IsNull("znacznik") ? 0 : int.Parse(wiersz["znacznik"].ToString());
                idPowiazanego = wiersz.IsNull("id_powiazanego") ? 0 : int.Parse(wiersz["id_powiazanego"].ToString());
                zafiskalizowany = wiersz["zfiskalizowano"].ToString();
                dataTransakcji = wiersz.IsNull("data_transakcji") ? DateTime.MinValue : DateTime.Parse(wiersz["data_transakcji"].ToString());
                pomijanyRotacja = wiersz.IsNull("pomijany_rotacja") ? "N" : wiersz["pomijany_rotacja"].ToString();
                TytulKorekty = wiersz["tytul_korekty"].ToString();
                ZbiorczaId = wiersz.IsNull("korekta_zbiorcza_id") ? 0 : int.Parse(wiersz["korekta_zbiorcza_id"].ToString());
                PochodzenieKorekty = wiersz["pochodzenie"].ToString();

                // This reads _znacznik set above, so a null znacznik counts as 0. Bit 64 set gives "T",
                // for example znacznik 66 = 64 + 2.
                if ((_znacznik & 64) == 64)
                {
                    SkontoTerminowe = "T";
                }
                else
                {
                    SkontoTerminowe = "N";
                }
            }

            // Bits are tested independently. For example, znacznik 3 sets both MaKorekty and
            // FakturaParagonowa, and 65 sets MaKorekty and makes SkontoTerminowe "T".
            if ((_znacznik & 1) == 1)
                MaKorekty = true;

            if ((_znacznik & 2) == 2)
                FakturaParagonowa = true;
            //Jezeli to FV lub PAR to nalezy pobrac dodatkowy sposob platnosci
            if (Rodzaj == CLJezykCorel.TytulDokumentu_FV || Rodzaj == CLJezykCorel.TytulDokumentu_PAR)
            {
                DodatkowySposobPlatnosc = ClDokumentDodSpPlatnosci.ZwrocDodatkowaSposobPlatnosci(_dok_id);
            }
        }
        #endregion

        #region Metody Publiczne
        /// <summary>
        /// Konstruktor główny
        /// </summary>
        public CLDokumentSp(int filia_id) : base(filia_id)
        {
        }
        /// <summary>
        /// The base constructor runs before WypelnijPolaWsMask, which branches on Rodzaj and reads
        /// _znacznik.
        /// </summary>
        public CLDokumentSp(DataRow wiersz) : base(wiersz)
        {
            WypelnijPolaWsMask(wiersz);
        }
        /// <summary>
        /// Zwraca Slownik par pole/wartosc do aktualizacji
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> ZwrocSlownikPoleWartosc()
        {
            // The base fields are filled first. The indexer assignments below then replace any key
            // the base also wrote, so this class's values win.
            Dictionary<string, string> dict = new Dictionary<string, string>();

            WypelnijSlownikPoleWartosc(dict);

            if (Rodzaj != CLJezykCorel.TytulDokumentu_KI)
            {
                // Values are plain ToString results in the current culture: -1 ids stay "-1", and
                // a MinValue date is written as its formatted text.
                dict["doksp_id"] = DokId.ToString();
                dict["id_powiazanego"] = IdPowiazanego.ToString();
                dict["zfiskalizowano"] = Zafiskalizowany.ToString();
                dict["nr_fakt_dost"] = NrFaktDostawcy.ToString();
                dict["tytul_korekty_id"] = TytulKorektyId.ToString();
                dict["wartosc_faktury_dost"] = WartoscFakturyDost.ToString();
                dict["data_transakcji"] = DataTransakcji.ToString();
                dict["pomijany_rotacja"] = PomijanyRotacja.ToString();
                dict["tytul_korekty"] = TytulKorekty;
                dict["korekta_zbiorcza_id"] = ZbiorczaId.ToString();
                dict["skonto_ter_kw"] = SkontoTerminowe;
            }
            else
            {
                // KI mirrors WypelnijPolaWsMask: its id goes under korekta_zbiorcza_id, and
                // doksp_id is not written.
                dict["korekta_zbiorcza_id"] = DokId.ToString();
            }
            
            // These four keys are written for every kind, KI included.
            dict["elektroniczny"] = Elektroniczny.ToString();
            dict["sposob_plat_id"] = NrSposobuPlatnosci.ToString();
            dict["termin_platnosci"] = TerminPlatnosci.ToString();
            dict["nr_faktora"] = NrFaktora.ToString();

            return dict;
        }

        #region Metody Statyczne

        public static CLDokumentSp ZwrocDokumentSp(int doksp_id)
        {
            // Returns null when the header query gives no row. Otherwise the first row is used.
            ZWDokument zwDok = new ZWDokument();

            var dtDok = zwDok.ZaladujNaglowekDokumentu(doksp_id, false);
            if (dtDok.Rows.Count > 0)
            {
                return new CLDokumentSp(dtDok.Rows[0]);
            }
            else
                return null;
        }

        /// <summary>
        /// Metoda zwraca dokument korektę zbiorczą na podstawie id
        /// </summary>
        /// <param name="zbiorcza_id"></param>
        /// <returns></returns>
        public static CLDokumentSp ZwrocDokumentKorektaZbiorcza(int zbiorcza_id)
        {
            // Loads through the collective-correction header query. It returns null on no row,
            // just as ZwrocDokumentSp does.
            ZWDokument zwDok = new ZWDokument();

            var dtDok = zwDok.ZaladujNaglowekDokumentuZbiorcza(zbiorcza_id);
            if (dtDok.Rows.Count > 0)
            {
                return new CLDokumentSp(dtDok.Rows[0]);
            }
            else
                return null;
        }

        public static CLDokumentSp ZwrocDokumentSpPowiazany(int dokmag_id)
        {
            // Looks up the sales document linked to a warehouse document id. It returns null when
            // there is none.
            ZWDokument zwDok = new ZWDokument();

            var dtDok = zwDok.ZaladujNaglowekDokumentuPowiazanego(dokmag_id, false);
            if (dtDok.Rows.Count == 0)
                return null;

            return new CLDokumentSp(dtDok.Rows[0]);
        }

        #region Wystawianie korekt sprzedaży

        /// <summary>
        /// Metoda tworzy tzw. przygotowanie dokumentu sprzedaży
        /// </summary>
        /// <param name="rodzaj"></param>
        /// <param name="kontr_id"></param>
        /// <param name="nr_waluty"></param>
        /// <param name="skonto"></param>
        /// <param name="sposob_platnosci"></param>
        /// <param name="termin_platnosci"></param>
        /// <param name="elektroniczny"></param>
        /// <param name="uwagi"></param>
        /// <param name="drukowanie_uwag"></param>
        /// <param name="nr_faktora"></param>
        /// <param name="filia_id"></param>
        /// <param name="lista_adnotacji">Lista Id adnotacji razem z inf. co do ich rodzaju z MSadnotacje</param>
        /// <returns></returns>
        public static CLDokumentSp UtworzDokumentSpPrzygotowanie(string rodzaj,
                     int kontr_id, int nr_waluty, decimal skonto,
             int sposob_platnosci, DateTime termin_platnosci, string elektroniczny,
             string uwagi, string drukowanie_uwag, int nr_faktora, int filia_id,  List<int> lista_adnotacji,
            DateTime dataTransakcji)
        {
            // Creates the preparation in the database, re-reads its header and then stores the
            // annotations. A zero id returns null before anything else is written. If the
            // annotations fail to save, only an error message is shown, and the created document
            // is still returned.
            ZWDokument zwDok = new ZWDokument();
            ZWSprzedaz zwSpr = new ZWSprzedaz();

            // The rate for nr_waluty comes from the NBP table for the current date, and that
            // table's TabelaId is stored alongside it.
            KursNBP kursNBP = new KursNBP(DateTime.Now);

            decimal kurs = kursNBP.SlownikKursyNBP[nr_waluty];

            // Only the first character of rodzaj, elektroniczny and drukowanie_uwag is sent, so an
            // empty string there throws before the database call.
            int doksp_id = zwSpr.UtworzDokumentSpPrzygot(rodzaj[0],
                     kontr_id, nr_waluty, kurs, kursNBP.TabelaId, skonto,
                     sposob_platnosci, termin_platnosci, elektroniczny[0],
                     uwagi, drukowanie_uwag[0], string.Empty, dataTransakcji, CLOgolne.UzytkownikSprzedazyId,
                     nr_faktora, (int)CLOgolne.SposobPodsumowania, filia_id);

            if (doksp_id == 0)
                return null;

            // The header row is read before the annotations are saved, and the returned instance
            // is built from this row.
            DataTable dtDok = zwDok.ZaladujNaglowekDokumentu(doksp_id, false);
            
            //Zapis adnotacji do dokumentu
            if (!zwDok.ZapiszAdnotacjeDokumentu(doksp_id, true, lista_adnotacji.ToArray()))
            {
                var komunikaty = new CLKomunikaty();
                komunikaty.Blad(1046);
            }


            return new CLDokumentSp(dtDok.Rows[0]);
        }

        /// <summary>
        /// Metoda tworzy tzw. przygotowanie (dokumentu) korekty sprzedaży
        /// </summary>
        /// <returns></returns>
        public static CLDokumentSp UtworzDokumentKorektaPrzygot(
            string rodz, int doksp_id_koryg, int kontr_id, int nr_waluty, decimal kurs, int id_tabeli_kursu,
            string uwagi, string drukowanie_uwag, int nr_faktora, int tytul_korekty_id, decimal skonto, int nr_sposobu_plat,
            DateTime termin_plat, string tytul_korekty, List<int> lista_adnotacji, string pochodzenie,
            string numer_fakt_dost, DateTime data_fakt_dost)
        {
            // Unlike UtworzDokumentSpPrzygotowanie, the caller supplies the rate and its table id,
            // and the current user comes from User.CurrentUser rather than
            // CLOgolne.UzytkownikSprzedazyId.
            ZWDokument zwDok = new ZWDokument();
            ZWSprzedaz zwSpr = new ZWSprzedaz();

            int doksp_id = 0;

            // Only an FVK passes the supplier invoice number and date. Every other kind sends
            // string.Empty and DateTime.MinValue in their place.
            if (rodz == CLJezykCorel.TytulDokumentu_FVK)
            {
                doksp_id = zwSpr.UtworzDokumentKorektaPrzygot(
                    rodz, doksp_id_koryg, kontr_id, nr_waluty, kurs, id_tabeli_kursu, uwagi,
                    drukowanie_uwag[0], User.CurrentUser.Uzyt_id, nr_faktora, tytul_korekty_id, skonto, nr_sposobu_plat,
                    termin_plat, tytul_korekty, pochodzenie, numer_fakt_dost, data_fakt_dost);
            }
            else
            {
                doksp_id = zwSpr.UtworzDokumentKorektaPrzygot(
                       rodz, doksp_id_koryg, kontr_id, nr_waluty, kurs, id_tabeli_kursu, uwagi,
                       drukowanie_uwag[0], User.CurrentUser.Uzyt_id, nr_faktora, tytul_korekty_id, skonto, nr_sposobu_plat,
                       termin_plat, tytul_korekty, pochodzenie, string.Empty, DateTime.MinValue);
            }
            // A zero id means the preparation was not created. Nothing is loaded or annotated in
            // that case.
            if (doksp_id == 0)
                return null;

            DataTable dtDok = zwDok.ZaladujNaglowekDokumentu(doksp_id, false);

            //Zapis adnotacji do dokumentu
            if (!zwDok.ZapiszAdnotacjeDokumentu(doksp_id, true, lista_adnotacji.ToArray()))
            {
                var komunikaty = new CLKomunikaty();
                komunikaty.Blad(1046);
            }

            return new CLDokumentSp(dtDok.Rows[0]);
        }

        /// <summary>
        /// Metoda kasuje przygotowanie dokumentu sprzedaży (pozycje są kasowane trigerrami razem z EAN-ami)
        /// </summary>
        /// <param name="doksp_id"></param>
        /// <param name="skasowac_pozycje"></param>
        /// <param name="mm"></param>
        /// <returns></returns>
        public static bool SkasujDokumentSpPrzygotowanie(int doksp_id, bool skasowac_pozycje, bool mm)
        {
            ZWSprzedaz zwSpr = new ZWSprzedaz();
            // Returns the ZW layer's result unchanged, with the current user's id added.
            return zwSpr.SkasujDokumentSpPrzygotowanie(doksp_id, skasowac_pozycje, mm, User.CurrentUser.Uzyt_id);
        }

        /// <summary>
        /// The order is: permission, cash check, a cash-payout check, issue, reload under the new
        /// id, cash document and optional print. An early false leaves the preparation unchanged,
        /// while a false after issuing cannot undo it.
        /// </summary>
        public bool WystawKorekte()
        {
            var komunikaty = new CLKomunikaty();

            if (!MenuAction.SprawdzPrawo(_kod_upr_tworzenie))
            {
                komunikaty.BrakUprawnien();
                return false;
            }

            var kasaKomunikat = CLKasa.SprawdzCzyMoznaWystawicDokGotowkowy(NrSposobuPlatnosci, null);
            if (kasaKomunikat.Status == false)
            {
                komunikaty.Blad(string.Format(komunikaty.ZwrocTekst(1411), kasaKomunikat.Komunikat));
                return false;
            }

            // The -1 stored for a null method is skipped with > 0, as on the receipt paths.
            if (NrSposobuPlatnosci > 0 && SposobPlatnosci.ZwrocSposobPlatnosci()[NrSposobuPlatnosci].AktualizacjaKasy == 'T')
            {
                // Reloads the preparation first so that the totals used for the payout check are
                // current.
                PrzeladujDokument(DokId);
                // Only Netto is converted by Kurs; Vat is added as stored. For example, Netto
                // -100, Kurs 1 and Vat -23 give -123. The register is then asked whether it can
                // pay out 123.
                decimal gotowkowa = this.Netto * this.Kurs + this.Vat;

                if (gotowkowa < decimal.Zero)
                {
                    gotowkowa = decimal.MinusOne * gotowkowa;
                    if (!this.SprawdzCzyMoznaWyplacicZKasy(gotowkowa))
                    {
                        return false;
                    }
                }
            }
            int doksp_id = 0;
            ZWSprzedaz zwSpr = new ZWSprzedaz();
            // An empty number signals failure. On success doksp_id receives the id of the issued
            // correction.
            string numer = zwSpr.WystawKorekte(this.DokId, (int)CLOgolne.SposobPodsumowania, User.CurrentUser.Uzyt_id,
                            CLOgolne.NazwaKomputera, out doksp_id);
            if (numer == string.Empty)
            {
                komunikaty.Blad(702);
                return false;
            }

            // From here on this instance represents the issued correction, not the preparation.
            DokId = doksp_id;
            PrzeladujDokument(DokId);

            // The test is repeated on the reloaded payment method, because the issued document's
            // data replaces the preparation's.
            if (NrSposobuPlatnosci > 0 && SposobPlatnosci.ZwrocSposobPlatnosci()[NrSposobuPlatnosci].AktualizacjaKasy == 'T')
            {
                decimal gotowkowa = this.Netto * this.Kurs + this.Vat;

                if (gotowkowa < decimal.Zero)
                {
                    // A negative total becomes a KW for its absolute value, and zero or positive
                    // goes to the KP branch. The last flag passed is whether Rodzaj equals "T".
                    CLKasa.WystawDokumentKW(DokId, numer, -gotowkowa, User.CurrentUser.Uzyt_id, KontrId, true, Rodzaj == "T");
                }
                else
                {
                    CLKasa.WystawDokumentKP(DokId, numer, gotowkowa, User.CurrentUser.Uzyt_id, KontrId, true, Rodzaj == "T", CLOgolne.AktualnieWybranaFilia);
                }
            }

            // The print happens only after the cash documents, and only when
            // CLOgolne.DrukujKopieKorekty is set.
            if (CLOgolne.DrukujKopieKorekty)
                WydrukujDokument(!CLOgolne.DrukarkaIglowa, false, false);

            return true;
        }

        public bool UsunKorektePrzygot()
        {
            ZWDokument zwDok = new ZWDokument();
            // Passes IdPowiazanego along with DokId. On failure it shows message 623 and returns
            // false.
            bool wynik = zwDok.UsunKorektePrzygot(DokId, IdPowiazanego, User.CurrentUser.Uzyt_id);
            if (!wynik)
            {
                CLKomunikaty komunikaty = new CLKomunikaty();
                komunikaty.Blad(623);
                return false;
            }
            return true;
        }
        #endregion


        /// <summary>
        /// Metoda tworzy fakture dla paragonu
        /// </summary>
        /// <returns></returns>
        public string UtworzFaktureDlaParagonu()
        {
            ZWDokument zwDok = new ZWDokument();
            // Returns the number from the ZW call. An empty result means failure, which shows
            // message 703 and is returned as string.Empty.
            string str = zwDok.UtworzFaktureDlaParagonu(DokId, User.CurrentUser.Uzyt_id, CLOgolne.NazwaKomputera);
            if (str == string.Empty)
            {
                CLKomunikaty komu = new CLKomunikaty();
                komu.Blad(703);
                return string.Empty;
            }
            else
                return str;
        }
        public bool WystawDokumentSp(bool blokowac, string fizyczny,
            bool komunikat_zablokowany, DateTime data_sprzedazy,
            bool sprawdz_kontr_aktywny, int filia_id)
        {
            // Same as the full overload, with no PDF print argument.
            return WystawDokumentSp(blokowac, fizyczny, komunikat_zablokowany, string.Empty, data_sprzedazy, sprawdz_kontr_aktywny, filia_id);
        }
        public bool WystawDokumentSp(bool blokowac, string fizyczny,
            bool komunikat_zablokowany, DateTime data_sprzedazy, int filia_id)
        {
            // Same as the full overload, with no PDF print argument and the active-contractor
            // check switched on.
            return WystawDokumentSp(blokowac, fizyczny, komunikat_zablokowany, string.Empty, data_sprzedazy, true, filia_id);
        }
        /// <summary>
        /// Metoda wystawiająca dokument sprzedaży (FV, FVK, PAR, KT) z podanymi parametrami
        /// </summary>
        /// <param name="blokowac"></param>
        /// <param name="fizyczny"></param>
        /// <param name="komunikat_zablokowany"></param>
        /// <param name="drukPDF"></param>
        /// <param name="data_sprzedazy"></param>
        /// <param name="sprawdz_kontr_aktywny"></param>
        /// <param name="filia_id"></param>
        /// <returns></returns>
        public bool WystawDokumentSp(bool blokowac, string fizyczny, bool komunikat_zablokowany,string drukPDF,
            DateTime data_sprzedazy, bool sprawdz_kontr_aktywny, int filia_id)
        {
            // The checks run in order, and any of them ends the call with false before the
            // document is locked or issued: permissions, the RW print setting, the exchange rate,
            // an active contractor, the cash register, and prices for FV and PAR. After the issue,
            // the instance is reloaded and payments and KP documents are written according to the
            // payment method.
            int doksp_id = 0;
            CLKomunikaty komunikaty = new CLKomunikaty();
            ZWSprzedaz zwSpr = new ZWSprzedaz();

            // fizyczny is searched for substrings. Containing the physical-print code requires one
            // permission, and containing the FV code requires the other.
            if (fizyczny.IndexOf(CLJezykCorel.PostnetSPRodzaj_Fizycznie) != -1 && !(MenuAction.SprawdzPrawo(_kod_upr_wydruk_fizyczny)))
            {
                komunikaty.BrakUprawnien();
                return false;
            }

            if (fizyczny.IndexOf(CLJezykCorel.TytulDokumentu_FV) != -1 && !(MenuAction.SprawdzPrawo(_kod_upr_wydruk_fiskalny)))
            {
                komunikaty.BrakUprawnien();
                return false;
            }
            // An RW with physical printing switched off gets an empty fizyczny, so the permission
            // checks above still ran on the original value.
            if (Rodzaj == CLJezykCorel.TytulDokumentu_RW && !CLOgolne.DrukujFizycznieRW)
                fizyczny = string.Empty;

            KursNBP kursNBP = new KursNBP(DateTime.Now);
            // Kurs is overwritten with the current NBP rate for NrWaluty. A rate of exactly 1 for
            // a currency other than the default one is rejected.
            Kurs = kursNBP.SlownikKursyNBP[NrWaluty];
            if (NrWaluty != CLOgolne.WalutaDomyslna && Kurs == 1)
            {
                komunikaty.Blad(CLJezykCorel.BladDlaKalkulacjiDewizowej);
                return false;
            }

            // A KontrId of 0 or less skips the active-contractor check.
            if (sprawdz_kontr_aktywny && KontrId > 0)
            {
                if (!CLKontrahent.SprawdzKontrahentAktywny(KontrId))
                {
                    komunikaty.Blad(1984);
                    return false;
                }
            }

            var kasaKomunikat = CLKasa.SprawdzCzyMoznaWystawicDokGotowkowy(NrSposobuPlatnosci, filia_id);
            if (kasaKomunikat.Status == false)
            {
                komunikaty.Blad(string.Format(komunikaty.ZwrocTekst(1411), kasaKomunikat.Komunikat));
                return false;
            }

            #region Sprawdzenie cen na dokumencie
            // Failing the price check only asks a question. Any answer other than Yes cancels the
            // issue.
            if (Rodzaj == CLJezykCorel.TytulDokumentu_FV || Rodzaj == CLJezykCorel.TytulDokumentu_PAR)//SPRAWDZAMY TAKZE PARAGONY
            {
                if (!zwSpr.SprawdzCenyNaDokumencie(this.DokId))
                {
                    if (komunikaty.Pytanie(1421) != DialogResult.Yes)//TYLKO OSTRZEZENIE Z MOZLIWOSCIA DALSZEGO WYSTAWIENIA DOKUMENTU
                        return false;
                }
            }
            #endregion

            // The lock is taken only when blokowac is set. It is released only on the zero-id
            // failure below.
            if (blokowac)
            {
                if (!this.ZablokujDokument(true, komunikat_zablokowany))
                {
                    return false;
                }
            }
            
            doksp_id = 0;

            doksp_id = zwSpr.WystawDokumentSp(this.DokId, this.Kurs, kursNBP.TabelaId, (int)CLOgolne.SposobPodsumowania,
                CLOgolne.UzytkownikSprzedazyId, CLOgolne.NazwaKomputera, fizyczny, drukPDF, data_sprzedazy);

            // A result of 0 unlocks the document (if it was locked) and shows message 631. A
            // result of -1 returns false with no message and no unlock here.
            if (doksp_id == 0)
            {
                if (blokowac)
                    OdblokujDokument();
                komunikaty.Blad(631);
                return false;
            }
            if (doksp_id == -1)
            {
                return false;
            }
            // Re-reads the issued document, so Numer, Netto, Kurs, Vat, the payment method and
            // DodatkowySposobPlatnosc below come from it.
            PrzeladujDokument(doksp_id);

            int nrRachunku;
            ZWWierzytelnosc zwWierzytelnosc = new ZWWierzytelnosc();
            // nrRachunku is filled by the out parameter. A value of 0 or less means no payment is
            // recorded.
            zwWierzytelnosc.ZaladujNumerPrzewozowy(DokId, out nrRachunku);

            // With a single payment method, the KP for the full total is written whenever the
            // method has AktualizacjaKasy 'T', even when nrRachunku is 0 or less. Only the payment
            // record depends on nrRachunku.
            if (this.DodatkowySposobPlatnosc == null)
            {
                if (this.NrSposobuPlatnosci > 0)
                {
                    //Niemcy: wystawienie (tylko wtedy i tylko wtedy, gdy jest formant aktualizacji kasy) KP o wartości Gotowkowa
                    if (SposobPlatnosci.ZwrocSposobPlatnosci()[NrSposobuPlatnosci].AktualizacjaKasy == 'T')
                    {
                        CLKasa.WystawDokumentKP(DokId, Numer, this.Netto * this.Kurs + this.Vat,
                                      User.CurrentUser.Uzyt_id, KontrId, true, Rodzaj == CLJezykCorel.TytulDokumentu_PAR, filia_id);

                        decimal kwotaPlatnosci = this.Netto * this.Kurs + this.Vat; // Wyliczenie wartości wpłaty
                        if (nrRachunku <= 0)
                            return true;
                        CLSplata zpl = new CLSplata(kwotaPlatnosci, 'N', DateTime.Now); // Utworzenie obiektu wpłaty/płatności
                        zpl.ZapiszSplate(nrRachunku, this.Kurs, true, this.NrSposobuPlatnosci);
                    }
                }
            }
            else
            {
                // With an extra payment method, nothing happens unless nrRachunku is greater than
                // 0. For example, a total of 500 with Wartosc 200 records 300 on
                // NrSposobuPlatnosci and 200 on the extra method, and writes a KP for each through
                // WystawDokumentKp.
                if (nrRachunku > 0)
                {
                    decimal wartoscSposobuPlatnosci = this.DodatkowySposobPlatnosc.Wartosc;
                    decimal wplataPodstawowa = this.Netto * this.Kurs + this.Vat - wartoscSposobuPlatnosci;

                    CLSplata zpl = new CLSplata(wplataPodstawowa, 'N', DateTime.Now);
                    zpl.ZapiszSplate(nrRachunku, this.Kurs, true, this.NrSposobuPlatnosci);

                    WystawDokumentKp(FiliaId, wplataPodstawowa, this.NrSposobuPlatnosci);

                    zpl = new CLSplata(wartoscSposobuPlatnosci, 'N', DateTime.Now);
                    zpl.ZapiszSplate(nrRachunku, this.Kurs, true, this.DodatkowySposobPlatnosc.NrSposobuPlatnosci);
                    WystawDokumentKp(FiliaId, wartoscSposobuPlatnosci, this.DodatkowySposobPlatnosc.NrSposobuPlatnosci);
                }
            }
            
            return true;
        }

        private void PrzeladujDokument(int doksp_id)
        {
            ZWDokument zwDok = new ZWDokument();
            DataTable dtDok = zwDok.ZaladujNaglowekDokumentu(doksp_id, false);
            // Throws if the header query returns no row. The base fields are filled first, then
            // this class's fields.
            WypelnijPola(dtDok.Rows[0]);
            WypelnijPolaWsMask(dtDok.Rows[0]);
        }

        /// <summary>
        /// Metoda sprawdza czy można wystawić korektę danego dokumentu sprzedaży
        /// </summary>
        /// <returns></returns>
        public bool SprawdzCzyWystawicKorekte()
        {
            ZWSprzedaz zwSpr = new ZWSprzedaz();
            // Passes IdPowiazanego with DokId. A refusal shows warning 828 and returns false.
            bool wynik = zwSpr.SprawdzCzyMoznaWystawicKorekte(DokId, IdPowiazanego);
            if (!wynik)
            {
                CLKomunikaty komunikaty = new CLKomunikaty();
                komunikaty.Uwaga(828);
                return false;
            }
            return true;
        }

        #region Wz Zwrot
        /// <summary>
        /// The print flag is forced off when CLOgolne.DrukujFizycznieZD is not set. After the
        /// return is saved and reloaded, a KP is written only for a payment method whose Gotowka
        /// flag is 'T'; this is a different flag from the AktualizacjaKasy used by the other
        /// issuing methods.
        /// </summary>
        public bool WystawDokumentZD(bool wydruk)
        {
            var komunikaty = new CLKomunikaty();
            
            if (!MenuAction.SprawdzPrawo(_kod_upr_tworzenie))
            {
                komunikaty.BrakUprawnien();
                return false;
            }

            bool wydrukuj = wydruk;
            if (!CLOgolne.DrukujFizycznieZD)
            {
                wydrukuj = false;
            }

            var kasaKomunikat = CLKasa.SprawdzCzyMoznaWystawicDokGotowkowy(NrSposobuPlatnosci, null);
            if (kasaKomunikat.Status == false)
            {
                komunikaty.Blad(string.Format(komunikaty.ZwrocTekst(1411), kasaKomunikat.Komunikat));
                return false;
            }

            ZWDostawa zwDos = new ZWDostawa();
            
            // A zero id means failure and shows message 631. On success the id refers to the saved
            // return, and the reload and KP below use it.
            int doksp_id = zwDos.ZapiszDokumentZwrotu(DokId, User.CurrentUser.Uzyt_id, CLOgolne.NazwaKomputera,
                (int)CLOgolne.SposobPodsumowania, wydrukuj);
            
            if (doksp_id == 0)
            {
                komunikaty.Blad(631);
                return false;
            }
            
            PrzeladujDokument(doksp_id);

            if (NrSposobuPlatnosci > 0 && SposobPlatnosci.ZwrocSposobPlatnosci()[NrSposobuPlatnosci].Gotowka == 'T')
            {
                CLKasa.WystawDokumentKP(doksp_id, Numer, this.Netto * this.Kurs + this.Vat,
                                        User.CurrentUser.Uzyt_id, KontrId, true, false, CLOgolne.AktualnieWybranaFilia);
            }
            return true;
        }
        #endregion
        /// <summary>
        /// Metoda anuluje wybrany dokument sprzedaży
        /// </summary>
        /// <param name="uwagi">Uwagi z formularza</param>
        /// <returns></returns>
        public int[] AnulujDokument(string uwagi, bool do_koszyka)
        {
            ZWSprzedaz zwSpr = new ZWSprzedaz();
            // Passes FakturaParagonowa and the branch currently selected in CLOgolne. A null array
            // from the ZW layer shows message 702 and is returned as null.
            int[] dokument = zwSpr.AnulujDokumentSp(DokId, Numer, KontrId, uwagi, (int)CLOgolne.SposobPodsumowania, CLOgolne.AktualnieWybranaFilia,
                                                User.CurrentUser.Uzyt_id, do_koszyka, FakturaParagonowa);
            if (dokument == null)
            {
                CLKomunikaty komunikaty = new CLKomunikaty();
                komunikaty.Blad(702);
            }
            Status = CLKod.FlagaTak;
            return dokument;
        }

        /// <summary>
        /// Metoda defiskalizuje dokument
        /// </summary>
        /// <returns></returns>
        public void DefiskalizujDokument()
        {
            ZWDokument zwDok = new ZWDokument();
            // Failure shows message 702.
            bool wynik = zwDok.DefiskalizujDokument(DokId, User.CurrentUser.Uzyt_id);
            if (!wynik)
            {
                CLKomunikaty komunikaty = new CLKomunikaty();
                komunikaty.Blad(702);
            }
            this.Zafiskalizowany = "N";
        }

        /// <summary>
        /// Metoda modyfikuje uwagi dla dokumentu.
        /// </summary>
        /// <param name="uwagi">Uwagi z formularza</param>
        public void ZapiszUwagi(string uwagi)
        {
            ZWDokument zwDok = new ZWDokument();
            // Failure shows message 702.
            bool wynik = zwDok.ZapiszUwagi(DokId, uwagi);
            if (!wynik)
            {
                CLKomunikaty komunikaty = new CLKomunikaty();
                komunikaty.Blad(702);
            }
            this.Uwagi = uwagi;
        }

        #region Korekta dostawy

        /// <summary>
        /// Metoda wystawia korektę dostawy
        /// </summary>
        /// <returns></returns>
        public bool WystawKorekteDostawy()
        {
            // This has the same structure as WystawKorekte but with the sign reversed. A positive
            // total is checked as a payout and later written as a KW. A zero or negative total
            // becomes a KP for the negated amount; for example, -50 gives a KP of 50.
            CLKomunikaty komunikaty = new CLKomunikaty();

            if (!MenuAction.SprawdzPrawo(_kod_upr_tworzenie))
            {
                komunikaty.BrakUprawnien();
                return false;
            }

            var kasaKomunikat = CLKasa.SprawdzCzyMoznaWystawicDokGotowkowy(NrSposobuPlatnosci, null);
            if (kasaKomunikat.Status == false)
            {
                komunikaty.Blad(string.Format(komunikaty.ZwrocTekst(1411), kasaKomunikat.Komunikat));
                return false;
            }

            if (NrSposobuPlatnosci > 0 && SposobPlatnosci.ZwrocSposobPlatnosci()[NrSposobuPlatnosci].AktualizacjaKasy == 'T')
            {
                // Reloads the preparation so that the payout check uses current totals. Amounts of
                // 0 or less skip the check.
                PrzeladujDokument(DokId);
                decimal gotowkowa = this.Netto * this.Kurs + this.Vat;
                if (gotowkowa > 0)
                {
                    if (!this.SprawdzCzyMoznaWyplacicZKasy(gotowkowa))
                    {
                        return false;
                    }
                }
            }

            int doksp_id = 0;
            ZWSprzedaz zwSpr = new ZWSprzedaz();
            string numer = zwSpr.WystawKorekteDostawy(this.DokId, (int)CLOgolne.SposobPodsumowania, User.CurrentUser.Uzyt_id,
                CLOgolne.NazwaKomputera, out doksp_id);
            if (numer == string.Empty)
            {
                komunikaty.Blad(702);
                return false;
            }

            // From here on this instance represents the issued supply correction.
            DokId = doksp_id;

            PrzeladujDokument(DokId);

            if (NrSposobuPlatnosci > 0 && SposobPlatnosci.ZwrocSposobPlatnosci()[NrSposobuPlatnosci].AktualizacjaKasy == 'T')
            {
                decimal gotowkowa = this.Netto * this.Kurs + this.Vat;
                if (gotowkowa > 0)
                {
                    CLKasa.WystawDokumentKW(DokId, numer, gotowkowa, User.CurrentUser.Uzyt_id, KontrId, true, false);
                }
                else
                {
                    CLKasa.WystawDokumentKP(DokId, numer, -gotowkowa, User.CurrentUser.Uzyt_id, KontrId, true, false, CLOgolne.AktualnieWybranaFilia);
                }
            }
            return true;
        }
        #endregion

        public bool SprawdzCzyMoznaWyplacicZKasy(decimal doWyplaty)
        {
            // Checks the register of CLOgolne.AktualnieWybranaFilia, not this document's FiliaId.
            // On refusal it shows the text returned by the check.
            var komunikat = CLKasa.SprawdzCzyKwNieSpowodujeStanuUjemnegoKasy(CLOgolne.AktualnieWybranaFilia, doWyplaty);
            if (komunikat.Status == true)
                return true;
            else
            {
                CLKomunikaty komunikaty = new CLKomunikaty();
                komunikaty.Blad(komunikat.Komunikat);
                return false;
            }
        }

        /// <summary>
        /// Used by the split-payment path of WystawDokumentSp, once for each payment method. The KP
        /// is attached to this document's DokId and Numer.
        /// </summary>
        public bool WystawDokumentKp(int filiaId, decimal wartosc, int iNrSposobuPlatnosci)
        {

            var komunikaty = new CLKomunikaty();

            // The cash check runs for the given method and branch before the method id is tested,
            // so a refused check returns false even for a method of 0 or less.
            var kasaKomunikat = CLKasa.SprawdzCzyMoznaWystawicDokGotowkowy(iNrSposobuPlatnosci, filiaId);
            if (kasaKomunikat.Status == false)
            {
                komunikaty.Blad(string.Format(komunikaty.ZwrocTekst(1411), kasaKomunikat.Komunikat));
                return false;
            }

            // A method of 0 or less, or one without AktualizacjaKasy 'T', returns true without
            // writing any KP.
            if (iNrSposobuPlatnosci > 0)
            {
                #region Niemcy: wystawienie (tylko wtedy i tylko wtedy, gdy jest formant aktualizacji kasy) KP o wartości Gotowkowa
                if (SposobPlatnosci.ZwrocSposobPlatnosci()[iNrSposobuPlatnosci].AktualizacjaKasy == 'T')
                {
                    CLKasa.WystawDokumentKP(DokId, Numer, wartosc,
                                  User.CurrentUser.Uzyt_id, KontrId, true, Rodzaj == CLJezykCorel.TytulDokumentu_PAR, filiaId);
                }
                #endregion
            }
            return true;
        }
        #endregion

        #endregion
    }
}
