/*
 * Holds one supplier delivery document in memory: header fields, a dictionary of positions keyed
 * by position id, a CLPodsumowanieDokumentu summary, and the "mag" and "pm" check markers with
 * their user names and dates. An instance is built from database rows, from values for a new
 * document, or as an empty document in preparation. Persistence methods pass the header fields to
 * the Zwrotnica.ZWDostawa and ZWPozycje gateways and write back the ids they return. Position
 * methods keep Lista_Pozycji in step with the database, adding entries only after a successful
 * insert and removing them only after a successful delete. PrzeliczDokument renumbers positions
 * and refills Podsumowanie, while the Kurs setter pushes the header rate onto every position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using SelroTro.Ogolne;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Fields that no constructor sets keep their initialisers: status 'P', both printing flags
    /// 'N', the update flags false and filiaId 0, which makes the FiliaId getter throw until a
    /// branch is assigned.
    /// </summary>
    public class CLDokumentDostawy
    {
        /// <summary>
        /// Konstruktor, w którym otrzymujemy dane z tabeli DOKUMENT_DOSTAWY, DOKUMENT_MAGAZYN oraz (opcjonalnie)tabeli DOKUMENT_BRAKI
        /// </summary>
        public CLDokumentDostawy(DataRow dokSp, DataRow dokMag, DataRow dokBraki)
        {
            //Tabela dokument_dostawy
            dokDostId = int.Parse(dokSp[MessageCatalog.mx(-967953304)].ToString());
            numer = dokSp[MessageCatalog.mx(-967952856)].ToString();
            numerFaktDost = dokSp[MessageCatalog.mx(-967955026)].ToString();
            // DBNull converts to an empty string, so a missing date leaves dataTransakcji at
            // DateTime.MinValue; Zapisz later replaces MinValue with the current time.
            if (dokSp[MessageCatalog.mx(-967955065)].ToString() != string.Empty) dataTransakcji = DateTime.Parse(dokSp[MessageCatalog.mx(-967955065)].ToString());
            wartoscFakDost = decimal.Parse(dokSp[MessageCatalog.mx(-967954959)].ToString());
            // When the currency column is null, the document falls back to
            // Ogolne.CLOgolne.WalutaDomyslna instead of leaving nrWaluty at 0.
            if (!dokSp.IsNull(MessageCatalog.mx(-967953630))) nrWaluty = int.Parse(dokSp[MessageCatalog.mx(-967953630)].ToString());
            else nrWaluty = Ogolne.CLOgolne.WalutaDomyslna;
            // A null rate-table id leaves tabKursowId at 0, while the table number on the next
            // line is read as a string, so it becomes empty rather than failing.
            if (!dokSp.IsNull(MessageCatalog.mx(-967957698))) tabKursowId = int.Parse(dokSp[MessageCatalog.mx(-967957698)].ToString());
            tabKursowNumer = dokSp[MessageCatalog.mx(-967958338)].ToString();
            kurs = decimal.Parse(dokSp[MessageCatalog.mx(-967957720)].ToString());
            if (!dokSp.IsNull(MessageCatalog.mx(-967954965))) sposobPlatnosciNumer = int.Parse(dokSp[MessageCatalog.mx(-967954965)].ToString());
            if (dokSp[MessageCatalog.mx(-967955008)].ToString() != string.Empty) terminPlatnosci = DateTime.Parse(dokSp[MessageCatalog.mx(-967955008)].ToString());
            if (!dokSp.IsNull(MessageCatalog.mx(-967952601))) kontrId = int.Parse(dokSp[MessageCatalog.mx(-967952601)].ToString());
            // The short name is looked up through CLKontrahent.ZaladujKontrahenta once per
            // constructed document, using kontrId, which is still 0 when the column above was
            // null.
            kontrSkrot = CLKontrahent.ZaladujKontrahenta(kontrId).Skrot;
            dataWystawienia = DateTime.Parse(dokSp[MessageCatalog.mx(-967952455)].ToString());
            uwagi = dokSp[MessageCatalog.mx(-967952829)].ToString();
            // char.Parse accepts exactly one character, so an empty or longer value in this column
            // throws instead of falling back to the 'N' default.
            drukowanieUwag = char.Parse(dokSp[MessageCatalog.mx(-967958520)].ToString());
            status = char.Parse(dokSp[MessageCatalog.mx(-967958483)].ToString());
            // Only bit 1024 of the integer flags column is used: 1025 & 1024 gives 1024 and yields
            // true, while 1023 & 1024 gives 0 and yields false.
            stawkaVatExp = (int.Parse(dokSp[MessageCatalog.mx(-967955143)].ToString()) & 1024) > 0;
            // Takes the first character of the column text, so an empty value throws
            // IndexOutOfRangeException.
            elektroniczny = dokSp[MessageCatalog.mx(-967955158)].ToString()[0];
            filiaId = dokSp[MessageCatalog.mx(-967958454)].ToInt();
            //Tabela dokument_magazyn
            if (status == 'W' || status == 'C')
            {
                // dokMag is read only for status 'W' or 'C'; for any other status the row is never
                // touched, so it may be null, and the warehouse comes from the else branch. The
                // same column key serves for the PZ id here and for the shortages document id in
                // dokBraki, because each row comes from its own table.
                dokPzId = int.Parse(dokMag[MessageCatalog.mx(-967955194)].ToString());
                nrMagazynu = int.Parse(dokMag[MessageCatalog.mx(-967955082)].ToString());
            }
            else
            {
                // Picks the main warehouse of the branch currently selected in
                // Ogolne.CLOgolne.AktualnieWybranaFilia, not of the document's own filiaId.
                nrMagazynu = CLListaFilii.ZwrocSlownikIdFilia(false)[Ogolne.CLOgolne.AktualnieWybranaFilia].ZwrocMagazynGlowny().NrMagazynu;
            }
            //Tabela dokument_braki, o ile jest otrzymana
            if (dokBraki != null)
            {
                // Reads the shortages number with the same column key that the header row uses for
                // Numer.
                numerBraki = dokBraki[MessageCatalog.mx(-967952856)].ToString();
                dokBrakiId = int.Parse(dokBraki[MessageCatalog.mx(-967955194)].ToString());
            }
            //Inicjalizacja pól dodatkowych
            listaPozycji = new Dictionary<int, CLPozycjaDostawy>();
            podsumowanie = new CLPodsumowanieDokumentu();
        }

        /// <summary>
        /// Konstruktor wywoływany przy nowym dokumencie
        /// </summary>
        public CLDokumentDostawy(int _kontr_id, DateTime _dataTrans, DateTime _dataWystawienia, int _nr_waluty, decimal _kurs,
            decimal _netto, decimal _vat, int _nr_sposobu_platnosci, DateTime _termin_platnosci, string _uwagi,
            char _drukowanie_uwag, string _uwagiPZ, char _drukowanie_uwagPZ, int _nr_magazynu, string _numer_fakDost,
            char _elektroniczny, int _id_tabeli_kursu, decimal _wartosc, bool _vatExp, int _filia_id)
        {
            listaPozycji = new Dictionary<int, CLPozycjaDostawy>();
            podsumowanie = new CLPodsumowanieDokumentu();
            this.kontrId = _kontr_id;
            this.dataTransakcji = _dataTrans;
            this.dataWystawienia = _dataWystawienia;
            this.nrWaluty = _nr_waluty;
            this.kurs = _kurs;
            this.podsumowanie.Netto = _netto;
            this.podsumowanie.WartoscVat = _vat;
            this.sposobPlatnosciNumer = _nr_sposobu_platnosci;
            this.terminPlatnosci = _termin_platnosci;
            this.uwagi = _uwagi;
            this.drukowanieUwag = _drukowanie_uwag;
            this.nrMagazynu = _nr_magazynu;
            this.numerFaktDost = _numer_fakDost;
            this.elektroniczny = _elektroniczny;
            this.tabKursowId = _id_tabeli_kursu;
            this.wartoscFakDost = _wartosc;
            this.stawkaVatExp = _vatExp;
            this.filiaId = _filia_id;
        }

        /// <summary>
        /// Builds an empty document in preparation: the issue date is the current time,
        /// wPrzygotowaniu is true and there are no positions.
        /// </summary>
        public CLDokumentDostawy(int _kontr_id, int _nr_waluty, int _sposob_platnosci, decimal _kurs, int _id_tab, string _nr_tab,
            int _nr_mag, bool _stawka_vat_exp, int _filia_id)
        {
            kontrId = _kontr_id;
            nrWaluty = _nr_waluty;
            kurs = _kurs;
            tabKursowId = _id_tab;
            tabKursowNumer = _nr_tab;
            dataWystawienia = DateTime.Now;
            nrMagazynu = _nr_mag;
            sposobPlatnosciNumer = _sposob_platnosci;
            wPrzygotowaniu = true;
            stawkaVatExp = _stawka_vat_exp;
            this.filiaId = _filia_id;
            // These start as empty strings rather than null, so the ToString calls on them in
            // ZwrocSlownikPoleWartosc have a value to work on.
            Uwagi = string.Empty;
            Numer_FaktDost = string.Empty;
            listaPozycji = new Dictionary<int, CLPozycjaDostawy>();
            podsumowanie = new CLPodsumowanieDokumentu();
        }

        /// <summary>
        /// The check-marker fields are hidden from debugger variable windows; their public
        /// properties below remain visible. The markers hold catalog strings that the Dost*
        /// properties and the Sprawdz/Ustaw/Usun marker methods compare against.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string sprawdzona_mag;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string sprawdzona_pm;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string sprawdzona_uzyt_mag;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string sprawdzona_uzyt_pm;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private DateTime sprawdzona_data_mag;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private DateTime sprawdzona_data_pm;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool czesciowe_przyjecie = false;
        /// <summary>
        /// A value of 0 means that no branch is assigned; the FiliaId getter throws on it.
        /// </summary>
        private int filiaId = 0;

        /// <summary>
        /// SprawdzonaMag
        /// </summary>
        public string SprawdzonaMag
        {
            get { return sprawdzona_mag; }
            set { sprawdzona_mag = value; }
        }

        /// <summary>
        /// SprawdzonaPm
        /// </summary>
        public string SprawdzonaPm
        {
            get { return sprawdzona_pm; }
            set { sprawdzona_pm = value; }
        }

        /// <summary>
        /// SprawdzonaUzytMag
        /// </summary>
        public string SprawdzonaUzytMag
        {
            get { return sprawdzona_uzyt_mag; }
            set { sprawdzona_uzyt_mag = value; }
        }

        /// <summary>
        /// SprawdzonaUzytPm
        /// </summary>
        public string SprawdzonaUzytPm
        {
            get { return sprawdzona_uzyt_pm; }
            set { sprawdzona_uzyt_pm = value; }
        }

        /// <summary>
        /// SprawdzonaDataMag
        /// </summary>
        public DateTime SprawdzonaDataMag
        {
            get { return sprawdzona_data_mag; }
            set { sprawdzona_data_mag = value; }
        }

        /// <summary>
        /// SprawdzonaDataPm
        /// </summary>
        public DateTime SprawdzonaDataPm
        {
            get { return sprawdzona_data_pm; }
            set { sprawdzona_data_pm = value; }
        }

        /// <summary>
        /// DostSprLubSpec
        /// </summary>
        public bool DostSprLubSpec
        {
            // True when either marker matches its catalog value, which makes it equal to
            // DostSpecjalna || DostSprawdzonaCalkowicie. A null marker compares unequal, so it
            // gives false.
            get
            {
                if (SprawdzonaMag == MessageCatalog.mx(-967958009) || SprawdzonaPm == MessageCatalog.mx(-967955100)) return true;
                return false;
            }
        }

        /// <summary>
        /// DostSpecjalna
        /// </summary>
        public bool DostSpecjalna
        {
            get
            {
                if (SprawdzonaPm == MessageCatalog.mx(-967955100)) return true;
                return false;
            }
        }

        /// <summary>
        /// DostSprawdzonaCalkowicie
        /// </summary>
        public bool DostSprawdzonaCalkowicie
        {
            get
            {
                if (SprawdzonaMag == MessageCatalog.mx(-967958009)) return true;
                return false;
            }
        }

        /// <summary>
        /// Id dokumentu dostawy
        /// </summary>
        public int DokDost_id
        {
            get { return dokDostId; }
            set { dokDostId = value; }
        }

        private int dokDostId;

        /// <summary>
        /// Numer dokumentu
        /// </summary>
        public string Numer
        {
            get { return numer; }
            set { numer = value; }
        }

        private string numer;

        /// <summary>
        /// Numer faktury dostawcy
        /// </summary>
        public string Numer_FaktDost
        {
            get { return numerFaktDost; }
            set { numerFaktDost = value; }
        }

        private string numerFaktDost;

        /// <summary>
        /// Data transakcji w ktorej powozniejstniala dostawa
        /// </summary>
        public DateTime Data_transakcji
        {
            get { return dataTransakcji; }
            set { dataTransakcji = value; }
        }

        private DateTime dataTransakcji;

        /// <summary>
        /// Wartosc dostawy wg faktury dostawcy
        /// </summary>
        public Decimal Wartosc_FakDost
        {
            get { return wartoscFakDost; }
            set { wartoscFakDost = value; }
        }

        private Decimal wartoscFakDost;

        /// <summary>
        /// Nr waluty w ktorej wystawiona byla faktura
        /// </summary>
        public int Nr_Waluty
        {
            get { return nrWaluty; }
            set { nrWaluty = value; }
        }

        private int nrWaluty;

        /// <summary>
        /// TabKursow_Numer
        /// </summary>
        public string TabKursow_Numer
        {
            get { return tabKursowNumer; }
            set { tabKursowNumer = value; }
        }

        private string tabKursowNumer;

        /// <summary>
        /// TabKursow_id
        /// </summary>
        public int TabKursow_id
        {
            get { return tabKursowId; }
            set { tabKursowId = value; }
        }

        private int tabKursowId;

        /// <summary>
        /// Kurs
        /// </summary>
        public Decimal Kurs
        {
            get { return kurs; }
            set
            {
                // Every position gets the new rate too, so the header and the positions always
                // share one rate. The loop needs Lista_Pozycji to be non-null, which each
                // constructor guarantees once it has finished.
                kurs = value;
                foreach (CLPozycjaDostawy poz in Lista_Pozycji.Values)
                {
                    poz.Kurs = value;
                }
            }
        }

        private Decimal kurs;

        /// <summary>
        /// SposobPlatnosci_Numer
        /// </summary>
        public int SposobPlatnosci_Numer
        {
            get { return sposobPlatnosciNumer; }
            set { sposobPlatnosciNumer = value; }
        }

        private int sposobPlatnosciNumer;

        /// <summary>
        /// TerminPlanowany
        /// </summary>
        public DateTime Termin_Platnosci
        {
            get { return terminPlatnosci; }
            set { terminPlatnosci = value; }
        }

        private DateTime terminPlatnosci;

        /// <summary>
        /// Id kontrahenta
        /// </summary>
        public int Kontr_id
        {
            get { return kontrId; }
            set { kontrId = value; }
        }

        private int kontrId;

        /// <summary>
        /// Kontr_skrot
        /// </summary>
        public string Kontr_skrot
        {
            get { return kontrSkrot; }
            set { kontrSkrot = value; }
        }

        private string kontrSkrot;

        /// <summary>
        /// DataWypisania
        /// </summary>
        public DateTime Data_wystawienia
        {
            get { return dataWystawienia; }
            set { dataWystawienia = value; }
        }

        private DateTime dataWystawienia;

        /// <summary>
        /// UwagiTermin
        /// </summary>
        public string Uwagi
        {
            get { return uwagi; }
            set { uwagi = value; }
        }

        private string uwagi;

        /// <summary>
        /// DrukowanieTermin
        /// </summary>
        public char Drukowanie_Uwag
        {
            get { return drukowanieUwag; }
            set { drukowanieUwag = value; }
        }

        private char drukowanieUwag = 'N';

        /// <summary>
        /// Elektroniczny
        /// </summary>
        public char Elektroniczny
        {
            get { return elektroniczny; }
            set { elektroniczny = value; }
        }

        private char elektroniczny = 'N';

        /// <summary>
        /// DokPz_id
        /// </summary>
        public int DokPz_id
        {
            get { return dokPzId; }
            set { dokPzId = value; }
        }

        private int dokPzId;

        /// <summary>
        /// Nr_magazynu
        /// </summary>
        public int Nr_magazynu
        {
            get { return nrMagazynu; }
            set { nrMagazynu = value; }
        }

        private int nrMagazynu;

        /// <summary>
        /// DokBraki_id
        /// </summary>
        public int DokBraki_id
        {
            get { return dokBrakiId; }
            set { dokBrakiId = value; }
        }

        private int dokBrakiId;

        /// <summary>
        /// Numer_Braki
        /// </summary>
        public string Numer_Braki
        {
            get { return numerBraki; }
            set { numerBraki = value; }
        }

        private string numerBraki;

        /// <summary>
        /// Lista_Pozycji
        /// </summary>
        public Dictionary<int, CLPozycjaDostawy> Lista_Pozycji
        {
            // The setter swaps the whole dictionary; SortujListePoLokalizacji uses it to install
            // its reordered copy.
            get { return listaPozycji; }
            set { listaPozycji = value; }
        }

        private Dictionary<int, CLPozycjaDostawy> listaPozycji;

        /// <summary>
        /// W_przygotowaniu
        /// </summary>
        public bool W_przygotowaniu
        {
            get { return wPrzygotowaniu; }
            set { wPrzygotowaniu = value; }
        }

        private bool wPrzygotowaniu;

        /// <summary>
        /// Aktualizacja_stanow
        /// </summary>
        public bool Aktualizacja_stanow
        {
            get { return aktualizacjaStanow; }
            set { aktualizacjaStanow = value; }
        }

        /// <summary>
        /// Aktualizacja_cenZak
        /// </summary>
        public bool Aktualizacja_cenZak
        {
            get { return aktualizacjaCenZak; }
            set { aktualizacjaCenZak = value; }
        }

        /// <summary>
        /// Aktualizacja_zamowien
        /// </summary>
        public char Aktualizacja_zamowien
        {
            get { return aktualizacjaZamowien; }
            set { aktualizacjaZamowien = value; }
        }

        /// <summary>
        /// Pz_Reklamowa
        /// </summary>
        public bool Pz_Reklamowa
        {
            get { return pzReklamowa; }
            set { pzReklamowa = value; }
        }

        /// <summary>
        /// Importowa_PZ
        /// </summary>
        public bool Importowa_PZ
        {
            get { return importowaPz; }
            set { importowaPz = value; }
        }

        /// <summary>
        /// Status
        /// </summary>
        public char Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// 'P' is the default for documents not built from rows. The row constructor overwrites it,
        /// and 'W' or 'C' there decides whether the warehouse row is read.
        /// </summary>
        private char status = 'P';
        private char aktualizacjaZamowien;
        private bool aktualizacjaStanow = false;
        private bool aktualizacjaCenZak = false;
        private bool importowaPz = false;
        private bool pzReklamowa = false;

        /// <summary>
        /// StawkaVatExp
        /// </summary>
        public bool StawkaVatExp
        {
            get { return stawkaVatExp; }
            set { stawkaVatExp = value; }
        }

        private bool stawkaVatExp;

        /// <summary>
        /// Podsumowanie
        /// </summary>
        public CLPodsumowanieDokumentu Podsumowanie
        {
            get { return podsumowanie; }
            set { podsumowanie = value; }
        }

        private CLPodsumowanieDokumentu podsumowanie;

        /// <summary>
        /// Znacznik czy dostawa jest odbierana częściowo
        /// </summary>
        public bool CzesciowePrzyjecie
        {
            get { return czesciowe_przyjecie; }
            set { czesciowe_przyjecie = value; }
        }

        /// <summary>
        /// Id filii
        /// </summary>
        public int FiliaId
        {
            get
            {
                // Any read of FiliaId on a document whose branch is still 0 throws instead of
                // returning. Edytuj reads it, so editing such a document raises an exception
                // rather than returning false.
                if (filiaId == 0) throw new Exception(MessageCatalog.mx(-967955092));
                return filiaId;
            }
            set { filiaId = value; }
        }

        /// <summary>
        /// Procedura sortujaca pozycje dokumentu PZ po lokalizacji przed wystawieniem pz.
        /// </summary>
        public void SortujListePoLokalizacji()
        {
            // Groups position ids by the location string of each article's entry for its warehouse
            // number. SortedDictionary keeps the locations ordered by the default string comparer
            // and rejects a null location key with an exception.
            SortedDictionary<string, List<int>> lokalizacje = new SortedDictionary<string, List<int>>();
            foreach (KeyValuePair<int, CLPozycjaDostawy> pary in listaPozycji)
            {
                List<int> lista_id = null;
                if (!lokalizacje.TryGetValue(pary.Value.Artykul.Magazyny[pary.Value.Artykul.NrMagazynu].Lokalizacja, out lista_id)) lista_id = new List<int>();
                lista_id.Add(pary.Key);
                lokalizacje[pary.Value.Artykul.Magazyny[pary.Value.Artykul.NrMagazynu].Lokalizacja] = lista_id;
            }
            // Filling a fresh dictionary location by location makes its enumeration follow
            // location order, and positions that share a location keep their earlier relative
            // order. For example, position 5 at B2, 7 at A1 and 9 at B2 gives the order 7, 5, 9.
            Dictionary<int, CLPozycjaDostawy> posort = new Dictionary<int, CLPozycjaDostawy>();
            foreach (string lok in lokalizacje.Keys)
            {
                foreach (int i in lokalizacje[lok])
                {
                    posort.Add(i, Lista_Pozycji[i]);
                }
            }
            Lista_Pozycji = posort;
        }

        public bool Zapisz()
        {
            // Book flag: 'P' by default, 'I' for an import PZ and '4' for a complaint PZ. The
            // complaint check comes second, so when both flags are set the result is '4'.
            char czy_ksiega = 'P';
            if (importowaPz)
                czy_ksiega = 'I';

            if (pzReklamowa)
                czy_ksiega = '4';

            // A transaction date still at MinValue, such as one never set or read as empty, is
            // replaced with the current time before the rate lookup.
            if (this.Data_transakcji == DateTime.MinValue) this.Data_transakcji = DateTime.Now;
            // The rate sent to the database comes from the KursNBP table for the transaction date,
            // indexed by currency number, not from the document's Kurs. The table id passed below
            // comes from the same lookup.
            KursNBP kursNbp = new KursNBP(this.Data_transakcji.Date);
            decimal kurs = kursNbp.SlownikKursyNBP[Nr_Waluty];

            Zwrotnica.ZWDostawa iface = new Zwrotnica.ZWDostawa();
            // The gateway returns the new document id and fills numer through the ref argument; an
            // id of 0 means that creation failed, and Zapisz then returns false.
            dokDostId = iface.UtworzNowePzD(new string[] { }, Kontr_id, Data_transakcji, Nr_Waluty, kurs, SposobPlatnosci_Numer,
                Termin_Platnosci, Uwagi, Drukowanie_Uwag, User.CurrentUser.Uzyt_id, 'N', Numer_FaktDost,
                kursNbp.TabelaId, Wartosc_FakDost, czy_ksiega, stawkaVatExp, false, ref numer);
            if (dokDostId == 0) return false;
            return true;
        }

        /// <summary>
        /// Metoda ponownie pobierająca dane pozycji dostawy z bazy danych.
        /// </summary>
        /// <param name="pDost">dostawa, która ma zostać odświeżona</param>
        public CLPozycjaDostawy OdswiezPozycje(CLPozycjaDostawy pDost)
        {
            // Reloads a single position for this document. An empty result throws on Rows[0],
            // because the row is not checked first.
            Zwrotnica.ZWPozycje iface = new Zwrotnica.ZWPozycje();
            DataTable c = iface.ZwrocPozycjeDokumentuDostawy(dokDostId, pDost.Poz_id);
            DataRow r = c.Rows[0];
            // The fresh object takes the header's warehouse and rate but keeps the caller's Lp.
            // The old entry is removed before the new one is added, because Add throws on a
            // duplicate Poz_id.
            CLPozycjaDostawy tymPosDost = new CLPozycjaDostawy(r, Nr_magazynu, kurs);
            tymPosDost.Lp = pDost.Lp;
            this.Lista_Pozycji.Remove(pDost.Poz_id);
            this.Lista_Pozycji.Add(tymPosDost.Poz_id, tymPosDost);
            return tymPosDost;
        }

        public bool UstawDostawaSprawdzona(string mag_pm, string dane_do_akt_pz)
        {
            Zwrotnica.ZWDostawa iface = new Zwrotnica.ZWDostawa();
            // The database marker is written first; the local markers change only if that call
            // succeeds.
            if (!iface.UstawZnacznikSprawdzonejDostawy(DokDost_id, User.CurrentUser.Uzyt_id, mag_pm, dane_do_akt_pz)) return false;
            else
            {
                // Each of the three catalog values updates its own marker with the current time
                // and the current user's name. Any other mag_pm value leaves the local markers
                // unchanged but still returns true.
                if (mag_pm == MessageCatalog.mx(-967958009))
                {
                    SprawdzonaMag = MessageCatalog.mx(-967958009);
                    SprawdzonaDataMag = DateTime.Now;
                    SprawdzonaUzytMag = User.CurrentUser.NazwiskoImie;
                }
                if (mag_pm == MessageCatalog.mx(-967957805))
                {
                    SprawdzonaPm = MessageCatalog.mx(-967957805);
                    SprawdzonaDataPm = DateTime.Now;
                    SprawdzonaUzytPm = User.CurrentUser.NazwiskoImie;
                }
                if (mag_pm == MessageCatalog.mx(-967955100))
                {
                    SprawdzonaPm = MessageCatalog.mx(-967955100);
                    SprawdzonaDataPm = DateTime.Now;
                    SprawdzonaUzytPm = User.CurrentUser.NazwiskoImie;
                }
                return true;
            }
            
        }

        public bool Edytuj()
        {
            // Uses the same book flag rule as Zapisz, with '4' taking precedence over 'I'.
            char czy_ksiega = 'P';
            if (importowaPz)
                czy_ksiega = 'I';

            if (pzReklamowa)
                czy_ksiega = '4';

            KursNBP kursNbp = new KursNBP(this.Data_transakcji.Date);
            decimal kurs = kursNbp.SlownikKursyNBP[Nr_Waluty];
            Zwrotnica.ZWDostawa iface = new Zwrotnica.ZWDostawa();
            // Sends the summary's Netto and WartoscVat as they stand, so the totals are only as
            // current as the last PrzeliczDokument call. The rate again comes from KursNBP for the
            // transaction date, and reading FiliaId throws when no branch is set.
            bool edytuj = iface.AktualizujPzD(DokDost_id, Kontr_id, Data_transakcji, Nr_Waluty, kurs, this.podsumowanie.Netto,
                this.podsumowanie.WartoscVat, SposobPlatnosci_Numer, Termin_Platnosci, Uwagi, Drukowanie_Uwag, Numer_FaktDost,
                kursNbp.TabelaId, wartoscFakDost, User.CurrentUser.Uzyt_id, (int)Ogolne.CLOgolne.SposobPodsumowania, czy_ksiega, this.stawkaVatExp, this.kontrSkrot, this.Numer, FiliaId);
            if (!edytuj) return false;
            return true;
        }

        /// <summary>
        /// Procedura wykonuje czesciowe przyjecie na magazyn za pomoca utworzenia dokumentu PZ w bazie danych.
        /// </summary>
        /// <param name="zakoncz_pz">czy dokument zostaje zakonczony</param>
        public char UtworzCzesciowePZ(bool zakoncz_pz, string uwagi, char drukowanie_uwag)
        {
            Zwrotnica.ZWDostawa iface = new Zwrotnica.ZWDostawa();
            string wartosc = string.Empty;
            char czy_ksiega = 'P';
            if (importowaPz)
                czy_ksiega = 'I';

            if (pzReklamowa)
                czy_ksiega = '4';
            // Collects the ids of positions marked for PZ, together with each one's regeneration
            // partner. The lookup of Lista_Pozycji[poz.Regeneracja_id] throws KeyNotFoundException
            // if the partner is not in the list.
            List<int> wybrane_pozycje = new List<int>();
            foreach (CLPozycjaDostawy poz in Lista_Pozycji.Values)
            {
                if (poz.ZaznaczoneDoPZ)
                {
                    wybrane_pozycje.Add(poz.Poz_id);
                    if (poz.Regeneracja_id != 0) wybrane_pozycje.Add(Lista_Pozycji[poz.Regeneracja_id].Poz_id);
                }
            }
            // The gateway fills dokPzId through ref. Its string result is mapped to 'c' when it
            // equals the catalog value and to 'o' otherwise.
            wartosc = iface.UtworzCzesciowePZ(wybrane_pozycje.ToArray(), DokDost_id, User.CurrentUser.Uzyt_id, Aktualizacja_cenZak,
                Aktualizacja_zamowien, uwagi, drukowanie_uwag, Nr_magazynu, zakoncz_pz, czy_ksiega, ref dokPzId);
            return (wartosc == MessageCatalog.mx(-967955317) ? 'c' : 'o');
        }

        /// <summary>
        /// Metoda sprawdza czy jakakolwiek pozycja posiada PZ do wystawienia
        /// </summary>
        public bool SprawdzCzyJestPZDoWystawienia()
        {
            // Returns true as soon as one position has an empty NumerPZ, and false for an empty
            // list. A null NumerPZ is not equal to string.Empty, so such a position counts as
            // already having a PZ.
            foreach (CLPozycjaDostawy poz in this.listaPozycji.Values)
            {
                if (poz.NumerPZ == string.Empty) return true;
            }
            return false;
        }

        public bool EdytujBraki()
        {
            Zwrotnica.ZWDostawa iface = new Zwrotnica.ZWDostawa();
            // The shortages document is stamped with the current time and the document's current
            // Kurs, not a rate looked up from KursNBP.
            bool ret = iface.EdytujDokumentBrakow(DokDost_id, DokPz_id, DokBraki_id, DateTime.Now, Kurs, Kontr_id,
                User.CurrentUser.Uzyt_id, Nr_magazynu, Numer_FaktDost, Numer, string.Empty);
            return ret;
        }

        public bool Usun()
        {
            Zwrotnica.ZWDostawa iface = new Zwrotnica.ZWDostawa();
            // Deletes only in the database; the in-memory positions and fields are left as they
            // are.
            return iface.SkasujDokumentDostawy(dokDostId, false, false, User.CurrentUser.Uzyt_id);
        }

        public bool DodajPozycje(CLPozycjaDostawy pozycja, CLPozycjaDostawy pozReg, bool nowa_pozycja)
        {
            bool ret = true;
            // When nowa_pozycja is true, the position is first inserted in the database to obtain
            // its Poz_id; when it is false, an already loaded position is added as it is, as
            // AktualizujStawkiVatPozycji does.
            if (nowa_pozycja)
            {
                if (pozReg != null)
                {
                    ret = utworzPozycjeZRegeneracja(ref pozycja, ref pozReg);
                }
                else
                    ret = UtworzPozycje(ref pozycja);
            }
            if (ret)
            {
                // Lp comes from the list size just before each Add: with 3 positions, the new one
                // gets Lp 4 and its regeneration partner gets 5. Add throws if the Poz_id is
                // already present.
                pozycja.Lp = Lista_Pozycji.Count + 1;
                Lista_Pozycji.Add(pozycja.Poz_id, pozycja);
                if (pozReg != null)
                {
                    pozReg.Lp = Lista_Pozycji.Count + 1;
                    Lista_Pozycji.Add(pozReg.Poz_id, pozReg);
                }
            }
            return ret;
        }

        private bool utworzPozycjeZRegeneracja(ref CLPozycjaDostawy pozycja, ref CLPozycjaDostawy pozReg)
        {
            Zwrotnica.ZWDostawa iface = new Zwrotnica.ZWDostawa();
            // The gateway returns the main position id at index 0 and the regeneration id at index
            // 1; a 0 at index 0 means that the insert failed and nothing is changed.
            int[] tymczasoweIdEmTow = iface.UtworzPozycjeDostawyZRegeneracja(pozycja.Artykul.Art_id, pozReg.Artykul.Art_id, pozycja.IloscZDokumentu,
                pozycja.IloscWDostawie, pozycja.CenaNetto, pozReg.CenaNetto, pozReg.Stawka_vat_nr, User.CurrentUser.Uzyt_id, DokDost_id, Nr_magazynu, pozycja.UstalonaCenaZbytu);
            if (tymczasoweIdEmTow[0] == 0) return false;
            else
            {
                pozycja.Poz_id = tymczasoweIdEmTow[0];
                // The main position records its partner's id, which UtworzCzesciowePZ later uses
                // to add the partner to a partial PZ. Both positions take the header rate.
                pozycja.Regeneracja_id = tymczasoweIdEmTow[1];
                pozycja.Kurs = kurs;
                pozReg.Poz_id = tymczasoweIdEmTow[1];
                pozReg.Kurs = kurs;
                return true;
            }
        }

        internal bool UtworzPozycje(ref CLPozycjaDostawy pozycja)
        {
            Zwrotnica.ZWDostawa iface = new Zwrotnica.ZWDostawa();
            // A returned id of 0 means the insert failed. On success the position gets its id and
            // the header rate, but it is not added to the list here; DodajPozycje does that.
            int id = iface.UtworzPozycjeDostawy(pozycja.Artykul.Art_id, pozycja.IloscZDokumentu, pozycja.IloscWDostawie, pozycja.CenaNetto, pozycja.Stawka_vat_nr, User.CurrentUser.Uzyt_id, DokDost_id, Nr_magazynu, pozycja.UstalonaCenaZbytu);
            if (id == 0) return false;
            else
            {
                pozycja.Poz_id = id;
                pozycja.Kurs = kurs;
                return true;
            }
        }

        public int EdytujPozycje(CLPozycjaDostawy pozycjaDost, CLPozycjaDostawy pozycjaReg, string uwagi)
        {
            int ret = 0;
            Zwrotnica.ZWDostawa iface = new Zwrotnica.ZWDostawa();
            // Without a regeneration partner, 0 is sent for both the partner id and its price. The
            // gateway's integer result is returned unchanged, and the local list is not touched.
            if (pozycjaReg != null)
                ret = iface.EdytujPozycjeDostawy(pozycjaDost.Poz_id, pozycjaReg.Poz_id, pozycjaDost.IloscZDokumentu, pozycjaDost.IloscWDostawie,
                    pozycjaDost.CenaNetto, pozycjaReg.CenaNetto, pozycjaDost.Stawka_vat_nr, User.CurrentUser.Uzyt_id, DokDost_id, pozycjaDost.UstalonaCenaZbytu, uwagi);
            else
                ret = iface.EdytujPozycjeDostawy(pozycjaDost.Poz_id, 0, pozycjaDost.IloscZDokumentu, pozycjaDost.IloscWDostawie,
                   pozycjaDost.CenaNetto, 0, pozycjaDost.Stawka_vat_nr, User.CurrentUser.Uzyt_id, DokDost_id, pozycjaDost.UstalonaCenaZbytu, uwagi);
            return ret;
        }

        public bool UsunPozycje(CLPozycjaDostawy pozycja, CLPozycjaDostawy pozycjaReg, bool wszystko)
        {
            Zwrotnica.ZWDostawa iface = new Zwrotnica.ZWDostawa();
            // Three cases: regeneration position only (sent with the flag true), main position
            // only, or both together. Passing both as null returns false without any database
            // call.
            if (pozycja == null && pozycjaReg != null)
            {
                if (iface.UsunPozycjeDostawy(pozycjaReg.Poz_id, 0, true, User.CurrentUser.Uzyt_id))
                {
                    // When wszystko is true, the list entry is kept, so a caller deleting every
                    // position has to clear Lista_Pozycji itself.
                    if (!wszystko) this.Lista_Pozycji.Remove(pozycjaReg.Poz_id);
                    return true;
                }
                else
                    return false;
            }
            else if (pozycja != null && pozycjaReg == null)
            {
                if (iface.UsunPozycjeDostawy(pozycja.Poz_id, 0, false, User.CurrentUser.Uzyt_id))
                {
                    if (!wszystko) this.Lista_Pozycji.Remove(pozycja.Poz_id);
                    return true;
                }
                else
                    return false;
            }
            else if (pozycja != null && pozycjaReg != null)
            {
                if (iface.UsunPozycjeDostawy(pozycja.Poz_id, pozycjaReg.Poz_id, false, User.CurrentUser.Uzyt_id))
                {
                    if (!wszystko)
                    {
                        this.Lista_Pozycji.Remove(pozycja.Poz_id);
                        this.Lista_Pozycji.Remove(pozycjaReg.Poz_id);
                    }
                    return true;
                }
                else
                    return false;
            }
            return false;
        }

        public void PrzeliczDokument(out bool zerowaCena, out bool zerowaCenaReg)
        {
            Dictionary<int, DocumentLine> artVatValPairs = new Dictionary<int, DocumentLine>();
            int i = 0; decimal IloscSuma;
            IloscSuma = default(decimal);
            // Renumbers Lp from 1 in enumeration order and sums IloscZDokumentu. Zero prices are
            // flagged separately: an article of type 'K' with price 0 sets zerowaCenaReg, and any
            // other type sets zerowaCena.
            zerowaCena = false; zerowaCenaReg = false;
            foreach (CLPozycjaDostawy poz in Lista_Pozycji.Values)
            {
                i++;
                poz.Lp = i;
                IloscSuma += poz.IloscZDokumentu;
                if (poz.Artykul.Rodzaj == 'K' && poz.CenaNetto == 0)
                    zerowaCenaReg = true;
                if (poz.Artykul.Rodzaj != 'K' && poz.CenaNetto == 0)
                    zerowaCena = true;
                // Each line carries the VAT rate value and label looked up by Stawka_vat_nr and is
                // keyed by Poz_id, so a duplicate id would overwrite an earlier line rather than
                // throw.
                DocumentLine dokPoz = new DocumentLine(poz.CenaNetto, poz.IloscZDokumentu, StawkiVat.ZwrocWartoscVat()[poz.Stawka_vat_nr], StawkiVat.ZwrocOznaczeniaVat()[poz.Stawka_vat_nr], 0, 0, 0, false, false);
                artVatValPairs[poz.Poz_id] = dokPoz;
            }

            // The computation uses the header Kurs and the BruttoZNominalu mode. The last flag is
            // true only for documents issued after CLOgolne.ZmianaObliczenWalutowychNaPzDataOd.
            var ob = new CLObliczenia(artVatValPairs, this.Kurs , false, Ogolne.PrzeliczanieDok.BruttoZNominalu, (Data_wystawienia > Ogolne.CLOgolne.ZmianaObliczenWalutowychNaPzDataOd));
            ob.WykonajObliczenia();
            // Example: two positions with quantities 3 and 2 give LiczbaPozycji 2 and Ilosc 5. The
            // currency and PLN totals are copied from the calculation.
            podsumowanie.LiczbaPozycji = i;
            podsumowanie.Ilosc = IloscSuma;
            podsumowanie.Netto = ob.WartoscNettoSuma;
            podsumowanie.WartoscVat = ob.WartoscVatSuma;
            podsumowanie.NettoPLN = ob.WartoscNettoSumaPLN;
            podsumowanie.WartoscVatPLN = ob.WartoscVatSumaPLN;
            podsumowanie.BruttoPLN = ob.WartoscBruttoSumaPLN;
        }

        public decimal PrzeliczPozycjeDoPZ()
        {
            decimal wartoscNettoDoPz = default(decimal);
            foreach (CLPozycjaDostawy pozycja in this.Lista_Pozycji.Values)
            {
                // Skips positions with nothing delivered or with a PZ number already set. For
                // example, A (quantity 2, no PZ, value 10), B (quantity 0) and C (PZ set) give 10.
                if (pozycja.IloscWDostawie == 0 || pozycja.NumerPZ.IsNotEmpty()) continue;
                wartoscNettoDoPz += pozycja.WartoscNettoIloscWDostawie;
            }

            return wartoscNettoDoPz;
        }

        public bool AktualizujStawkiVatPozycji(bool stawkaVatExp)
        {
            Zwrotnica.ZWDostawa iface = new Zwrotnica.ZWDostawa();
            Zwrotnica.ZWPozycje ifacePozycje = new Zwrotnica.ZWPozycje();
            // Rates are changed in the database first; the reload runs only if that succeeds.
            if (!iface.AktualizujStawkiVatPozycji(this.DokDost_id, stawkaVatExp)) return false;
            else
            {
                // Passes 0 where OdswiezPozycje passes one position id, and every returned row is
                // rebuilt with the header's warehouse and rate.
                DataTable poz = ifacePozycje.ZwrocPozycjeDokumentuDostawy(this.DokDost_id, 0);
                foreach (DataRow row in poz.Rows)
                {
                    CLPozycjaDostawy tymPozycja = new CLPozycjaDostawy(row, this.Nr_magazynu, this.Kurs);
                    // The Artykul object is carried over from the existing entry, which must be
                    // present, or a KeyNotFoundException is thrown. DodajPozycje is then called
                    // with nowa_pozycja false, so nothing is inserted again, and it reassigns Lp
                    // from the list size.
                    tymPozycja.Artykul = this.Lista_Pozycji[tymPozycja.Poz_id].Artykul;
                    this.Lista_Pozycji.Remove(tymPozycja.Poz_id);
                    this.DodajPozycje(tymPozycja, null, false);
                }
                return true;
            }

        }

        public Dictionary<string, string> ZwrocSlownikPoleWartosc()
        {
            // Maps catalog field keys to the header values as strings. Dates use the current
            // culture's short date format, and a null Numer becomes an empty string.
            Dictionary<string, string> slownik = new Dictionary<string, string>();
            slownik[MessageCatalog.mx(-967953304)] = this.DokDost_id.ToString();
            slownik[MessageCatalog.mx(-967955082)] = this.Nr_magazynu.ToString();
            slownik[MessageCatalog.mx(-967958483)] = this.Status.ToString();
            slownik[MessageCatalog.mx(-967952856)] = this.Numer ?? string.Empty;
            slownik[MessageCatalog.mx(-967955026)] = this.Numer_FaktDost.ToString();
            slownik[MessageCatalog.mx(-967955065)] = this.Data_transakcji.ToShortDateString();
            slownik[MessageCatalog.mx(-967952829)] = this.Uwagi.ToString();
            slownik[MessageCatalog.mx(-967958520)] = this.Drukowanie_Uwag.ToString();
            slownik[MessageCatalog.mx(-967952601)] = this.Kontr_id.ToString();
            slownik[MessageCatalog.mx(-967956743)] = this.wartoscFakDost.ToString();
            slownik[MessageCatalog.mx(-967953630)] = this.Nr_Waluty.ToString();
            slownik[MessageCatalog.mx(-967955204)] = this.TabKursow_id.ToString();
            slownik[MessageCatalog.mx(-967955243)] = this.Kurs.ToString();
            slownik[MessageCatalog.mx(-967955238)] = this.SposobPlatnosci_Numer.ToString();
            slownik[MessageCatalog.mx(-967955008)] = this.Termin_Platnosci.ToShortDateString();
            slownik[MessageCatalog.mx(-967955404)] = this.Kontr_skrot;
            slownik[MessageCatalog.mx(-967952829)] = this.Uwagi;
            slownik[MessageCatalog.mx(-967958520)] = this.drukowanieUwag.ToString();
            return slownik;
        }

        public void UstawDostawaSpecjalna()
        {
            Zwrotnica.ZWDostawa iface = new Zwrotnica.ZWDostawa();
            // The pm marker is set locally after the gateway call without branching on its result,
            // and the method returns nothing.
            iface.UstawZnacznikSprawdzonejDostawy(this.dokDostId, User.CurrentUser.Uzyt_id, MessageCatalog.mx(-967955100), string.Empty);
            SprawdzonaPm = MessageCatalog.mx(-967955100);
            SprawdzonaDataPm = DateTime.Now;
            SprawdzonaUzytPm = User.CurrentUser.NazwiskoImie;
        }

        public bool UsunZnacznikSprawdzonejDostawy(string mag_pm)
        {
            Zwrotnica.ZWDostawa iface = new Zwrotnica.ZWDostawa();
            bool ret = iface.UsunZnacznikSprawdzonejDostawy(this.dokDostId, mag_pm);
            if (ret)
            {
                // After a successful delete, the mag marker is reset when mag_pm equals the mag
                // value. The pm marker is reset when mag_pm passes the ContainsAny test, so one
                // call can reset both.
                if (mag_pm == MessageCatalog.mx(-967958009)) this.SprawdzonaMag = MessageCatalog.mx(-967953588);
                if (mag_pm.ContainsAny(MessageCatalog.mx(-967955422))) this.SprawdzonaPm = MessageCatalog.mx(-967953588);
                return true;
            }
            else return false;
        }

        public string SprawdzZnacznikSprawdzonejDostawy(string[] dane)
        {
            // Both markers and user names are reset first, so an empty dane array leaves the
            // document unchecked and returns empty remarks.
            this.SprawdzonaMag = MessageCatalog.mx(-967953588);
            this.SprawdzonaPm = MessageCatalog.mx(-967953588);
            this.SprawdzonaUzytMag = string.Empty;
            this.SprawdzonaUzytPm = string.Empty;
            string uwagi = string.Empty;
            if (dane.Length != 0)
            {
                // Each entry is split on '|' into user name, ticks, marker and remarks. Fewer than
                // three parts throws, and the remarks part is needed only when the pm branch is
                // taken.
                string[] dane1 = dane[0].Split('|');
                if (dane1[2] == MessageCatalog.mx(-967958009))
                {
                    this.SprawdzonaMag = MessageCatalog.mx(-967958009);
                    this.SprawdzonaUzytMag = dane1[0];
                    // The stored number is parsed as a decimal and cast to long ticks to rebuild
                    // the DateTime.
                    this.SprawdzonaDataMag = new DateTime((long)dane1[1].ToDecimal());
                }
                if (dane1[2].ContainsAny(MessageCatalog.mx(-967955422)))
                {
                    this.SprawdzonaPm = dane1[2];
                    this.SprawdzonaUzytPm = dane1[0];
                    this.SprawdzonaDataPm = new DateTime((long)dane1[1].ToDecimal());
                    uwagi = dane1[3];
                }
                // A second entry can override either marker. Its remarks are used only if the
                // first entry gave none, and entries after the second are ignored.
                if (dane.Length > 1)
                {
                    dane1 = dane[1].Split('|');
                    if (dane1[2] == MessageCatalog.mx(-967958009))
                    {
                        this.SprawdzonaMag = MessageCatalog.mx(-967958009);
                        this.SprawdzonaUzytMag = dane1[0];
                        this.SprawdzonaDataMag = new DateTime((long)dane1[1].ToDecimal());
                    }
                    if (dane1[2].ContainsAny(MessageCatalog.mx(-967955422)))
                    {
                        this.SprawdzonaPm = dane1[2];
                        this.SprawdzonaUzytPm = dane1[0];
                        this.SprawdzonaDataPm = new DateTime((long)dane1[1].ToDecimal());
                        if (uwagi == string.Empty) uwagi = dane1[3];
                    }
                }
            }
            return uwagi;
        }
    }
}
