/*
 * Holds a ZT document in memory, with the ids of its linked WZD and PZ documents, its positions
 * and a summary, and sends each change to the database through ZWDostawa. An instance is built
 * from three DataTables when loading, or from supplier and warehouse values when editing or
 * creating. Zapisz and Edytuj write the header and copy the ids returned through out arguments
 * back into the backing fields. Every position call passes the current DokZt_id. DodajPozycje and
 * UsunPozycje keep listaPozycji in step with successful database calls, and PrzeliczDokument
 * derives Podsumowanie from that list.
 */
using System;
using System.Data;
using System.Collections.Generic;
using SelroTro.Zwrotnica;
using SelroTro.Ogolne;

namespace SelroTro.ObiektyDanych
{
    public class CLDokumentZamianyTowarowej
    {
        /// <summary>
        /// Database id of the ZT document; 0 until the loading constructor reads it or Zapisz fills
        /// it through its out argument, and every position call sends it.
        /// </summary>
        private int dokZtId;

        public int DokZt_id {
            get { return dokZtId; }
            set { dokZtId = value; }
        }

        private int dokWzdId;

        public int DokWzd_id {
            get { return dokWzdId; }
            set { dokWzdId = value; }
        }

        private string numer;

        public string Numer {
            get { return numer; }
            set { numer = value; }
        }

        private DateTime dataPrzyjecia;

        public DateTime Data_Przyjecia {
            get { return dataPrzyjecia; }
            set { dataPrzyjecia = value; }
        }

        private int kontrZrId;

        public int KontrZr_id
        {
            get { return kontrZrId; }
            set { kontrZrId = value; }
        }
        private int kontrDocelId;

        public int KontrDocel_id
        {
            get { return kontrDocelId; }
            set { kontrDocelId = value; }
        }
        private DateTime dataWystawienia;

        public DateTime Data_wystawienia
        {
            get { return dataWystawienia; }
            set { dataWystawienia = value; }
        }

        private string uwagi;

        public string Uwagi
        {
            get { return uwagi; }
            set { uwagi = value; }
        }

        private int dokPzId;

        public int DokPz_id
        {
            get { return dokPzId; }
            set { dokPzId = value; }
        }

        private int nrMagazynu;

        public int Nr_magazynu
        {
            get { return nrMagazynu; }
            set { nrMagazynu = value; }
        }

        private string numerPz;

        public string Numer_PZ
        {
            get { return numerPz; }
            set { numerPz = value; }
        }

        private char status;

        /// <summary>
        /// Positions keyed by Poz_id; a delivery position and its regeneration position sit under
        /// separate keys, and adding a key already present makes Dictionary.Add throw.
        /// </summary>
        private Dictionary<int, CLPozycjaDostawy> listaPozycji;

        public Dictionary<int, CLPozycjaDostawy> Lista_Pozycji {
            get { return listaPozycji; }
            set { listaPozycji = value; }
        }
        private bool wPrzygotowaniu;

        public bool W_przygotowaniu {
            get { return wPrzygotowaniu; }
            set { wPrzygotowaniu = value; }
        }

        private bool aktualizacjaStanow;

        public bool Aktualizacja_stanow
        {
            get { return aktualizacjaStanow; }
            set { aktualizacjaStanow = value; }
        }

        private bool aktualizacjaCenZak;

        public bool Aktualizacja_cenZak
        {
            get { return aktualizacjaCenZak; }
            set { aktualizacjaCenZak = value; }
        }

        private bool aktualizacjaCenBaz;

        public bool Aktualizacja_cenBaz
        {
            get { return aktualizacjaCenBaz; }
            set { aktualizacjaCenBaz = value; }
        }

        /// <summary>
        /// Kept as a char and passed as is to both Zapisz and Edytuj, unlike the bool update flags
        /// beside it.
        /// </summary>
        private char aktualizacjaZamowien;

        public char Aktualizacja_zamowien
        {
            get { return aktualizacjaZamowien; }
            set { aktualizacjaZamowien = value; }
        }

        public char Status
        {
            get { return status; }
            set { status = value; }
        }

        private CLPodsumowanieDokumentu podsumowanie;

        public CLPodsumowanieDokumentu Podsumowanie
        {
            get { return podsumowanie; }
            set { podsumowanie = value; }
        }

        /// <summary>
        /// Reads only the first row of each table; an empty table leaves its fields at their
        /// defaults (0, null or DateTime.MinValue). Columns without an IsNull check must hold
        /// parseable text, since a null cell turns into an empty string that int.Parse and
        /// DateTime.Parse reject.
        /// </summary>
        public CLDokumentZamianyTowarowej(DataTable dokZt, DataTable dokPz, DataTable dokWzd)
        {
            if (dokZt.Rows.Count != 0)
            {
                DokZt_id = int.Parse(dokZt.Rows[0]["DokZt_id"].ToString());
                Numer = dokZt.Rows[0]["DokZt_Numer"].ToString();
                // Skipped when the cell is null, leaving the field at 0.
                if(!dokZt.Rows[0].IsNull("DokZt_DokWzd_id"))
                KontrDocel_id = int.Parse(dokZt.Rows[0]["DokZt_DokWzd_id"].ToString());
                Data_wystawienia = DateTime.Parse(dokZt.Rows[0]["DokZt_DataWystawienia"].ToString());
                Uwagi = dokZt.Rows[0]["DokZt_Uwagi"].ToString();
                // char.Parse accepts only a string of exactly one character, so the status column
                // must hold a single character.
                Status = char.Parse(dokZt.Rows[0]["DokZt_Status"].ToString());
            }
            if (dokWzd.Rows.Count != 0)
            {
                dokWzdId = int.Parse(dokWzd.Rows[0]["DokWzd_Id"].ToString());
                nrMagazynu = int.Parse(dokWzd.Rows[0]["DokWzd_NumerMagazynu"].ToString());
                if (!dokWzd.Rows[0].IsNull("DokWzd_DokWzm_id"))
                    kontrZrId = int.Parse(dokWzd.Rows[0]["DokWzd_DokWzm_id"].ToString());
            }
            if(dokPz.Rows.Count != 0)
            {
                dokPzId = int.Parse(dokPz.Rows[0]["DokPZ_Id"].ToString());
                numerPz = dokPz.Rows[0]["DokPZ_Numer"].ToString();
                dataPrzyjecia = DateTime.Parse(dokPz.Rows[0]["DokPZ_DataOtrzymania"].ToString());
            }
            // The constructor loads no positions; the list and summary always start empty.
            listaPozycji = new Dictionary<int, CLPozycjaDostawy>();
            podsumowanie = new CLPodsumowanieDokumentu();
        }
        /// <summary>
        /// Konstruktor wykorzystywany przy edycji dokumentu
        /// </summary>
        public CLDokumentZamianyTowarowej(int _kontr_id, DateTime _dataWystawienia, string _uwagi, int _nr_magazynu)
        {
            // Ids stay 0 and W_przygotowaniu stays false here; only the passed values and the
            // empty collections are set.
            listaPozycji = new Dictionary<int, CLPozycjaDostawy>();
            podsumowanie = new CLPodsumowanieDokumentu();
            kontrDocelId = _kontr_id;
            dataWystawienia = _dataWystawienia;
            uwagi = _uwagi;
            nrMagazynu = _nr_magazynu;
        }
        /// <summary>
        /// Konstruktor wykorzystywany podczas dodawania nowego dokumentu
        /// </summary>
        public CLDokumentZamianyTowarowej(int _kontr_id, int nr_mag)
        {
            kontrDocelId = _kontr_id;
            // The issue date is the moment of creation and the document starts marked as in
            // preparation, a flag that Zapisz sends along.
            dataWystawienia = DateTime.Now;
            wPrzygotowaniu = true;                     // w pzygotowaniu
            nrMagazynu = nr_mag;                   // nr magazynu
            listaPozycji = new Dictionary<int, CLPozycjaDostawy>();
            podsumowanie = new CLPodsumowanieDokumentu();
        }
        /// <summary>
        /// Zapisuje nowy dokument
        /// </summary>
        public bool Zapisz()
        {
            ZWDostawa zwDost = new ZWDostawa();

            // The three out arguments write the returned ZT, WZD and PZ ids straight into the
            // backing fields, so after any normal return they hold what the data layer assigned,
            // whether the result is true or false.
            return zwDost.ZapiszDokumentZamianyTowarowej(DokWzd_id, DokZt_id, User.CurrentUser.Uzyt_id, CLOgolne.AktualnieWybranaFilia,
                                                            Uwagi, KontrZr_id, KontrDocel_id, Nr_magazynu, (int)CLOgolne.SposobPodsumowania, CLOgolne.WalutaDomyslna, Aktualizacja_stanow, Aktualizacja_cenZak, Aktualizacja_cenBaz,
                                                            Aktualizacja_zamowien, W_przygotowaniu, out dokZtId, out dokWzdId, out dokPzId);
        }
        /// <summary>
        /// Edycja dokumentu
        /// </summary>
        public bool Edytuj()
        {
            ZWDostawa zwDost = new ZWDostawa();

            // Unlike Zapisz, this sends no Aktualizacja_cenBaz, passes a fixed false as its last
            // flag and refreshes only the ZT and PZ ids, leaving DokWzd_id as it was.
            return zwDost.EdytujDokumentZamianyTowarowej(DokWzd_id, DokZt_id, User.CurrentUser.Uzyt_id, CLOgolne.AktualnieWybranaFilia, Uwagi,
                                                            KontrDocel_id, KontrZr_id, Nr_magazynu, (int)CLOgolne.SposobPodsumowania, CLOgolne.WalutaDomyslna, Aktualizacja_stanow, Aktualizacja_cenZak,
                                                            Aktualizacja_zamowien, false, out dokZtId, out dokPzId);
        }

        /// <summary>
        /// Usuwanie ZT
        /// </summary>
        public bool Usun()
        {
            ZWDostawa zwDost = new ZWDostawa();

            // Deletes by both ids; listaPozycji and the other fields are left unchanged.
            return zwDost.UsunDokumentZT(DokZt_id, DokWzd_id);
        }

        /// <summary>
        /// Dodawanie pozycji do zamiany towarowej
        /// </summary>
        public bool DodajPozycje(CLPozycjaDostawy pozycja, CLPozycjaDostawy pozReg, bool nowa_pozycja)
        {
            // Stays true without any database call when nowa_pozycja is false, so an already
            // stored position is only added to the list.
            bool sukces = true;

            if (nowa_pozycja == true)
            {
                // With a regeneration partner both positions are created in one call; otherwise a
                // single position is created.
                if (pozReg != null)
                {
                    sukces = PrzeslijPozycjeDostDoBaza(ref pozycja, ref pozReg);
                }
                else
                {
                    sukces = CreateDeliveryPosition(ref pozycja);

                }

            }

            // On success both positions go into the list under their Poz_id values, which for new
            // positions were just set by the database call; a duplicate key makes Add throw after
            // the database write has already happened.
            if (sukces == true)
            {
                listaPozycji.Add(pozycja.Poz_id, pozycja);
                if (pozReg != null) listaPozycji.Add(pozReg.Poz_id, pozReg);
            }
            return sukces;
        }

        /// <summary>
        /// Creates a delivery position and its regeneration position in one database call and
        /// writes the returned ids back to both objects. The VAT rate comes from pozReg, and the
        /// last argument is a fixed 0 where CreateDeliveryPosition sends UstalonaCenaZbytu.
        /// </summary>
        private bool PrzeslijPozycjeDostDoBaza(ref CLPozycjaDostawy pozycja, ref CLPozycjaDostawy pozReg)
        {
            ZWDostawa zwDost = new ZWDostawa();
            int[] wynik = zwDost.UtworzPozycjeDostawyZRegeneracja(pozycja.Artykul.Art_id, pozReg.Artykul.Art_id,
                                                            pozycja.IloscZDokumentu, pozycja.IloscWDostawie, pozycja.CenaNetto, pozReg.CenaNetto, pozReg.Stawka_vat_nr,
                                                            User.CurrentUser.Uzyt_id, DokZt_id, Nr_magazynu, 0);

            // wynik[0] is the delivery position id and 0 means failure, in which case neither
            // object is changed.
            if (wynik[0] == 0)
            {
                return false;
            }
            else
            {
                pozycja.Poz_id = wynik[0];
                // wynik[1] becomes both pozycja.Regeneracja_id and pozReg.Poz_id, linking the two
                // positions.
                pozycja.Regeneracja_id = wynik[1];

                pozReg.Poz_id = wynik[1];
                return true;
            }
        }

        /// <summary>
        /// Creates a single delivery position; a returned id of 0 means failure and leaves Poz_id
        /// untouched, any other value becomes the position's Poz_id.
        /// </summary>
        internal bool CreateDeliveryPosition(ref CLPozycjaDostawy pozycja)
        {
            ZWDostawa zwDost = new ZWDostawa();
            int wynik = zwDost.UtworzPozycjeDostawy(pozycja.Artykul.Art_id, pozycja.IloscZDokumentu, pozycja.IloscWDostawie, pozycja.CenaNetto, pozycja.Stawka_vat_nr,
                                                            User.CurrentUser.Uzyt_id, DokZt_id, Nr_magazynu, pozycja.UstalonaCenaZbytu);
            if (wynik == 0)
            {
                return false;
            }
            else
            {
                pozycja.Poz_id = wynik;
                return true;
            }
        }

        /// <summary>
        /// Wysyła zmiany w pozycji do bazy danych.
        /// </summary>
        public int EdytujPozycje(CLPozycjaDostawy pozycjaDost, CLPozycjaDostawy pozycjaReg, string uwagi)
        {
            // Returns the data layer's int result unchanged and does not touch listaPozycji;
            // without a regeneration position its id and net price go as 0 and 0.0M, and the
            // second-to-last decimal is always 0.0M.
            int wynik = 0;
            ZWDostawa zwDost = new ZWDostawa();

            if (pozycjaReg != null)
            {
                wynik = zwDost.EdytujPozycjeDostawy(pozycjaDost.Poz_id, pozycjaReg.Poz_id, pozycjaDost.IloscZDokumentu,
                                                        pozycjaDost.IloscWDostawie, pozycjaDost.CenaNetto, pozycjaReg.CenaNetto, pozycjaDost.Stawka_vat_nr,
                                                        User.CurrentUser.Uzyt_id, DokZt_id, 0.0M, uwagi);
            }
            else
            {
                wynik = zwDost.EdytujPozycjeDostawy(pozycjaDost.Poz_id, 0, pozycjaDost.IloscZDokumentu,
                                                        pozycjaDost.IloscWDostawie, pozycjaDost.CenaNetto, 0.0M, pozycjaDost.Stawka_vat_nr,
                                                        User.CurrentUser.Uzyt_id, DokZt_id, 0.0M, uwagi);
            }
            return wynik;
        }
        /// <summary>
        /// Usuwa pozycje z dokumentu
        /// </summary>
        public bool UsunPozycje(CLPozycjaDostawy pozycja, CLPozycjaDostawy pozycjaReg, bool wszystko)
        {
            ZWDostawa zwDost = new ZWDostawa();

            // Picks one of three database calls by which positions are given: regeneration only
            // (sent with the flag true), delivery only, or both ids together; with neither it
            // returns false without a call. With wszystko true the rows are deleted but
            // listaPozycji is left as is.
            if (pozycja == null && pozycjaReg != null)
            {
                if (zwDost.UsunPozycjeDostawy(pozycjaReg.Poz_id, 0, true, User.CurrentUser.Uzyt_id))
                {
                    if (!wszystko)
                        listaPozycji.Remove(pozycjaReg.Poz_id);
                    return true;
                }
                else return false;
            }
            else if (pozycja != null && pozycjaReg == null)
            {
                if (zwDost.UsunPozycjeDostawy(pozycja.Poz_id, 0, false, User.CurrentUser.Uzyt_id))
                {
                    if (!wszystko)
                        listaPozycji.Remove(pozycja.Poz_id);
                    return true;
                }
                else return false;
            }
            else if (pozycja != null && pozycjaReg != null)
            {
                if (zwDost.UsunPozycjeDostawy(pozycja.Poz_id, pozycjaReg.Poz_id, false, User.CurrentUser.Uzyt_id))
                {
                    if (!wszystko)
                    {
                        listaPozycji.Remove(pozycja.Poz_id);
                        listaPozycji.Remove(pozycjaReg.Poz_id);
                    }
                    return true;
                }
                else return false;
            }
            else return false;
        }

        /// <summary>
        /// Invokuje przeliczenie wszystkich pozycji dokumentu i aktualizuje dane podsumowania dokumentu
        /// </summary>
        public void PrzeliczDokument()
        {
            // Builds one calculation line per position keyed by Poz_id, renumbering Lp in
            // dictionary enumeration order and summing quantities; for example positions with
            // quantities 2 and 3 get Lp 1 and 2 and the summary gets Ilosc 5.
            Dictionary<int, DocumentLine> listaPozObl = new Dictionary<int,DocumentLine>();
            int liczbaPoz = 0;
            decimal kurs = 1;
            decimal ilosc = 0.0M;

            foreach (CLPozycjaDostawy p in Lista_Pozycji.Values)
            {
                liczbaPoz++;
                p.Lp = liczbaPoz;
                ilosc += p.IloscZDokumentu;
                // Each pass overwrites kurs, so the rate of the last enumerated position is used
                // for the whole document; with no positions it stays 1.
                kurs = p.Kurs;

                // VAT value and marking are looked up by the article's NrStawkiVat, not by the
                // position's Stawka_vat_nr; the three zero amounts and two false flags are fixed.
                DocumentLine pozycjaObl = new DocumentLine(p.CenaNetto, p.IloscZDokumentu, StawkiVat.ZwrocWartoscVat()[p.Artykul.NrStawkiVat],
                    StawkiVat.ZwrocOznaczeniaVat()[p.Artykul.NrStawkiVat], 0.0M, 0.0M, 0.0M, false, false);

                listaPozObl[p.Poz_id] = pozycjaObl;
            }

            // The last argument picks the calculation variant: true only when the issue date is
            // strictly later than CLOgolne.ZmianaObliczenWalutowychNaPzDataOd.
            CLObliczenia obliczenia = new CLObliczenia(listaPozObl, kurs, false, PrzeliczanieDok.PRZELICZ, (Data_wystawienia > CLOgolne.ZmianaObliczenWalutowychNaPzDataOd));
            obliczenia.WykonajObliczenia();

            // Only these seven summary fields are overwritten; any other value in Podsumowanie
            // keeps what it had.
            Podsumowanie.LiczbaPozycji = liczbaPoz;
            Podsumowanie.Ilosc = ilosc;
            Podsumowanie.Netto = obliczenia.WartoscNettoSuma;
            Podsumowanie.WartoscVat = obliczenia.WartoscVatSuma;
            Podsumowanie.NettoPLN = obliczenia.WartoscNettoSumaPLN;
            Podsumowanie.WartoscVatPLN = obliczenia.WartoscVatSumaPLN;
            Podsumowanie.BruttoPLN = obliczenia.WartoscBruttoSumaPLN;
        }
    }
}
