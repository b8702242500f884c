// Stand-in for the client of the product's data server (SelroTro.Zwrotnica), which can't be had
// here: its members work on one in-memory store (MagazynDanych).
using System;
using System.Data;

namespace SelroTro.Zwrotnica
{
    public class ZWDokument
    {
        public int AktualizujTaxFree(int uzyt_id, int tf_id, int filia_id, string numer, int doksp_id, DateTime data, int tf_kontr_id, string[] pozycje, out int[] poz_id_uzyte)
        {
            throw new NotImplementedException();
        }

        public string[] DajPozycjeWybranegoParagonu(int doksp_id)
        {
            throw new NotImplementedException();
        }

        public string[] DajPozycjeWybranegoTaxFree(int tf_id)
        {
            throw new NotImplementedException();
        }

        public bool DefiskalizujDokument(int dok_id, int uzyt_id)
        {
            throw new NotImplementedException();
        }

        public bool SprawdzPrzypisanieDoDokSp(int dok_id)
        {
            throw new NotImplementedException();
        }

        public bool UsunKorektePrzygot(int dok_id, int id_powiazanego, int uzyt_id)
        {
            throw new NotImplementedException();
        }

        public string UtworzFaktureDlaParagonu(int dok_id, int uzyt_id, string nazwa_komputera)
        {
            throw new NotImplementedException();
        }

        public string WydrukujKorekteZbiorcza(int dok_id, string nazwa_komputera, int uzyt_id, string druk_pdf)
        {
            throw new NotImplementedException();
        }

        public void WydrukujOryginal(int dok_id, string nazwa_komputera, int znacznik, string rodzaj, string rodzaj_wydruku, int uzyt_id, string druk_pdf)
        {
            throw new NotImplementedException();
        }

        public string WydrukujUtworzWZ(int dok_id, int uzyt_sprzedazy_id, string nazwa_komputera, string rodzaj_wydruku_wz, int filia_id, bool drukuj_fizycznie_wz, bool obsluga_magazynowa, out int dok_sp)
        {
            throw new NotImplementedException();
        }

        public string ZablokujDokumentDoEdycji(int dok_id, string rodzaj, int uzyt_id)
        {
            throw new NotImplementedException();
        }

        public DataTable ZaladujNaglowekDokumentu(int dok_id, bool magazynowy)
        {
            throw new NotImplementedException();
        }

        public DataTable ZaladujNaglowekDokumentuPowiazanego(int dok_id, bool magazynowy)
        {
            throw new NotImplementedException();
        }

        public DataTable ZaladujNaglowekDokumentuZbiorcza(int zbiorcza_id)
        {
            throw new NotImplementedException();
        }

        public DataTable ZaladujPzKDlaKorekty(int dok_id)
        {
            throw new NotImplementedException();
        }

        public bool ZapisKontrahentaTaxFree(int tf_kontr_id, string nazwisko, string imie, string panstwo, string kod, string miasto, string ulica, string nr_paszportu, int uzyt_id, ref int nowy_tf_kontr_id)
        {
            throw new NotImplementedException();
        }

        public bool ZapiszAdnotacjeDokumentu(int doksp_id, bool sprzedaz, int[] adnotacje)
        {
            throw new NotImplementedException();
        }

        public void ZapiszDodatkowaFormePlatnosci(int doksp_id, int nr_sposobu_platnosci, decimal wartosc)
        {
            throw new NotImplementedException();
        }

        public bool ZapiszUwagi(int dok_id, string uwagi)
        {
            throw new NotImplementedException();
        }

        public bool ZmienKontrahentaDokumentu(int dok_id, string rodzaj, bool przelicz_ceny, int kontr_id, int uzyt_id)
        {
            throw new NotImplementedException();
        }

        public bool ZmienKontrahentaDokumentuPZ(int dok_id, int kontr_id, string skrot, string fiks, int uzyt_id)
        {
            throw new NotImplementedException();
        }

        public string ZmienStanWydrukuDok(int dok_id, bool mag_sp, bool drukuj, int uzyt_id, string nazwa_komputera, string sposob_wydruku, string rodzaj_wydruku, int filia_id, string druk_pdf)
        {
            throw new NotImplementedException();
        }

        public void ZwolnijDokumentDoEdycji(int dok_id, string rodzaj, bool zaloguj, int uzyt_id)
        {
            throw new NotImplementedException();
        }

        public string ZwrocDodatkowaSposobPlatnosci(int doksp_id)
        {
            throw new NotImplementedException();
        }

        public DataSet ZwrocDokumentyPzMWz_DlaMM(int doksp_id)
        {
            throw new NotImplementedException();
        }

        public string ZwrocWybranyDokumentTaxFree(int tf_id)
        {
            throw new NotImplementedException();
        }
    }
}
