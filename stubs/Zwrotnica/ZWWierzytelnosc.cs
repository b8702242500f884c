// Stand-in for the client of the product's data server (SelroTro.Zwrotnica), which can't be had
// here: its members work on one in-memory store (MagazynDanych).
using System;
using System.Collections.Generic;
using System.Data;

namespace SelroTro.Zwrotnica
{
    public class ZWWierzytelnosc
    {
        public void AktualizujNadplateKontrahenta(int kontr_id, decimal nadplata, char typ)
        {
            UstawNadplate(kontr_id, nadplata);
        }

        public bool UsunSplate(int splata_id, int wierz_id, decimal wartosc, char splacona_wierz, int uzyt_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow[] wiersze = Splaty.Select("splata_id = " + splata_id + " AND wierz_id = " + wierz_id);
                foreach (DataRow wiersz in wiersze)
                    Splaty.Rows.Remove(wiersz);
                return wiersze.Length > 0;
            }
        }

        public void ZaladujNumerPrzewozowy(int dok_id, out int nr_rachunku)
        {
            throw new NotImplementedException();
        }

        public void ZapiszNadplateKontrahenta(int kontr_id, decimal wartosc)
        {
            UstawNadplate(kontr_id, wartosc);
        }

        public bool ZapiszNumerPrzewozowy(int[] lista_wierz, string numer)
        {
            throw new NotImplementedException();
        }

        public bool ZapiszSplate(int wierz_id, decimal wartosc, decimal wartosc_pln, DateTime data_splaty, bool splata_calkowita, char import, int uzyt_id, int nr_sposobu_platnosci = 0)
        {
            lock (MagazynDanych.Blokada)
            {
                Splaty.Rows.Add(MagazynDanych.NastepnyId(Splaty.TableName), wierz_id, data_splaty, wartosc, wartosc_pln, import, uzyt_id, splata_calkowita ? 'T' : 'N', nr_sposobu_platnosci);
                return true;
            }
        }

        public DataTable ZwrocListeSplatWierzytelnosci(int wierz_id)
        {
            return MagazynDanych.Wybierz(Splaty, w => (int)w["wierz_id"] == wierz_id);
        }

        public DataTable ZwrocListeSplatWierzytelnosciCala(int[] lista_wierz_id)
        {
            return MagazynDanych.Wybierz(Splaty, w => Array.IndexOf(lista_wierz_id, (int)w["wierz_id"]) >= 0);
        }

        public decimal ZwrocNadplateKontrahenta(int kontr_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow[] wiersze = Nadplaty.Select("kontr_id = " + kontr_id);
                return wiersze.Length == 0 ? 0m : (decimal)wiersze[0]["wartosc"];
            }
        }

        public string[] ZwrocWierzytelnosciStrona(int dok_id, string pole_sort, string wart_sort, bool dol_gora, char typ, int ile, int kontr_id, char splacona, bool przeterminowane, int[] filia_id, bool splacone_czesciowe, int sposob_plat, bool ostatnia, string filtr)
        {
            throw new NotImplementedException();
        }

        private static DataTable Splaty
        {
            get { return MagazynDanych.Tabela("splaty", "splata_id:int", "wierz_id:int", "dataSplaty:DateTime", "Wartosc:decimal", "WartoscPLN:decimal", "Import:char", "Uzyt_id:int", "Status:char", "sposobPlat:int"); }
        }

        private static DataTable Nadplaty
        {
            get { return MagazynDanych.Tabela("nadplaty_kontrahentow", "kontr_id:int", "wartosc:decimal"); }
        }

        private static void UstawNadplate(int kontr_id, decimal wartosc)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow[] wiersze = Nadplaty.Select("kontr_id = " + kontr_id);
                if (wiersze.Length == 0)
                    Nadplaty.Rows.Add(kontr_id, wartosc);
                else
                    wiersze[0]["wartosc"] = wartosc;
            }
        }

        // Export members (Xpertis settlement import): repayments of receivables.

        public bool UsunSplatyWierzytelnosciNew(int wierz_id)
        {
            throw new NotImplementedException();
        }

        public char ZapiszSplateImport(int wierz_id, decimal wartosc, decimal wartosc_pln, DateTime data_splaty, bool splata_calkowita, char import, int uzyt_id)
        {
            throw new NotImplementedException();
        }
    }
}
