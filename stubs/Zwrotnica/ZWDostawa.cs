// Stand-in for the client of the product's data server (SelroTro.Zwrotnica), which can't be had
// here: its members work on one in-memory store (MagazynDanych).
using System;
using System.Collections.Generic;
using System.Data;

namespace SelroTro.Zwrotnica
{
    public class ZWDostawa
    {
        public bool AktualizujPzD(int dokdost_id, int kontr_id, DateTime data_transakcji, int nr_waluty, decimal kurs, decimal netto, decimal wartosc_vat, int sposob_platnosci, DateTime termin_platnosci, string uwagi, char drukowanie_uwag, string numer_fakt_dost, int id_tab_kursu, decimal wartosc_fakt_dost, int uzyt_id, int sposob_podsumowania, char czy_ksiega, bool stawka_vat_exp, string kontr_skrot, string numer, int filia_id)
        {
            throw new NotImplementedException();
        }

        public bool AktualizujStawkiVatPozycji(int dokdost_id, bool stawka_vat_exp)
        {
            throw new NotImplementedException();
        }

        public bool EdytujDokumentBrakow(int dokdost_id, int dokpz_id, int dokbraki_id, DateTime data, decimal kurs, int kontr_id, int uzyt_id, int nr_magazynu, string numer_fakt_dost, string numer, string uwagi)
        {
            throw new NotImplementedException();
        }

        public bool EdytujDokumentZamianyTowarowej(int dokwzd_id, int dokzt_id, int uzyt_id, int filia_id, string uwagi, int kontr_docel_id, int kontr_zr_id, int nr_magazynu, int sposob_podsumowania, int waluta, bool aktualizacja_stanow, bool aktualizacja_cen_zak, char aktualizacja_zamowien, bool w_przygotowaniu, out int dokzt_id_nowy, out int dokpz_id)
        {
            throw new NotImplementedException();
        }

        public int EdytujPozycjeDostawy(int poz_id, int poz_reg_id, decimal ilosc_z_dokumentu, decimal ilosc_w_dostawie, decimal cena_netto, decimal cena_netto_reg, int stawka_vat_nr, int uzyt_id, int dokdost_id, decimal cena_zbytu, string uwagi)
        {
            throw new NotImplementedException();
        }

        public bool EdytujPozycjeZwrotu(int poz_id, decimal ilosc, int nr_magazynu, string numer, int uzyt_id)
        {
            throw new NotImplementedException();
        }

        public bool EdytujWZdlaZwrotu(int dokwzd_id, int uzyt_id, string nazwa_komputera, int filia_id, bool drukuj_wzd, string uwagi, char drukowanie_uwag, bool drukuj_fizycznie_wz, bool wydanie_magazynowe)
        {
            throw new NotImplementedException();
        }

        public DataTable PobierzDostawcowInternetowych()
        {
            throw new NotImplementedException();
        }

        public int SkasujDokumentBraki_WZD(int dokwzd_id, int uzyt_id, bool braki, string uwagi)
        {
            throw new NotImplementedException();
        }

        public bool SkasujDokumentDostawy(int dokdost_id, bool skasuj_pz, bool skasuj_braki, int uzyt_id)
        {
            throw new NotImplementedException();
        }

        public bool UstawZnacznikSprawdzonejDostawy(int dokdost_id, int uzyt_id, string mag_pm, string dane_do_akt_pz)
        {
            throw new NotImplementedException();
        }

        public bool UsunDokumentZT(int dokzt_id, int dokwzd_id)
        {
            throw new NotImplementedException();
        }

        public bool UsunPozycjeDostawy(int poz_id, int poz_reg_id, bool usun, int uzyt_id)
        {
            throw new NotImplementedException();
        }

        public bool UsunPozycjeZwrotu(int poz_id, int art_id, int poz_zr_id, decimal ilosc, int nr_magazynu, int nrmag, int uzyt_id)
        {
            throw new NotImplementedException();
        }

        public bool UsunZnacznikSprawdzonejDostawy(int dokdost_id, string mag_pm)
        {
            throw new NotImplementedException();
        }

        public string UtworzCzesciowePZ(int[] wybrane_pozycje, int dokdost_id, int uzyt_id, bool aktualizacja_cen_zak, char aktualizacja_zamowien, string uwagi, char drukowanie_uwag, int nr_magazynu, bool zakoncz_pz, char czy_ksiega, ref int dokpz_id)
        {
            throw new NotImplementedException();
        }

        public int UtworzNowePzD(string[] pozycje, int kontr_id, DateTime data_transakcji, int nr_waluty, decimal kurs, int sposob_platnosci, DateTime termin_platnosci, string uwagi, char drukowanie_uwag, int uzyt_id, char internetowa, string numer_fakt_dost, int id_tab_kursu, decimal wartosc_fakt_dost, char czy_ksiega, bool stawka_vat_exp, bool komis, ref string numer)
        {
            throw new NotImplementedException();
        }

        public int UtworzPozycjeDostawy(int art_id, decimal ilosc_z_dokumentu, decimal ilosc_w_dostawie, decimal cena_netto, int stawka_vat_nr, int uzyt_id, int dokdost_id, int nr_magazynu, decimal cena_zbytu)
        {
            throw new NotImplementedException();
        }

        public int[] UtworzPozycjeDostawyZRegeneracja(int art_id, int art_reg_id, decimal ilosc_z_dokumentu, decimal ilosc_w_dostawie, decimal cena_netto, decimal cena_netto_reg, int stawka_vat_nr, int uzyt_id, int dokdost_id, int nr_magazynu, decimal cena_zbytu)
        {
            throw new NotImplementedException();
        }

        public int UtworzPozycjeZwrotu(int art_id, int poz_zr_id, DateTime data_dostawy, decimal ilosc, decimal cena_netto, int stawka_vat_nr, int uzyt_id, int nr_magazynu, int dokwzd_id, string tryb, int kontr_id, int dokzt_id)
        {
            throw new NotImplementedException();
        }

        public int[] UtworzPozycjeZwrotuZRegeneracja(int art_id, int art_reg_id, int poz_zr_id, int poz_reg_zr_id, DateTime data_dostawy, decimal ilosc, decimal cena_netto, decimal cena_netto_reg, int stawka_vat_nr, int uzyt_id, int nr_magazynu, int dokwzd_id, string tryb, int kontr_id, int dokzt_id)
        {
            throw new NotImplementedException();
        }

        public string WydrukujUtworzWZdlaZwrotu(int dokwzd_id, int uzyt_id, string nazwa_komputera, int filia_id, bool drukuj_wzd, string uwagi, int kontr_id, char drukowanie_uwag, int nr_magazynu, bool drukuj_fizycznie_wz, bool wydanie_magazynowe, out int dokwzd_id_nowy)
        {
            throw new NotImplementedException();
        }

        public DataTable ZaladujBrakiWDostwaie(int dokdost_id)
        {
            throw new NotImplementedException();
        }

        public bool ZapiszDokumentZamianyTowarowej(int dokwzd_id, int dokzt_id, int uzyt_id, int filia_id, string uwagi, int kontr_zr_id, int kontr_docel_id, int nr_magazynu, int sposob_podsumowania, int waluta, bool aktualizacja_stanow, bool aktualizacja_cen_zak, bool aktualizacja_cen_baz, char aktualizacja_zamowien, bool w_przygotowaniu, out int dokzt_id_nowy, out int dokwzd_id_nowy, out int dokpz_id)
        {
            throw new NotImplementedException();
        }

        public int ZapiszDokumentZwrotu(int dok_id, int uzyt_id, string nazwa_komputera, int sposob_podsumowania, bool wydrukuj)
        {
            throw new NotImplementedException();
        }

        public void ZapiszNoweWzDZwrot(int kontr_id, decimal netto, decimal wartosc_vat, string uwagi, char drukowanie_uwag, decimal kurs, int nr_waluty, int id_tab_kursu, int uzyt_id, int filia_id, int nr_magazynu, string nr_dok_powiazanego, int sposob_podsumowania, string numer, out int dokwzd_id)
        {
            throw new NotImplementedException();
        }

        public bool ZmienMagazynNaNowymPustymWzD(int dokwzd_id, int nr_magazynu)
        {
            throw new NotImplementedException();
        }
    }
}
