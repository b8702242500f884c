/*
 * Holds one record of names, addresses, tax numbers, payment terms and block limits as public
 * fields named after database columns. It moves that record between a DataRow, a pipe-delimited
 * line, a column-to-value map and the change lists handed to ZWKontrahent for insert and update.
 * Block state is derived in two steps: UruchomWatekBlokada starts a worker thread that fetches the
 * counters, then ObliczBlokade turns those counters and the limit fields into three unblock flags.
 * The counter getters poll blokadaWczytana for up to three seconds, so reading them right after
 * construction waits for the worker. Rabaty and NumeryPesel are filled after the row by
 * ZaladujKontrahenta.
 */
using System.Collections.Generic;
using System.Data;
using System;
using SelroTro.Zwrotnica;
using SelroTro.Ogolne;
using System.Threading;
using System.Linq;


namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Callers read and write the public fields directly. The only hand-off between threads is the
    /// blokadaWczytana flag, which the worker sets after it has stored the counters.
    /// </summary>
    public class CLKontrahent
    {
        #region Public Fields

        /// <summary>
        /// Row position supplied by the loader, set from the rownum argument (0 in the single-table
        /// and DataRow constructors); nothing in this class reads it.
        /// </summary>
        public decimal Row_number;
        /// <summary>
        /// Record key; 0 means not loaded or new. InicjujBlokade starts the block worker only when
        /// the key is above 0, and the DataTable constructors leave it at 0 when the table has no
        /// rows.
        /// </summary>
        public int Kontr_id = 0;
        /// <summary>
        /// Compared with "TAK" in stored form by SprawdzKontrahentAktywny; ZapiszKontrahenta
        /// ignores this field and always writes "TAK" for a new record.
        /// </summary>
        public string Aktywny = String.Empty;
        public string Nazwa = String.Empty;
        public string Skrot = String.Empty;
        public string Miejscowosc = String.Empty;
        public string Kod = String.Empty;
        public string Ulica_nr = String.Empty;
        public string Powiat = String.Empty;
        public string Wojewodztwo = String.Empty;
        public string Panstwo = String.Empty;
        public string Telefon = String.Empty;
        public string Fax = String.Empty;
        public string Email_1 = String.Empty;
        public string Email_2 = String.Empty;
        public string WWW = String.Empty;
        public string Mailowanie_faktur = String.Empty;
        public string Format_faktury = String.Empty;
        public string Mailowanie_wz = String.Empty;
        public string Faktura_elektroniczna = String.Empty;
        public string Rodzaj_kraj = String.Empty;
        public string Region = String.Empty;
        public string Trasa_kod = String.Empty;
        public string Potencjal = String.Empty;
        public int Nr_obslugi = 0;
        public int Nr_faktora = 0;
        /// <summary>
        /// Sent and diffed as NIP; the checksum test in SprawdzPoprawnoscNip runs on Nipx, not on
        /// this field.
        /// </summary>
        public string Nip = String.Empty;
        /// <summary>
        /// WczytajZWiersza fills this from the KONTO_FK column, but the long constructor copies the
        /// fiks argument into it; neither ZapiszKontrahenta nor AktualizujKontrahenta sends it.
        /// </summary>
        public string Konto_fk = String.Empty;
        /// <summary>
        /// Written twice on save and on diff, once as FIKS and once as KONTRAHENT_NR, and used by
        /// ZwrocFilieGlowna as its lookup key.
        /// </summary>
        public string Fiks = String.Empty;
        public string Nr_cyvedor = String.Empty;
        public string Posiadanie_dokumentow = String.Empty;
        public decimal Skonto = 0;
        public decimal Skonto_gotowka = 0;
        public decimal Skonto_internet = 0;
        /// <summary>
        /// When the value is "TAK", the block worker passes true for the WZ switch of
        /// ZwrocAktualnePrzeterminowanie; any other value passes false.
        /// </summary>
        public string Wz_do_blokady = String.Empty;
        public int Termin_platnosci = 0;
        public int Nr_sposobu_platnosci = 0;
        /// <summary>
        /// Read by ObliczBlokade. "OBJETE POD OPIEKĘ" forces unblocked, "PRZERWANA WSPÓŁPRACA"
        /// forces blocked, and "NIE ZADZIAŁAŁA" is the only value under which the temporary and
        /// credit-terms unblocks can apply.
        /// </summary>
        public string Rodzaj_blokady = String.Empty;
        /// <summary>
        /// When the value is "TAK", the block worker sends Nipx as the account number for the
        /// lookup; otherwise it sends an empty string.
        /// </summary>
        public string Blokada_nip = String.Empty;
        /// <summary>
        /// Limits checked by ObliczBlokade. A value of 0 turns the check off, and a counter
        /// strictly above the limit blocks. Example: with Max_przeterminowanie_faktury 3, three
        /// counted invoices stay unblocked and four block.
        /// </summary>
        public int Max_przeterminowanie_faktury = 0;
        public int Max_przeterminowanie_wz = 0;
        public decimal Max_kwota_niesplacona = 0;
        public string Pin = String.Empty;
        public string Uwagi_do_faktur = String.Empty;
        public string Uwagi = String.Empty;
        /// <summary>
        /// DateTime.MinValue means no date. WczytajZWiersza resets any date before today to
        /// MinValue, including a null column read as MinValue, and sets Rodzaj_odblokowania to
        /// "BRAK". Saving stores the date moved to 23:59:59 of the same day, as ticks.
        /// </summary>
        public DateTime Data_odblokowania = DateTime.MinValue;
        public string Uwagi_na_wz = String.Empty;
        /// <summary>
        /// Only loaded from the row and exposed by ZwrocSlownikPoleWartosc; no save or diff path
        /// sends it.
        /// </summary>
        public DateTime Data_zalozenia = DateTime.MinValue;
        public int Nr_waluty = 0;
        public string Uwagi_na_fakturze = String.Empty;
        public DateTime Data_modyfikacji = DateTime.MinValue;
        public string Wyliczanie_ujemnego_rabatu = String.Empty;
        /// <summary>
        /// "TAK" with a date of today or later gives OdblokowanyCzasowo, and "CREDIT TERMS" with a
        /// date equal to today gives OdblokowanyGotowka. Both apply only while Rodzaj_blokady is
        /// "NIE ZADZIAŁAŁA".
        /// </summary>
        public string Rodzaj_odblokowania = String.Empty;
        public string Sprzedaz_nieoferowanych = String.Empty;
        public string Regon = String.Empty;
        public int Uzyt_id = 0;
        public string Nr_kierunkowy = String.Empty;
        public string F_nazwa = String.Empty;
        public string F_miejscowosc = String.Empty;
        public string F_kod = String.Empty;
        public string F_ulica_nr = String.Empty;
        public string F_panstwo = String.Empty;
        public string Rodzaj_terminu_platnosci = String.Empty;
        /// <summary>
        /// Stored as decimal but loaded through int.Parse. Like the other optional numbers, it is
        /// left out of a new record when it is 0.
        /// </summary>
        public decimal Miesiac_platnosci = 0;
        public decimal Dzien_platnosci = 0;
        /// <summary>
        /// Checked by SprawdzDocelowo: "WSZYSTKIE" allows every document kind, and any other value
        /// allows only the kind equal to it.
        /// </summary>
        public string Dokument_sprzedazy = String.Empty;
        /// <summary>
        /// Starts at 1 for objects built by the parameterless or string constructor, but
        /// WczytajZWiersza sets 0 when the column is null.
        /// </summary>
        public int TypKontrahenta = 1;
        /// <summary>
        /// Read from RECORD_UPDATE and handed unchanged to ZWKontrahent.AktualizujKontrahenta;
        /// AktualizujKontrahenta takes it from the original object. The long constructor has no
        /// argument for it, so there it stays 1, and a null column gives 0.
        /// </summary>
        public int Record_update = 1;
        /// <summary>
        /// Used by the checksum test and, when Blokada_nip is "TAK", by the block lookup.
        /// ZapiszKontrahenta always writes it, even when it is empty.
        /// </summary>
        public string Nipx = String.Empty;
        public int Filia_id = 0;
        /// <summary>
        /// Maps to the WITRYNA_WZ column in load, save, diff and map; ZapiszRodzajWydrukuWZ updates
        /// only this column.
        /// </summary>
        public string Rodzaj_wydruku_wz = "TAK";
        public string D_nazwa = String.Empty;
        public string D_miejscowosc = String.Empty;
        public string D_kod = String.Empty;
        public string D_ulica_nr = String.Empty;
        public string D_panstwo = String.Empty;
        public string TowarNaAdresDostawy = String.Empty;
        /// <summary>
        /// On insert only "TAK" counts: ZapiszKontrahenta then adds the bare column name MPF with
        /// no value segment, and any other value adds nothing.
        /// </summary>
        public string MPF = "NIE";
        /// <summary>
        /// Starts as "TAK" for objects not loaded from a row; ZapiszKontrahenta always writes it.
        /// </summary>
        public string BlokadaSprzedazy = "TAK";
        public string NumerKonta = String.Empty;
        public int NrProfiluRabat = 0;
        /// <summary>
        /// Follows the same rule as MPF on insert, written as the bare name GAZETA_PROMOCJI, which
        /// is also the column it loads from.
        /// </summary>
        public string GP = "NIE";


        /// <summary>
        /// Keyed by CLRabat.NrGrupy. It stays null until ZaladujRabaty or ZapiszRabatyKontrahenta
        /// runs, unless the long constructor was given a map. ZapiszKontrahenta and SprawdzZmiany
        /// iterate it, so it must be set before they run.
        /// </summary>
        public Dictionary<int, CLRabat> Rabaty;
        /// <summary>
        /// Unlike the other public text fields it has no initial value, so it is null until a
        /// constructor or row load sets it. ZapiszKontrahenta then writes an empty value segment,
        /// because string concatenation treats null as empty.
        /// </summary>
        public string BlokadaSposobuPlatnosci;

        #endregion

        #region Private Fields

        /// <summary>
        /// Holds the last thread started by UruchomWatekBlokada. It is never joined; the getters
        /// wait on blokadaWczytana instead.
        /// </summary>
        private Thread watekBlokady;
        /// <summary>
        /// Copies of the arguments taken when the worker starts, so the thread reads the values
        /// given to UruchomWatekBlokada rather than the public fields as they are when it runs.
        /// </summary>
        private string nipxBlokady;
        private string wzBlokady;
        private string blokadaNip;

        /// <summary>
        /// Cache for SprawdzDostaweKurier: 0 means not yet checked, -1 means checked with no
        /// "KURIER" row, and 1 means a "KURIER" row was found.
        /// </summary>
        private int dostawaKurier = 0;
        /// <summary>
        /// Counters filled by the block worker. They stay zero until the worker finishes, and
        /// ObliczBlokade compares them with the Max_ limits.
        /// </summary>
        private decimal niesplaconaKwota = 0;
        private int przeterminowaneFaktury = 0;
        private int przeterminowaneWZ = 0;
        private int niepotwierdzone = 0;
        /// <summary>
        /// Written directly through the out argument of ZwrocAktualnePrzeterminowanie on the worker
        /// thread.
        /// </summary>
        private decimal kwotaWZ = 0;
        /// <summary>
        /// Outputs of ObliczBlokade, read through the Odblokowany, OdblokowanyCzasowo and
        /// OdblokowanyGotowka properties.
        /// </summary>
        private bool odblokowany = false;
        private bool odblokowanyCzasowo = false;
        private bool odblokowanyGotowka = false;
        /// <summary>
        /// Set to false when a worker starts and to true only at the worker's end. The constructors
        /// that call ObliczBlokade directly never set it.
        /// </summary>
        private bool blokadaWczytana = false;

        /// <summary>
        /// Loaded and saved as the POD_ID column.
        /// </summary>
        private int spolkaId;

        /// <summary>
        /// Loaded only when the row has a NIEISTNIEJE column; saved and diffed as "TAK" or "NIE".
        /// </summary>
        private bool nieIstnieje;
        private CLPesele numeryPesel;

        private string filiaGlowna;

        /// <summary>
        /// When this is "TAK" and CLOgolne.DokSpGotowka is set, OdblokowanyGotowka reports true
        /// regardless of the computed value.
        /// </summary>
        private string tylkoDokumentSp;

        /// <summary>
        /// Looked up by Kontr_id in WczytajZWiersza; the other constructors do not touch it.
        /// </summary>
        private CLDostawcaOnLine dostawcaOnLine;

        /// <summary>
        /// Loaded from ODBIOR_OSOBISTY as true only for "TAK"; the string constructor sets it to
        /// false.
        /// </summary>
        private bool odbiorOsobisty;
        private string domyslnyDokument;
        private string priorytet;
        private string pobieranieFaktur;
        /// <summary>
        /// Stays MinValue unless the row has a non-null date; saved and diffed as ticks.
        /// </summary>
        private DateTime pobieranieFakturData = DateTime.MinValue;
        /// <summary>
        /// Reachable only through its property; nothing in this class loads, saves or compares it.
        /// </summary>
        private string opisKontrahenta;

        #endregion

        #region Constructors

        /// <summary>
        /// Builds an empty object for a new record. Every field keeps its initial value and
        /// ObliczBlokade runs on zero counters, so with the default limits it reports unblocked.
        /// </summary>
        public CLKontrahent()
        {
            // No worker is started here, so blokadaWczytana stays false and each Aktualnie getter,
            // as well as Odblokowany, waits the full three seconds before returning.
            InicjujBlokade(false);
        }
       
        /// <summary>
        /// Copies each argument into its field or property, then starts the block worker when
        /// kontr_id is above 0. Konto_fk and Fiks both receive fiks. Data_zalozenia, Record_update
        /// and OpisKontrahenta keep their initial values, and DostawcaOnLine is not looked up.
        /// </summary>
        public CLKontrahent(
            int kontr_id, string aktywny, string nazwa, string skrot,
            string miejscowosc, string kod, string ulica_nr, string powiat,
            string wojewodztwo, string panstwo, string telefon, string fax,
            string email_1, string email_2, string www, string mailowanie_faktur,
            string format_faktury, string mailowanie_wz, string faktura_elektroniczna,
            string rodzaj_kraj, string region, string potencjal, int nr_obslugi,
            int nr_faktora, string nip, string fiks, string nr_cyvedor,
            string posiadanie_dokumentow, decimal skonto, decimal skonto_gotowka,
            decimal skonto_internet, string wz_do_blokady, int termin_platnosci,
            int nr_sposobu_platnosci, string rodzaj_blokady, string blokada_nip,
            int max_przeterminowanie_faktury,
            decimal max_kwota_niesplacona, string pin,
            string uwagi_do_faktur, string uwagi, DateTime data_odblokowania,
            string uwagi_na_wz, int nr_waluty, string uwagi_na_fakturze,
            string wyliczanie_ujemnego_rabatu, string rodzaj_odblokowania,
            string sprzedaz_nieoferowanych, string regon, int uzyt_id, string nr_kierunkowy,
            string f_nazwa, string f_miejscowosc, string f_kod, string f_ulica_nr, string f_panstwo,
            string rodzaj_terminu_platnosci, decimal miesiac_platnosci,
            decimal dzien_platnosci, Dictionary<int, CLRabat> rabaty, string dokument_sprzedazy, int typ, string trasa_kod,
            string nipx, int filia_id, string rodzaj_wydruku_wz, string d_nazwa,
            string d_miejscowosc, string d_kod, string d_ulica_nr, string d_panstwo,
            string towarNaAdresDostawy, string mpf, string blokada_sprzedazy,
            string priorytet, string iBlokadaSposobuPlatnosci, string numer_konta, int nr_profilu_rabotowego,
            int max_przeterminowanie_wz, int spolkaId, string gp, decimal rownum, CLPesele numeryPesel, string filiaglowna, string tylko_doksp,
            bool nieistnieje, bool odbiorOsobisty, string domyslny_dokument, 
            string pobieranieFaktur, DateTime pobieranieFakturData)
        {
            this.Kontr_id = kontr_id;
            this.Aktywny = aktywny;
            this.Nazwa = nazwa;
            this.Skrot = skrot;
            this.Miejscowosc = miejscowosc;
            this.Kod = kod;
            this.Ulica_nr = ulica_nr;
            this.Powiat = powiat;
            this.Wojewodztwo = wojewodztwo;
            this.Panstwo = panstwo;
            this.Telefon = telefon;
            this.Fax = fax;
            this.Email_1 = email_1;
            this.Email_2 = email_2;
            this.WWW = www;
            this.Mailowanie_faktur = mailowanie_faktur;
            this.Format_faktury = format_faktury;
            this.Mailowanie_wz = mailowanie_wz;
            this.Faktura_elektroniczna = faktura_elektroniczna;
            this.Rodzaj_kraj = rodzaj_kraj;
            this.Region = region;
            this.Potencjal = potencjal;
            this.Nr_obslugi = nr_obslugi;
            this.Nr_faktora = nr_faktora;
            this.Nip = nip;
            this.Konto_fk = fiks;
            this.Fiks = fiks;
            this.Nr_cyvedor = nr_cyvedor;
            this.Posiadanie_dokumentow = posiadanie_dokumentow;
            this.Skonto = skonto;
            this.Skonto_gotowka = skonto_gotowka;
            this.Skonto_internet = skonto_internet;
            this.Wz_do_blokady = wz_do_blokady;
            this.Termin_platnosci = termin_platnosci;
            this.Nr_sposobu_platnosci = nr_sposobu_platnosci;
            this.Rodzaj_blokady = rodzaj_blokady;
            this.Blokada_nip = blokada_nip;
            this.Max_przeterminowanie_faktury = max_przeterminowanie_faktury;
            this.Max_przeterminowanie_wz = max_przeterminowanie_wz;
            this.Max_kwota_niesplacona = max_kwota_niesplacona;
            this.Pin = pin;
            this.Uwagi_do_faktur = uwagi_do_faktur;
            this.Uwagi = uwagi;
            this.Data_odblokowania = data_odblokowania;
            this.Uwagi_na_wz = uwagi_na_wz;
            this.Nr_waluty = nr_waluty;
            this.Uwagi_na_fakturze = uwagi_na_fakturze;
            this.Wyliczanie_ujemnego_rabatu = wyliczanie_ujemnego_rabatu;
            this.Rodzaj_odblokowania = rodzaj_odblokowania;
            this.Sprzedaz_nieoferowanych = sprzedaz_nieoferowanych;
            this.Regon = regon;
            this.Uzyt_id = uzyt_id;
            this.Nr_kierunkowy = nr_kierunkowy;
            this.F_nazwa = f_nazwa;
            this.F_miejscowosc = f_miejscowosc;
            this.F_kod = f_kod;
            this.F_ulica_nr = f_ulica_nr;
            this.F_panstwo = f_panstwo;
            this.Rodzaj_terminu_platnosci = rodzaj_terminu_platnosci;
            this.Miesiac_platnosci = miesiac_platnosci;
            this.Dzien_platnosci = dzien_platnosci;
            this.Dokument_sprzedazy = dokument_sprzedazy;
            this.TypKontrahenta = typ;
            this.Row_number = rownum;
            this.Trasa_kod = trasa_kod;
            this.Nipx = nipx;
            this.Filia_id = filia_id;
            this.Rodzaj_wydruku_wz = rodzaj_wydruku_wz;
            this.D_nazwa = d_nazwa;
            this.D_miejscowosc = d_miejscowosc;
            this.D_kod = d_kod;
            this.D_ulica_nr = d_ulica_nr;
            this.D_panstwo = d_panstwo;
            this.TowarNaAdresDostawy = towarNaAdresDostawy;
            this.MPF = mpf;
            this.BlokadaSprzedazy = blokada_sprzedazy;
            this.NumerKonta = numer_konta;
            this.NrProfiluRabat = nr_profilu_rabotowego;
            this.GP = gp;
            this.FiliaGlowna = filiaglowna;
            this.TylkoDokumentSp = tylko_doksp;
            this.Priorytet = priorytet;
            this.PobieranieFaktur = pobieranieFaktur;
            this.PobieranieFakturData = pobieranieFakturData;
            // These copies are seeded here, but UruchomWatekBlokada overwrites them with the same
            // field values when it runs.
            this.nipxBlokady = nipx;
            this.wzBlokady = wz_do_blokady;
            this.Rabaty = rabaty;
            this.BlokadaSposobuPlatnosci = iBlokadaSposobuPlatnosci;
            this.SpolkaId = spolkaId;
            this.NumeryPesel = numeryPesel;
            this.NieIstnieje = false;
            this.NieIstnieje = nieistnieje;
            this.OdbiorOsobisty = odbiorOsobisty;
            this.DomyslnyDokument = domyslny_dokument;
            // The worker starts only if kontr_id is above 0. With 0 nothing runs, not even
            // ObliczBlokade, so all three flags stay false. Unless TylkoDokumentSp forces
            // OdblokowanyGotowka, Zablokowany then reads true after the three-second wait.
            InicjujBlokade(true);
        }

        /// <summary>
        /// Reads only the first row of dt. With wczytaj_blokade true the block state comes from the
        /// background worker; with false ObliczBlokade runs at once on zero counters.
        /// </summary>
        public CLKontrahent(DataTable dt, decimal rownum, bool wczytaj_blokade)
        {
            // An empty table also skips InicjujBlokade, leaving initial values, Kontr_id 0 and no
            // computed block state.
            if (dt.Rows.Count == 0)
                return;
            // The row is read before InicjujBlokade, so Kontr_id and the limit fields are in place
            // when the flags are computed or the worker starts.
            WczytajZWiersza(dt.Rows[0], rownum);
            InicjujBlokade(wczytaj_blokade);
        }

        /// <summary>
        /// Same as the constructor above with rownum 0 and the worker always requested.
        /// </summary>
        public CLKontrahent(DataTable dt)
        {
            if (dt.Rows.Count == 0)
                return;
            WczytajZWiersza(dt.Rows[0], 0);
            InicjujBlokade(true);
        }

        /// <summary>
        /// Reads a single row directly. oblicz_blokade means the same as wczytaj_blokade above:
        /// true starts the worker thread.
        /// </summary>
        public CLKontrahent(DataRow dr, bool oblicz_blokade)
        {
            WczytajZWiersza(dr, 0);
            InicjujBlokade(oblicz_blokade);
        }

        /// <summary>
        /// Parses a pipe-delimited line of at least 20 fields in fixed positions. Fewer fields
        /// throw IndexOutOfRangeException, and non-numeric values at the integer or decimal
        /// positions throw FormatException. Fields not listed below keep their initial values.
        /// </summary>
        public CLKontrahent(string kontr_wiersz)
        {
            string[] wsp = kontr_wiersz.Split('|');
            this.Kontr_id = int.Parse(wsp[0]);
            this.Fiks = wsp[1];
            this.Nazwa = wsp[2];
            this.Skrot = wsp[3];
            this.Aktywny = wsp[4];
            this.Row_number = decimal.Parse(wsp[5]);
            this.Miejscowosc = wsp[6];
            this.Trasa_kod = wsp[7];
            this.Region = wsp[8];
            this.Rodzaj_blokady = wsp[9];
            this.Nr_waluty = int.Parse(wsp[10]);
            this.Kod = wsp[11];
            this.Nip = wsp[12];
            this.Nr_faktora = int.Parse(wsp[13]);
            this.Filia_id = int.Parse(wsp[14]);
            this.Rodzaj_odblokowania = wsp[15];
            // The date arrives as DateTime ticks, matching how dates are sent on save; "0" gives
            // DateTime.MinValue.
            this.Data_odblokowania = new DateTime(long.Parse(wsp[16]));
            this.Nr_cyvedor = wsp[17];
            this.NieIstnieje = wsp[18] == "TAK";
            this.TylkoDokumentSp = wsp[19];
            this.OdbiorOsobisty = false;
            // No worker runs here: the limits are compared with zero counters, and blokadaWczytana
            // stays false, so the Aktualnie getters wait three seconds.
            InicjujBlokade(false);
        }

        #endregion

        #region Properties

        public int SpolkaId
        {
            get { return this.spolkaId; }
            set { this.spolkaId = value; }
        }

        public bool NieIstnieje
        {
            get { return this.nieIstnieje; }
            set { this.nieIstnieje = value; }
        }

        /// <summary>
        /// Each Aktualnie getter first waits for the block worker, up to three seconds. It then
        /// returns whatever the field holds, which is still 0 if the worker has not finished.
        /// </summary>
        public decimal AktualnieNiesplaconaKwota
        {
            get
            {
                CzekajNaBlokade();
                return niesplaconaKwota;
            }
        }

        public decimal AktualnaKwotaWZ
        {
            get
            {
                CzekajNaBlokade();
                return kwotaWZ;
            }
        }

        public int AktualniePrzeterminowaneFaktury
        {
            get
            {
                CzekajNaBlokade();
                return przeterminowaneFaktury;
            }
        }

        public int AktualniePrzeterminowaneWZ
        {
            get
            {
                CzekajNaBlokade();
                return przeterminowaneWZ;
            }
        }

        /// <summary>
        /// Taken from the third segment of the worker's reply; ObliczBlokade does not use it.
        /// </summary>
        public int AktualnieNiepotwierdzone
        {
            get
            {
                CzekajNaBlokade();
                return niepotwierdzone;
            }
        }

        /// <summary>
        /// True when no positive limit is exceeded, or when Rodzaj_blokady forces it. Like the
        /// Aktualnie getters, it waits for the worker.
        /// </summary>
        public bool Odblokowany
        {
            get
            {
                CzekajNaBlokade();
                return odblokowany;
            }
        }

        /// <summary>
        /// Does not wait for the worker. It returns the last ObliczBlokade result, which depends
        /// only on Data_odblokowania and the two text fields, not on the counters.
        /// </summary>
        public bool OdblokowanyCzasowo
        {
            get { return odblokowanyCzasowo; }
        }

        /// <summary>
        /// Returns true outright when TylkoDokumentSp is "TAK" and CLOgolne.DokSpGotowka is set;
        /// otherwise it returns the credit-terms result of ObliczBlokade. It does not wait for the
        /// worker.
        /// </summary>
        public bool OdblokowanyGotowka
        {
            get { return this.TylkoDokumentSp == "TAK" && CLOgolne.DokSpGotowka ? true : this.odblokowanyGotowka; }
        }

        /// <summary>
        /// True only when none of the three unblock routes holds. It reads Odblokowany first, so it
        /// also waits for the worker. Example: limits exceeded gives Odblokowany false, but
        /// Rodzaj_odblokowania "TAK" with a future date under "NIE ZADZIAŁAŁA" makes
        /// OdblokowanyCzasowo true, so Zablokowany is false.
        /// </summary>
        public bool Zablokowany
        {
            get { return !this.Odblokowany && !this.OdblokowanyCzasowo && !this.OdblokowanyGotowka; }
        }

        public CLPesele NumeryPesel
        {
            get { return this.numeryPesel; }
            set { this.numeryPesel = value; }
        }

        /// <summary>
        /// Loaded from FILIA_GLOWNA. ZwrocFilieGlowna queries separately and does not update this
        /// property.
        /// </summary>
        public string FiliaGlowna
        {
            get { return this.filiaGlowna; }
            set { this.filiaGlowna = value; }
        }

        public string TylkoDokumentSp
        {
            get { return this.tylkoDokumentSp; }
            set { this.tylkoDokumentSp = value; }
        }

        public CLDostawcaOnLine DostawcaOnLine
        {
            get { return this.dostawcaOnLine; }
            set { this.dostawcaOnLine = value; }
        }

        public bool OdbiorOsobisty
        {
            get { return this.odbiorOsobisty; }
            set { this.odbiorOsobisty = value; }
        }

        public string DomyslnyDokument
        {
            get { return this.domyslnyDokument; }
            set { this.domyslnyDokument = value; }
        }

        public string Priorytet
        {
            get { return this.priorytet; }
            set { this.priorytet = value; }
        }

        public string PobieranieFaktur
        {
            get { return this.pobieranieFaktur; }
            set { this.pobieranieFaktur = value; }
        }

        public DateTime PobieranieFakturData
        {
            get { return this.pobieranieFakturData; }
            set { this.pobieranieFakturData = value; }
        }

        public string OpisKontrahenta
        {
            get { return this.opisKontrahenta; }
            set { this.opisKontrahenta = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Polls blokadaWczytana every 100 ms and gives up after a little over three seconds,
        /// returning either way, so callers cannot tell a timeout from a finished load. If no
        /// worker is running, the flag never turns true and every call pays the full wait.
        /// </summary>
        private void CzekajNaBlokade()
        {
            DateTime start = DateTime.Now;
            while (!this.blokadaWczytana)
            {
                Thread.Sleep(100);
                if (DateTime.Now - start > new TimeSpan(0, 0, 3))
                    break;
            }
        }

        /// <summary>
        /// true asks for the worker thread, but only when Kontr_id is above 0. false computes the
        /// flags at once from the counters currently held, which are zero for a new object.
        /// </summary>
        private void InicjujBlokade(bool wczytaj)
        {
            if (wczytaj)
            {
                if (Kontr_id > 0)
                {
                    this.UruchomWatekBlokada(this.Nipx, this.Wz_do_blokady, this.Blokada_nip);
                }
            }
            else
            {
                ObliczBlokade();
            }
        }
      
        /// <summary>
        /// Restarts the worker with the current Nipx, Wz_do_blokady and Blokada_nip values, without
        /// checking Kontr_id.
        /// </summary>
        public void ZaladujBlokade()
        {
            this.UruchomWatekBlokada(this.Nipx, this.Wz_do_blokady, this.Blokada_nip);
        }

        /// <summary>
        /// Clears blokadaWczytana before starting, so the getters wait for the new results. A
        /// second call while a worker is still running starts another thread that writes the same
        /// fields.
        /// </summary>
        public void UruchomWatekBlokada(string _nipx_temp, string _wz_blokada_temp, string _blokada_nip_temp)
        {
            this.blokadaWczytana = false;
            this.nipxBlokady = _nipx_temp;
            this.wzBlokady = _wz_blokada_temp;
            this.blokadaNip = _blokada_nip_temp;
            // A new Thread is a foreground thread by default, so a running lookup keeps the
            // process alive until it ends.
            this.watekBlokady = new Thread(WczytajBlokadeWatek);
            this.watekBlokady.Start();
        }

        /// <summary>
        /// A null or empty Nipx counts as valid, so a record without Nipx passes; otherwise the
        /// static checksum test decides.
        /// </summary>
        public bool SprawdzPoprawnoscNip()
        {
            if (string.IsNullOrEmpty(this.Nipx))
                return true;
            else
                return SprawdzPoprawnoscNip(this.Nipx);
        }


        /// <summary>
        /// Applies the Polish NIP checksum. The first nine digits are weighted 6,5,7,2,3,4,5,6,7
        /// and summed, and the sum modulo 11 must equal the tenth digit. Example "1234563218":
        /// 6+10+21+8+15+24+15+12+7 = 118, and 118 % 11 = 8, which matches the last digit, so the
        /// result is true. A remainder of 10 never matches a digit. The input must be exactly 10
        /// characters with no separators; a non-digit throws FormatException and null throws
        /// NullReferenceException.
        /// </summary>
        public static bool SprawdzPoprawnoscNip(string nipx)
        {
            if (nipx.Length != 10)
                return false;

            int[] wagi = new int[] { 6, 5, 7, 2, 3, 4, 5, 6, 7 };

            int suma = 0;
            for (int i = 0; i < 9; i++)
            {
                suma += Convert.ToInt32(nipx[i].ToString()) * wagi[i];
            }

            int reszta = suma % 11;
            return (Convert.ToInt32(nipx[9].ToString())) == reszta;
        }

        /// <summary>
        /// Copies one row into the fields by column name. Every column read here must exist in the
        /// row's table except NIEISTNIEJE. Nullable numeric columns become 0 and dates become
        /// MinValue, while DBNull text columns become "" through ToString. It ends with one
        /// CLDostawcaOnLine.ZwrocDostawceOnline call per row.
        /// </summary>
        private void WczytajZWiersza(DataRow dr, decimal rownum)
        {
            // KONTR_ID is parsed without a null check, so an empty value throws FormatException.
            this.Kontr_id = int.Parse(dr["KONTR_ID"].ToString());
            this.Aktywny = dr["AKTYWNY"].ToString();
            this.Nazwa = dr["NAZWA"].ToString();
            this.Skrot = dr["SKROT"].ToString();
            this.Miejscowosc = dr["MIEJSCOWOSC"].ToString();
            this.Kod = dr["KOD"].ToString();
            this.Ulica_nr = dr["ULICA_NR"].ToString();
            this.Powiat = dr["POWIAT"].ToString();
            this.Wojewodztwo = dr["WOJEWODZTWO"].ToString();
            this.Panstwo = dr["PANSTWO"].ToString();
            this.Telefon = dr["TELEFON"].ToString();
            this.Fax = dr["FAX"].ToString();
            this.Email_1 = dr["EMAIL_1"].ToString();
            this.Email_2 = dr["EMAIL_2"].ToString();
            this.WWW = dr["WWW"].ToString();
            this.Mailowanie_faktur = dr["MAILOWANIE_FAKTUR"].ToString();
            this.Format_faktury = dr["FORMAT_FAKTURY"].ToString();
            this.Mailowanie_wz = dr["MAILOWANIE_WZ"].ToString();
            this.Faktura_elektroniczna = dr["FAKTURA_ELEKTRONICZNA"].ToString();
            this.Rodzaj_kraj = dr["RODZAJ_KRAJ"].ToString();
            this.Region = dr["REGION"].ToString();
            this.Potencjal = dr["POTENCJAL"].ToString();
            this.Nr_obslugi = dr.IsNull("NR_OBSLUGI") ? 0 : int.Parse(dr["NR_OBSLUGI"].ToString());
            this.Nr_faktora = dr.IsNull("NR_FAKTORA") ? 0 : int.Parse(dr["NR_FAKTORA"].ToString());
            this.Nip = dr["NIP"].ToString();
            this.Konto_fk = dr["KONTO_FK"].ToString();
            this.Fiks = dr["FIKS"].ToString();
            this.Nr_cyvedor = dr["NR_CYVEDOR"].ToString();
            this.Posiadanie_dokumentow = dr["POSIADANIE_DOKUMENTOW"].ToString();
            // Decimal columns are parsed from their ToString text with the current culture, so
            // that text must use the culture's decimal separator.
            this.Skonto = dr.IsNull("SKONTO") ? 0 : decimal.Parse(dr["SKONTO"].ToString());
            this.Skonto_gotowka = dr.IsNull("SKONTO_GOTOWKA") ? 0 : decimal.Parse(dr["SKONTO_GOTOWKA"].ToString());
            this.Skonto_internet = dr.IsNull("SKONTO_INTERNET") ? 0 : decimal.Parse(dr["SKONTO_INTERNET"].ToString());
            this.Wz_do_blokady = dr["WZ_DO_BLOKADY"].ToString();
            this.Termin_platnosci = dr.IsNull("TERMIN_PLATNOSCI") ? 0 : int.Parse(dr["TERMIN_PLATNOSCI"].ToString());
            this.Nr_sposobu_platnosci = dr.IsNull("NR_SPOSOBU_PLATNOSCI") ? 0 : int.Parse(dr["NR_SPOSOBU_PLATNOSCI"].ToString());
            this.Rodzaj_blokady = dr["RODZAJ_BLOKADY"].ToString();
            this.Blokada_nip = dr["BLOKADA_NIP"].ToString();
            this.Max_przeterminowanie_faktury = dr.IsNull("MAX_PRZETERMINOWANIE_FAKTURY") ? 0 : int.Parse(dr["MAX_PRZETERMINOWANIE_FAKTURY"].ToString());
            this.Max_przeterminowanie_wz = dr.IsNull("MAX_PRZETERMINOWANIE_WZ") ? 0 : int.Parse(dr["MAX_PRZETERMINOWANIE_WZ"].ToString());
            this.Max_kwota_niesplacona = dr.IsNull("MAX_KWOTA_NIESPLACONA") ? 0 : decimal.Parse(dr["MAX_KWOTA_NIESPLACONA"].ToString());
            this.Pin = dr["PIN"].ToString();
            // Bare "\n" breaks are turned into Environment.NewLine only in these two remark
            // fields; the other remark fields keep the stored text.
            this.Uwagi_do_faktur = dr["UWAGI_DO_FAKTUR"].ToString().Replace("\n", Environment.NewLine);
            this.Uwagi = dr["UWAGI"].ToString().Replace("\n", Environment.NewLine);
            // Non-null date columns are cast directly, so they must hold DateTime values.
            this.Data_odblokowania = dr.IsNull("DATA_ODBLOKOWANIA") ? DateTime.MinValue : (DateTime)dr["DATA_ODBLOKOWANIA"];
            this.Uwagi_na_wz = dr["UWAGI_NA_WZ"].ToString();
            this.Data_zalozenia = dr.IsNull("DATA_ZALOZENIA") ? DateTime.MinValue : (DateTime)dr["DATA_ZALOZENIA"];
            this.Nr_waluty = dr.IsNull("NR_WALUTY") ? 0 : int.Parse(dr["NR_WALUTY"].ToString());
            this.Uwagi_na_fakturze = dr["UWAGI_NA_FAKTURZE"].ToString();
            this.Wyliczanie_ujemnego_rabatu = dr["WYLICZANIE_UJEMNEGO_RABATU"].ToString();
            this.Rodzaj_odblokowania = dr["RODZAJ_ODBLOKOWANIA"].ToString();
            this.Sprzedaz_nieoferowanych = dr["SPRZEDAZ_NIEOFEROWANYCH"].ToString();
            // Regon maps to the REGON_S column here and in save, diff and map.
            this.Regon = dr["REGON_S"].ToString();
            this.Uzyt_id = dr.IsNull("UZYT_ID") ? 0 : int.Parse(dr["UZYT_ID"].ToString());
            this.Nr_kierunkowy = dr["NR_KIERUNKOWY"].ToString();
            this.F_nazwa = dr["FAKTURA_NAZWA"].ToString();
            this.F_miejscowosc = dr["FAKTURA_MIEJSCOWOSC"].ToString();
            this.F_kod = dr["FAKTURA_KOD"].ToString();
            this.F_ulica_nr = dr["FAKTURA_ULICA_NR"].ToString();
            this.F_panstwo = dr["FAKTURA_PANSTWO"].ToString();
            this.Rodzaj_terminu_platnosci = dr["RODZAJ_TERMINU_PLATNOSCI"].ToString();
            this.Miesiac_platnosci = dr.IsNull("MIESIAC_PLATNOSCI") ? 0 : int.Parse(dr["MIESIAC_PLATNOSCI"].ToString());
            this.Dzien_platnosci = dr.IsNull("DZIEN_PLATNOSCI") ? 0 : int.Parse(dr["DZIEN_PLATNOSCI"].ToString());
            // A null RECORD_UPDATE gives 0, replacing the initial 1.
            this.Record_update = dr.IsNull("RECORD_UPDATE") ? 0 : int.Parse(dr["RECORD_UPDATE"].ToString());
            this.Dokument_sprzedazy = dr["DOKUMENT_SPRZEDAZY"].ToString();
            this.TypKontrahenta = dr.IsNull("TYP_KONTRAHENTA") ? 0 : int.Parse(dr["TYP_KONTRAHENTA"].ToString());
            this.Row_number = rownum;
            this.Trasa_kod = dr["TRASA_KOD"].ToString();
            this.Nipx = dr["NIPX"].ToString();
            this.Filia_id = dr.IsNull("FILIA_ID")? 0: int.Parse(dr["FILIA_ID"].ToString());
            // A null WITRYNA_WZ gives "", replacing the initial "TAK".
            this.Rodzaj_wydruku_wz = dr["WITRYNA_WZ"].ToString();
            this.D_nazwa = dr["DOSTAWA_NAZWA"].ToString();
            this.D_miejscowosc = dr["DOSTAWA_MIEJSCOWOSC"].ToString();
            this.D_kod = dr["DOSTAWA_KOD"].ToString();
            this.D_ulica_nr = dr["DOSTAWA_ULICA_NR"].ToString();
            this.D_panstwo = dr["DOSTAWA_PANSTWO"].ToString();
            this.TowarNaAdresDostawy = dr["TOWAR_NA_ADRES_DOSTAWY"].ToString();
            this.MPF = dr["MPF"].ToString();
            this.BlokadaSprzedazy = dr["BLOKADA_SPRZEDAZY"].ToString();
            this.NumerKonta = dr["NUMER_KONTA"].ToString();
            this.NrProfiluRabat = dr.IsNull("NR_PROFILU_RABATOW") ? 0 : System.Convert.ToInt32(dr["NR_PROFILU_RABATOW"]);
            this.Priorytet = dr["PRIORYTET"].ToString();   
            this.BlokadaSposobuPlatnosci = dr["BLOKADA_SPOSOBU_PLATNOSCI"].ToString();
            this.SpolkaId = dr.IsNull("POD_ID") ? 0 : System.Convert.ToInt32(dr["POD_ID"]);
            this.GP = dr["GAZETA_PROMOCJI"].ToString();
            
            // An unblock date already in the past, including a null date read as MinValue, is
            // cleared and its kind set to "BRAK". ObliczBlokade therefore never sees an expired
            // date, and a record with no date always loads as "BRAK".
            if (this.Data_odblokowania < DateTime.Now.Date)
            {
                this.Data_odblokowania = DateTime.MinValue;
                this.Rodzaj_odblokowania = "BRAK";
            }
            this.FiliaGlowna = dr["FILIA_GLOWNA"].ToString();
            this.TylkoDokumentSp = dr["TYLKO_DOKUMENT_S"].ToString();
            // The column is optional; when it is missing, NieIstnieje is false.
            this.NieIstnieje = dr.Table.Columns.Contains("NIEISTNIEJE") && dr["NIEISTNIEJE"].ToString() == "TAK";

            // Kontr_id is already set at this point, so the lookup uses this record's key.
            this.DostawcaOnLine = CLDostawcaOnLine.ZwrocDostawceOnline(this.Kontr_id);
            this.OdbiorOsobisty = dr["ODBIOR_OSOBISTY"].ToString() == "TAK";
            this.DomyslnyDokument = dr["DOMYSLNE_SPOSOBY_PLATNOSCI"].ToString();

            this.PobieranieFaktur = dr["PROFIL_POBIERANIA_E_FAKTUR"].ToString();
            // Only a non-null column overrides the MinValue default; PBExtensions.ToDateTime
            // converts the value.
            if (!dr.IsNull("PROFIL_POBIERANIA_E_FAKTUR_DATA"))
            {
                this.PobieranieFakturData = PBExtensions.ToDateTime(dr["PROFIL_POBIERANIA_E_FAKTUR_DATA"]);
            }
        }

        /// <summary>
        /// Loads by key without starting the worker. ObliczBlokade runs on zero counters, so the
        /// limit checks pass and only Rodzaj_blokady "PRZERWANA WSPÓŁPRACA" can block.
        /// </summary>
        public static CLKontrahent ZaladujKontrahenta(int kontr_id)
        {
            var kontrahent = ZaladujKontrahenta(kontr_id, 0, false);
            return kontrahent;
        }

        /// <summary>
        /// Fetches the table through ZWKontrahent, builds the object from the first row, then loads
        /// Rabaty and NumeryPesel. Both loads run even when the table was empty and Kontr_id is
        /// still 0.
        /// </summary>
        public static CLKontrahent ZaladujKontrahenta(int kontr_id, decimal rownum, bool wczytaj_blokade)
        {
            var z = new ZWKontrahent();
            var k = new CLKontrahent(z.ZaladujKontrahenta(kontr_id), rownum, wczytaj_blokade);
            k.ZaladujRabaty();
            k.ZaladujPESEL();
            return k;
        }

        private void ZaladujPESEL()
        {
            // Replaces any earlier NumeryPesel with a new CLPesele for the current Kontr_id.
            NumeryPesel = new CLPesele(Kontr_id);
        }

        /// <summary>
        /// Rebuilds Rabaty from the pipe-delimited lines returned by ZwrocRabatyKontrahenta. In
        /// each line, field one is the group number, field two the decimal discount, and fields
        /// three to five go to the CLRabat constructor positions that ZapiszRabatyKontrahenta fills
        /// with KursSpecjalny, Zrodlo and KontrolaMarzy. A repeated group number keeps the last
        /// line, and a line with fewer than five fields throws IndexOutOfRangeException.
        /// </summary>
        public void ZaladujRabaty()
        {
            string[] wsp = null;
            // The new map is assigned before the fetch, so if the fetch throws, Rabaty is left
            // empty rather than holding the old map.
            Rabaty = new Dictionary<int, CLRabat>();
            var z = new ZWKontrahent();
            wsp = z.ZwrocRabatyKontrahenta(Kontr_id, 1, false);

            foreach (string l in wsp)
            {
                string[] sWiersz = l.Split('|');
                var clr = new CLRabat(PBExtensions.ToInt(sWiersz[0]), PBExtensions.ToDecimal(sWiersz[1]), sWiersz[2], sWiersz[3], sWiersz[4]);
                Rabaty[PBExtensions.ToInt(sWiersz[0])] = clr;
            }
        }

        /// <summary>
        /// Inserts the object as a new record. It builds "COLUMN|value|marker" entries, with the
        /// third segment empty, "D" or "L" exactly as each line below writes it. These entries,
        /// Skrot, the packets and KontrolaMarzy groups taken from Rabaty, and the current user's id
        /// go to ZWKontrahent.ZapiszKontrahenta, which returns a status char and the new key in
        /// kid.
        /// </summary>
        public char ZapiszKontrahenta(out int kid)
        {
            var dane = new List<string>();
            // A new record is always written active, whatever Aktywny holds.
            dane.Add("AKTYWNY|TAK");
            // Optional text fields are sent only when they are not empty, and optional numbers
            // only when they are not zero. Entries added unconditionally, such as SKROT and most
            // "|D" codes, are sent even when empty.
            if (Nazwa != String.Empty)
            {
                dane.Add("NAZWA|" + Nazwa + "|");
            }
            dane.Add("SKROT|" + Skrot + "|");
            if (Miejscowosc != String.Empty)
            {
                dane.Add("MIEJSCOWOSC|" + Miejscowosc + "|");
            }
            if (Kod != String.Empty)
            {
                dane.Add("KOD|" + Kod + "|");
            }
            if (Ulica_nr != String.Empty)
            {
                dane.Add("ULICA_NR|" + Ulica_nr + "|");
            }
            if (Powiat != String.Empty)
            {
                dane.Add("POWIAT|" + Powiat + "|");
            }
            if (Wojewodztwo != String.Empty)
            {
                dane.Add("WOJEWODZTWO|" + Wojewodztwo + "|");
            }
            if (Panstwo != String.Empty)
            {
                dane.Add("PANSTWO|" + Panstwo + "|");
            }
            if (Telefon != String.Empty)
            {
                dane.Add("TELEFON|" + Telefon + "|");
            }
            if (Fax != String.Empty)
            {
                dane.Add("FAX|" + Fax + "|");
            }
            if (Email_1 != String.Empty)
            {
                dane.Add("EMAIL_1|" + Email_1 + "|");
            }
            if (Email_2 != String.Empty)
            {
                dane.Add("EMAIL_2|" + Email_2 + "|");
            }
            if (WWW != String.Empty)
            {
                dane.Add("WWW|" + WWW + "|");
            }
            dane.Add("MAILOWANIE_FAKTUR|" + Mailowanie_faktur + "|D");
            dane.Add("FORMAT_FAKTURY|" + Format_faktury + "|D");
            dane.Add("MAILOWANIE_WZ|" + Mailowanie_wz + "|D");
            dane.Add("FAKTURA_ELEKTRONICZNA|" + Faktura_elektroniczna + "|D");
            dane.Add("RODZAJ_KRAJ|" + Rodzaj_kraj + "|D");
            if (Region != String.Empty)
            {
                dane.Add("REGION|" + Region + "|");
            }
            if (Potencjal != String.Empty)
            {
                dane.Add("POTENCJAL|" + Potencjal + "|");
            }
            if (Trasa_kod != String.Empty)
            {
                dane.Add("TRASA_KOD|" + Trasa_kod + "|");
            }
            if (Nr_obslugi != 0)
            {
                dane.Add("NR_OBSLUGI|" + Nr_obslugi + "|D");
            }
            // NR_FAKTORA is sent only when the value is above 0, while NR_OBSLUGI is sent for any
            // non-zero value.
            if (Nr_faktora > 0)
            {
                dane.Add("NR_FAKTORA|" + Nr_faktora + "|D");
            }
            if (Nip != String.Empty)
            {
                dane.Add("NIP|" + Nip + "|");
            }
            if (Fiks != String.Empty)
            {
                // FIKS is repeated as KONTRAHENT_NR, as in AktualizujKontrahenta.
                dane.Add("FIKS|" + Fiks + "|");
                dane.Add("KONTRAHENT_NR|" + Fiks + "|");
            }
            if (Nr_cyvedor != String.Empty)
            {
                dane.Add("NR_CYVEDOR|" + Nr_cyvedor + "|");
            }
            dane.Add("POSIADANIE_DOKUMENTOW|" + Posiadanie_dokumentow + "|D");
            if (Skonto != 0)
            {
                // Decimals are concatenated here with the current culture's formatting, whereas
                // AktualizujKontrahenta swaps ',' for '.'.
                dane.Add("SKONTO|" + Skonto + "|D");
            }
            if (Skonto_gotowka != 0)
            {
                dane.Add("SKONTO_GOTOWKA|" + Skonto_gotowka + "|D");
            }
            if (Skonto_internet != 0)
            {
                dane.Add("SKONTO_INTERNET|" + Skonto_internet + "|D");
            }
            dane.Add("WZ_DO_BLOKADY|" + Wz_do_blokady + "|D");
            if (Termin_platnosci != 0)
            {
                dane.Add("TERMIN_PLATNOSCI|" + Termin_platnosci + "|D");
            }
            dane.Add("NR_SPOSOBU_PLATNOSCI|" + Nr_sposobu_platnosci + "|D");
            dane.Add("RODZAJ_BLOKADY|" + Rodzaj_blokady + "|D");
            dane.Add("BLOKADA_NIP|" + Blokada_nip + "|D");
            if (Max_przeterminowanie_faktury != 0)
            {
                dane.Add("MAX_PRZETERMINOWANIE_FAKTURY|" + Max_przeterminowanie_faktury + "|D");
            }
            if (Max_przeterminowanie_wz != 0)
            {
                dane.Add("MAX_PRZETERMINOWANIE_WZ|" + Max_przeterminowanie_wz + "|D");
            }
            if (Max_kwota_niesplacona != 0)
            {
                dane.Add("MAX_KWOTA_NIESPLACONA|" + Max_kwota_niesplacona + "|D");
            }
            if (Pin != String.Empty)
            {
                dane.Add("PIN|" + Pin + "|");
            }
            if (Uwagi_do_faktur != String.Empty)
            {
                dane.Add("UWAGI_DO_FAKTUR|" + Uwagi_do_faktur + "|");
            }
            if (Uwagi != String.Empty)
            {
                dane.Add("UWAGI|" + Uwagi + "|");
            }
            if (Data_odblokowania != DateTime.MinValue)
            {
                // The unblock date is moved to 23:59:59 of its own day and sent as ticks, so
                // whatever time the caller chose, the unblock covers the whole day.
                dane.Add("DATA_ODBLOKOWANIA|" + new DateTime(Data_odblokowania.Year, Data_odblokowania.Month, Data_odblokowania.Day, 23, 59, 59).Ticks + "|L");
            }
            dane.Add("UWAGI_NA_WZ|" + Uwagi_na_wz + "|D");
            dane.Add("NR_WALUTY|" + Nr_waluty + "|D");
            dane.Add("UWAGI_NA_FAKTURZE|" + Uwagi_na_fakturze + "|D");
            dane.Add("WYLICZANIE_UJEMNEGO_RABATU|" + Wyliczanie_ujemnego_rabatu + "|D");
            dane.Add("RODZAJ_ODBLOKOWANIA|" + Rodzaj_odblokowania + "|D");
            dane.Add("SPRZEDAZ_NIEOFEROWANYCH|" + Sprzedaz_nieoferowanych + "|D");

            if (Regon != String.Empty)
            {
                dane.Add("REGON_S|" + Regon + "|");
            }
            dane.Add("UZYT_ID|" + Uzyt_id + "|D");
            if (Nr_kierunkowy != String.Empty)
            {
                dane.Add("NR_KIERUNKOWY|" + Nr_kierunkowy + "|");
            }
            if (F_nazwa != String.Empty)
            {
                dane.Add("FAKTURA_NAZWA|" + F_nazwa + "|");
            }
            if (F_miejscowosc != String.Empty)
            {
                dane.Add("FAKTURA_MIEJSCOWOSC|" + F_miejscowosc + "|");
            }
            if (F_kod != String.Empty)
            {
                dane.Add("FAKTURA_KOD|" + F_kod + "|");
            }
            if (F_ulica_nr != String.Empty)
            {
                dane.Add("FAKTURA_ULICA_NR|" + F_ulica_nr + "|");
            }
            if (F_panstwo != String.Empty)
            {
                dane.Add("FAKTURA_PANSTWO|" + F_panstwo + "|");
            }
            dane.Add("RODZAJ_TERMINU_PLATNOSCI|" + Rodzaj_terminu_platnosci + "|D");
            if (Miesiac_platnosci != 0)
            {
                dane.Add("MIESIAC_PLATNOSCI|" + Miesiac_platnosci + "|D");
            }
            if (Dzien_platnosci != 0)
            {
                dane.Add("DZIEN_PLATNOSCI|" + Dzien_platnosci + "|D");
            }
            if (Dokument_sprzedazy != String.Empty)
            {
                dane.Add("DOKUMENT_SPRZEDAZY|" + Dokument_sprzedazy + "|D");
            }
            dane.Add("TYP_KONTRAHENTA|" + TypKontrahenta + "|D");
            dane.Add("WITRYNA_WZ|" + Rodzaj_wydruku_wz + "|D");
            // Nipx is sent even when empty, unlike Nip.
            dane.Add("NIPX|" + Nipx + "|");

            if (Filia_id != 0)
            {
                dane.Add("FILIA_ID|" + Filia_id + "|D");
            }
            if (D_nazwa != String.Empty)
            {
                dane.Add("DOSTAWA_NAZWA|" + D_nazwa + "|");
            }
            if (D_miejscowosc != String.Empty)
            {
                dane.Add("DOSTAWA_MIEJSCOWOSC|" + D_miejscowosc + "|");
            }
            if (D_kod != String.Empty)
            {
                dane.Add("DOSTAWA_KOD|" + D_kod + "|");
            }
            if (D_ulica_nr != String.Empty)
            {
                dane.Add("DOSTAWA_ULICA_NR|" + D_ulica_nr + "|");
            }
            if (D_panstwo != String.Empty)
            {
                dane.Add("DOSTAWA_PANSTWO|" + D_panstwo + "|");
            }
            dane.Add("TOWAR_NA_ADRES_DOSTAWY|" + TowarNaAdresDostawy + "|D");
            // These two are flags: only "TAK" adds an entry, and that entry is the bare column
            // name with no value or marker.
            if (MPF == "TAK")
            {
                dane.Add("MPF");
            }

            if (GP == "TAK")
            {
                dane.Add("GAZETA_PROMOCJI");
            }

            dane.Add("BLOKADA_SPRZEDAZY|" + BlokadaSprzedazy + "|");

            dane.Add("BLOKADA_SPOSOBU_PLATNOSCI|" + BlokadaSposobuPlatnosci + "|D");
            if (NrProfiluRabat != 0)
            {
                dane.Add("NR_PROFILU_RABATOW|" + NrProfiluRabat + "|D");
            }
            if (NumerKonta != string.Empty)
            {
                dane.Add("NUMER_KONTA|" + NumerKonta + "|");
            }

            // The remaining entries are always sent. Booleans become "TAK" or "NIE", and
            // PobieranieFakturData is sent as ticks even when it is MinValue, which is 0 ticks.
            dane.Add("POD_ID|" + SpolkaId + "|D");
            dane.Add("FILIA_GLOWNA|" + FiliaGlowna + "|D");
            dane.Add("TYLKO_DOKUMENT_S|" + TylkoDokumentSp + "|D");
            dane.Add("NIEISTNIEJE|" + (NieIstnieje ? "TAK" : "NIE") + "|D");
            dane.Add("ODBIOR_OSOBISTY|" + (OdbiorOsobisty ? "TAK" : "NIE") + "|D");

            dane.Add("DOMYSLNE_SPOSOBY_PLATNOSCI|" + DomyslnyDokument + "|");
            dane.Add("PROFIL_POBIERANIA_E_FAKTUR|" + PobieranieFaktur + "|");
            dane.Add("PROFIL_POBIERANIA_E_FAKTUR_DATA|" + this.PobieranieFakturData.Ticks + "|L");

            var kon = new ZWKontrahent();
            // Rabaty feeds both helpers, so it must be loaded before this call; User.CurrentUser
            // supplies the id of the saving user.
            var k = kon.ZapiszKontrahenta(dane, Skrot, PorownajIZwrocZapakRabatyZmienione(Rabaty), PorownajIZwrocKontrolaMarzyZmienione(Rabaty), User.CurrentUser.Uzyt_id, out kid);
            return k;
        }

        /// <summary>
        /// Does no comparison with earlier values. It returns ZwrocZapak() for every entry whose
        /// Zrodlo is exactly "ZRODLO=KONTRAHENT", keyed by NrGrupy. Example: group 5 with Zrodlo
        /// "ZRODLO=KONTRAHENT" and group 7 with Zrodlo "BRAK" give one entry, for group 5.
        /// </summary>
        private Dictionary<int, string> PorownajIZwrocZapakRabatyZmienione(Dictionary<int, CLRabat> rabaty)
        {
            var wynik = new Dictionary<int, string>();
            foreach (CLRabat l in rabaty.Values)
            {
                if (l.Zrodlo == "ZRODLO=KONTRAHENT")
                {
                    wynik[l.NrGrupy] = l.ZwrocZapak();
                }
            }
            return wynik;
        }

        /// <summary>
        /// Diffs this edited object against zrodlowy, the object as loaded, and sends only changed
        /// columns as "COLUMN|new|old" entries. They go to ZWKontrahent.AktualizujKontrahenta
        /// together with zrodlowy's Record_update. It returns 'o' without calling ZWKontrahent when
        /// nothing differs, otherwise the char that call returns. Rabaty and NumeryPesel are not
        /// part of this list.
        /// </summary>
        public char AktualizujKontrahenta(CLKontrahent zrodlowy)
        {
            // ext is set when Skrot changes. sUwaga carries the old invoice address, Nip and Fiks,
            // and is filled only when ffakt_dostawa is set.
            bool ext = false;
            string sUwaga = String.Empty;
            bool ffakt_dostawa = false;
            List<string> lista = new List<string>();

            if (Aktywny != zrodlowy.Aktywny)
                lista.Add("AKTYWNY|" + Aktywny + "|" + zrodlowy.Aktywny);
            // In several text fields a '|' in the new value becomes '?' so it cannot split the
            // entry; the old value is sent as it is.
            if (Nazwa != zrodlowy.Nazwa)
                lista.Add("NAZWA|" + Nazwa.Replace("|", "?") + "|" + zrodlowy.Nazwa);
            if (Skrot != zrodlowy.Skrot)
            {
                lista.Add("SKROT|" + Skrot + "|" + zrodlowy.Skrot);
                ext = true;
            }
            if (Miejscowosc != zrodlowy.Miejscowosc)
                lista.Add("MIEJSCOWOSC|" + Miejscowosc.Replace("|", "?") + "|" + zrodlowy.Miejscowosc);
            if (Kod != zrodlowy.Kod)
                lista.Add("KOD|" + Kod + "|" + zrodlowy.Kod);
            if (Ulica_nr != zrodlowy.Ulica_nr)
                lista.Add("ULICA_NR|" + Ulica_nr.Replace("|", "?") + "|" + zrodlowy.Ulica_nr);
            if (Powiat != zrodlowy.Powiat)
                lista.Add("POWIAT|" + Powiat + "|" + zrodlowy.Powiat);
            if (Wojewodztwo != zrodlowy.Wojewodztwo)
                lista.Add("WOJEWODZTWO|" + Wojewodztwo + "|" + zrodlowy.Wojewodztwo);
            if (Panstwo != zrodlowy.Panstwo)
                lista.Add("PANSTWO|" + Panstwo + "|" + zrodlowy.Panstwo);
            if (Telefon != zrodlowy.Telefon)
                lista.Add("TELEFON|" + Telefon + "|" + zrodlowy.Telefon);
            if (Fax != zrodlowy.Fax)
                lista.Add("FAX|" + Fax + "|" + zrodlowy.Fax);
            if (Email_1 != zrodlowy.Email_1)
                lista.Add("EMAIL_1|" + Email_1 + "|" + zrodlowy.Email_1);
            if (Email_2 != zrodlowy.Email_2)
                lista.Add("EMAIL_2|" + Email_2 + "|" + zrodlowy.Email_2);
            if (WWW != zrodlowy.WWW)
                lista.Add("WWW|" + WWW + "|" + zrodlowy.WWW);
            if (Mailowanie_faktur != zrodlowy.Mailowanie_faktur)
                lista.Add("MAILOWANIE_FAKTUR|" + Mailowanie_faktur + "|" + zrodlowy.Mailowanie_faktur);
            if (Format_faktury != zrodlowy.Format_faktury)
                lista.Add("FORMAT_FAKTURY|" + Format_faktury + "|" + zrodlowy.Format_faktury);
            if (Mailowanie_wz != zrodlowy.Mailowanie_wz)
                lista.Add("MAILOWANIE_WZ|" + Mailowanie_wz + "|" + zrodlowy.Mailowanie_wz);
            if (Faktura_elektroniczna != zrodlowy.Faktura_elektroniczna)
                lista.Add("FAKTURA_ELEKTRONICZNA|" + Faktura_elektroniczna + "|" + zrodlowy.Faktura_elektroniczna);
            if (Rodzaj_kraj != zrodlowy.Rodzaj_kraj)
                lista.Add("RODZAJ_KRAJ|" + Rodzaj_kraj + "|" + zrodlowy.Rodzaj_kraj);
            if (Region != zrodlowy.Region)
                lista.Add("REGION|" + Region + "|" + zrodlowy.Region);
            if (Potencjal != zrodlowy.Potencjal)
                lista.Add("POTENCJAL|" + Potencjal + "|" + zrodlowy.Potencjal);
            if (Trasa_kod != zrodlowy.Trasa_kod)
                lista.Add("TRASA_KOD|" + Trasa_kod + "|" + zrodlowy.Trasa_kod);
            if (Nr_obslugi != zrodlowy.Nr_obslugi)
                lista.Add("NR_OBSLUGI|" + Nr_obslugi.ToString() + "|" + zrodlowy.Nr_obslugi.ToString());
            // When the new Nr_faktora is 0, only the old value is sent, giving a two-part entry.
            // Example: old 12 and new 0 give "NR_FAKTORA|12".
            if (Nr_faktora != zrodlowy.Nr_faktora)
                if (Nr_faktora == 0)
                    lista.Add("NR_FAKTORA|" + zrodlowy.Nr_faktora.ToString());
                else
                    lista.Add("NR_FAKTORA|" + Nr_faktora.ToString() + "|" + zrodlowy.Nr_faktora.ToString());
            // A changed Nip or Fiks, or a changed invoice address field, sets ffakt_dostawa so
            // that the old values are attached as a note.
            if (Nip != zrodlowy.Nip)
            {
                lista.Add("NIP|" + Nip + "|" + zrodlowy.Nip);
                ffakt_dostawa = true;
            }
            if (Fiks != zrodlowy.Fiks)
            {
                lista.Add("FIKS|" + Fiks + "|" + zrodlowy.Fiks);
                lista.Add("KONTRAHENT_NR|" + Fiks + "|" + zrodlowy.Fiks);
                ffakt_dostawa = true;
            }
            if (Nr_cyvedor != zrodlowy.Nr_cyvedor)
                lista.Add("NR_CYVEDOR|" + Nr_cyvedor + "|" + zrodlowy.Nr_cyvedor);
            if (Posiadanie_dokumentow != zrodlowy.Posiadanie_dokumentow)
                lista.Add("POSIADANIE_DOKUMENTOW|" + Posiadanie_dokumentow + "|" + zrodlowy.Posiadanie_dokumentow);
            // Decimals are written with '.' whatever the culture, so 12,5 becomes "12.5".
            if (Skonto != zrodlowy.Skonto)
                lista.Add("SKONTO|" + Skonto.ToString().Replace(',', '.') + "|" + zrodlowy.Skonto.ToString().Replace(',', '.'));
            if (Skonto_gotowka != zrodlowy.Skonto_gotowka)
                lista.Add("SKONTO_GOTOWKA|" + Skonto_gotowka.ToString().Replace(',', '.') + "|" + zrodlowy.Skonto_gotowka.ToString().Replace(',', '.'));
            if (Skonto_internet != zrodlowy.Skonto_internet)
                lista.Add("SKONTO_INTERNET|" + Skonto_internet.ToString().Replace(',', '.') + "|" + zrodlowy.Skonto_internet.ToString().Replace(',', '.'));
            if (Wz_do_blokady != zrodlowy.Wz_do_blokady)
                lista.Add("WZ_DO_BLOKADY|" + Wz_do_blokady + "|" + zrodlowy.Wz_do_blokady);
            if (Termin_platnosci != zrodlowy.Termin_platnosci)
                lista.Add("TERMIN_PLATNOSCI|" + Termin_platnosci.ToString() + "|" + zrodlowy.Termin_platnosci.ToString());
            if (Nr_sposobu_platnosci != zrodlowy.Nr_sposobu_platnosci)
                lista.Add("NR_SPOSOBU_PLATNOSCI|" + Nr_sposobu_platnosci.ToString() + "|" + zrodlowy.Nr_sposobu_platnosci.ToString());
            if (Rodzaj_blokady != zrodlowy.Rodzaj_blokady)
                lista.Add("RODZAJ_BLOKADY|" + Rodzaj_blokady + "|" + zrodlowy.Rodzaj_blokady);
            if (Blokada_nip != zrodlowy.Blokada_nip)
                lista.Add("BLOKADA_NIP|" + Blokada_nip + "|" + zrodlowy.Blokada_nip);
            if (Max_przeterminowanie_faktury != zrodlowy.Max_przeterminowanie_faktury)
                lista.Add("MAX_PRZETERMINOWANIE_FAKTURY|" + Max_przeterminowanie_faktury.ToString() + "|" + zrodlowy.Max_przeterminowanie_faktury.ToString());
            if (Max_przeterminowanie_wz != zrodlowy.Max_przeterminowanie_wz)
                lista.Add("MAX_PRZETERMINOWANIE_WZ|" + Max_przeterminowanie_wz.ToString() + "|" + zrodlowy.Max_przeterminowanie_wz.ToString());
            if (Max_kwota_niesplacona != zrodlowy.Max_kwota_niesplacona)
                lista.Add("MAX_KWOTA_NIESPLACONA|" + Max_kwota_niesplacona.ToString().Replace(',', '.') + "|" + zrodlowy.Max_kwota_niesplacona.ToString().Replace(',', '.'));
            if (Pin != zrodlowy.Pin)
                lista.Add("PIN|" + Pin + "|" + zrodlowy.Pin);
            if (Uwagi_do_faktur.CompareTo(zrodlowy.Uwagi_do_faktur) != 0)
                lista.Add("UWAGI_DO_FAKTUR|" + Uwagi_do_faktur + "|" + zrodlowy.Uwagi_do_faktur);
            if (Uwagi != zrodlowy.Uwagi)
                lista.Add("UWAGI|" + Uwagi.Replace("|", "?") + "|" + zrodlowy.Uwagi);
            // The new unblock date is sent as the ticks of 23:59:59 on its day, and the old date
            // as its raw ticks.
            if (Data_odblokowania != zrodlowy.Data_odblokowania)
                lista.Add("DATA_ODBLOKOWANIA|" + new DateTime(this.Data_odblokowania.Year, this.Data_odblokowania.Month, this.Data_odblokowania.Day, 23, 59, 59).Ticks + "|" + zrodlowy.Data_odblokowania.Ticks);
            if (Uwagi_na_wz != zrodlowy.Uwagi_na_wz)
                lista.Add("UWAGI_NA_WZ|" + Uwagi_na_wz + "|" + zrodlowy.Uwagi_na_wz);
            if (Nr_waluty != zrodlowy.Nr_waluty)
                lista.Add("NR_WALUTY|" + Nr_waluty.ToString() + "|" + zrodlowy.Nr_waluty.ToString());
            if (Uwagi_na_fakturze != zrodlowy.Uwagi_na_fakturze)
                lista.Add("UWAGI_NA_FAKTURZE|" + Uwagi_na_fakturze + "|" + zrodlowy.Uwagi_na_fakturze);
            if (Wyliczanie_ujemnego_rabatu != zrodlowy.Wyliczanie_ujemnego_rabatu)
                lista.Add("WYLICZANIE_UJEMNEGO_RABATU|" + Wyliczanie_ujemnego_rabatu + "|" + zrodlowy.Wyliczanie_ujemnego_rabatu);
            if (Rodzaj_odblokowania != zrodlowy.Rodzaj_odblokowania)
                lista.Add("RODZAJ_ODBLOKOWANIA|" + Rodzaj_odblokowania + "|" + zrodlowy.Rodzaj_odblokowania);
            if (Sprzedaz_nieoferowanych != zrodlowy.Sprzedaz_nieoferowanych)
                lista.Add("SPRZEDAZ_NIEOFEROWANYCH|" + Sprzedaz_nieoferowanych + "|" + zrodlowy.Sprzedaz_nieoferowanych);
            if (Regon != zrodlowy.Regon)
                lista.Add("REGON_S|" + Regon + "|" + zrodlowy.Regon);
            if (Nr_kierunkowy != zrodlowy.Nr_kierunkowy)
                lista.Add("NR_KIERUNKOWY|" + Nr_kierunkowy + "|" + zrodlowy.Nr_kierunkowy);
            if (F_nazwa != zrodlowy.F_nazwa)
            {
                lista.Add("FAKTURA_NAZWA|" + F_nazwa.Replace("|", "?") + "|" + zrodlowy.F_nazwa);
                // A changed F_nazwa counts toward the note only when the old value was not empty;
                // the other invoice address fields count on any change.
                if (zrodlowy.F_nazwa != String.Empty)
                {
                    ffakt_dostawa = true;
                }
            }
            if (F_miejscowosc != zrodlowy.F_miejscowosc)
            {
                lista.Add("FAKTURA_MIEJSCOWOSC|" + F_miejscowosc.Replace("|", "?") + "|" + zrodlowy.F_miejscowosc);
                ffakt_dostawa = true;
            }
            if (F_kod != zrodlowy.F_kod)
            {
                lista.Add("FAKTURA_KOD|" + F_kod + "|" + zrodlowy.F_kod);
                ffakt_dostawa = true;
            }
            if (F_ulica_nr != zrodlowy.F_ulica_nr)
            {
                lista.Add("FAKTURA_ULICA_NR|" + F_ulica_nr.Replace("|", "?") + "|" + zrodlowy.F_ulica_nr);
                ffakt_dostawa = true;
            }
            if (F_panstwo != zrodlowy.F_panstwo)
            {
                lista.Add("FAKTURA_PANSTWO|" + F_panstwo.Replace("|", "?") + "|" + zrodlowy.F_panstwo);
                ffakt_dostawa = true;
            }
            if (Rodzaj_terminu_platnosci != zrodlowy.Rodzaj_terminu_platnosci)
                lista.Add("RODZAJ_TERMINU_PLATNOSCI|" + Rodzaj_terminu_platnosci + "|" + zrodlowy.Rodzaj_terminu_platnosci);
            if (Miesiac_platnosci != zrodlowy.Miesiac_platnosci)
                lista.Add("MIESIAC_PLATNOSCI|" + Miesiac_platnosci.ToString() + "|" + zrodlowy.Miesiac_platnosci.ToString());
            if (Dzien_platnosci != zrodlowy.Dzien_platnosci)
                lista.Add("DZIEN_PLATNOSCI|" + Dzien_platnosci.ToString() + "|" + zrodlowy.Dzien_platnosci.ToString());
            if (Dokument_sprzedazy != zrodlowy.Dokument_sprzedazy)
                lista.Add("DOKUMENT_SPRZEDAZY|" + Dokument_sprzedazy + "|" + zrodlowy.Dokument_sprzedazy);
            if (TypKontrahenta != zrodlowy.TypKontrahenta)
                lista.Add("TYP_KONTRAHENTA|" + TypKontrahenta + "|" + zrodlowy.TypKontrahenta);
            if (Nipx != zrodlowy.Nipx)
                lista.Add("NIPX|" + Nipx + "|" + zrodlowy.Nipx);
            if (Rodzaj_wydruku_wz != zrodlowy.Rodzaj_wydruku_wz)
                lista.Add("WITRYNA_WZ|" + Rodzaj_wydruku_wz + "|" + zrodlowy.Rodzaj_wydruku_wz);
            if (Filia_id != zrodlowy.Filia_id)
                lista.Add("FILIA_ID|" + Filia_id.ToString() + "|" + zrodlowy.Filia_id.ToString());
            if (D_nazwa != zrodlowy.D_nazwa)
                lista.Add("DOSTAWA_NAZWA|" + D_nazwa.Replace("|", "?") + "|" + zrodlowy.D_nazwa);
            if (D_miejscowosc != zrodlowy.D_miejscowosc)
                lista.Add("DOSTAWA_MIEJSCOWOSC|" + D_miejscowosc.Replace("|", "?") + "|" + zrodlowy.D_miejscowosc);
            if (D_kod != zrodlowy.D_kod)
                lista.Add("DOSTAWA_KOD|" + D_kod + "|" + zrodlowy.D_kod);
            if (D_ulica_nr != zrodlowy.D_ulica_nr)
                lista.Add("DOSTAWA_ULICA_NR|" + D_ulica_nr.Replace("|", "?") + "|" + zrodlowy.D_ulica_nr);
            if (D_panstwo != zrodlowy.D_panstwo)
                lista.Add("DOSTAWA_PANSTWO|" + D_panstwo + "|" + zrodlowy.D_panstwo);
            if (TowarNaAdresDostawy != zrodlowy.TowarNaAdresDostawy)
                lista.Add("TOWAR_NA_ADRES_DOSTAWY|" + TowarNaAdresDostawy + "|" + zrodlowy.TowarNaAdresDostawy);
            if (MPF != zrodlowy.MPF)
                lista.Add("MPF|" + MPF + "|" + zrodlowy.MPF);
            if (GP != zrodlowy.GP)
                lista.Add("GAZETA_PROMOCJI|" + GP + "|" + zrodlowy.GP);
            if (BlokadaSprzedazy != zrodlowy.BlokadaSprzedazy)
                lista.Add("BLOKADA_SPRZEDAZY|" + BlokadaSprzedazy + "|" + zrodlowy.BlokadaSprzedazy);

            if (BlokadaSposobuPlatnosci != zrodlowy.BlokadaSposobuPlatnosci)
                lista.Add("BLOKADA_SPOSOBU_PLATNOSCI|" + BlokadaSposobuPlatnosci + "|" + zrodlowy.BlokadaSposobuPlatnosci);
            if (NumerKonta != zrodlowy.NumerKonta)
                lista.Add("NUMER_KONTA|" + NumerKonta + "|" + zrodlowy.NumerKonta);
            if (NrProfiluRabat != zrodlowy.NrProfiluRabat)
                lista.Add("NR_PROFILU_RABATOW|" + NrProfiluRabat + "|" + zrodlowy.NrProfiluRabat);
                                              
            if (SpolkaId != zrodlowy.SpolkaId)
                lista.Add("POD_ID|" + SpolkaId + "|" + zrodlowy.SpolkaId);
            if (FiliaGlowna != zrodlowy.FiliaGlowna)
                lista.Add("FILIA_GLOWNA|" + FiliaGlowna + "|" + zrodlowy.FiliaGlowna);
            if (TylkoDokumentSp != zrodlowy.TylkoDokumentSp)
                lista.Add("TYLKO_DOKUMENT_S|" + TylkoDokumentSp + "|" + zrodlowy.TylkoDokumentSp);
            if (NieIstnieje != zrodlowy.NieIstnieje)
                lista.Add("NIEISTNIEJE|" + (NieIstnieje ? "TAK" : "NIE") + "|" + (zrodlowy.NieIstnieje ? "TAK" : "NIE"));
            if (OdbiorOsobisty != zrodlowy.OdbiorOsobisty)
                lista.Add("ODBIOR_OSOBISTY|" + (OdbiorOsobisty ? "TAK" : "NIE") + "|" + (zrodlowy.OdbiorOsobisty ? "TAK" : "NIE"));
            if (DomyslnyDokument != zrodlowy.DomyslnyDokument)
                lista.Add("DOMYSLNE_SPOSOBY_PLATNOSCI|" + DomyslnyDokument + "|" + zrodlowy.DomyslnyDokument);
            
            if (PobieranieFaktur != zrodlowy.PobieranieFaktur)
                lista.Add("PROFIL_POBIERANIA_E_FAKTUR|" + PobieranieFaktur + "|" + zrodlowy.PobieranieFaktur);
            
            if (PobieranieFakturData != zrodlowy.PobieranieFakturData)
                lista.Add("PROFIL_POBIERANIA_E_FAKTUR_DATA|" + this.PobieranieFakturData.Ticks + "|" + zrodlowy.PobieranieFakturData.Ticks);

            // With no differences, nothing is sent and the block flags are not recomputed.
            if (lista.Count == 0)
            {
                return 'o';
            }
            else
            {
                // The note joins the old F_nazwa, F_miejscowosc, F_kod, F_ulica_nr, F_panstwo, Nip
                // and Fiks with "\n" and wraps the result in '|'. A '|' in the name, town and
                // street becomes '?'.
                if (ffakt_dostawa)
                    sUwaga = "|" + zrodlowy.F_nazwa.Replace("|", "?") + "\n" + zrodlowy.F_miejscowosc.Replace("|", "?") + "\n" + zrodlowy.F_kod + "\n" + zrodlowy.F_ulica_nr.Replace("|", "?") + "\n" + zrodlowy.F_panstwo + "\n" + zrodlowy.Nip + "\n" + zrodlowy.Fiks + "|";
                // Recomputes this object's flags from its new limits and the counters it already
                // holds, without running the worker again.
                ObliczBlokade();
                ZWKontrahent z = new ZWKontrahent();
                // Uzyt_id comes from this object, not from User.CurrentUser as in
                // ZapiszKontrahenta.
                return z.AktualizujKontrahenta(Kontr_id, lista, Skrot, zrodlowy.Skrot, ext, zrodlowy.Record_update, Uzyt_id, sUwaga);
            }
        }

        /// <summary>
        /// Returns false at the first group in rabaty that differs from rabaty_zrodlo in Rabat,
        /// Zrodlo or KontrolaMarzy. A group missing from rabaty_zrodlo counts as equal only when
        /// its Zrodlo is "BRAK". Groups present only in rabaty_zrodlo are never visited, so the
        /// test runs one way. Example: {3: Zrodlo "BRAK"} against an empty rabaty_zrodlo returns
        /// true. Both maps must be non-null.
        /// </summary>
        public static bool PorownajRabaty(Dictionary<int, CLRabat> rabaty, Dictionary<int, CLRabat> rabaty_zrodlo)
        {
            foreach (CLRabat lr in rabaty.Values)
            {
                CLRabat lrz = null;
                bool b = rabaty_zrodlo.TryGetValue(lr.NrGrupy, out lrz);
                if (b)
                {
                    if (lr.Rabat != lrz.Rabat || lr.Zrodlo != lrz.Zrodlo)
                    {
                        return false;
                    }
                }
                else
                {
                    if (lr.Zrodlo != "BRAK")
                        return false;
                }
                // lrz is null only for a missing group, and that case has already returned unless
                // Zrodlo is "BRAK". So KontrolaMarzy is compared only for groups found in both
                // maps.
                if (lrz != null && lr.KontrolaMarzy != lrz.KontrolaMarzy)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Reports whether this object differs from zrodlowy in any compared field, Rabaty and
        /// NumeryPesel included. With klient_kontrahenta true nothing is compared and the result is
        /// false. It keeps checking after the first difference and returns only at the end.
        /// </summary>
        public bool SprawdzZmiany(CLKontrahent zrodlowy, bool klient_kontrahenta)
        {
            var dtfi = System.Globalization.CultureInfo.InstalledUICulture.DateTimeFormat.Clone() as System.Globalization.DateTimeFormatInfo;

            dtfi.ShortDatePattern = "yyyy-MM-dd";

            bool zmiana = false;

            if (!klient_kontrahenta)
            {
                if (this.Aktywny != zrodlowy.Aktywny)
                    zmiana = true;
                if (this.Nazwa != zrodlowy.Nazwa)
                    zmiana = true;
                if (this.Skrot != zrodlowy.Skrot)
                    zmiana = true;
                if (this.Miejscowosc != zrodlowy.Miejscowosc)
                    zmiana = true;
                if (this.Kod != zrodlowy.Kod)
                    zmiana = true;
                if (this.Ulica_nr != zrodlowy.Ulica_nr)
                    zmiana = true;
                if (this.Powiat != zrodlowy.Powiat)
                    zmiana = true;
                // Wojewodztwo is the only field compared without regard to case, through ToUpper
                // on both sides.
                if (this.Wojewodztwo.ToUpper() != zrodlowy.Wojewodztwo.ToUpper())
                    zmiana = true;
                if (this.Panstwo != zrodlowy.Panstwo)
                    zmiana = true;
                if (this.Telefon != zrodlowy.Telefon)
                    zmiana = true;
                if (this.Fax != zrodlowy.Fax)
                    zmiana = true;
                if (this.Email_1 != zrodlowy.Email_1)
                    zmiana = true;
                if (this.Email_2 != zrodlowy.Email_2)
                    zmiana = true;
                if (this.WWW != zrodlowy.WWW)
                    zmiana = true;
                if (this.Rodzaj_kraj != zrodlowy.Rodzaj_kraj)
                    zmiana = true;
                if (this.Region != zrodlowy.Region)
                    zmiana = true;
                if (this.Potencjal != zrodlowy.Potencjal)
                    zmiana = true;
                if (this.Nr_obslugi != zrodlowy.Nr_obslugi)
                    zmiana = true;
                if (this.Nr_faktora != zrodlowy.Nr_faktora)
                    zmiana = true;
                if (this.Nip != zrodlowy.Nip)
                    zmiana = true;
                if (this.Fiks != zrodlowy.Fiks)
                    zmiana = true;
                if (this.Nr_cyvedor != zrodlowy.Nr_cyvedor)
                    zmiana = true;
                if (this.Posiadanie_dokumentow != zrodlowy.Posiadanie_dokumentow)
                    zmiana = true;
                if (this.Skonto != zrodlowy.Skonto)
                    zmiana = true;
                if (this.Skonto_gotowka != zrodlowy.Skonto_gotowka)
                    zmiana = true;
                if (this.Skonto_internet != zrodlowy.Skonto_internet)
                    zmiana = true;
                if (this.Wz_do_blokady != zrodlowy.Wz_do_blokady)
                    zmiana = true;
                if (this.Termin_platnosci != zrodlowy.Termin_platnosci)
                    zmiana = true;
                if (this.Nr_sposobu_platnosci != zrodlowy.Nr_sposobu_platnosci)
                    zmiana = true;
                if (this.Rodzaj_blokady != zrodlowy.Rodzaj_blokady)
                    zmiana = true;
                if (this.Blokada_nip != zrodlowy.Blokada_nip)
                    zmiana = true;
                if (this.Max_przeterminowanie_faktury != zrodlowy.Max_przeterminowanie_faktury)
                    zmiana = true;
                if (this.Max_przeterminowanie_wz != zrodlowy.Max_przeterminowanie_wz)
                    zmiana = true;
                if (this.Max_kwota_niesplacona != zrodlowy.Max_kwota_niesplacona)
                    zmiana = true;
                if (this.Pin != zrodlowy.Pin)
                    zmiana = true;
                if (this.Uwagi_do_faktur.CompareTo(zrodlowy.Uwagi_do_faktur) != 0)
                    zmiana = true;
                if (this.Uwagi != zrodlowy.Uwagi)
                    zmiana = true;
                if (this.Uwagi_na_wz != zrodlowy.Uwagi_na_wz)
                    zmiana = true;
                if (this.Nr_waluty != zrodlowy.Nr_waluty)
                    zmiana = true;
                if (this.Uwagi_na_fakturze != zrodlowy.Uwagi_na_fakturze)
                    zmiana = true;
                if (this.Wyliczanie_ujemnego_rabatu != zrodlowy.Wyliczanie_ujemnego_rabatu)
                    zmiana = true;
                if (this.Rodzaj_odblokowania != zrodlowy.Rodzaj_odblokowania)
                    zmiana = true;
                if (this.Sprzedaz_nieoferowanych != zrodlowy.Sprzedaz_nieoferowanych)
                    zmiana = true;
                if (this.Regon != zrodlowy.Regon)
                    zmiana = true;
                if (this.Nr_kierunkowy != zrodlowy.Nr_kierunkowy)
                    zmiana = true;
                if (this.F_nazwa != zrodlowy.F_nazwa)
                    zmiana = true;
                if (this.F_miejscowosc != zrodlowy.F_miejscowosc)
                    zmiana = true;
                if (this.F_kod != zrodlowy.F_kod)
                    zmiana = true;
                if (this.F_ulica_nr != zrodlowy.F_ulica_nr)
                    zmiana = true;
                if (this.F_panstwo != zrodlowy.F_panstwo)
                    zmiana = true;
                if (this.Rodzaj_terminu_platnosci != zrodlowy.Rodzaj_terminu_platnosci)
                    zmiana = true;
                if (this.Miesiac_platnosci != zrodlowy.Miesiac_platnosci)
                    zmiana = true;
                if (this.Dzien_platnosci != zrodlowy.Dzien_platnosci)
                    zmiana = true;
                if (this.Dokument_sprzedazy != zrodlowy.Dokument_sprzedazy)
                    zmiana = true;
                if (this.TypKontrahenta != zrodlowy.TypKontrahenta)
                    zmiana = true;
                if (this.Nipx != zrodlowy.Nipx)
                    zmiana = true;
                if (this.Rodzaj_wydruku_wz != zrodlowy.Rodzaj_wydruku_wz)
                    zmiana = true;
                if (this.Filia_id != zrodlowy.Filia_id)
                    zmiana = true;
                if (this.D_nazwa != zrodlowy.D_nazwa)
                    zmiana = true;
                if (this.D_miejscowosc != zrodlowy.D_miejscowosc)
                    zmiana = true;
                if (this.D_kod != zrodlowy.D_kod)
                    zmiana = true;
                if (this.D_ulica_nr != zrodlowy.D_ulica_nr)
                    zmiana = true;
                if (this.D_panstwo != zrodlowy.D_panstwo)
                    zmiana = true;
                if (this.TowarNaAdresDostawy != zrodlowy.TowarNaAdresDostawy)
                    zmiana = true;
                if (this.MPF != zrodlowy.MPF)
                    zmiana = true;
                if (this.GP != zrodlowy.GP)
                    zmiana = true;
                if (this.BlokadaSprzedazy != zrodlowy.BlokadaSprzedazy)
                    zmiana = true;
                if (this.BlokadaSposobuPlatnosci != zrodlowy.BlokadaSposobuPlatnosci)
                    zmiana = true;
                if (this.NumerKonta != zrodlowy.NumerKonta)
                    zmiana = true;
                if (this.NrProfiluRabat != zrodlowy.NrProfiluRabat)
                    zmiana = true;
                // Rabaty is compared one way, from this object's map into zrodlowy's, as
                // PorownajRabaty does.
                if (!PorownajRabaty(this.Rabaty, zrodlowy.Rabaty))
                    zmiana = true;
                if (this.TylkoDokumentSp != zrodlowy.TylkoDokumentSp)
                    zmiana = true;
                if (!CLPesele.PorownajNumery(this.NumeryPesel, zrodlowy.NumeryPesel))
                    zmiana = true;
                // Trasa_kod, Data_odblokowania, SpolkaId, FiliaGlowna, NieIstnieje,
                // OdbiorOsobisty, PobieranieFaktur and PobieranieFakturData are not part of this
                // check, though AktualizujKontrahenta sends them.
                if (this.DomyslnyDokument != zrodlowy.DomyslnyDokument)
                    zmiana = true;
            }
            return zmiana;
        }

        /// <summary>
        /// Maps column names to this object's values as text, using the same names that
        /// WczytajZWiersza reads. Numbers and dates use ToString with the current culture, so a
        /// MinValue date appears as that value's text instead of being left out. SpolkaId,
        /// FiliaGlowna, NieIstnieje, OdbiorOsobisty and the PobieranieFaktur fields have no key
        /// here.
        /// </summary>
        public Dictionary<string, string> ZwrocSlownikPoleWartosc()
        {
            Dictionary<string, string> parametry = new Dictionary<string, string>();
            parametry["AKTYWNY"] = this.Aktywny;
            parametry["NAZWA"] = this.Nazwa;
            parametry["SKROT"] = this.Skrot;
            parametry["MIEJSCOWOSC"] = this.Miejscowosc;
            parametry["KOD"] = this.Kod;
            parametry["ULICA_NR"] = this.Ulica_nr;
            parametry["POWIAT"] = this.Powiat;
            parametry["WOJEWODZTWO"] = this.Wojewodztwo;
            parametry["PANSTWO"] = this.Panstwo;
            parametry["TELEFON"] = this.Telefon;
            parametry["FAX"] = this.Fax;
            parametry["EMAIL_1"] = this.Email_1;
            parametry["EMAIL_2"] = this.Email_2;
            parametry["WWW"] = this.WWW;
            parametry["MAILOWANIE_FAKTUR"] = this.Mailowanie_faktur;
            parametry["FORMAT_FAKTURY"] = this.Format_faktury;
            parametry["MAILOWANIE_WZ"] = this.Mailowanie_wz;
            parametry["FAKTURA_ELEKTRONICZNA"] = this.Faktura_elektroniczna;
            parametry["RODZAJ_KRAJ"] = this.Rodzaj_kraj;
            parametry["REGION"] = this.Region;
            parametry["POTENCJAL"] = this.Potencjal;
            parametry["TRASA_KOD"] = this.Trasa_kod;
            parametry["NR_OBSLUGI"] = this.Nr_obslugi.ToString();
            parametry["NR_FAKTORA"] = this.Nr_faktora.ToString();
            parametry["NIP"] = this.Nip;
            parametry["FIKS"] = this.Fiks;
            parametry["NR_CYVEDOR"] = this.Nr_cyvedor;
            parametry["POSIADANIE_DOKUMENTOW"] = this.Posiadanie_dokumentow;
            parametry["SKONTO"] = this.Skonto.ToString();
            parametry["SKONTO_GOTOWKA"] = this.Skonto_gotowka.ToString();
            parametry["SKONTO_INTERNET"] = this.Skonto_internet.ToString();
            parametry["WZ_DO_BLOKADY"] = this.Wz_do_blokady;
            parametry["TERMIN_PLATNOSCI"] = this.Termin_platnosci.ToString();
            parametry["NR_SPOSOBU_PLATNOSCI"] = this.Nr_sposobu_platnosci.ToString();
            parametry["RODZAJ_BLOKADY"] = this.Rodzaj_blokady;
            parametry["BLOKADA_NIP"] = this.Blokada_nip;
            parametry["MAX_PRZETERMINOWANIE_FAKTURY"] = this.Max_przeterminowanie_faktury.ToString();
            parametry["MAX_PRZETERMINOWANIE_WZ"] = this.Max_przeterminowanie_wz.ToString();
            parametry["MAX_KWOTA_NIESPLACONA"] = this.Max_kwota_niesplacona.ToString();
            parametry["PIN"] = this.Pin;
            parametry["UWAGI_DO_FAKTUR"] = this.Uwagi_do_faktur;
            parametry["UWAGI"] = this.Uwagi;
            parametry["DATA_ODBLOKOWANIA"] = this.Data_odblokowania.ToString();
            parametry["UWAGI_NA_WZ"] = this.Uwagi_na_wz;
            parametry["DATA_ZALOZENIA"] = this.Data_zalozenia.ToString();
            parametry["NR_WALUTY"] = this.Nr_waluty.ToString();
            parametry["UWAGI_NA_FAKTURZE"] = this.Uwagi_na_fakturze;
            parametry["WYLICZANIE_UJEMNEGO_RABATU"] = this.Wyliczanie_ujemnego_rabatu;
            parametry["RODZAJ_ODBLOKOWANIA"] = this.Rodzaj_odblokowania;
            parametry["SPRZEDAZ_NIEOFEROWANYCH"] = this.Sprzedaz_nieoferowanych;
            parametry["REGON_S"] = this.Regon;
            parametry["UZYT_ID"] = this.Uzyt_id.ToString();
            parametry["NR_KIERUNKOWY"] = this.Nr_kierunkowy;
            parametry["FAKTURA_NAZWA"] = this.F_nazwa;
            parametry["FAKTURA_MIEJSCOWOSC"] = this.F_miejscowosc;
            parametry["FAKTURA_KOD"] = this.F_kod;
            parametry["FAKTURA_ULICA_NR"] = this.F_ulica_nr;
            parametry["FAKTURA_PANSTWO"] = this.F_panstwo;
            parametry["RODZAJ_TERMINU_PLATNOSCI"] = this.Rodzaj_terminu_platnosci;
            parametry["MIESIAC_PLATNOSCI"] = this.Miesiac_platnosci.ToString();
            parametry["DZIEN_PLATNOSCI"] = this.Dzien_platnosci.ToString();
            parametry["DOKUMENT_SPRZEDAZY"] = this.Dokument_sprzedazy;
            parametry["TYP_KONTRAHENTA"] = this.TypKontrahenta.ToString();
            parametry["NIPX"] = this.Nipx.ToString();
            parametry["WITRYNA_WZ"] = this.Rodzaj_wydruku_wz.ToString();
            parametry["FILIA_ID"] = this.Filia_id.ToString();
            parametry["DOSTAWA_NAZWA"] = this.D_nazwa;
            parametry["DOSTAWA_MIEJSCOWOSC"] = this.D_miejscowosc;
            parametry["DOSTAWA_KOD"] = this.D_kod;
            parametry["DOSTAWA_ULICA_NR"] = this.D_ulica_nr;
            parametry["DOSTAWA_PANSTWO"] = this.D_panstwo;
            parametry["TOWAR_NA_ADRES_DOSTAWY"] = this.TowarNaAdresDostawy;
            parametry["MPF"] = this.MPF;
            parametry["GAZETA_PROMOCJI"] = this.GP;
            parametry["BLOKADA_SPRZEDAZY"] = this.BlokadaSprzedazy.ToString();
            parametry["BLOKADA_SPOSOBU_PLATNOSCI"] = this.BlokadaSposobuPlatnosci;
            parametry["NUMER_KONTA"] = this.NumerKonta;
            parametry["NR_PROFILU_RABATOW"] = this.NrProfiluRabat.ToString();
            parametry["TYLKO_DOKUMENT_S"] = this.TylkoDokumentSp;
            parametry["DOMYSLNE_SPOSOBY_PLATNOSCI"] = this.DomyslnyDokument;
            return parametry;
        }

        /// <summary>
        /// Asks ZWKontrahent to mark the record as edited by the current user. An empty reply, or
        /// one equal to the current user's NazwiskoImie, gives true. Any other reply is shown after
        /// message text 707 and gives false.
        /// </summary>
        public static bool ZablokujKontrahenta(int kontr_id)
        {
            ZWKontrahent z = new ZWKontrahent();
            string kto = z.ZablokujKontrahentaDoEdycji(kontr_id, User.CurrentUser.Uzyt_id);
            if (kto != String.Empty)
            {
                if (kto != User.CurrentUser.NazwiskoImie)
                {
                    CLKomunikaty k = new CLKomunikaty();
                    k.Uwaga(k.ZwrocTekst(707) + kto);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Counterpart of ZablokujKontrahenta for this object's Kontr_id; it sends no user id.
        /// </summary>
        public void OdblokujKontrahenta()
        {
            ZWKontrahent z = new ZWKontrahent();
            z.OdblokujKontrahenta(Kontr_id);
        }

        /// <summary>
        /// Updates only WITRYNA_WZ through the same ZWKontrahent call as AktualizujKontrahenta.
        /// Skrot is passed as both new and old value, with ext false, no note and Record_update
        /// unchanged. rodzaj is then stored in the field.
        /// </summary>
        public void ZapiszRodzajWydrukuWZ(string rodzaj)
        {
            ZWKontrahent z = new ZWKontrahent();
            List<string> lista = new List<string>();
            lista.Add("WITRYNA_WZ|" + rodzaj + "|" + Rodzaj_wydruku_wz);
            z.AktualizujKontrahenta(Kontr_id, lista, Skrot, Skrot, false, Record_update, Uzyt_id, String.Empty);
            Rodzaj_wydruku_wz = rodzaj;
        }

        /// <summary>
        /// Runs on the worker thread. It fetches a "|"-separated reply of at least four fields and
        /// stores them: field 0 into przeterminowaneFaktury, 1 into niesplaconaKwota with '.' as
        /// decimal separator, 2 into niepotwierdzone and 3 into przeterminowaneWZ. Example
        /// "2|1500.50|0|1" gives 2, 1500.50, 0 and 1. ObliczBlokade runs next, and blokadaWczytana
        /// is set last, so a waiting getter never sees the flag before the values.
        /// </summary>
        private void WczytajBlokadeWatek()
        {
            var z = new ZWKontrahent();
            string account_number = string.Empty;
            // Nipx is sent only when blokadaNip, the copy of Blokada_nip, is "TAK"; otherwise the
            // lookup gets an empty account number.
            if (this.blokadaNip == "TAK")
                account_number = this.nipxBlokady;

            string s = string.Empty;

            // kwotaWZ is written directly through the out argument; the 0 argument is passed as it
            // is.
            s = z.ZwrocAktualnePrzeterminowanie(this.Kontr_id, account_number, this.wzBlokady == "TAK" ? true : false, 0, out this.kwotaWZ);

            System.Globalization.NumberFormatInfo nfi = null;
            var cultInst = System.Globalization.CultureInfo.InstalledUICulture;
            nfi = (System.Globalization.NumberFormatInfo)cultInst.NumberFormat.Clone();
            // Cloning the installed UI culture's number format and forcing '.' makes the amount
            // parse the same whatever the machine's culture; the integer fields need no separator.
            nfi.NumberDecimalSeparator = ".";
            string[] re = s.Split('|');
            this.niesplaconaKwota = decimal.Parse(re[1], nfi);
            this.przeterminowaneFaktury = int.Parse(re[0]);
            this.przeterminowaneWZ = int.Parse(re[3]);
            this.niepotwierdzone = int.Parse(re[2]);
            this.ObliczBlokade();
            blokadaWczytana = true;
        }

        /// <summary>
        /// Turns limits and counters into the three flags. It starts from unblocked, blocks when
        /// any positive limit is exceeded, and then lets Rodzaj_blokady override. Finally it
        /// derives the temporary and credit-terms unblocks from Rodzaj_odblokowania and
        /// Data_odblokowania, and assigns all three fields together at the end.
        /// </summary>
        private void ObliczBlokade()
        {
            bool bstat = true;
            bool _oblokadaczasowa = false;
            bool _odblokowaniecreditterms = false;
            int prfaktury = 0;
            int przewz = 0;
            decimal kwota_nies = 0;

            prfaktury = this.Max_przeterminowanie_faktury;
            przewz = this.Max_przeterminowanie_wz;
            kwota_nies = this.Max_kwota_niesplacona;

            // A limit of 0 or below disables its check, and exceeding means strictly greater.
            // Example: with Max_kwota_niesplacona 1000, a niesplaconaKwota of 1000.01 blocks and
            // 1000 does not.
            if (prfaktury > 0)
            {
                if (this.przeterminowaneFaktury > prfaktury)
                    bstat = false;
            }
            if (kwota_nies > 0)
            {
                if (this.niesplaconaKwota > kwota_nies)
                    bstat = false;
            }
            if (przewz > 0)
            {
                if (this.przeterminowaneWZ > przewz)
                    bstat = false;
            }
            string rblok = Rodzaj_blokady;
            string rodblok = Rodzaj_odblokowania;
            // The overrides come after the limit checks, so they take precedence over them.
            // "PRZERWANA WSPÓŁPRACA" is tested second and wins over everything. Matching is exact,
            // including case and Polish letters.
            if (rblok == "OBJETE POD OPIEKĘ")
                bstat = true;
            if (rblok == "PRZERWANA WSPÓŁPRACA")
                bstat = false;
            // The temporary unblock lasts while the date is today or later. It is compared with
            // today's midnight, so a stored time of day does not matter.
            if (rodblok == "TAK" && rblok == "NIE ZADZIAŁAŁA")
            {
                if (this.Data_odblokowania >= DateTime.Now.Date)
                    _oblokadaczasowa = true;
            }
            if (rodblok == "CREDIT TERMS" && rblok == "NIE ZADZIAŁAŁA")
            {
                // The credit-terms unblock holds only on the exact day stored in
                // Data_odblokowania.
                if (this.Data_odblokowania.Date == DateTime.Now.Date)
                    _odblokowaniecreditterms = true;
            }
            // "BRAK" leaves both unblocks false, as does any other combination of the two fields
            // not matched above.
            if (rodblok == "BRAK" && rblok == "NIE ZADZIAŁAŁA")
            {
                _oblokadaczasowa = false;
                _odblokowaniecreditterms = false;
            }

            odblokowany = bstat;
            odblokowanyCzasowo = _oblokadaczasowa;
            odblokowanyGotowka = _odblokowaniecreditterms;
        }

        /// <summary>
        /// Sprawdza, czy do kontrahenta można wystawić wskazany rodzaj dokumentu.
        /// </summary>
        /// <param name="rodzaj">Kod dokumentu, którego wystawienie sprawdzamy.</param>
        public bool SprawdzDocelowo(string rodzaj)
        {
            
            // "WSZYSTKIE" admits every kind; otherwise the comparison is exact and case-sensitive.
            // Example: Dokument_sprzedazy "X" allows "X" and rejects "Y", and an empty
            // Dokument_sprzedazy allows only an empty rodzaj.
            if (this.Dokument_sprzedazy == "WSZYSTKIE")
            {
                return true;
            }
            else if (Dokument_sprzedazy != rodzaj)
            {
                return false;
            }
            else
            {
                return true;
            }

        }

        /// <summary>
        /// Sends the entries of rabaty_new that have Zrodlo "ZRODLO=KONTRAHENT", and the groups
        /// with KontrolaMarzy "NIE", to ZWKontrahent. On failure Rabaty is left untouched. On
        /// success Rabaty is replaced with new CLRabat copies of every entry, so later changes to
        /// the passed objects do not reach this object.
        /// </summary>
        public bool ZapiszRabatyKontrahenta(Dictionary<int, CLRabat> rabaty_new)
        {
            ZWKontrahent z = new ZWKontrahent();
            if (!z.ZapiszRabatyKontrahenta(Kontr_id, PorownajIZwrocZapakRabatyZmienione(rabaty_new), PorownajIZwrocKontrolaMarzyZmienione(rabaty_new)))
            {
                return false;
            }
            else
            {
                Rabaty = new Dictionary<int, CLRabat>();
                foreach (CLRabat lr in rabaty_new.Values)
                {
                    CLRabat l = new CLRabat(lr.NrGrupy, lr.Rabat, lr.KursSpecjalny, lr.Zrodlo, lr.KontrolaMarzy);
                    Rabaty[lr.NrGrupy] = l;
                }
                return true;
            }
        }

        /// <summary>
        /// Returns NrGrupy for every entry whose KontrolaMarzy is exactly "NIE", in the
        /// dictionary's enumeration order.
        /// </summary>
        private int[] PorownajIZwrocKontrolaMarzyZmienione(Dictionary<int, CLRabat> rabaty)
        {
            var wynik = new List<int>();
            foreach (CLRabat l in rabaty.Values)
            {
                if (l.KontrolaMarzy == "NIE")
                {
                    wynik.Add(l.NrGrupy);
                }
            }
            return wynik.ToArray();
        }

        /// <summary>
        /// Checks once per object whether any delivery row for this Kontr_id has TRANSPORT
        /// "KURIER", and caches the answer in dostawaKurier.
        /// </summary>
        public bool SprawdzDostaweKurier()
        {
            if (dostawaKurier == 0)
            {
                // The cache is marked as checked before the query, so if the query throws, the
                // object keeps -1 and answers false afterwards without retrying.
                dostawaKurier = -1;
                ZWTrasyDostawy z = new ZWTrasyDostawy();
                DataTable dt = null;
                dt = z.ZwrocDostawyKontrahenta(Kontr_id);
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr["TRANSPORT"].ToString() == "KURIER")
                    {
                        dostawaKurier = 1;
                        break;
                    }
                }
            }
            if (dostawaKurier == 1)
                return true;
            return false;
        }

        /// <summary>
        /// Looks up by Fiks, not Kontr_id, and does not store the result in FiliaGlowna.
        /// </summary>
        public string ZwrocFilieGlowna()
        {
            ZWKontrahent z = new ZWKontrahent();
            string glowna = z.ZwrocKontrahentaGlownaFilia(this.Fiks);
            return glowna;
        }

        /// <summary>
        /// True exactly when the stored status is "TAK": akt is true for any other value, and the
        /// result is its negation. Example: "TAK" gives akt false and returns true, while "NIE" or
        /// an empty reply returns false.
        /// </summary>
        public static bool SprawdzKontrahentAktywny(int kontr_id)
        {
            ZWKontrahent z = new ZWKontrahent();
            bool akt = z.ZwrocKontrahentAktywny(kontr_id) != "TAK" ? true : false;
            return !akt;
        }
        #endregion
    }
}
