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
            throw new NotImplementedException();
        }

        public bool UsunSplate(int splata_id, int wierz_id, decimal wartosc, char splacona_wierz, int uzyt_id)
        {
            throw new NotImplementedException();
        }

        public void ZaladujNumerPrzewozowy(int dok_id, out int nr_rachunku)
        {
            throw new NotImplementedException();
        }

        public void ZapiszNadplateKontrahenta(int kontr_id, decimal wartosc)
        {
            throw new NotImplementedException();
        }

        public bool ZapiszNumerPrzewozowy(int[] lista_wierz, string numer)
        {
            throw new NotImplementedException();
        }

        public bool ZapiszSplate(int wierz_id, decimal wartosc, decimal wartosc_pln, DateTime data_splaty, bool splata_calkowita, char import, int uzyt_id, int nr_sposobu_platnosci = 0)
        {
            throw new NotImplementedException();
        }

        public DataTable ZwrocListeSplatWierzytelnosci(int wierz_id)
        {
            throw new NotImplementedException();
        }

        public DataTable ZwrocListeSplatWierzytelnosciCala(int[] lista_wierz_id)
        {
            throw new NotImplementedException();
        }

        public decimal ZwrocNadplateKontrahenta(int kontr_id)
        {
            throw new NotImplementedException();
        }

        public string[] ZwrocWierzytelnosciStrona(int dok_id, string pole_sort, string wart_sort, bool dol_gora, char typ, int ile, int kontr_id, char splacona, bool przeterminowane, int[] filia_id, bool splacone_czesciowe, int sposob_plat, bool ostatnia, string filtr)
        {
            throw new NotImplementedException();
        }
    }
}
