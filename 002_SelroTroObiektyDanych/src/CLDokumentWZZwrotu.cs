/*
 * Models a return delivery note (WZ for a return) in memory and pushes each change through
 * ZWDostawa calls. A document is created in the database by the two-argument constructor, which
 * gets its id back, or it wraps an existing id, or it is read from a DataRow; all three start with
 * an empty position dictionary and a fresh summary. Added positions enter the dictionary only
 * after the database call for them succeeds. PrzeliczDokument rebuilds Lp numbers and the summary
 * from the dictionary, and Zapisz, Edytuj or Usun then act on the document through its stored id.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using SelroTro.Ogolne;

namespace SelroTro.ObiektyDanych
{
    public class CLDokumentWZZwrotu
    {
        private int _dokwzd_id;
        public int DokWZD_id
        {
            get { return _dokwzd_id; }
            set { _dokwzd_id = value; }
        }

        private string _numer;
        public string Numer
        {
            get { return _numer; }
            set { _numer = value; }
        }

        private int _kontr_id;
        public int Kontr_id
        {
            get { return _kontr_id; }
            set { _kontr_id = value; }
        }

        private string _kontr_skrot;
        public string Kontr_skrot
        {
            get { return _kontr_skrot; }
            set { _kontr_skrot = value; }
        }

        private DateTime _data_wystawienia;
        public DateTime Data_wystawienia
        {
            get { return _data_wystawienia; }
            set { _data_wystawienia = value; }
        }

        private string _uwagi;
        public string Uwagi
        {
            get { return _uwagi; }
            set { _uwagi = value; }
        }

        private char _drukowanie_uwag;
        public char Drukowanie_Uwag
        {
            get { return _drukowanie_uwag; }
            set { _drukowanie_uwag = value; }
        }

        private int _nr_magazynu;
        public int Nr_magazynu
        {
            get { return _nr_magazynu; }
            set { _nr_magazynu = value; }
        }

        private decimal _wartosc_wz;
        public decimal Wartosc_WZ
        {
            get { return _wartosc_wz; }
            set { _wartosc_wz = value; }
        }

        private decimal _kurs = 0;
        public decimal Kurs
        {
            get { return _kurs; }
            set { _kurs = value; }
        }

        private int _id_tab_kursu = 0;
        public int Id_tab_kursu
        {
            get { return _id_tab_kursu; }
            set { _id_tab_kursu = value; }
        }

        private int _nr_waluty;
        public int Nr_waluty
        {
            get { return _nr_waluty; }
            set { _nr_waluty = value; }
        }

        private string _nr_dok_powiazanego;
        public string Nr_dok_powiazanego
        {
            get { return _nr_dok_powiazanego; }
            set { _nr_dok_powiazanego = value; }
        }

        /// <summary>
        /// Keyed by Poz_id, the database id of each position; a regeneration pair takes two keys,
        /// one for the main position and one for its regeneration position.
        /// </summary>
        private Dictionary<int, CLPozycjaZwrotu> _lista_pozycji;
        public Dictionary<int, CLPozycjaZwrotu> Lista_Pozycji
        {
            get { return _lista_pozycji; }
            set { _lista_pozycji = value; }
        }

        private CLPodsumowanieDokumentu _podsumowanie;
        public CLPodsumowanieDokumentu Podsumowanie
        {
            get { return _podsumowanie; }
            set { _podsumowanie = value; }
        }

        /// <summary>
        /// Only 'T' turns printing on in Zapisz and Edytuj; any other character means no print.
        /// </summary>
        private char _drukuj_wz;
        public char DrukujWzD
        {
            get { return _drukuj_wz; }
            set { _drukuj_wz = value; }
        }

        /// <summary>
        /// True when the row's typ_magazynowy column is "T"; passed unchanged to Zapisz and Edytuj.
        /// </summary>
        private bool _wydanie_magazynowe = false;
        public bool WydanieMagazynowe
        {
            get { return _wydanie_magazynowe; }
            set { _wydanie_magazynowe = value; }
        }

        /// <summary>
        /// Wraps a document id that already exists, without any database call. Currency defaults to
        /// CLOgolne.WalutaDomyslna with rate 1 and issue date now; Kontr_skrot stays null because
        /// the contractor is not loaded.
        /// </summary>
        public CLDokumentWZZwrotu(int dok_id, int _kontr_id, int _nr_mag)
        {
            Nr_waluty = CLOgolne.WalutaDomyslna;
            Kurs = 1;
            Data_wystawienia = DateTime.Now;
            DokWZD_id = dok_id;
            this._kontr_id = _kontr_id;
            this._nr_magazynu = _nr_mag;
            Lista_Pozycji = new Dictionary<int, CLPozycjaZwrotu>();
            Podsumowanie = new CLPodsumowanieDokumentu();
        }

        /// <summary>
        /// Creates a new empty document in the database at once: the contractor is loaded to fill
        /// id and short name, then ZapiszNoweWzDZwrot stores the header and writes the new id
        /// straight into _dokwzd_id through its out parameter.
        /// </summary>
        public CLDokumentWZZwrotu(int _kontr_id, int _nr_mag)
        {
            CLKontrahent kon = CLKontrahent.ZaladujKontrahenta(_kontr_id);
            Kontr_id = kon.Kontr_id;
            Kontr_skrot = kon.Skrot;
            Nr_waluty = CLOgolne.WalutaDomyslna;
            Kurs = 1;
            Data_wystawienia = DateTime.Now;
            Lista_Pozycji = new Dictionary<int, CLPozycjaZwrotu>();
            Podsumowanie = new CLPodsumowanieDokumentu();
            Nr_magazynu = _nr_mag;
            Zwrotnica.ZWDostawa ZwDos = new SelroTro.Zwrotnica.ZWDostawa();
            // Sent before any position exists, so the totals are those of a fresh
            // CLPodsumowanieDokumentu, Uwagi and Nr_dok_powiazanego are still null and
            // Id_tab_kursu is 0.
            ZwDos.ZapiszNoweWzDZwrot(Kontr_id, Podsumowanie.Netto, Podsumowanie.WartoscVat, Uwagi, Drukowanie_Uwag,
                                     Kurs, Nr_waluty, Id_tab_kursu, User.CurrentUser.Uzyt_id, SelroTro.Ogolne.CLOgolne.AktualnieWybranaFilia,
                                      Nr_magazynu,Nr_dok_powiazanego, (int)CLOgolne.SposobPodsumowania, string.Empty, out _dokwzd_id);
        }

        /// <summary>
        /// Reads a header row; every column except kontr_id must hold a parsable value, because a
        /// DBNull becomes an empty string through ToString and the Parse calls would throw.
        /// Positions are not read here, so the dictionary starts empty.
        /// </summary>
        public CLDokumentWZZwrotu(DataRow dr)
        {
            DokWZD_id = int.Parse(dr["wzzd_id"].ToString());
            Numer = (dr["nr_wz"]).ToString();
            
            // Without a contractor, Kontr_id stays 0 and Kontr_skrot null; when one is present the
            // short name comes from a fresh ZaladujKontrahenta lookup with the id just set.
            if (!dr.IsNull("kontr_id"))
            {
                Kontr_id = int.Parse(dr["kontr_id"].ToString());
                Kontr_skrot = SelroTro.ObiektyDanych.CLKontrahent.ZaladujKontrahenta(_kontr_id).Skrot;
            }
            // DateTime.Parse and decimal.Parse follow the current culture, so the row's text must
            // match it.
            Data_wystawienia = DateTime.Parse(dr["data_wysta"].ToString());
            Uwagi = dr["uwagi"].ToString();
            Drukowanie_Uwag = char.Parse(dr["dr_uw"].ToString());
            Nr_magazynu = int.Parse(dr["nr_mag_id"].ToString());
            Wartosc_WZ = decimal.Parse(dr["wart_War"].ToString());
            Kurs = decimal.Parse(dr["kurs_mn"].ToString());
            Id_tab_kursu = int.Parse(dr["id_tab_kursu"].ToString());
            Nr_waluty = int.Parse(dr["nr_waluty"].ToString());
            Nr_dok_powiazanego = dr["nr_w"].ToString();
            WydanieMagazynowe = dr["typ_magazynowy"].ToString()== "T";

            Lista_Pozycji = new Dictionary<int, CLPozycjaZwrotu>();
            Podsumowanie = new CLPodsumowanieDokumentu();
        }


        /// <summary>
        /// Asks the database to move the document to another warehouse; the local Nr_magazynu
        /// changes only when that call reports success, so the two stay in step.
        /// </summary>
        public bool ZmienMagazynNaNowymWzD(int _nr_magazynu)
        {
            Zwrotnica.ZWDostawa ZwDos = new SelroTro.Zwrotnica.ZWDostawa();
            if (!ZwDos.ZmienMagazynNaNowymPustymWzD(_dokwzd_id, _nr_magazynu)) return false;
            Nr_magazynu = _nr_magazynu;
            return true;
        }
        
        /// <summary>
        /// With nowa_pozycja true the position, and its regeneration partner when pozReg is given,
        /// is first created in the database, which assigns Poz_id; with false both objects must
        /// already carry their ids and go straight into the dictionary.
        /// </summary>
        public bool DodajPozycje(CLPozycjaZwrotu pozycja, CLPozycjaZwrotu pozReg, bool nowa_pozycja, string tryb, int dokzt_id)
        {
            bool wynik = true;

            if (nowa_pozycja)
            {
                if (pozReg != null)
                {
                    wynik = DodajPozycje(ref pozycja, ref pozReg, _dokwzd_id, tryb, dokzt_id);
                }
                else
                {
                    wynik = DodajPozycje(ref pozycja, _dokwzd_id, tryb, dokzt_id);
                }
            }

            // Dictionary.Add throws on a duplicate key, so a position whose Poz_id is already
            // listed cannot be added a second time.
            if (wynik)
            {
                Lista_Pozycji.Add(pozycja.Poz_id, pozycja);
                if (pozReg != null)
                {
                    Lista_Pozycji.Add(pozReg.Poz_id, pozReg);
                }
            }

            return wynik;
        }

        /// <summary>
        /// Creates one return position through UtworzPozycjeZwrotu and stores the returned id in
        /// poz. A returned 0 means failure and leaves poz unchanged. A position without a
        /// contractor is sent with contractor id 0.
        /// </summary>
        private bool DodajPozycje(ref CLPozycjaZwrotu poz, int dokwzd_id, string tryb, int dokzt_id)
        {
                SelroTro.Zwrotnica.ZWDostawa ZwDos = new SelroTro.Zwrotnica.ZWDostawa();
                int kontr_id = 0; if (poz.Kontrahent != null) kontr_id = poz.Kontrahent.Kontr_id;
                int pozycja = ZwDos.UtworzPozycjeZwrotu(poz.Artykul.Art_id, poz.PozZr_id, poz.DokDost_data,poz.Ilosc, poz.CenaNetto, poz.Stawka_vat_nr,
                                                        User.CurrentUser.Uzyt_id, poz.Artykul.NrMagazynu, DokWZD_id,tryb, kontr_id, dokzt_id);
                if (pozycja == 0) return false;
                else poz.Poz_id = pozycja;
            return true;
        }

        /// <summary>
        /// Creates a position and its regeneration position in one call. The returned array holds
        /// the main position id at index 0 and the regeneration id at index 1; 0 at index 0 means
        /// failure.
        /// </summary>
        private bool DodajPozycje(ref CLPozycjaZwrotu poz, ref CLPozycjaZwrotu pozReg, int dokwzd_id, string tryb, int dokzt_id)
        {
                SelroTro.Zwrotnica.ZWDostawa ZwDos = new SelroTro.Zwrotnica.ZWDostawa();
                int kontr_id = 0; if (poz.Kontrahent != null) kontr_id = poz.Kontrahent.Kontr_id;
                int[] pozycja = ZwDos.UtworzPozycjeZwrotuZRegeneracja(poz.Artykul.Art_id, pozReg.Artykul.Art_id, poz.PozZr_id, pozReg.PozZr_id, poz.DokDost_data,poz.Ilosc,
                                                                      poz.CenaNetto, pozReg.CenaNetto, poz.Stawka_vat_nr,
                                                        User.CurrentUser.Uzyt_id, poz.Artykul.NrMagazynu, DokWZD_id, tryb, kontr_id, dokzt_id);
                if (pozycja[0] == 0)
                {
                return false;
                }
                else
                {
                    // The main position records its partner's id in Regeneracja_id, and the
                    // partner takes the same id as its own Poz_id. For example, a result {120,
                    // 121} gives poz.Poz_id 120, poz.Regeneracja_id 121 and pozReg.Poz_id 121.
                    poz.Poz_id = pozycja[0];
                    poz.Regeneracja_id = pozycja[1];
                    pozReg.Poz_id = pozycja[1];
                }
                return true;
        }

        /// <summary>
        /// Edits the position only through the position itself; the dictionary is not touched here.
        /// </summary>
        public bool EdytujPozycje(CLPozycjaZwrotu pozycja, string tryb)
        {
            return pozycja.EditReturnItem(tryb);
        }
   
        /// <summary>
        /// Removes the position from the database first. With wszystko false a success also drops
        /// it from Lista_Pozycji; with wszystko true the entry stays in the dictionary.
        /// </summary>
        public bool UsunPozycje(CLPozycjaZwrotu pozycja, bool wszystko)
        {
            bool Wynik = pozycja.RemoveReturnItem(_dokwzd_id);
            if (!wszystko && Wynik)
            {
                Lista_Pozycji.Remove(pozycja.Poz_id);
            }
            return Wynik;
        }

        /// <summary>
        /// Rebuilds Lp numbers and the summary from every listed position. Lp follows the
        /// dictionary's enumeration order, and Ilosc sums raw quantities: two positions of 2 and
        /// 3.5 give LiczbaPozycji 2 and Ilosc 5.5.
        /// </summary>
        public void PrzeliczDokument()
        {
            Dictionary<int, DocumentLine> ListaPozProwizorycznych = new Dictionary<int, DocumentLine>();
            int LpPozycji = 0;
            decimal LiczbaSumarycznaTowarow=0;
            foreach (CLPozycjaZwrotu pozycja in Lista_Pozycji.Values)
                {
                    LpPozycji++;
                    pozycja.Lp = LpPozycji;
                    LiczbaSumarycznaTowarow += pozycja.Ilosc;

                    // The VAT rate value and symbol are looked up by the article's NrStawkiVat,
                    // not the position's Stawka_vat_nr; a rate number missing from those
                    // dictionaries makes the indexer throw.
                    DocumentLine wiersz = new DocumentLine(
                    pozycja.CenaNetto,
                    pozycja.Ilosc,
                    StawkiVat.ZwrocWartoscVat()[pozycja.Artykul.NrStawkiVat],
                    StawkiVat.ZwrocOznaczeniaVat()[pozycja.Artykul.NrStawkiVat], 0, 0,
                    0, false, false);
                    // Keyed by Poz_id like Lista_Pozycji, so each position yields exactly one
                    // calculation line.
                    ListaPozProwizorycznych[pozycja.Poz_id] = wiersz;
                }

                // CLObliczenia computes totals starting from net values; only its net, VAT and PLN
                // sums are copied into the summary afterwards.
                CLObliczenia WynikiPrzeliczenia = new CLObliczenia(ListaPozProwizorycznych, 1, false, PrzeliczanieDok.OD_NETTO, false);
                WynikiPrzeliczenia.WykonajObliczenia();
                Podsumowanie.LiczbaPozycji = LpPozycji;
                Podsumowanie.Ilosc = LiczbaSumarycznaTowarow;

                Podsumowanie.Netto      = WynikiPrzeliczenia.WartoscNettoSuma;
                Podsumowanie.WartoscVat = WynikiPrzeliczenia.WartoscVatSuma;

                Podsumowanie.NettoPLN = WynikiPrzeliczenia.WartoscNettoSumaPLN;
                Podsumowanie.WartoscVatPLN = WynikiPrzeliczenia.WartoscVatSumaPLN;
                Podsumowanie.BruttoPLN = WynikiPrzeliczenia.WartoscBruttoSumaPLN;
        }

        /// <summary>
        /// Sends the final save-and-print request. The database returns the document number and
        /// writes _dokwzd_id through the out parameter; an empty number is taken as failure.
        /// </summary>
        public bool Zapisz()
        {
            Zwrotnica.ZWDostawa ZwDos = new SelroTro.Zwrotnica.ZWDostawa();
                    // The print flag works out to DrukujWzD == 'T'.
                    Numer = ZwDos.WydrukujUtworzWZdlaZwrotu(_dokwzd_id, User.CurrentUser.Uzyt_id,
                CLOgolne.NazwaKomputera, CLOgolne.AktualnieWybranaFilia, (DrukujWzD == 'T' ? 1 : 0) != 0,
                    Uwagi, Kontr_id, Drukowanie_Uwag, Nr_magazynu, CLOgolne.DrukujFizycznieWZ, WydanieMagazynowe, out _dokwzd_id);
            return Numer.Length != 0 ? true : false;
        }

        /// <summary>
        /// Updates the header of an already saved document with the same print-flag rule as Zapisz
        /// and returns the result of EdytujWZdlaZwrotu as is.
        /// </summary>
        public bool Edytuj()
        {
            Zwrotnica.ZWDostawa ZwDos = new SelroTro.Zwrotnica.ZWDostawa();
            return ZwDos.EdytujWZdlaZwrotu(_dokwzd_id, User.CurrentUser.Uzyt_id,
                CLOgolne.NazwaKomputera, CLOgolne.AktualnieWybranaFilia, (DrukujWzD == 'T' ? 1 : 0) != 0,
                Uwagi, Drukowanie_Uwag, CLOgolne.DrukujFizycznieWZ, WydanieMagazynowe);
        }

        /// <summary>
        /// Deletes the document by id; a 0 from SkasujDokumentBraki_WZD means failure and any other
        /// value means success.
        /// </summary>
        public bool Usun()
        {
            Zwrotnica.ZWDostawa ZwDos = new SelroTro.Zwrotnica.ZWDostawa();
            if (ZwDos.SkasujDokumentBraki_WZD(_dokwzd_id, User.CurrentUser.Uzyt_id,false,string.Empty) == 0) return false; else return true;
        }
    }
}
