// Stand-in for the client of the product's data server (SelroTro.Zwrotnica), which can't be had
// here: its members work on one in-memory store (MagazynDanych).
using System;
using System.Collections.Generic;
using System.Data;

namespace SelroTro.Zwrotnica
{
    public class ZWZamowienie
    {
        public void AktualizujDostNumery(int zam_id, int dostnumery_id)
        {
            throw new NotImplementedException();
        }

        public void AktualizujDostawceZamowienia(int zam_id, int dostawca_id)
        {
            throw new NotImplementedException();
        }

        public void AktualizujKontrZam(int zam_id, int kontr_id_zam)
        {
            throw new NotImplementedException();
        }

        public void AktualizujStatusPozycji(int poz_id, int art_id, int nr_magazynu, int status)
        {
            throw new NotImplementedException();
        }

        public void AktualizujStatusZamowienia(int zam_id, int status, DateTime data)
        {
            throw new NotImplementedException();
        }

        public bool EdytujPozycjeZamowienia(int art_id, int nr_magazynu, int poz_id, int zam_id, decimal ilosc_zam, decimal ilosc_potw, int status_old, string uwagi)
        {
            throw new NotImplementedException();
        }

        public void EdytujZamowionePozycje(int poz_id, int art_id, int nr_magazynu, int zam_id, decimal cena_zakupu, decimal ilosc_zamowiona, decimal ilosc_zamawiana, int status_old, int ilosc_zamowiona_mp, string uwagi)
        {
            throw new NotImplementedException();
        }

        public void OdblokujZamowienieDoEdycji(int zam_id, int uzyt_id, bool wszystkie)
        {
            throw new NotImplementedException();
        }

        public bool SprawdzUzycieNumerowDostawcyOnLine(int dostnumery_id)
        {
            throw new NotImplementedException();
        }

        public bool UstawGlowneNumery(int dos_id, int dostnumery_id)
        {
            throw new NotImplementedException();
        }

        public int UsunDostawceOnline(int dos_id)
        {
            throw new NotImplementedException();
        }

        public bool UsunNiezrealizowanaCzescZamownienia(int zam_id, bool czy_nowe_zam, int magazyn_glowny, int uzyt_id)
        {
            throw new NotImplementedException();
        }

        public bool UsunPozycjeZamowienia(int art_id, int nr_magazynu, int poz_id, int zam_id, decimal ilosc_zamawiana, decimal cena)
        {
            throw new NotImplementedException();
        }

        public bool UsunZamowienie(int zam_id, int magazyn_glowny)
        {
            throw new NotImplementedException();
        }

        public string ZablokujZamowienieDoEdycji(int zam_id, int uzyt_id)
        {
            throw new NotImplementedException();
        }

        public bool ZapiszDostawceOnline(int kontr_id, string ws1, string ws2, char aktywny, char pobierz_dok, int filia_id, string edi_mp_ref, string edi_std, char sprawdzaj_stan_cene, string komis_fiks, string komis_cyvedor, string komis_pin)
        {
            throw new NotImplementedException();
        }

        public bool ZapiszNumeryDostawcyOnLine(int dos_id, DataTable dost_numery)
        {
            throw new NotImplementedException();
        }

        public bool ZapiszPozycjeZamowienia(int art_id, int nr_magazynu, int zam_id, decimal ilosc_zamawiana, decimal cena, int status, string zrodlo, int uzyt_id, string uwagi, int uzyt_id_rzo)
        {
            throw new NotImplementedException();
        }

        public bool ZapiszUwagiZamowienia(int zam_id, string uwagi)
        {
            throw new NotImplementedException();
        }

        public int ZapiszZamowienie(int dostawca_id, DateTime data_utworzenia, int uzyt_id, string guid, int status, bool zamowienie_specjalne, int kontr_id_zam, ref string numer)
        {
            throw new NotImplementedException();
        }

        public void ZapiszZastepnikArtykulNaPozycji(int art_id, int poz_id)
        {
            throw new NotImplementedException();
        }

        public DataTable ZwrocDaneDostawcyOnline(int dost_id, int filia_id)
        {
            throw new NotImplementedException();
        }

        public DataTable ZwrocDostawceMPF(int filia_id)
        {
            throw new NotImplementedException();
        }

        public DataTable ZwrocDostawceMPFGlownaFilia()
        {
            throw new NotImplementedException();
        }

        public DataTable ZwrocListeOczekujacychDoZamowienia()
        {
            throw new NotImplementedException();
        }

        public string[] ZwrocListeZamowien(char status, bool specjalne, object id_od_ktorego_zaczac, bool kierunek_sort_gora, string kolumna_sort, int wskaznik_od, int wskaznik_do, int zam_id)
        {
            throw new NotImplementedException();
        }

        public DataTable ZwrocNumeryDostawcyOnline(int dos_id)
        {
            throw new NotImplementedException();
        }

        public DataTable ZwrocPozycjeZamowienia(int zam_id)
        {
            throw new NotImplementedException();
        }

        public string[] ZwrocZamowienie(int zam_id, string guid)
        {
            throw new NotImplementedException();
        }
    }
}
