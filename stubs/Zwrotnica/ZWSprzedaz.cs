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

        /// <summary>
        /// Stores the draft header (number running per kind, no items yet, so zero totals); 0 when
        /// there is no such customer.
        /// </summary>
        public int UtworzDokumentSpPrzygot(char rodzaj, int kontr_id, int nr_waluty, decimal kurs, int id_tabeli_kursu, decimal skonto, int sposob_platnosci, DateTime termin_platnosci, char elektroniczny, string uwagi, char drukowanie_uwag, string nr_fakt_dost, DateTime data_transakcji, int uzyt_sprzedazy_id, int nr_faktora, int sposob_podsumowania, int filia_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow kontrahent = ZWKontrahent.Kontrahent(kontr_id);
                if (kontrahent == null)
                    return 0;
                DataRow d = DokumentySp.NewRow();
                d["doksp_id"] = MagazynDanych.NastepnyId(DokumentySp.TableName);
                d["dok_rodz"] = rodzaj.ToString();
                d["dok_nr"] = MagazynDanych.NastepnyId(DokumentySp.TableName + "_" + rodzaj).ToString();
                d["dok_uwagi"] = uwagi;
                d["dok_drukujUwagi"] = drukowanie_uwag.ToString();
                d["dok_uzyt_id"] = uzyt_sprzedazy_id;
                d["dok_kontrah"] = kontr_id;
                d["dok_kontr_skrot"] = kontrahent["SKROT"];
                d["dok_N"] = d["dok_V"] = d["Netto_PLN"] = d["VAT_PLN"] = 0m;
                d["dok_waluta_nr"] = nr_waluty;
                d["dok_filia"] = filia_id;
                d["dok_dataWpr"] = d["dok_dataZmiany"] = DateTime.Now;
                d["dok_skontoWart"] = skonto;
                d["dok_id_tab_kurs"] = id_tabeli_kursu;
                d["dok_kurs"] = kurs;
                d["sposob_plat_id"] = sposob_platnosci;
                d["termin_platnosci"] = termin_platnosci;
                d["nr_faktora"] = nr_faktora;
                d["elektroniczny"] = elektroniczny.ToString();
                d["nr_fakt_dost"] = nr_fakt_dost;
                d["znacznik"] = 0;
                d["data_transakcji"] = data_transakcji;
                d["sposob_podsumowania"] = sposob_podsumowania;
                DokumentySp.Rows.Add(d);
                return (int)d["doksp_id"];
            }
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

        /// <summary>
        /// Sales document headers, with every column CLDokumentBase and CLDokumentSp read.
        /// </summary>
        internal static DataTable DokumentySp
        {
            get
            {
                return MagazynDanych.Tabela("dokumenty_sp", "doksp_id:int", "dok_rodz", "dok_stan", "dok_nr", "dok_stanWydrukow", "dok_uwagi", "dok_drukujUwagi",
                    "dok_uzyt_id:int", "dok_kontrah:int", "dok_N:decimal", "dok_V:decimal", "dok_waluta_nr:int", "dok_dataWyst:DateTime", "dok_edycja:int",
                    "dok_filia:int", "dok_kontr_skrot", "dok_dataWpr:DateTime", "dok_nr_dok_pow", "dok_ZT_Typ_Przelicz", "dok_dataZmiany:DateTime",
                    "dok_skontoWart:decimal", "dok_id_tab_kurs:int", "dok_kurs:decimal", "Netto_PLN:decimal", "VAT_PLN:decimal", "korekta_zbiorcza_id:int",
                    "sposob_plat_id:int", "termin_platnosci:DateTime", "nr_faktora:int", "elektroniczny", "nr_fakt_dost", "tytul_korekty_id:int",
                    "wartosc_faktury_dost:decimal", "nr_korygowanej", "znacznik:int", "id_powiazanego:int", "zfiskalizowano", "data_transakcji:DateTime",
                    "pomijany_rotacja", "tytul_korekty", "pochodzenie", "sposob_podsumowania:int");
            }
        }

        public bool ZamknijRezerwacjeInternetowa(int dok_id, int uzyt_id)
        {
            throw new NotImplementedException();
        }
    }
}
