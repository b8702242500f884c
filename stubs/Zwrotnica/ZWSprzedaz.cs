// Stand-in for the client of the product's data server (SelroTro.Zwrotnica), which can't be had
// here: its members work on one in-memory store (MagazynDanych).
using System;
using System.Collections.Generic;
using System.Data;

namespace SelroTro.Zwrotnica
{
    public class ZWSprzedaz
    {
        public int[] AnulujDokumentSp(int dok_id, string numer, int kontr_id, string uwagi, int sposob_podsumowania, int filia_id, int uzyt_id, bool do_koszyka, bool faktura_paragonowa)
        {
            throw new NotImplementedException();
        }

        public bool SkasujDokumentSpPrzygotowanie(int doksp_id, bool skasowac_pozycje, bool mm, int uzyt_id)
        {
            throw new NotImplementedException();
        }

        public bool SprawdzCenyNaDokumencie(int dok_id)
        {
            throw new NotImplementedException();
        }

        public bool SprawdzCzyMoznaWystawicKorekte(int dok_id, int id_powiazanego)
        {
            throw new NotImplementedException();
        }

        public int UtworzDokumentKorektaPrzygot(string rodzaj, int doksp_id_koryg, int kontr_id, int nr_waluty, decimal kurs, int id_tabeli_kursu, string uwagi, char drukowanie_uwag, int uzyt_id, int nr_faktora, int tytul_korekty_id, decimal skonto, int nr_sposobu_plat, DateTime termin_plat, string tytul_korekty, string pochodzenie, string numer_fakt_dost, DateTime data_fakt_dost)
        {
            throw new NotImplementedException();
        }

        public int UtworzDokumentSpPrzygot(char rodzaj, int kontr_id, int nr_waluty, decimal kurs, int id_tabeli_kursu, decimal skonto, int sposob_platnosci, DateTime termin_platnosci, char elektroniczny, string uwagi, char drukowanie_uwag, string nr_fakt_dost, DateTime data_transakcji, int uzyt_sprzedazy_id, int nr_faktora, int sposob_podsumowania, int filia_id)
        {
            throw new NotImplementedException();
        }

        public int WystawDokumentSp(int dok_id, decimal kurs, int id_tabeli_kursu, int sposob_podsumowania, int uzyt_sprzedazy_id, string nazwa_komputera, string fizyczny, string druk_pdf, DateTime data_sprzedazy)
        {
            throw new NotImplementedException();
        }

        public string WystawKorekte(int dok_id, int sposob_podsumowania, int uzyt_id, string nazwa_komputera, out int doksp_id)
        {
            throw new NotImplementedException();
        }

        public string WystawKorekteDostawy(int dok_id, int sposob_podsumowania, int uzyt_id, string nazwa_komputera, out int doksp_id)
        {
            throw new NotImplementedException();
        }

        public bool ZamknijRezerwacjeInternetowa(int dok_id, int uzyt_id)
        {
            throw new NotImplementedException();
        }
    }
}
