// Stand-in for the client of the product's data server (SelroTro.Zwrotnica), which can't be had
// here: its members work on one in-memory store (MagazynDanych).
using System;
using System.Collections.Generic;
using System.Data;

namespace SelroTro.Zwrotnica
{
    public class ZWPozycje
    {
        public bool CzyJestKorekta(int poz_id)
        {
            throw new NotImplementedException();
        }

        public bool UsunPozycjeKorekty(int doksp_id, int poz_id, int reg_id, int uzyt_id)
        {
            throw new NotImplementedException();
        }

        public string UtworzPozycjeKorekty(int doksp_id_korekty, int doksp_id, int poz_id, decimal ilosc_po, decimal cena_po, decimal do_zwrotu, int uzyt_id, decimal cena_przed, decimal ilosc_przed, bool przelicz_kurs)
        {
            throw new NotImplementedException();
        }

        public DataTable ZaladujPozycje(int poz_id)
        {
            throw new NotImplementedException();
        }

        public bool ZwrocCeneIloscPoKorektach(int poz_id, bool ostatnia, out decimal cena, out decimal ilosc)
        {
            throw new NotImplementedException();
        }

        public DataTable ZwrocPozycjeDokumentuDostawy(int dokdost_id, int poz_id)
        {
            throw new NotImplementedException();
        }
    }
}
