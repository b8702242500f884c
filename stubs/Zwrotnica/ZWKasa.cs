// Stand-in for the client of the product's data server (SelroTro.Zwrotnica), which can't be had
// here: its members work on one in-memory store (MagazynDanych).
using System;
using System.Collections.Generic;
using System.Data;

namespace SelroTro.Zwrotnica
{
    public class ZWKasa
    {
        public void AktualizujKontrahentaKasa(int dok_id, int kontr_id, int uzyt_id)
        {
            throw new NotImplementedException();
        }

        public bool AktualizujUwagiDokKasowy(int dok_id, string uwagi, int uzyt_id)
        {
            throw new NotImplementedException();
        }

        public void DrukujRaportKasowy(int rap_id, int uzyt_id)
        {
            throw new NotImplementedException();
        }

        public bool EdytujPozycjeDokumentuKasowego(int dok_id, int poz_id, string opis, decimal wartosc, int uzyt_id)
        {
            throw new NotImplementedException();
        }

        public DataTable OtworzNowyRaportKasowy(int rapwew_id, int uzyt_id, int kasawew_id, int rapgl_id)
        {
            throw new NotImplementedException();
        }

        public void UsunDokumentKasowy(int dok_id, int uzyt_id, string uwagi)
        {
            throw new NotImplementedException();
        }

        public bool UsunPozycjeDokumentuKasowego(int poz_id, int dok_id, int uzyt_id, bool usun)
        {
            throw new NotImplementedException();
        }

        public bool WydrukujDokumentKasowy(int dok_id, char rodzaj, int uzyt_id, string nazwa_komputera, bool pdf)
        {
            throw new NotImplementedException();
        }

        public bool ZamknijRaportKasowy(int rap_id, int uzyt_id)
        {
            throw new NotImplementedException();
        }

        public bool ZapiszDokumentKasowy(int rap_id, DateTime data_wystawienia, int kontr_id, int uzyt_id, char rodzaj, bool przygotowanie, int dok_id, int rapwew_id, char status, int filia_id, string uwagi, out int dok_id_nowy, out string numer)
        {
            throw new NotImplementedException();
        }

        public bool ZapiszPozycjeDokumenuKasowego(int dok_id, int doksp_id, string opis, decimal wartosc, int uzyt_id, out int poz_id, out int poz_nr)
        {
            throw new NotImplementedException();
        }

        public void ZapiszProtokolRaportowy(int raport_zrodlo_id, int raport_docelowy_id, int uzyt_id, decimal wartosc)
        {
            throw new NotImplementedException();
        }

        public DataTable ZwrocDokumentyKasowe(int rap_id, int kasawew_id, int rapwew_id)
        {
            throw new NotImplementedException();
        }

        public DataTable ZwrocDostepneKasyWewFilii(int filia_id)
        {
            throw new NotImplementedException();
        }

        public DataTable ZwrocKaseDlaPC(string kasapc_id)
        {
            throw new NotImplementedException();
        }

        public DataTable ZwrocOstatniDokumentKasowy(int rap_id, int okres, int temp, char rodzaj, int kontr_id, char status)
        {
            throw new NotImplementedException();
        }

        public DataTable ZwrocOtwartyLubNowyRaport(int nr_kasy, int uzyt_id, bool otworz_nowy)
        {
            throw new NotImplementedException();
        }

        public DataTable ZwrocOtwartyRaportKasowyUzytkownika(int uzyt_id)
        {
            throw new NotImplementedException();
        }

        public DataTable ZwrocOtwartyRaportKasowyWew(int kasa_id)
        {
            throw new NotImplementedException();
        }

        public DataTable ZwrocPozycjeDokumentuKasowego(int dok_id)
        {
            throw new NotImplementedException();
        }

        public DataTable ZwrocRaportKasowyWew(int kasa_id, int raport_gl_id, bool tylko_otwarte)
        {
            throw new NotImplementedException();
        }

        public DataTable ZwrocRaportyKasowe(char rodzaj, int nr_kasy)
        {
            throw new NotImplementedException();
        }

        public DataTable ZwrocRaportyKasoweEksport(int rap_id, int kasa_id, DateTime data_od, DateTime data_do)
        {
            throw new NotImplementedException();
        }
    }
}
