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
            ZapiszWydruk(rap_id, 'R', uzyt_id, string.Empty, false);
        }

        public bool EdytujPozycjeDokumentuKasowego(int dok_id, int poz_id, string opis, decimal wartosc, int uzyt_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow[] wiersze = Pozycje.Select("POZid = " + poz_id + " AND pkp_dkp_id = " + dok_id);
                foreach (DataRow wiersz in wiersze)
                {
                    wiersz["pkp_opis"] = opis;
                    wiersz["pkp_wartosc"] = wartosc;
                    wiersz["uzyt_id"] = uzyt_id;
                }
                return wiersze.Length > 0;
            }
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
            ZapiszWydruk(dok_id, rodzaj, uzyt_id, nazwa_komputera, pdf);
            return true;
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
            lock (MagazynDanych.Blokada)
            {
                poz_id = MagazynDanych.NastepnyId(Pozycje.TableName);
                poz_nr = Pozycje.Select("pkp_dkp_id = " + dok_id).Length + 1;
                Pozycje.Rows.Add(poz_id, poz_nr, dok_id, doksp_id, opis, string.Empty, wartosc, uzyt_id);
                return true;
            }
        }

        public void ZapiszProtokolRaportowy(int raport_zrodlo_id, int raport_docelowy_id, int uzyt_id, decimal wartosc)
        {
            lock (MagazynDanych.Blokada)
            {
                MagazynDanych.Tabela("protokoly_raportowe", "protokol_id:int", "raport_zrodlo_id:int", "raport_docelowy_id:int", "uzyt_id:int", "wartosc:decimal", "data:DateTime")
                    .Rows.Add(MagazynDanych.NastepnyId("protokoly_raportowe"), raport_zrodlo_id, raport_docelowy_id, uzyt_id, wartosc, DateTime.Now);
            }
        }

        public DataTable ZwrocDokumentyKasowe(int rap_id, int kasawew_id, int rapwew_id)
        {
            throw new NotImplementedException();
        }

        public DataTable ZwrocDostepneKasyWewFilii(int filia_id)
        {
            return MagazynDanych.Wybierz(KasyWew, w => (int)w["FiliaId"] == filia_id);
        }

        public DataTable ZwrocKaseDlaPC(string kasapc_id)
        {
            return MagazynDanych.Wybierz(KasyWew, w => (string)w["KasaPCID"] == kasapc_id);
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
            return MagazynDanych.Wybierz(Pozycje, w => (int)w["pkp_dkp_id"] == dok_id);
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

        private static DataTable Pozycje
        {
            get { return MagazynDanych.Tabela("pozycje_kasowe", "POZid:int", "pkp_nr:int", "pkp_dkp_id:int", "DOKSP_ID:int", "pkp_opis", "pkp_status", "pkp_wartosc:decimal", "uzyt_id:int"); }
        }

        private static DataTable KasyWew
        {
            get { return MagazynDanych.Tabela("kasy_wew", "KasaWew_id:int", "Nazwa", "KasaPCID", "KasaGlowna_id:int", "FiliaId:int"); }
        }

        /// <summary>
        /// The server prints; here the print request is only recorded.
        /// </summary>
        private static void ZapiszWydruk(int id, char rodzaj, int uzyt_id, string nazwa_komputera, bool pdf)
        {
            lock (MagazynDanych.Blokada)
            {
                MagazynDanych.Tabela("wydruki_kasowe", "id:int", "rodzaj:char", "uzyt_id:int", "komputer", "pdf:bool", "data:DateTime")
                    .Rows.Add(id, rodzaj, uzyt_id, nazwa_komputera, pdf, DateTime.Now);
            }
        }
    }
}
