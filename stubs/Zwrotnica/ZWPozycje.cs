// Stand-in for the client of the product's data server (SelroTro.Zwrotnica), which can't be had
// here: its members work on one in-memory store (MagazynDanych).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SelroTro.ObiektyDanych;

namespace SelroTro.Zwrotnica
{
    public class ZWPozycje
    {
        /// <summary>
        /// Whether a correction line points at the item.
        /// </summary>
        public bool CzyJestKorekta(int poz_id)
        {
            lock (MagazynDanych.Blokada)
                return PozycjeSp.Rows.Cast<DataRow>().Any(r => Int(r, "POZ_KORYG_ID") == poz_id);
        }

        /// <summary>
        /// Removes the correction line of the item (the line itself, or the one on a draft
        /// correction that points at it); the correction's totals are worked out again.
        /// </summary>
        public bool UsunPozycjeKorekty(int doksp_id, int poz_id, int reg_id, int uzyt_id)
        {
            lock (MagazynDanych.Blokada)
            {
                List<DataRow> wiersze = PozycjeSp.Rows.Cast<DataRow>().Where(r => Int(r, "POZ_KORYG_ID") > 0
                    && (Int(r, "POZid") == poz_id && Int(r, "DOKSP_ID") == doksp_id || Int(r, "POZ_KORYG_ID") == poz_id && ZWSprzedaz.Przygotowanie(Int(r, "DOKSP_ID")))).ToList();
                foreach (DataRow wiersz in wiersze)
                {
                    int dokument = Int(wiersz, "DOKSP_ID");
                    PozycjeSp.Rows.Remove(wiersz);
                    PrzeliczDokument(dokument);
                }
                return wiersze.Count > 0;
            }
        }

        /// <summary>
        /// Adds to the draft correction a line for the item, with its quantity and price before
        /// and after; gives the new line's id, or "" when the correction or the item is unknown.
        /// </summary>
        public string UtworzPozycjeKorekty(int doksp_id_korekty, int doksp_id, int poz_id, decimal ilosc_po, decimal cena_po, decimal do_zwrotu, int uzyt_id, decimal cena_przed, decimal ilosc_przed, bool przelicz_kurs)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow pozycja = Pozycja(poz_id);
                if (pozycja == null || Int(pozycja, "DOKSP_ID") != doksp_id || !ZWSprzedaz.Przygotowanie(doksp_id_korekty))
                    return string.Empty;
                DataRow k = PozycjeSp.Rows.Add(pozycja.ItemArray);
                k["POZid"] = MagazynDanych.NastepnyId(PozycjeSp.TableName);
                k["DOKSP_ID"] = doksp_id_korekty;
                k["POZ_KORYG_ID"] = poz_id;
                k["POZ_ILOSC"] = ilosc_po;
                k["POZ_CENA"] = cena_po;
                k["docmag_pozwal_odm"] = ilosc_przed;
                k["docmag_wart_poz_pierw"] = cena_przed;
                k["POZ_ILOSC_W_DOSTAWIE"] = do_zwrotu;
                k["POZ_UZYT_ID"] = uzyt_id;
                k["POZ_DATA_MODYFIKACJI"] = DateTime.Now;
                PrzeliczDokument(doksp_id_korekty);
                return k["POZid"].ToString();
            }
        }

        /// <summary>
        /// The item, with its document's number as it stands.
        /// </summary>
        public DataTable ZaladujPozycje(int poz_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataTable wynik = MagazynDanych.Wybierz(PozycjeSp, r => Int(r, "POZid") == poz_id);
                foreach (DataRow p in wynik.Rows)
                    p[MessageCatalog.mx(-967943013)] = ZWSprzedaz.DokumentSp(Int(p, "DOKSP_ID"))?["dok_nr"] ?? DBNull.Value;
                return wynik;
            }
        }

        /// <summary>
        /// Price and quantity after the corrections of the item: those of its last correction line
        /// (ostatnia: any; else only on issued corrections); false when there is none.
        /// </summary>
        public bool ZwrocCeneIloscPoKorektach(int poz_id, bool ostatnia, out decimal cena, out decimal ilosc)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow k = PozycjeSp.Rows.Cast<DataRow>().Where(r => Int(r, "POZ_KORYG_ID") == poz_id && (ostatnia || !ZWSprzedaz.Przygotowanie(Int(r, "DOKSP_ID"))))
                    .OrderBy(r => Int(r, "POZid")).LastOrDefault();
                cena = k == null ? 0m : (decimal)k["POZ_CENA"];
                ilosc = k == null ? 0m : (decimal)k["POZ_ILOSC"];
                return k != null;
            }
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
                        p["ilosc"], p["ilosc_w_dostawie"], s["stan_calkowity"], p["cena_zakupu"], (int)p["regen_id"] == 0 ? DBNull.Value : p["regen_id"],
                        p["cena_zbytu"], p["numer_pz"]);
                }
                return wynik;
            }
        }

        /// <summary>
        /// Sales items (no caller in these parts writes them: DodajPozycjeSp puts them in), with
        /// every column CLPozycja reads. A correction line points at the corrected item through
        /// POZ_KORYG_ID and keeps the quantity and price before in docmag_pozwal_odm and
        /// docmag_wart_poz_pierw.
        /// </summary>
        internal static DataTable PozycjeSp
        {
            get
            {
                return MagazynDanych.Tabela("pozycje_sp", "POZid:int", "DOKSP_ID:int", "POZ_CENA:decimal", "POZ_ILOSC:decimal", "POZ_ZMIENIONA_NAZWA",
                    "POZ_SZTYWNA_CENA", "STend_ART_ID:int", "POZ_DOCELOWO", "DOKMAG_ID:int", "POZ_KORYG_ID:int", "POZ_NR_STAWKI_VAT:int",
                    "POZ_RABAT_PROCENTOWY:decimal", "POZ_ILOSC_NA_STANIE:decimal", "POZ_DATA_ZMIANY_STANU:DateTime", "POZ_ID_ZASTEPOWANEGO:int",
                    "POZ_STATUS_POTWIERDZONY", "POZ_DATA_POTWIERDZENIA:DateTime", "POZ_ZMIENIL_POTW", "POZ_POTWIERDZIL_ID:int", "POZ_UZYT_ID:int",
                    "POZ_DATA_MODYFIKACJI:DateTime", "POZ_STATUS", "POZ_ZRODLO", "POZ_ILOSC_W_DOSTAWIE:decimal", "POZ_ID_POWIAZANEJ:int", "POZ_WAZNA",
                    "POZ_IP_POTWIERDZAJACEGO", "POZ_NR_MAGAZYNU:int", "POZ_ZNACZNIK:int", "POZ_NIEZWRACALNY", "docmag_pozwal_odm:decimal",
                    "docmag_wart_poz_pierw:decimal", "STConst_KONTR_ID", "PREFIKS", "INDEKS", "NAZWA_ARTYKULU", "ART_RODZAJ", MessageCatalog.mx(-967943013),
                    "POZ_WART_VAT:decimal", "DOKMAG_DOST_ID:int", MessageCatalog.mx(-967943235) + ":int", "POZ_SREDNIA_CENA_ZAKUPU:decimal", "POZ_STATUS_W_SP",
                    "DOKMAG_UWAGI", "WK_Pracownik", "DOKMAG_TARIFF_COD", "DOKMAG_PRODUCTION_COUNTRY", "dokmag_kontr_przekier", "docmag_cena_art_kupna:decimal",
                    MessageCatalog.mx(-967964221) + ":int", "STend_CENA_2:decimal", "STend_NR_WALUTY:int", "NrOrg", "PozPzId:int");
            }
        }

        /// <summary>
        /// Fill-in for the tests: a sales item of the document (the article's own fields given),
        /// after which the document's totals are worked out again. Gives the item's id.
        /// </summary>
        internal static int DodajPozycjeSp(int doksp_id, int art_id, string prefiks, string indeks, string nazwa, decimal ilosc, decimal cena,
            int nr_stawki_vat, int nr_jm, decimal cena_zakupu)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow p = PozycjeSp.NewRow();
                p["POZid"] = MagazynDanych.NastepnyId(PozycjeSp.TableName);
                p["DOKSP_ID"] = doksp_id;
                p["STend_ART_ID"] = art_id;
                p["PREFIKS"] = prefiks;
                p["INDEKS"] = indeks;
                p["NAZWA_ARTYKULU"] = nazwa;
                p["POZ_ILOSC"] = ilosc;
                p["POZ_CENA"] = cena;
                p["docmag_pozwal_odm"] = p["docmag_wart_poz_pierw"] = 0m;
                p["POZ_NR_STAWKI_VAT"] = nr_stawki_vat;
                p[MessageCatalog.mx(-967964221)] = nr_jm;
                p["docmag_cena_art_kupna"] = cena_zakupu;
                p["POZ_DATA_MODYFIKACJI"] = DateTime.Now;
                p["POZ_NIEZWRACALNY"] = "N";
                PozycjeSp.Rows.Add(p);
                PrzeliczDokument(doksp_id);
                return (int)p["POZid"];
            }
        }

        /// <summary>
        /// Works out the document's totals from its items: net in the document's currency (a
        /// correction line counts its value after less its value before), VAT in the default
        /// currency at the document's rate.
        /// </summary>
        internal static void PrzeliczDokument(int doksp_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow d = ZWSprzedaz.DokumentSp(doksp_id);
                if (d == null)
                    return;
                decimal kurs = (decimal)d["dok_kurs"], netto = 0m, vat = 0m;
                foreach (DataRow p in PozycjeSp.Rows.Cast<DataRow>().Where(r => Int(r, "DOKSP_ID") == doksp_id))
                {
                    decimal n = Math.Round((decimal)p["POZ_ILOSC"] * (decimal)p["POZ_CENA"], 2);
                    if (Int(p, "POZ_KORYG_ID") > 0)
                        n -= Math.Round((decimal)p["docmag_pozwal_odm"] * (decimal)p["docmag_wart_poz_pierw"], 2);
                    DataRow stawka = ZWSlowniki.StawkiVat.Rows.Cast<DataRow>().FirstOrDefault(s => (int)s["nr"] == Int(p, "POZ_NR_STAWKI_VAT"));
                    p["POZ_WART_VAT"] = Math.Round(n * kurs * (stawka == null ? 0m : (decimal)stawka["procent"]) / 100m, 2);
                    netto += n;
                    vat += (decimal)p["POZ_WART_VAT"];
                }
                d["dok_N"] = netto;
                d["dok_V"] = d["VAT_PLN"] = vat;
                d["Netto_PLN"] = Math.Round(netto * kurs, 2);
            }
        }

        internal static DataRow Pozycja(int poz_id)
        {
            return PozycjeSp.Rows.Cast<DataRow>().FirstOrDefault(r => Int(r, "POZid") == poz_id);
        }

        internal static int Int(DataRow r, string kolumna)
        {
            return r.IsNull(kolumna) ? 0 : (int)r[kolumna];
        }
    }
}
