using System;
using System.Collections.Generic;
using SelroTro.Zwrotnica;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Obiekt dokumentu TaxFree.
    /// </summary>
    public class CLTaxFree
    {
        /// <summary>
        /// Returned by SprawdzPozycje; the checks run in declared order, so too many lines is
        /// reported before too low a value.
        /// </summary>
        public enum KodyBledu
        {
            ZaDuzoPozycji = 0,
            WartoscZaMala = 1,
            Sukces = 2
        }
        int _filia_id;
        string _numer;
        int _taxFreeKontrahentId;
        int _doksprzed_id;
        string _opisNogi1;
        string _opisNogi2;
        string _opisNogi3;
        DateTime _Data_wprowadzenia;
        string _numer_paragonu;
        DateTime? _data_wydruku=null;

        /// <summary>
        /// SprawdzPozycje compares these limits against lines not marked Skasowana only.
        /// </summary>
        readonly int max_pozCount = 7;
        readonly decimal min_wartosc = 200m;

        /// <summary>
        /// int.MinValue marks a document not yet saved; it is also the value ZapiszTaxFree treats
        /// as a failed save.
        /// </summary>
        int _tf_id = int.MinValue;

        #region deprecated
        int _wydruk = 0;
        SortedDictionary<int, CLTaxFreePozycja> _pozycje = new SortedDictionary<int, CLTaxFreePozycja>();
        CLTaxFreeKontrahent _kontrahent=null;


        /// <summary>
        /// Obiekt dokumentu TaxFree
        /// </summary>
        /// <param name="doksp_id">Dokument DSP, z którego ma być wygenerowany TaxFree</param>
        public CLTaxFree(int doksp_id, int filia_id, string numerParagonu,CLTaxFreeKontrahent iKontrahent)
        {
            // iKontrahent must not be null, since its id is read two lines below.
            _kontrahent = iKontrahent;
            _doksprzed_id = doksp_id;
            _numer_paragonu = numerParagonu;
            _taxFreeKontrahentId = iKontrahent.Tf_kontr_id;
            _filia_id = filia_id;
            _data_wydruku = null;
            UstawPozycje(_doksprzed_id, true);
        }

        #endregion
        
        /// <summary>
        /// Konstruktor dla przedzistorycznych dokumentów TaxFree
        /// </summary>
        /// <param name="wiersz">wiersz z bazy danych, zaczynający się od tf_id</param>
        /// <param name="filia_id">filia dla dokumentu</param>
        public CLTaxFree(string wiersz, int filia_id)
        {
            // Expects at least 18 '|'-separated fields; a shorter row throws
            // IndexOutOfRangeException and this constructor does not load the lines.
            string[] splitWiersz = wiersz.Split('|');

            _tf_id = Convert.ToInt32(splitWiersz[0]);
            _numer = splitWiersz[1];
            _taxFreeKontrahentId = Convert.ToInt32(splitWiersz[2]);
            _doksprzed_id = Convert.ToInt32(splitWiersz[3]);
            _filia_id = filia_id;
            _opisNogi1 = splitWiersz[4];
            _opisNogi2 = splitWiersz[5];
            _opisNogi3 = splitWiersz[6];
            _Data_wprowadzenia = Convert.ToDateTime(splitWiersz[13]);
            _numer_paragonu = splitWiersz[14];

            string nazwisko = splitWiersz[7];
            string imie = splitWiersz[8];
            string panstwo = splitWiersz[9];
            string kod = splitWiersz[10];
            string miasto = splitWiersz[11];
            string ulica = splitWiersz[12];
            string nr_paszportu = splitWiersz[15];
            // Field 17 holds a print count, while field 16 holds the print date and may be empty.
            _wydruk = Convert.ToInt32(splitWiersz[17]); // to jest Ilość wydruków!!
            // An empty date field leaves the document unprinted, which lets UstawPozycje() clear
            // its lines rather than only marking them.
            _data_wydruku = string.IsNullOrEmpty(splitWiersz[16]) ? default(DateTime?) : Convert.ToDateTime(splitWiersz[16]);
            _kontrahent = new CLTaxFreeKontrahent(_taxFreeKontrahentId, nazwisko, imie, panstwo, kod, miasto, ulica, nr_paszportu);
        }

        /// <summary>
        /// Pobranie istniejącego kompletu dokumentów TaxFree
        /// </summary>
        /// <param name="tf_id"></param>
        public CLTaxFree(int tf_id, int filia_id)
        {
            ZWDokument zwDoc = new ZWDokument();
            string tfDoc = zwDoc.ZwrocWybranyDokumentTaxFree(tf_id);

            string[] splitWiersz = tfDoc.Split('|');

            _tf_id = Convert.ToInt32(splitWiersz[0]);
            _numer = splitWiersz[1];
            _taxFreeKontrahentId = Convert.ToInt32(splitWiersz[2]);
            _doksprzed_id = Convert.ToInt32(splitWiersz[3]);
            _filia_id = filia_id;
            _opisNogi1 = splitWiersz[4];
            _opisNogi2 = splitWiersz[5];
            _opisNogi3 = splitWiersz[6];
            _Data_wprowadzenia = Convert.ToDateTime(splitWiersz[13]);
            _numer_paragonu = splitWiersz[14];

            string nazwisko = splitWiersz[7];
            string imie = splitWiersz[8];
            string panstwo = splitWiersz[9];
            string kod = splitWiersz[10];
            string miasto = splitWiersz[11];
            string ulica = splitWiersz[12];
            string nr_paszportu = splitWiersz[15];
            _wydruk = Convert.ToInt32(splitWiersz[17]); // to jest Ilość wydruków!! 
            _data_wydruku = string.IsNullOrEmpty(splitWiersz[16]) ? default(DateTime?) : Convert.ToDateTime(splitWiersz[16]);
            _kontrahent = new CLTaxFreeKontrahent(_taxFreeKontrahentId, nazwisko, imie, panstwo, kod, miasto, ulica, nr_paszportu);

            // Lines load after the header has parsed, so a bad header row throws before any
            // data-layer call for the lines.
            UstawPozycje(_tf_id);
        }

        /// <summary>
        /// Zmiana paragonu w edytowanym TaxFree
        /// </summary>
        /// <param name="doksp_id"></param>
        public void ZmienParagon(int doksp_id)
        {
            _doksprzed_id = doksp_id;
            // Clearing first makes an unprinted document drop its old lines; a printed one only
            // marks them Skasowana.
            UstawPozycje(); // próba usunięcia wszystkich pozycji
            // With md false, the lines already held are put after the new receipt lines so their
            // removal can be saved.
            UstawPozycje(_doksprzed_id, false); // ustawienie pozycji na nowo
        }

        /// <summary>
        /// A print date decides it: without one lines are removed from memory, with one they stay
        /// and are marked Skasowana.
        /// </summary>
        void UstawPozycje()
        {
            if (!_data_wydruku.HasValue)
                _pozycje.Clear(); // dodaje tylko jeżeli jeszcze nie wydrukowany
            else
            {
                foreach (var p in _pozycje.Values)
                    p.Skasowana = true;
            }
            
        }

        /// <summary>
        /// Kontrahent kompletu TaxFree
        /// </summary>
        public CLTaxFreeKontrahent TaxFreeKontrahent
        {
            get { return _kontrahent; }
        }

        /// <summary>
        /// Data wystawienia dokumentu TaxFree
        /// </summary>
        public DateTime Data_wystawienia
        {
            get { return _Data_wprowadzenia; }
        }

        public SortedDictionary<int, CLTaxFreePozycja> TaxFreePozycje
        {
            get { return _pozycje; }
        }

        /// <summary>
        /// ID dokumentu TaxFree
        /// </summary>
        public int Tf_id
        {
            get { return _tf_id; }
        }

        /// <summary>
        /// ID filii dla dokumentu
        /// </summary>
        public int Filia_id
        {
            get { return _filia_id; }
        }

        /// <summary>
        /// Numer TaxFree
        /// </summary>
        public string Numer
        {
            get { return _numer; }
        }

        /// <summary>
        /// ID kontrahenta TaxFree
        /// </summary>
        public int Tf_kontr_id
        {
            get { return _taxFreeKontrahentId; }
        }

        /// <summary>
        /// ID dokumentu przedistorycznego, przyporządkowanego przy zapisie TaxFree, w którym wybierzemy 'Zapisz' lub 'Zapisz i Drukuj'
        /// Dokument ten jest jednocześnie dokumentem bezgotówkowym dającym prawo do zwrotu podatku VAT
        /// </summary>
        public int Doksp_id
        {
            get { return _doksprzed_id; }
            set { _doksprzed_id = value; }
        }

        /// <summary>
        /// Numer paragonu do TaxFree: nr_paragonu/ID_stanowiska
        /// </summary>
        public string Numer_Paragonu
        {
            get { return _numer_paragonu; }
            set { _numer_paragonu = value; }
        }

        /// <summary>
        /// Data wydruku dokumentu TaxFree
        /// </summary>
        public DateTime? Data_wydruku
        {
            get { return _data_wydruku; }
            set { _data_wydruku = value; }
        }
        #region deprecated
        /// <summary>
        /// md true drops the current lines; md false keeps them after the new ones, renumbered from
        /// the next free lp.
        /// </summary>
        void UstawPozycje(int doksp_id,bool md)
        {
            ZWDokument zwDoc = new ZWDokument();
            string[] pozycjeDoc = zwDoc.DajPozycjeWybranegoParagonu(doksp_id);
            var doUsuniecia = new Dictionary<CLTaxFreePozycja, object>();
            if (!md)
            {
                foreach (var o in _pozycje.Values)
                    doUsuniecia.Add(o, null); // do kolekcji pozycji do kasowania dodajemy wszystkie pozycje z TaxFree Pozycje
            }
            // Keys are lp numbers from 1, so the container has to be rebuilt to renumber; for 3
            // new and 2 kept lines the kept ones get keys 4 and 5.
            _pozycje.Clear(); // musimy wyczyścić i wypełnić kontener nowymi pozycjami płacąc za to koszt zmiany lp na TaxFree
            int lp = 1;
            foreach (string pozycja in pozycjeDoc)
            {
                var pozitem = new CLTaxFreePozycja(pozycja, lp);
                _pozycje.Add(lp, pozitem);
                lp++;
            }
            foreach (var pozTf in doUsuniecia.Keys)
            {
                // Kept lines are added as they are, so their Lp property keeps its old value while
                // their key changes.
                _pozycje.Add(lp, pozTf);
                lp++;
            }
        }
        #endregion 
        /// <summary>
        /// Pozycje przedistoryczne doukmentu TaxFree
        /// </summary>
        /// <param name="tf_id"></param>
        void UstawPozycje(int tf_id)
        {
            ZWDokument zwDoc = new ZWDokument();
            string[] pozycjeDoc = zwDoc.DajPozycjeWybranegoTaxFree(tf_id);
            _pozycje.Clear();
            
            int lp = 1;
            foreach (string pozycja in pozycjeDoc)
            {
                var pozitem = new CLTaxFreePozycja(pozycja, lp);
                _pozycje.Add(lp, pozitem);
                lp++;
            }
        }

        #region nowe metody
        /// <summary>
        /// Sprawdza poprawność pozycji: nie może ich być więcej niż x i wartość nie może być mniejsza niż x, zwraca kod błędu
        /// </summary>
        /// <returns></returns>
        public KodyBledu SprawdzPozycje()
        {
            decimal wartosc = 0m;
            int ilePoz = 0;
            foreach(var pozycja in _pozycje)
            {
                if (pozycja.Value.Skasowana == true) continue;
                ilePoz++;
                wartosc += pozycja.Value.WartoscBrutto;
            }
            if (ilePoz > max_pozCount) return KodyBledu.ZaDuzoPozycji;
            // The limit is inclusive: exactly 200.00 gross passes and 199.99 fails.
            if (wartosc < min_wartosc) return KodyBledu.WartoscZaMala;
            return KodyBledu.Sukces;
        }

        /// <summary>
        /// Zapisuje TaxFree
        /// </summary>
        /// <returns></returns>
        public bool ZapiszTaxFree(out int[] poz_id_uzyte)
        {
            ZWDokument zwDoc = new ZWDokument();
            var pozList = PozyzcjeToDB();
            int tf_id = zwDoc.AktualizujTaxFree(User.CurrentUser.Uzyt_id, this.Tf_id, this.Filia_id, Numer, this.Doksp_id, DateTime.Now, this.Tf_kontr_id, pozList, out poz_id_uzyte);
            if (tf_id != Int32.MinValue)
                _tf_id = tf_id;
            return !(tf_id == Int32.MinValue);
        }

        /// <summary>
        /// Each line becomes "Poz_id|flag|Tf_poz_id", with 1 for lines marked Skasowana, so marked
        /// lines are still sent for update.
        /// </summary>
        private string[] PozyzcjeToDB()
        {
            List<string> list = new List<string>();
            foreach (var pozycja in _pozycje)
            {
                list.Add(string.Format("{0}|{1}|{2}", pozycja.Value.Poz_id, pozycja.Value.Skasowana ? "1" : "0", pozycja.Value.Tf_poz_id));
            }
            return list.ToArray();
        }

        /// <summary>
        /// Usuwa pozycję TaxFree
        /// </summary>
        /// <param name="lp"></param>
        /// <param name="wydrukowane"></param>
        public void UsunPozycjeTaxFree(int lp, bool wydrukowane)
        {
            if (wydrukowane)
                _pozycje[lp].Skasowana = true; // pozycja już wydrukowana - nie można usunąć, ale można oznaczyć jako skasowaną, co wpłynie na zapis (aktualizację danych)
            else
                _pozycje.Remove(lp); // pozycja jeszcze niewydrukowana - można z listy pozycji TaxFree usunąć
        }
        #endregion

        /// <summary>
        /// Ile razy wydrukowano dany dokument
        /// </summary>
        public int Wydruk
        {
            get { return _wydruk; }
        }
    }
}
