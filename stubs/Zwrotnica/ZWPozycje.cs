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

        /// <summary>
        /// Items of the delivery (poz_id 0: all of them) with their article and its stock in the
        /// item's warehouse, in the columns CLPozycjaDostawy(DataRow) reads.
        /// </summary>
        public DataTable ZwrocPozycjeDokumentuDostawy(int dokdost_id, int poz_id)
        {
            lock (MagazynDanych.Blokada)
            {
                Func<object, object> Zero = w => w == DBNull.Value ? 0 : w;
                DataTable wynik = new DataTable();
                foreach (string k in ("PozID ArtID PrefiksKatalog IndksProdu NazwaPrys StawkaVATNr Rodzaj ZastArtKodId VersD2ID BazCena BazCeRo ArtMagId Alternatywny " +
                    "IlosWTran SaldoZak SaldoRez Zapotrze ZapKZam CenaRoczn Srednia WybraFRoz Polka Ilosc IloscWDostawie IloscNaStanie CenaZakupu RegenID CenaZbytu numerPZ").Split(' '))
                    wynik.Columns.Add(k, typeof(object));
                foreach (DataRow p in ZWDostawa.Pozycje.Select("dokdost_id = " + dokdost_id + (poz_id == 0 ? string.Empty : " AND poz_id = " + poz_id), "poz_id"))
                {
                    DataRow a = ZWArtykul.Artykuly.Select("Art_Id = " + p["art_id"])[0];
                    ZWMagazyn.RekordStanu((int)p["art_id"], (int)p["nr_magazynu"]);
                    DataRow s = ZWMagazyn.Stany.Select("art_id = " + p["art_id"] + " AND nr_magazynu = " + p["nr_magazynu"])[0];
                    // CLDaneMagazynowe(mag_id, nr, fifo, last, average, stock, reserved, WZ, min, max, location) in the reader's order.
                    wynik.Rows.Add(p["poz_id"], p["art_id"], a["Prefiks"], a["Indeks"], a["Nazwa"], p["stawka_vat_nr"], a["Rodzaj"], DBNull.Value, Zero(a["Waluta_Zbytu"]),
                        Zero(a["Podstawowa_Cena_Zbytu"]), Zero(a["Cena_Bazowa"]), s["mag_id"], s["nr_magazynu"], s["cena_zakupu_fifo"], s["cena_zakupu_ostatnia"],
                        s["cena_zakupu_srednia"], s["stan_calkowity"], s["stan_rezerwacji"], s["stan_wz"], s["stan_min"], s["stan_max"], s["lokalizacja"],
                        p["ilosc"], p["ilosc_w_dostawie"], s["stan_calkowity"], p["cena_zakupu"], (int)p["regen_id"] == 0 ? (object)DBNull.Value : p["regen_id"],
                        p["cena_zbytu"], p["numer_pz"]);
                }
                return wynik;
            }
        }
    }
}
