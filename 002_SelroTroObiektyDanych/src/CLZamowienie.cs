/*
 * Represents a supplier purchase order with its lines. It is built either from a row of strings or
 * fresh for a supplier and user, and is saved field by field through ZWZamowienie calls. Sending
 * runs from Wyslij through a request built from the unordered lines and a web-service client to
 * PrzetworzOdpowiedz, which updates each line by position and sets the order status; Potwierdz
 * fetches a response again by the order's Guid. Eksportuj and EksportujTecCom mark lines as
 * ordered without a service. A static map keyed by filia, then supplier id, holds the open orders;
 * a lookup locks the order and removal unlocks it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;


namespace SelroTro.ObiektyDanych
{
    public class CLZamowienie
    {
        /// <summary>
        /// Fills the order from a row of at least 22 strings by fixed position: 0 id, 1 number, 2
        /// and 5 creation and send times as ticks, 3 net, 4 realization percent, 6 realization
        /// char, 7 STATUS number, 8 value, 10 guid, 11-12 supplier, 13-14 user, 15 filia, 16
        /// special flag, 17-18 kontr, 19 number id, 20 remarks, 21 row number. Int32.Parse fields
        /// throw on bad text; the TryParse fields stay 0 instead.
        /// </summary>
        public CLZamowienie(String[] dane)
        {
            // A copy of the installed UI culture's format with '.' as the decimal mark, so once
            // commas are turned into dots both "12,5" and "12.5" parse as 12.5.
            System.Globalization.NumberFormatInfo formatFaP = (System.Globalization.NumberFormatInfo)System.Globalization.CultureInfo.InstalledUICulture.NumberFormat.Clone();
            formatFaP.NumberDecimalSeparator = ".";

            Zam_id = Int32.Parse(dane[0]);
            // An empty supplier id leaves Dostawca_id at 0 and Dostawca_skrot null.
            if (dane[11] != string.Empty) { Dostawca_id = Int32.Parse(dane[11]); Dostawca_skrot = dane[12]; }
            StatusRealizacji = Char.Parse(dane[6]);
            StatusZamowienia = (CLZamowienie.STATUS)Int32.Parse(dane[7]);
            Numer = dane[1];
            // Ticks are read as a decimal and truncated to Int64 before building the DateTime.
            DataUtworzenia = new DateTime((Int64)Ogolne.PBExtensions.ToDecimal(dane[2]));
            Netto = Ogolne.PBExtensions.ToDecimal(dane[3]);
            decimal.TryParse(dane[4].Replace(',', '.'), System.Globalization.NumberStyles.Number, formatFaP, out _realizacjaProc);
            Uzytkownik = dane[13];
            _uzyt_id = 0;
            Int32.TryParse(dane[14], out _uzyt_id);
            // "0" means not sent, so DataWyslania keeps DateTime's default, the same value the
            // other constructor sets as DateTime.MinValue.
            if (dane[5] != "0") DataWyslania = new DateTime((Int64)Ogolne.PBExtensions.ToDecimal(dane[5]));
            if (dane[10] != string.Empty) _guid = new Guid(dane[10]);
            decimal.TryParse(dane[8].Replace(',', '.'), System.Globalization.NumberStyles.Number, formatFaP, out _wartoscZamowienia);
            Filia_id = Int32.Parse(dane[15]);

            String zamSpecj = dane[16];

            // Only an exact "T" marks the order special; any other text, including "t", gives
            // false.
            if (zamSpecj == "T")
                Zamowienie_specjalne = true;
            else
                Zamowienie_specjalne = false;

            KontrIdZam = Int32.Parse(dane[17]);
            KontrSkrotZam = dane[18];

            Dostnumery_id = 0;
            // An empty field keeps 0, which lets the DostOnLine setter fill in the main number id
            // later.
            if (dane[19] != string.Empty)
                Dostnumery_id = Ogolne.PBExtensions.ToInt(dane[19]);

            Uwagi = dane[20];

            this.Rownum = Convert.ToInt32(dane[21]);

            // Lines are not loaded here; WczytajPozycje fills this list.
            PozycjeZamowienia = new List<CLPozycjaZamowienia>();
        }

        /// <summary>
        /// Creates a new, unsaved order for a supplier: Zam_id stays 0 and Numer null until Zapisz,
        /// the status starts as niewysłane with realization 'N', a fresh Guid identifies it to the
        /// web service, and the filia is the one currently selected.
        /// </summary>
        public CLZamowienie(int _dostawca_id, String _dostawca_skrot, User _uzyt)
        {
            Dostawca_skrot = _dostawca_skrot;
            Dostawca_id = _dostawca_id;
            DataUtworzenia = DateTime.Now;
            Uzyt_id = _uzyt.Uzyt_id;
            Uzytkownik = _uzyt.NazwiskoImie;
            DataWyslania = DateTime.MinValue;
            Guid = Guid.NewGuid();
            PozycjeZamowienia = new List<CLPozycjaZamowienia>();
            StatusZamowienia = CLZamowienie.STATUS.niewysłane;
            StatusRealizacji = 'N';
            Filia_id = Ogolne.CLOgolne.AktualnieWybranaFilia;
        }

        /// <summary>
        /// Shared by every instance: the outer key is the filia id, the inner key the supplier id,
        /// and the value that supplier's open order. The static methods below always use
        /// AktualnieWybranaFilia as the outer key.
        /// </summary>
        public static Dictionary<Int32, Dictionary<Int32, CLZamowienie>> OtwarteZamowienieDlaKontrahenta = new Dictionary<int, Dictionary<int, CLZamowienie>>();

        private Boolean _zamspecjalne = false;
        public Boolean Zamowienie_specjalne
        {
            get { return _zamspecjalne; }
            set { _zamspecjalne = value; }
        }

        /// <summary>
        /// Sent to the store as its integer value (niewysłane 0 to niepotwierdzone 3) and parsed
        /// back the same way from dane[7].
        /// </summary>
        public enum STATUS { niewysłane, wysłane, wyeksportowane, niepotwierdzone }

        private Int32 _zam_id;
        public Int32 Zam_id
        {
            get { return _zam_id; }
            set { _zam_id = value; }
        }

        private Int32 _dostawca_id;
        public Int32 Dostawca_id
        {
            get { return _dostawca_id; }
            set { _dostawca_id = value; }
        }

        private Int32 _dostnumery_id;
        public Int32 Dostnumery_id
        {
            get { return _dostnumery_id; }
            set { _dostnumery_id = value; }
        }

        private String _dostawca_skrot;
        public String Dostawca_skrot
        {
            get { return _dostawca_skrot; }
            set { _dostawca_skrot = value; }
        }

        private Char _statusR;
        public Char StatusRealizacji
        {
            get { return _statusR; }
            set { _statusR = value; }
        }

        private STATUS _statusZ;
        public STATUS StatusZamowienia
        {
            get { return _statusZ; }
            set { _statusZ = value; }
        }

        private String _numer;
        public String Numer
        {
            get { return _numer; }
            set { _numer = value; }
        }

        private DateTime _dataUtworzenia;
        public DateTime DataUtworzenia
        {
            get { return _dataUtworzenia; }
            set { _dataUtworzenia = value; }
        }

        private Decimal _netto;
        public Decimal Netto
        {
            get { return _netto; }
            set { _netto = value; }
        }

        private Decimal _wartoscZamowienia;
        public Decimal WartoscZamowienia
        {
            get { return _wartoscZamowienia; }
            set { _wartoscZamowienia = value; }
        }

        private Decimal _realizacjaProc;
        public Decimal RealizacjaProc
        {
            get { return _realizacjaProc; }
            set { _realizacjaProc = value; }
        }

        private String _uzytkownik;
        public String Uzytkownik
        {
            get { return _uzytkownik; }
            set { _uzytkownik = value; }
        }

        private Int32 _uzyt_id;
        public Int32 Uzyt_id
        {
            get { return _uzyt_id; }
            set { _uzyt_id = value; }
        }

        private DateTime _dataWyslania;
        public DateTime DataWyslania
        {
            get { return _dataWyslania; }
            set { _dataWyslania = value; }
        }

        private Guid _guid;
        public Guid Guid
        {
            get { return _guid; }
            set { _guid = value; }
        }

        private List<CLPozycjaZamowienia> _pozZam;
        public List<CLPozycjaZamowienia> PozycjeZamowienia
        {
            get { return _pozZam; }
            set { _pozZam = value; }
        }

        // The lines of the last request sent, in its order; the response entries are matched to them.
        private List<CLPozycjaZamowienia> _pozWyslane;

        private CLDostawcaOnLine _dostOnLine;
        public CLDostawcaOnLine DostOnLine
        {
            get { return _dostOnLine; }
            set
            {
                _dostOnLine = value;
                // The number id is filled only while it is still 0, so a value loaded from
                // dane[19] or set earlier is kept; assigning null while it is 0 leaves it 0.
                if (_dostnumery_id == 0)
                {
                    if (_dostOnLine != null)
                    {
                        _dostnumery_id = _dostOnLine.Numery.ZwrocGlownyNumerID();
                    }
                    else
                        _dostnumery_id = 0;
                }
            }
        }

        private Int32 _filia_id;
        public Int32 Filia_id
        {
            get { return _filia_id; }
            set
            {
                _filia_id = value;
            }
        }

        /// <summary>
        /// Looked up again on every read from the filia dictionary by Filia_id, which must be a key
        /// there or the indexer throws; every warehouse argument passed to the store in this class
        /// comes from here.
        /// </summary>
        public Int32 MagazynGlowny { get { return CLListaFilii.ZwrocSlownikIdFilia(false)[Filia_id].ZwrocMagazynGlowny().NrMagazynu; } }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int32 _kontrIdZam;
        public Int32 KontrIdZam { get { return _kontrIdZam; } set { _kontrIdZam = value; } }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String _kontrSkrotZam;
        public String KontrSkrotZam { get { return _kontrSkrotZam; } set { _kontrSkrotZam = value; } }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String _uwagi;
        public String Uwagi { get { return _uwagi; } set { _uwagi = value; } }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int32 _rownum;
        public Int32 Rownum { get { return _rownum; } set { _rownum = value; } }

        //Zapisuje główne dane zamówienia.
        public Boolean Zapisz()
        {
            Zwrotnica.ZWZamowienie ZWZamowienie = new Zwrotnica.ZWZamowienie();

            // _numer goes by ref so the store can fill in the order number; Zam_id is overwritten
            // with the returned id, and -1 there makes the method return false.
            this.Zam_id = ZWZamowienie.ZapiszZamowienie(this.Dostawca_id, this.DataUtworzenia, this._uzyt_id, this._guid.ToString(), (int)this._statusZ, Zamowienie_specjalne, KontrIdZam, ref this._numer);

            int res = this.Zam_id == -1 ? 0 : 1;

            return res != 0;
        }

        //Usuwa całe zamówienie z pozycjami.
        public Boolean Usun()
        {
            Boolean res = false;

            Zwrotnica.ZWZamowienie ZWZamowienie = new Zwrotnica.ZWZamowienie();

            // An unsent order is deleted whole; any other status removes only the unrealized part,
            // after asking the user whether the remaining lines go to a new order.
            if (this._statusZ == STATUS.niewysłane)
            {
                res = ZWZamowienie.UsunZamowienie(this.Zam_id, this.MagazynGlowny);
            }
            else
            {
                Boolean czyNoweZam = false;
                if (MessageBox.Show("Czy chcesz dodać niezrealizowaną pozycję do nowego zamówienia?", String.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    czyNoweZam = true;

                res = ZWZamowienie.UsunNiezrealizowanaCzescZamownienia(this.Zam_id, czyNoweZam, this.MagazynGlowny, User.CurrentUser.Uzyt_id);	// decyduje o usunięciu
            }
            return res;
        }

        /// <summary>
        /// Same as Usun() except that the caller supplies noweZam instead of a dialog asking for
        /// it.
        /// </summary>
        public Boolean Usun(Boolean noweZam)
        {
            Boolean res = false;

            Zwrotnica.ZWZamowienie ZWZamowienie = new Zwrotnica.ZWZamowienie();

            if (this._statusZ == STATUS.niewysłane)
            {
                res = ZWZamowienie.UsunZamowienie(this.Zam_id, this.MagazynGlowny);
            }
            else
            {
                res = ZWZamowienie.UsunNiezrealizowanaCzescZamownienia(this.Zam_id, noweZam, this.MagazynGlowny, User.CurrentUser.Uzyt_id);	// decyduje o usunięciu
            }
            return res;
        }

        /// <summary>
        /// Each Aktualizuj method writes one field of the order to the store through a new
        /// ZWZamowienie; the status update also passes DateTime.Now.
        /// </summary>
        public void AktualizujStatusZamowienia()
        {
            Zwrotnica.ZWZamowienie ZWZamowienie = new Zwrotnica.ZWZamowienie();
            ZWZamowienie.AktualizujStatusZamowienia(this.Zam_id, (int)this.StatusZamowienia, DateTime.Now);
        }
        public void AktualizujDostNumery()
        {
            Zwrotnica.ZWZamowienie ZWZamowienie = new Zwrotnica.ZWZamowienie();
            ZWZamowienie.AktualizujDostNumery(this._zam_id, this._dostnumery_id);
        }
        public void AktualizujKontrZam()
        {
            Zwrotnica.ZWZamowienie ZWZamowienie = new Zwrotnica.ZWZamowienie();
            ZWZamowienie.AktualizujKontrZam(this.Zam_id, this.KontrIdZam);
        }
        public void AktualizujDostawce()
        {
            Zwrotnica.ZWZamowienie ZWZamowienie = new Zwrotnica.ZWZamowienie();
            ZWZamowienie.AktualizujDostawceZamowienia(this.Zam_id, this.Dostawca_id);
        }

        /// <summary>
        /// Builds the request: one "PrefiksIndeks=qty&amp;" entry per niezamówiony line in list
        /// order, e.g. Prefiks "AB", Indeks "123", IloscZamawiana 2 gives "AB123=2&amp;", then a
        /// final "guid==&lt;Guid&gt;==" entry. The guid entry is always added, so a length of 1
        /// means there is no line to send.
        /// </summary>
        private String[] ZwrocPrefiksIndeksIlosc()
        {
            List<String> pr_in_il = new List<string>();

            foreach (CLPozycjaZamowienia zamp in this.PozycjeZamowienia)
            {
                if (zamp.Status == CLPozycjaZamowienia.STATUS.niezamówiony)
                {
                    pr_in_il.Add(zamp.Prefiks + zamp.Indeks + "=" + zamp.IloscZamawiana + "&");
                }
            }
            pr_in_il.Add("guid==" + this.Guid.ToString() + "==");
            return pr_in_il.ToArray();
        }

        //Pobiera wszystkie pozycje zamówienia
        public void WczytajPozycje()
        {
            // Appends to PozycjeZamowienia without clearing it, so a second call adds every line
            // again.
            Zwrotnica.ZWZamowienie ZWZamowienie = new Zwrotnica.ZWZamowienie();


            foreach (DataRow dr in ZWZamowienie.ZwrocPozycjeZamowienia(this.Zam_id).Rows)
            {
                CLPozycjaZamowienia zamp = new CLPozycjaZamowienia(dr);
                this.PozycjeZamowienia.Add(zamp);
            }
        }

        /// <summary>
        /// Writes the order as a semicolon-separated file. With jako_wyslane it writes only
        /// niezamówiony lines, marks each one ordered, then marks the whole order wyeksportowane
        /// and releases it from the open-order map.
        /// </summary>
        public void Eksportuj(Boolean jako_wyslane)
        {
            // '/' cannot appear in a file name, so e.g. Numer "ZS/15" becomes "ZS_15".
            String nazwaPliku = Numer.Replace('/', '_');

            Ogolne.CLExport clExp = new Ogolne.CLExport();
            nazwaPliku = clExp.Export_SciezkaCSV(nazwaPliku, true);

            // A null or empty path means nothing is written and no status changes.
            if (String.IsNullOrEmpty(nazwaPliku))
                return;

            CLKontrahent dostawca = CLKontrahent.ZaladujKontrahenta(Dostawca_id);

            StreamWriter sw = new StreamWriter(nazwaPliku, false, System.Text.Encoding.Default);
            sw.WriteLine("Numer zamówienia:" + this.Numer);
            sw.WriteLine();
            // The buyer block uses the currently selected filia, not Filia_id.
            CLFilia filia_zamowienia = CLListaFilii.ZwrocWszystkieFilie()[Ogolne.CLOgolne.AktualnieWybranaFilia];
            sw.WriteLine("Nabywca");
            sw.WriteLine(filia_zamowienia.Nazwa);
            sw.WriteLine(filia_zamowienia.Kod + " " + filia_zamowienia.Miasto);
            sw.WriteLine(filia_zamowienia.Ulica);
            sw.WriteLine("NIP:" + filia_zamowienia.Nip);
            sw.WriteLine();
            sw.WriteLine("Dostawca");
            sw.WriteLine(dostawca.Nazwa);
            sw.WriteLine(dostawca.Kod + " " + dostawca.Miejscowosc);
            sw.WriteLine(dostawca.Ulica_nr);
            sw.WriteLine("NIP:" + dostawca.Nip);
            // The supplier number line is written only when online settings exist and a number id
            // is set.
            if (DostOnLine != null && _dostnumery_id > 0)
                sw.WriteLine("Numer:" + DostOnLine.Numery.ZwrocNazwe(_dostnumery_id));
            sw.WriteLine("Lp.;Prefiks;Indeks;Nr katalogowy dostawcy;Ilość;Opis ;Uwagi");
            int lp = 0;
            foreach (CLPozycjaZamowienia poz in this.PozycjeZamowienia)
            {
                // lp counts written rows only, so skipped lines leave no gaps in the numbering.
                if (jako_wyslane && poz.Status != CLPozycjaZamowienia.STATUS.niezamówiony)
                    continue;
                // The status before the change is passed to EdytujStatusZamowionejPozycji
                // alongside the new one that poz holds.
                CLPozycjaZamowienia.STATUS tmpStatus = poz.Status;
                // Semicolons in Uwagi become '-' so the remarks cannot add fields to the row.
                sw.WriteLine(++lp + ";" + poz.Prefiks + ";" + poz.Indeks + ";" + poz.Nr_dostawcy + ";" + poz.IloscZamawiana + ";" + poz.Nazwa + ";" + poz.Uwagi.Replace(";", "-"));
                if (jako_wyslane)
                {
                    // An exported line counts as fully ordered: the ordered quantity equals the
                    // requested one and the purchase price equals Cena.
                    poz.Status = CLPozycjaZamowienia.STATUS.zamówiony;
                    poz.IloscZamowiona = poz.IloscZamawiana;
                    poz.CenaZakupu = poz.Cena;
                    poz.EdytujStatusZamowionejPozycji(this.MagazynGlowny, tmpStatus);

                    poz.AktualizujStatusPozycji(this.MagazynGlowny);
                }
            }
            sw.Close();

            if (jako_wyslane)
            {
                // DataWyslania is set in memory only, after the store has received its own
                // DateTime.Now; UsunOtwarteZamowienie then unlocks and drops this supplier's open
                // order in the current filia.
                StatusZamowienia = CLZamowienie.STATUS.wyeksportowane;
                AktualizujStatusZamowienia();
                this.DataWyslania = DateTime.Now;
                UsunOtwarteZamowienie(Dostawca_id);
            }
        }

        /// <summary>
        /// Makes the same line and order status changes as Eksportuj(true), without writing a file.
        /// </summary>
        public void EksportujTecCom()
        {
            foreach (CLPozycjaZamowienia poz in this.PozycjeZamowienia)
            {
                if (poz.Status != CLPozycjaZamowienia.STATUS.niezamówiony)
                    continue;
                CLPozycjaZamowienia.STATUS tmpStatus = poz.Status;
                poz.Status = CLPozycjaZamowienia.STATUS.zamówiony;
                poz.IloscZamowiona = poz.IloscZamawiana;
                poz.CenaZakupu = poz.Cena;
                poz.EdytujStatusZamowionejPozycji(this.MagazynGlowny, tmpStatus);


                poz.AktualizujStatusPozycji(this.MagazynGlowny);
            }

            StatusZamowienia = CLZamowienie.STATUS.wyeksportowane;
            AktualizujStatusZamowienia();
            this.DataWyslania = DateTime.Now;
            UsunOtwarteZamowienie(Dostawca_id);
        }

        public void Importuj()
        {

        }

        /// <summary>
        /// Sends the niezamówiony lines to the supplier's web service with the credentials of
        /// _dostnumery_id, lets PrzetworzOdpowiedz update the lines and status, records the
        /// kontrahent, then saves the status and number id. Any exception inside the try, including
        /// one from a null DostOnLine, sets niepotwierdzone, which is still saved.
        /// </summary>
        public void Wyslij(CLKontrahent kontr)
        {
            try
            {
                String userName = String.Empty;
                String passWord = String.Empty;
                String fiks = this.DostOnLine.Numery.ZwrocNumery(this._dostnumery_id);

                String fiks1 = this.DostOnLine.Numery.ZwrocFiks(this._dostnumery_id);

                userName = this.DostOnLine.Numery.ZwrocCyvedor(this._dostnumery_id);
                passWord = this.DostOnLine.Numery.ZwrocPin(this._dostnumery_id);
                String[] pr_in_il = this.ZwrocPrefiksIndeksIlosc();
                // Returning here skips the status and number-id updates at the end, so nothing is
                // written to the store.
                if (pr_in_il.Length <= 1)
                {
                    MessageBox.Show("Nie ma pozycji w zamówieniu oczekującej na wysłanie.");
                    return;
                }
                // Taken with the same filter and in the same order as the request, so response
                // entry i belongs to _pozWyslane[i].
                _pozWyslane = this.PozycjeZamowienia.FindAll(p => p.Status == CLPozycjaZamowienia.STATUS.niezamówiony);

                String klientFiks = String.Empty;
                if (kontr != null)
                    klientFiks = kontr.Fiks;

                UslugiZewnetrzne.WCFProfiKlient.StanCenaZamowienieOdpowiedz odp;

                // With MPF "T" the MP client's ZamowTowary is used, else with GP "T" its
                // ZamowTowaryGP; with neither, the PB client's ZamowTowary is used.
                if ((this.DostOnLine.MPF == "T") || (this.DostOnLine.GP == "T"))
                {
                    UslugiZewnetrzne.CLDostZamStanCenaMP cln = new UslugiZewnetrzne.CLDostZamStanCenaMP(this.DostOnLine.WS1, this.DostOnLine.WS2, fiks1, userName, passWord);
                    if (this.DostOnLine.MPF == "T")
                        odp = cln.ZamowTowary(pr_in_il, klientFiks);
                    else
                        odp = cln.ZamowTowaryGP(pr_in_il, klientFiks);
                }
                else
                {
                    UslugiZewnetrzne.CLDostZamStanCenaPB cln = new UslugiZewnetrzne.CLDostZamStanCenaPB(this.DostOnLine.WS1, this.DostOnLine.WS2, fiks1, userName, passWord);
                    odp = cln.ZamowTowary(pr_in_il, klientFiks);
                }

                this.PrzetworzOdpowiedz(odp);

                // Also reached when PrzetworzOdpowiedz returned early on authorization or a block,
                // since it returns normally; 0 records no kontrahent.
                this.KontrIdZam = kontr == null ? 0 : kontr.Kontr_id;

                this.AktualizujKontrZam();
            }
            catch
            {
                StatusZamowienia = CLZamowienie.STATUS.niepotwierdzone;
            }

            // Runs after both success and a caught exception, saving whatever status
            // PrzetworzOdpowiedz or the catch left.
            AktualizujStatusZamowienia();
            AktualizujDostNumery();
        }

        /// <summary>
        /// Applies a web-service response to the lines. An authorization failure, E1 or E5 shows a
        /// message and returns, leaving StatusZamowienia unchanged; an empty list skips the lines;
        /// otherwise each entry updates and saves its line. The status becomes wysłane in memory
        /// only, and callers save it.
        /// </summary>
        private void PrzetworzOdpowiedz(UslugiZewnetrzne.WCFProfiKlient.StanCenaZamowienieOdpowiedz arr)
        {
            Ogolne.CLKomunikaty komunikaty = new Ogolne.CLKomunikaty();

            UslugiZewnetrzne.WCFProfiKlient.BladAutoryzacja _b = arr as UslugiZewnetrzne.WCFProfiKlient.BladAutoryzacja;

            if (!_b.Autoryzacja)
            {
                komunikaty.Blad("Błąd przy wysyłaniu zamówienia. Nieprawidłowe dane autoryzacji do WS.");
                return;
            }

            if (arr.ListaStanCenaZam.Length != 0)
            {
                if (arr.Blokada == "E1") //E1 - trwa odbudowa cennika
                {
                    komunikaty.Uwaga(Ogolne.UWAGI.It_wbonvl2_MSG);
                    return;
                }

                if (arr.Blokada == "E5")  //E5 - blokada wprowadzania
                {
                    komunikaty.Uwaga(Ogolne.UWAGI.It_wbonvl3_MSG);
                    return;
                }

                // Response entries are matched by index to the lines sent (without a send in this
                // object, the unordered lines of PozycjeZamowienia), so both must be in the same
                // order, and the response must not be longer than that list.
                List<CLPozycjaZamowienia> pozycje = _pozWyslane ?? this.PozycjeZamowienia.FindAll(p => p.Status == CLPozycjaZamowienia.STATUS.niezamówiony);
                for (int i = 0; i < arr.ListaStanCenaZam.Length; i++)
                {
                    UslugiZewnetrzne.WCFProfiKlient.StanCenaZamowienie stanCena = arr.ListaStanCenaZam[i];
                    // An ordered quantity of -1 or -2 marks the line brak_w_ofercie, with zero
                    // price and quantity.
                    if ((stanCena.IloscZamowiona == -2) || (stanCena.IloscZamowiona == -1))
                    {
                        pozycje[i].Status = CLPozycjaZamowienia.STATUS.brak_w_ofercie;
                        pozycje[i].CenaZakupu = decimal.Zero;
                        pozycje[i].IloscZamowiona = decimal.Zero;
                    }
                    else if ((stanCena.IloscZamowiona + stanCena.IloscZamowionaMP) == 0)
                    {
                        // Entries whose main and MP quantities sum to 0 still count as zamówiony,
                        // with zero price and quantity, and skip EdytujStatusZamowionejPozycji,
                        // unlike the next branch.
                        pozycje[i].Status = CLPozycjaZamowienia.STATUS.zamówiony;
                        pozycje[i].CenaZakupu = decimal.Zero;
                        pozycje[i].IloscZamowiona = decimal.Zero;
                    }
                    else
                    {
                        // sprawdzam pole "NrCyvedorZast" (bo używam nim "nr alternatywny"... (żeby zaoszczędzić na tworzeniu nowych pól) )
                        if (stanCena.NrCyvedorZast != string.Empty)
                        {
                            // Looked up in this order's main warehouse; when no article is found,
                            // the line keeps its own article.
                            CLArtykul zastAAR = CLArtykul.ZwrocArtykul(stanCena.NrCyvedorZast, 0, 0, false, MagazynGlowny);

                            if (zastAAR != null)
                                pozycje[i].ZapiszZastepnikArtykulNaPozycji(zastAAR);
                        }
                        // koniec fragmentu dawania oznaczenia innego niż tam gdzie zamawiałem

                        pozycje[i].Status = CLPozycjaZamowienia.STATUS.zamówiony;
                        pozycje[i].CenaZakupu = stanCena.CenaKontrahent;
                        // The total ordered is the sum, e.g. IloscZamowiona 3 and IloscZamowionaMP
                        // 2 give 5, with the 2 also kept in IloscZamowionaMP.
                        pozycje[i].IloscZamowiona = stanCena.IloscZamowiona + stanCena.IloscZamowionaMP;
                        pozycje[i].IloscZamowionaMP = stanCena.IloscZamowionaMP;
                        // niezamówiony is passed as the previous status, matching the filter that
                        // chose these lines.
                        pozycje[i].EdytujStatusZamowionejPozycji(this.MagazynGlowny, CLPozycjaZamowienia.STATUS.niezamówiony);
                    }
                    // Every entry, whichever branch it took, is saved with the main warehouse.
                    pozycje[i].AktualizujStatusPozycji(this.MagazynGlowny);
                }
            }
            // Also reached when the response list is empty, so no line changes but the order still
            // counts as sent.
            StatusZamowienia = CLZamowienie.STATUS.wysłane;
        }

        /// <summary>
        /// Asks the service for this order's response by Guid and applies it as Wyslij does. An
        /// empty list sets niewysłane, an exception sets niepotwierdzone, and both are saved;
        /// without DostOnLine only a message is shown and nothing is saved.
        /// </summary>
        public void Potwierdz()
        {
            if (this.DostOnLine == null)
            {
                MessageBox.Show("Ten dostawca nie ma ustawionych opcji on-line.");
                return;
            }
            try
            {
                UslugiZewnetrzne.WCFProfiKlient.StanCenaZamowienieOdpowiedz odp;
                String fiks = this.DostOnLine.Numery.ZwrocFiks(this._dostnumery_id);
                String userName = String.Empty;
                String passWord = String.Empty;
                userName = this.DostOnLine.Numery.ZwrocCyvedor(this._dostnumery_id);
                passWord = this.DostOnLine.Numery.ZwrocPin(this._dostnumery_id);

                // The client choice follows Wyslij: MP when MPF or GP is "T", otherwise PB; both
                // confirm with the same Guid string.
                if ((this.DostOnLine.MPF == "T") || (this.DostOnLine.GP == "T"))
                {
                    UslugiZewnetrzne.CLDostZamStanCenaMP cln = new UslugiZewnetrzne.CLDostZamStanCenaMP(this.DostOnLine.WS1, this.DostOnLine.WS2, fiks, userName, passWord);
                    odp = cln.PotwierdzZamowienie(_guid.ToString());
                }
                else
                {
                    UslugiZewnetrzne.CLDostZamStanCenaPB cln = new UslugiZewnetrzne.CLDostZamStanCenaPB(this.DostOnLine.WS1, this.DostOnLine.WS2, fiks, userName, passWord);
                    odp = cln.PotwierdzZamowienie(_guid.ToString());
                }

                if (odp.ListaStanCenaZam.Length == 0)
                    StatusZamowienia = CLZamowienie.STATUS.niewysłane;
                else
                {
                    this.PrzetworzOdpowiedz(odp);
                }
            }
            catch
            {
                StatusZamowienia = CLZamowienie.STATUS.niepotwierdzone;
            }
            AktualizujStatusZamowienia();
        }

        /// <summary>
        /// Adds a line with zero ordered quantity to the open order of dostawca_id in the current
        /// filia, saves it against that order's main warehouse and returns that order's Numer. An
        /// open order must already exist there, because ZwrocOtwarteZamowienie returns null
        /// otherwise.
        /// </summary>
        public static String DodajPozycjeDoZamowienia(Int32 dostawca_id, String dostawca_skrot, Int32 uzyt_id, String nazwisko_imie, Int32 art_id, Decimal ilosc, Decimal cena, String zrodlo, String uwagi, Int32 uzyt_id_rzo, decimal iloscSprzedazna)
        {
            CLZamowienie zam = ZwrocOtwarteZamowienie(dostawca_id);

            String numer = zam.Numer;
            Int32 zam_id = zam.Zam_id;
            CLPozycjaZamowienia zam_p =
                new CLPozycjaZamowienia(art_id, zam_id, ilosc, decimal.Zero, cena, zrodlo, uwagi, uzyt_id_rzo, iloscSprzedazna);

            Boolean ok = zam_p.Zapisz(zam.MagazynGlowny);

            return numer;
        }

        /// <summary>
        /// Each hit also calls ZablokuDoEdycji for the current user and ignores its result; the
        /// method returns null when the current filia has no open order for this supplier.
        /// </summary>
        public static CLZamowienie ZwrocOtwarteZamowienie(Int32 Dostawca_id)
        {
            if (OtwarteZamowienieDlaKontrahenta.ContainsKey(Ogolne.CLOgolne.AktualnieWybranaFilia))
            {
                if (OtwarteZamowienieDlaKontrahenta[Ogolne.CLOgolne.AktualnieWybranaFilia].ContainsKey(Dostawca_id))
                {
                    OtwarteZamowienieDlaKontrahenta[Ogolne.CLOgolne.AktualnieWybranaFilia][Dostawca_id].ZablokuDoEdycji();
                    return OtwarteZamowienieDlaKontrahenta[Ogolne.CLOgolne.AktualnieWybranaFilia][Dostawca_id];
                }
            }

            return null;
        }

        /// <summary>
        /// Loads order Zam_id from the store and makes it the supplier's open order in the current
        /// filia, creating the filia's inner map on first use. Dictionary.Add throws when the
        /// supplier already has an entry there, so UsunOtwarteZamowienie has to run first.
        /// </summary>
        public static void UstawOtwarteZamowienie(Int32 Dostawca_id, Int32 Zam_id)
        {
            Zwrotnica.ZWZamowienie ZWZamowienie = new Zwrotnica.ZWZamowienie();

            Dictionary<Int32, CLZamowienie> dostIdZam;
            if (!OtwarteZamowienieDlaKontrahenta.TryGetValue(Ogolne.CLOgolne.AktualnieWybranaFilia, out dostIdZam))
            {
                dostIdZam = new Dictionary<Int32, CLZamowienie>();
            }

            dostIdZam.Add(Dostawca_id, new CLZamowienie(ZWZamowienie.ZwrocZamowienie(Zam_id, String.Empty)));
            // Needed to store a newly created inner map; for an existing one it stores the same
            // reference again.
            OtwarteZamowienieDlaKontrahenta[Ogolne.CLOgolne.AktualnieWybranaFilia] = dostIdZam;
        }

        public static void UsunOtwarteZamowienie(Int32 Dostawca_id)
        {
            // Unlocks the order before removing it; when there is no entry, nothing happens.
            if (OtwarteZamowienieDlaKontrahenta.ContainsKey(Ogolne.CLOgolne.AktualnieWybranaFilia))
            {
                if (OtwarteZamowienieDlaKontrahenta[Ogolne.CLOgolne.AktualnieWybranaFilia].ContainsKey(Dostawca_id))
                {
                    OtwarteZamowienieDlaKontrahenta[Ogolne.CLOgolne.AktualnieWybranaFilia][Dostawca_id].Odblokuj();
                    OtwarteZamowienieDlaKontrahenta[Ogolne.CLOgolne.AktualnieWybranaFilia].Remove(Dostawca_id);
                }
            }
        }

        /// <summary>
        /// Passes the filter, sort and range arguments unchanged to the store and returns its rows
        /// as strings.
        /// </summary>
        public static String[] ZwrocListeZamowien(Char statusR, Boolean iSpecjalne, Object idOdKtoregoZaczac, bool kierunekSortGora,
            String kolumnaSort,
             Int32 wskaznikOd,
             Int32 wskaznikDo,
             Int32 zamId)

        {
            Zwrotnica.ZWZamowienie ZWZamowienie = new Zwrotnica.ZWZamowienie();

            String[] res = ZWZamowienie.ZwrocListeZamowien(statusR, iSpecjalne, idOdKtoregoZaczac, kierunekSortGora, kolumnaSort,
            wskaznikOd,
             wskaznikDo,
             zamId);

            return res;
        }

        /// <summary>
        /// Creates and saves a new order for the same supplier first, so its Zam_id exists before
        /// lines are saved under it. With tylko_nz each line carries only what remains to be
        /// ordered, e.g. requested 10 and ordered 7 copy as 3; lines that come to 0 are skipped.
        /// The copy is not put into the open-order map.
        /// </summary>
        public void Kopiuj(User _uzyt, Boolean tylko_nz)
        {
            CLZamowienie zam_nowe = new CLZamowienie(this.Dostawca_id, this.Dostawca_skrot, _uzyt);
            zam_nowe.Zapisz();

            foreach (CLPozycjaZamowienia poz in this.PozycjeZamowienia)
            {
                Decimal ilosc = 0;
                if (tylko_nz)
                    ilosc = poz.IloscZamawiana - poz.IloscZamowiona;
                else
                    ilosc = poz.IloscZamawiana;
                if (ilosc == decimal.Zero)
                    continue;
                CLPozycjaZamowienia nz_zam = new CLPozycjaZamowienia(poz.Art_id, zam_nowe.Zam_id, ilosc, decimal.Zero, poz.Cena, poz.Zrodlo, poz.Uwagi, -1, poz.IloscSprzedazna);
                // Lines are saved with this order's main warehouse, while the new order's filia is
                // the one currently selected.
                nz_zam.Zapisz(MagazynGlowny);
            }
        }

        public static System.Data.DataTable ZwrocListeOczekujacychDoZamowienia()
        {
            Zwrotnica.ZWZamowienie ZWZamowienie = new Zwrotnica.ZWZamowienie();
            return ZWZamowienie.ZwrocListeOczekujacychDoZamowienia();
        }

        public String ZablokuDoEdycji()
        {
            Zwrotnica.ZWZamowienie ZWZamowienie = new Zwrotnica.ZWZamowienie();
            // Locks the order for the current user and returns the store's text result.
            String res = ZWZamowienie.ZablokujZamowienieDoEdycji(this.Zam_id, User.CurrentUser.Uzyt_id);
            return res;
        }
        public void Odblokuj()
        {
            Zwrotnica.ZWZamowienie ZWZamowienie = new Zwrotnica.ZWZamowienie();
            // Unlocks using the order's own user id, not the current user's.
            ZWZamowienie.OdblokujZamowienieDoEdycji(this.Zam_id, this._uzyt_id, false); // nie mam na myśli odblokwania procedury
        }

        public Boolean ZapiszUwagiZamowienia(String zmienioneUwagi)
        {
            Zwrotnica.ZWZamowienie ZWZamowienie = new Zwrotnica.ZWZamowienie();
            Boolean z = ZWZamowienie.ZapiszUwagiZamowienia(this.Zam_id, zmienioneUwagi);

            // Uwagi changes in memory only after the store reports success, so a failed save keeps
            // the old text.
            if (z == false) return false;

            this.Uwagi = zmienioneUwagi;

            return true;
        }
    }
}
