// Stand-in for the client of the product's data server (SelroTro.Zwrotnica), which can't be had
// here: its members work on one in-memory store (MagazynDanych).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SelroTro.Zwrotnica
{
    public class ZWDostawa
    {
        public bool AktualizujPzD(int dokdost_id, int kontr_id, DateTime data_transakcji, int nr_waluty, decimal kurs, decimal netto, decimal wartosc_vat, int sposob_platnosci, DateTime termin_platnosci, string uwagi, char drukowanie_uwag, string numer_fakt_dost, int id_tab_kursu, decimal wartosc_fakt_dost, int uzyt_id, int sposob_podsumowania, char czy_ksiega, bool stawka_vat_exp, string kontr_skrot, string numer, int filia_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow d = Dokument(dokdost_id, PzD);
                if (d == null)
                    return false;
                d["kontr_id"] = kontr_id; d["data_transakcji"] = data_transakcji; d["nr_waluty"] = nr_waluty; d["kurs"] = kurs;
                d["netto"] = netto; d["vat"] = wartosc_vat; d["sposob_platnosci"] = sposob_platnosci; d["termin_platnosci"] = termin_platnosci;
                d["uwagi"] = uwagi; d["drukowanie_uwag"] = drukowanie_uwag.ToString(); d["numer_fakt_dost"] = numer_fakt_dost;
                d["id_tab_kursu"] = id_tab_kursu; d["wartosc_fakt_dost"] = wartosc_fakt_dost; d["uzyt_id"] = uzyt_id;
                d["czy_ksiega"] = czy_ksiega.ToString(); d["stawka_vat_exp"] = stawka_vat_exp; d["filia_id"] = filia_id;
                return true;
            }
        }

        public bool AktualizujStawkiVatPozycji(int dokdost_id, bool stawka_vat_exp)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow d = Dokument(dokdost_id, PzD);
                // Export deliveries take the 0% rate, the others each article's own rate.
                DataRow zero = ZWSlowniki.StawkiVat.Rows.Cast<DataRow>().FirstOrDefault(r => (decimal)r["procent"] == 0m);
                if (d == null || (stawka_vat_exp && zero == null))
                    return false;
                d["stawka_vat_exp"] = stawka_vat_exp;
                foreach (DataRow p in Pozycje.Select("dokdost_id = " + dokdost_id))
                    p["stawka_vat_nr"] = stawka_vat_exp ? zero["nr"] : ZWArtykul.Artykuly.Select("Art_Id = " + p["art_id"])[0]["Nr_Stawki_Vat"];
                return true;
            }
        }

        public bool EdytujDokumentBrakow(int dokdost_id, int dokpz_id, int dokbraki_id, DateTime data, decimal kurs, int kontr_id, int uzyt_id, int nr_magazynu, string numer_fakt_dost, string numer, string uwagi)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow d = Dokument(dokdost_id, PzD);
                if (d == null)
                    return false;
                // The delivery's own shortage document, where it has one already.
                DataRow b = Dokument(dokbraki_id, Braki) ?? Dokument((int)d["dokbraki_id"], Braki) ?? Nowy(Braki, (int)d["kontr_id"], uzyt_id);
                b["data_wystawienia"] = data; b["kurs"] = kurs; b["kontr_id"] = kontr_id; b["nr_magazynu"] = nr_magazynu;
                b["numer_fakt_dost"] = numer_fakt_dost; b["uwagi"] = uwagi; b["dokpz_id"] = dokpz_id; b["powiazany_id"] = dokdost_id;
                d["dokbraki_id"] = b["dokdost_id"];
                return true;
            }
        }

        public bool EdytujDokumentZamianyTowarowej(int dokwzd_id, int dokzt_id, int uzyt_id, int filia_id, string uwagi, int kontr_docel_id, int kontr_zr_id, int nr_magazynu, int sposob_podsumowania, int waluta, bool aktualizacja_stanow, bool aktualizacja_cen_zak, char aktualizacja_zamowien, bool w_przygotowaniu, out int dokzt_id_nowy, out int dokpz_id)
        {
            lock (MagazynDanych.Blokada)
            {
                dokzt_id_nowy = dokpz_id = 0;
                DataRow zt = Dokument(dokzt_id, ZT);
                if (zt == null)
                    return false;
                zt["uzyt_id"] = uzyt_id; zt["filia_id"] = filia_id; zt["uwagi"] = uwagi; zt["kontr_id"] = kontr_docel_id;
                zt["kontr_zr_id"] = kontr_zr_id; zt["nr_magazynu"] = nr_magazynu; zt["nr_waluty"] = waluta;
                PrzyjmijZT(zt, dokzt_id, w_przygotowaniu, aktualizacja_stanow, aktualizacja_cen_zak);
                dokzt_id_nowy = dokzt_id;
                dokpz_id = (int)zt["dokpz_id"];
                return true;
            }
        }

        public int EdytujPozycjeDostawy(int poz_id, int poz_reg_id, decimal ilosc_z_dokumentu, decimal ilosc_w_dostawie, decimal cena_netto, decimal cena_netto_reg, int stawka_vat_nr, int uzyt_id, int dokdost_id, decimal cena_zbytu, string uwagi)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow p = Pozycja(poz_id);
                if (p == null)
                    return 0;
                p["ilosc"] = ilosc_z_dokumentu; p["ilosc_w_dostawie"] = ilosc_w_dostawie; p["cena_zakupu"] = cena_netto;
                p["stawka_vat_nr"] = stawka_vat_nr; p["uzyt_id"] = uzyt_id; p["cena_zbytu"] = cena_zbytu; p["uwagi"] = uwagi;
                DataRow r = Pozycja(poz_reg_id);
                if (r == null)
                    return 1;
                r["ilosc"] = ilosc_z_dokumentu; r["ilosc_w_dostawie"] = ilosc_w_dostawie; r["cena_zakupu"] = cena_netto_reg;
                r["stawka_vat_nr"] = stawka_vat_nr; r["uzyt_id"] = uzyt_id;
                return 2;
            }
        }

        public bool EdytujPozycjeZwrotu(int poz_id, decimal ilosc, int nr_magazynu, string numer, int uzyt_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow p = PozycjeZwrotu.Rows.Cast<DataRow>().FirstOrDefault(r => (int)r["poz_id"] == poz_id);
                if (p == null)
                    return false;
                p["ilosc"] = ilosc; p["nr_magazynu"] = nr_magazynu; p["numer"] = numer; p["uzyt_id"] = uzyt_id;
                return true;
            }
        }

        public bool EdytujWZdlaZwrotu(int dokwzd_id, int uzyt_id, string nazwa_komputera, int filia_id, bool drukuj_wzd, string uwagi, char drukowanie_uwag, bool drukuj_fizycznie_wz, bool wydanie_magazynowe)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow d = Dokument(dokwzd_id, WzD);
                if (d == null)
                    return false;
                d["uzyt_id"] = uzyt_id; d["filia_id"] = filia_id; d["uwagi"] = uwagi ?? string.Empty; d["drukowanie_uwag"] = drukowanie_uwag.ToString();
                if (drukuj_wzd)
                    d["wydrukow"] = (int)d["wydrukow"] + 1;
                return true;
            }
        }

        public DataTable PobierzDostawcowInternetowych()
        {
            lock (MagazynDanych.Blokada)
            {
                DataTable wynik = new DataTable();
                wynik.Columns.Add("kontr_id", typeof(int));
                foreach (DataRow d in ZWZamowienie.DostawcyOnline.Select("Dost_PobierzDok = 'T'"))
                    if (wynik.Select("kontr_id = " + d["AktNaz_aktyw_id"]).Length == 0)
                        wynik.Rows.Add(d["AktNaz_aktyw_id"]);
                return wynik;
            }
        }

        public int SkasujDokumentBraki_WZD(int dokwzd_id, int uzyt_id, bool braki, string uwagi)
        {
            lock (MagazynDanych.Blokada)
            {
                MagazynDanych.Usun(PozycjeZwrotu, r => (int)r["dokwzd_id"] == dokwzd_id);
                return MagazynDanych.Usun(Dokumenty, r => (int)r["dokdost_id"] == dokwzd_id && (string)r["rodzaj"] == WzD);
            }
        }

        public bool SkasujDokumentDostawy(int dokdost_id, bool skasuj_pz, bool skasuj_braki, int uzyt_id)
        {
            lock (MagazynDanych.Blokada)
            {
                MagazynDanych.Usun(Pozycje, r => (int)r["dokdost_id"] == dokdost_id);
                return MagazynDanych.Usun(Dokumenty, r => (int)r["dokdost_id"] == dokdost_id && (string)r["rodzaj"] == PzD) > 0;
            }
        }

        public bool UstawZnacznikSprawdzonejDostawy(int dokdost_id, int uzyt_id, string mag_pm, string dane_do_akt_pz)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow d = Dokument(dokdost_id, PzD);
                if (d == null)
                    return false;
                // The warehouse check has its own code; every other code is the shop's.
                d[mag_pm == ObiektyDanych.MessageCatalog.mx(-967958009) ? "sprawdzona_mag" : "sprawdzona_pm"] = uzyt_id + "|" + DateTime.Now.Ticks + "|" + mag_pm + "|" + dane_do_akt_pz;
                return true;
            }
        }

        public bool UsunDokumentZT(int dokzt_id, int dokwzd_id)
        {
            lock (MagazynDanych.Blokada)
            {
                MagazynDanych.Usun(Pozycje, r => (int)r["dokdost_id"] == dokzt_id);
                MagazynDanych.Usun(PozycjeZwrotu, r => (int)r["dokwzd_id"] == dokwzd_id);
                MagazynDanych.Usun(Dokumenty, r => (int)r["dokdost_id"] == dokwzd_id && (string)r["rodzaj"] == WzD);
                return MagazynDanych.Usun(Dokumenty, r => (int)r["dokdost_id"] == dokzt_id && (string)r["rodzaj"] == ZT) > 0;
            }
        }

        public bool UsunPozycjeDostawy(int poz_id, int poz_reg_id, bool usun, int uzyt_id)
        {
            lock (MagazynDanych.Blokada)
            {
                // A core removed alone leaves its item without a pair.
                if (usun)
                    foreach (DataRow p in Pozycje.Select("regen_id = " + poz_id))
                        p["regen_id"] = 0;
                return MagazynDanych.Usun(Pozycje, r => (int)r["poz_id"] == poz_id || (poz_reg_id != 0 && (int)r["poz_id"] == poz_reg_id)) > 0;
            }
        }

        public bool UsunPozycjeZwrotu(int poz_id, int art_id, int poz_zr_id, decimal ilosc, int nr_magazynu, int nrmag, int uzyt_id)
        {
            lock (MagazynDanych.Blokada)
            {
                // An item goes with its core.
                DataRow p = PozycjeZwrotu.Rows.Cast<DataRow>().FirstOrDefault(r => (int)r["poz_id"] == poz_id);
                return p != null && MagazynDanych.Usun(PozycjeZwrotu, r => (int)r["poz_id"] == poz_id || (int)r["poz_id"] == (int)p["regen_id"]) > 0;
            }
        }

        public bool UsunZnacznikSprawdzonejDostawy(int dokdost_id, string mag_pm)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow d = Dokument(dokdost_id, PzD);
                if (d == null)
                    return false;
                d[mag_pm == ObiektyDanych.MessageCatalog.mx(-967958009) ? "sprawdzona_mag" : "sprawdzona_pm"] = string.Empty;
                return true;
            }
        }

        public string UtworzCzesciowePZ(int[] wybrane_pozycje, int dokdost_id, int uzyt_id, bool aktualizacja_cen_zak, char aktualizacja_zamowien, string uwagi, char drukowanie_uwag, int nr_magazynu, bool zakoncz_pz, char czy_ksiega, ref int dokpz_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow d = Dokument(dokdost_id, PzD);
                if (d == null)
                    return string.Empty;
                DataRow pz = Dokument(dokpz_id, PZ) ?? Nowy(PZ, (int)d["kontr_id"], uzyt_id);
                pz["uwagi"] = uwagi; pz["drukowanie_uwag"] = drukowanie_uwag.ToString(); pz["nr_magazynu"] = nr_magazynu;
                pz["czy_ksiega"] = czy_ksiega.ToString(); pz["powiazany_id"] = dokdost_id;
                dokpz_id = (int)pz["dokdost_id"];
                d["dokpz_id"] = dokpz_id;
                foreach (DataRow p in Pozycje.Select("dokdost_id = " + dokdost_id))
                    if (Array.IndexOf(wybrane_pozycje, (int)p["poz_id"]) >= 0 && (string)p["numer_pz"] == string.Empty)
                        Przyjmij(p, (string)pz["numer"], nr_magazynu, aktualizacja_cen_zak);
                bool calosc = zakoncz_pz || Pozycje.Select("dokdost_id = " + dokdost_id + " AND numer_pz = ''").Length == 0;
                d["status"] = calosc ? "C" : "W";
                return calosc ? ObiektyDanych.MessageCatalog.mx(-967955317) : string.Empty;
            }
        }

        public int UtworzNowePzD(string[] pozycje, int kontr_id, DateTime data_transakcji, int nr_waluty, decimal kurs, int sposob_platnosci, DateTime termin_platnosci, string uwagi, char drukowanie_uwag, int uzyt_id, char internetowa, string numer_fakt_dost, int id_tab_kursu, decimal wartosc_fakt_dost, char czy_ksiega, bool stawka_vat_exp, bool komis, ref string numer)
        {
            lock (MagazynDanych.Blokada)
            {
                if (ZWKontrahent.Kontrahent(kontr_id) == null)
                    return 0;
                DataRow d = Nowy(PzD, kontr_id, uzyt_id);
                d["data_transakcji"] = data_transakcji; d["nr_waluty"] = nr_waluty; d["kurs"] = kurs; d["sposob_platnosci"] = sposob_platnosci;
                d["termin_platnosci"] = termin_platnosci; d["uwagi"] = uwagi; d["drukowanie_uwag"] = drukowanie_uwag.ToString();
                d["internetowa"] = internetowa.ToString(); d["numer_fakt_dost"] = numer_fakt_dost; d["id_tab_kursu"] = id_tab_kursu;
                d["wartosc_fakt_dost"] = wartosc_fakt_dost; d["czy_ksiega"] = czy_ksiega.ToString(); d["stawka_vat_exp"] = stawka_vat_exp; d["komis"] = komis;
                numer = (string)d["numer"];
                int id = (int)d["dokdost_id"];
                // Invoice lines come as "##net#VAT#rate no.#quantity#quantity#prefix#index#line id#core line id#0"; a
                // line names its core by the core's line id.
                Dictionary<string, int> linie = new Dictionary<string, int>();
                Dictionary<int, string> rdzenie = new Dictionary<int, string>();
                foreach (string[] p in pozycje.Select(x => x.Split('#')))
                {
                    DataRow a = ZWArtykul.Artykuly.Select("Prefiks_Indeks = '" + (p[7] + p[8]).Replace("'", "''") + "'").FirstOrDefault();
                    int poz_id = a == null ? 0 : UtworzPozycjeDostawy((int)a["Art_Id"], ZWArtykul.Liczba(p[5]), ZWArtykul.Liczba(p[6]), ZWArtykul.Liczba(p[2]), int.Parse(p[4]), uzyt_id, id, 0, 0m);
                    if (poz_id == 0)
                    {
                        SkasujDokumentDostawy(id, false, false, uzyt_id);
                        return 0;
                    }
                    linie[p[9]] = poz_id;
                    rdzenie[poz_id] = p[10];
                }
                foreach (KeyValuePair<int, string> r in rdzenie)
                    if (linie.ContainsKey(r.Value))
                        Pozycja(r.Key)["regen_id"] = linie[r.Value];
                return id;
            }
        }

        public int UtworzPozycjeDostawy(int art_id, decimal ilosc_z_dokumentu, decimal ilosc_w_dostawie, decimal cena_netto, int stawka_vat_nr, int uzyt_id, int dokdost_id, int nr_magazynu, decimal cena_zbytu)
        {
            lock (MagazynDanych.Blokada)
            {
                if (ZWArtykul.Artykuly.Select("Art_Id = " + art_id).Length == 0)
                    return 0;
                int poz_id = MagazynDanych.NastepnyId(Pozycje.TableName);
                Pozycje.Rows.Add(poz_id, dokdost_id, art_id, ilosc_z_dokumentu, ilosc_w_dostawie, cena_netto, stawka_vat_nr, uzyt_id, nr_magazynu, cena_zbytu, 0, string.Empty, string.Empty);
                return poz_id;
            }
        }

        public int[] UtworzPozycjeDostawyZRegeneracja(int art_id, int art_reg_id, decimal ilosc_z_dokumentu, decimal ilosc_w_dostawie, decimal cena_netto, decimal cena_netto_reg, int stawka_vat_nr, int uzyt_id, int dokdost_id, int nr_magazynu, decimal cena_zbytu)
        {
            lock (MagazynDanych.Blokada)
            {
                int poz_id = UtworzPozycjeDostawy(art_id, ilosc_z_dokumentu, ilosc_w_dostawie, cena_netto, stawka_vat_nr, uzyt_id, dokdost_id, nr_magazynu, cena_zbytu);
                int reg_id = poz_id == 0 ? 0 : UtworzPozycjeDostawy(art_reg_id, ilosc_z_dokumentu, ilosc_w_dostawie, cena_netto_reg, stawka_vat_nr, uzyt_id, dokdost_id, nr_magazynu, 0m);
                if (reg_id == 0)
                {
                    MagazynDanych.Usun(Pozycje, r => (int)r["poz_id"] == poz_id);
                    return new[] { 0, 0 };
                }
                Pozycja(poz_id)["regen_id"] = reg_id;
                return new[] { poz_id, reg_id };
            }
        }

        public int UtworzPozycjeZwrotu(int art_id, int poz_zr_id, DateTime data_dostawy, decimal ilosc, decimal cena_netto, int stawka_vat_nr, int uzyt_id, int nr_magazynu, int dokwzd_id, string tryb, int kontr_id, int dokzt_id)
        {
            lock (MagazynDanych.Blokada)
            {
                if (ZWArtykul.Artykuly.Select("Art_Id = " + art_id).Length == 0)
                    return 0;
                int poz_id = MagazynDanych.NastepnyId(PozycjeZwrotu.TableName);
                PozycjeZwrotu.Rows.Add(poz_id, dokwzd_id, art_id, poz_zr_id, data_dostawy, ilosc, cena_netto, stawka_vat_nr, uzyt_id, nr_magazynu, tryb, kontr_id, dokzt_id, 0, string.Empty);
                return poz_id;
            }
        }

        public int[] UtworzPozycjeZwrotuZRegeneracja(int art_id, int art_reg_id, int poz_zr_id, int poz_reg_zr_id, DateTime data_dostawy, decimal ilosc, decimal cena_netto, decimal cena_netto_reg, int stawka_vat_nr, int uzyt_id, int nr_magazynu, int dokwzd_id, string tryb, int kontr_id, int dokzt_id)
        {
            lock (MagazynDanych.Blokada)
            {
                int poz_id = UtworzPozycjeZwrotu(art_id, poz_zr_id, data_dostawy, ilosc, cena_netto, stawka_vat_nr, uzyt_id, nr_magazynu, dokwzd_id, tryb, kontr_id, dokzt_id);
                int reg_id = poz_id == 0 ? 0 : UtworzPozycjeZwrotu(art_reg_id, poz_reg_zr_id, data_dostawy, ilosc, cena_netto_reg, stawka_vat_nr, uzyt_id, nr_magazynu, dokwzd_id, tryb, kontr_id, dokzt_id);
                if (reg_id == 0)
                {
                    MagazynDanych.Usun(PozycjeZwrotu, r => (int)r["poz_id"] == poz_id);
                    return new[] { 0, 0 };
                }
                PozycjeZwrotu.Select("poz_id = " + poz_id)[0]["regen_id"] = reg_id;
                return new[] { poz_id, reg_id };
            }
        }

        public string WydrukujUtworzWZdlaZwrotu(int dokwzd_id, int uzyt_id, string nazwa_komputera, int filia_id, bool drukuj_wzd, string uwagi, int kontr_id, char drukowanie_uwag, int nr_magazynu, bool drukuj_fizycznie_wz, bool wydanie_magazynowe, out int dokwzd_id_nowy)
        {
            lock (MagazynDanych.Blokada)
            {
                dokwzd_id_nowy = dokwzd_id;
                DataRow d = Dokument(dokwzd_id, WzD);
                if (d == null)
                    return string.Empty;
                d["uzyt_id"] = uzyt_id; d["filia_id"] = filia_id; d["uwagi"] = uwagi ?? string.Empty; d["kontr_id"] = kontr_id;
                d["drukowanie_uwag"] = drukowanie_uwag.ToString(); d["nr_magazynu"] = nr_magazynu; d["status"] = "W";
                // The WZ issues the returned goods from stock.
                foreach (DataRow p in PozycjeZwrotu.Select("dokwzd_id = " + dokwzd_id))
                    Stan((int)p["art_id"], (int)p["nr_magazynu"])["stan_calkowity"] = (decimal)Stan((int)p["art_id"], (int)p["nr_magazynu"])["stan_calkowity"] - (decimal)p["ilosc"];
                if (drukuj_wzd)
                    d["wydrukow"] = (int)d["wydrukow"] + 1;
                return (string)d["numer"];
            }
        }

        /// <summary>
        /// The delivery's shortage document (kind Braki) as a warehouse document header; no row when
        /// it has none.
        /// </summary>
        public DataTable ZaladujBrakiWDostwaie(int dokdost_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataTable wynik = ZWDokument.DokumentyMag.Clone();
                DataRow d = Dokument(dokdost_id, PzD);
                DataRow b = d == null ? null : Dokument((int)d["dokbraki_id"], Braki);
                if (b == null)
                    return wynik;
                DataRow m = wynik.NewRow();
                m[ObiektyDanych.Tlumaczenie.zwDOCZID] = b["dokdost_id"]; m["dok_rodz"] = ((char)Ogolne.Consts.DocumentType.Braki).ToString();
                m["dok_stan"] = b["status"]; m["dok_nr"] = b["numer"]; m["dok_stanWydrukow"] = b["wydrukow"].ToString(); m["dok_uwagi"] = b["uwagi"];
                m["dok_drukujUwagi"] = b["drukowanie_uwag"]; m["dok_uzyt_id"] = b["uzyt_id"]; m["dok_kontrah"] = b["kontr_id"];
                m["dok_kontr_skrot"] = ZWKontrahent.Kontrahent((int)b["kontr_id"])?["SKROT"] ?? string.Empty; m["dok_N"] = b["netto"]; m["dok_V"] = b["vat"];
                m["dok_waluta_nr"] = b["nr_waluty"]; m["dok_dataWyst"] = m["dok_dataWpr"] = m["dok_dataZmiany"] = b["data_wystawienia"];
                m["dok_filia"] = b["filia_id"]; m["dok_nr_dok_pow"] = d["numer"]; m["dok_id_tab_kurs"] = b["id_tab_kursu"]; m["dok_kurs"] = b["kurs"];
                m["Netto_PLN"] = (decimal)b["netto"] * (decimal)b["kurs"]; m["VAT_PLN"] = b["vat"];
                m[ObiektyDanych.Tlumaczenie.zwNR_MAGAZ] = b["nr_magazynu"]; m[ObiektyDanych.Tlumaczenie.zwZNACZNIK] = 0;
                wynik.Rows.Add(m);
                return wynik;
            }
        }

        public bool ZapiszDokumentZamianyTowarowej(int dokwzd_id, int dokzt_id, int uzyt_id, int filia_id, string uwagi, int kontr_zr_id, int kontr_docel_id, int nr_magazynu, int sposob_podsumowania, int waluta, bool aktualizacja_stanow, bool aktualizacja_cen_zak, bool aktualizacja_cen_baz, char aktualizacja_zamowien, bool w_przygotowaniu, out int dokzt_id_nowy, out int dokwzd_id_nowy, out int dokpz_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow zt = Nowy(ZT, kontr_docel_id, uzyt_id);
                DataRow wzd = Dokument(dokwzd_id, WzD) ?? Nowy(WzD, kontr_zr_id, uzyt_id);
                zt["filia_id"] = wzd["filia_id"] = filia_id; zt["uwagi"] = uwagi; zt["kontr_zr_id"] = kontr_zr_id;
                zt["nr_magazynu"] = wzd["nr_magazynu"] = nr_magazynu; zt["nr_waluty"] = waluta; zt["dokwzd_id"] = wzd["dokdost_id"];
                dokzt_id_nowy = (int)zt["dokdost_id"];
                dokwzd_id_nowy = (int)wzd["dokdost_id"];
                // Items added before the first save wait under the document id given then (0).
                foreach (DataRow p in Pozycje.Select("dokdost_id = " + dokzt_id + " AND uzyt_id = " + uzyt_id))
                    p["dokdost_id"] = dokzt_id_nowy;
                PrzyjmijZT(zt, dokzt_id_nowy, w_przygotowaniu, aktualizacja_stanow, aktualizacja_cen_zak);
                dokpz_id = (int)zt["dokpz_id"];
                return true;
            }
        }

        /// <summary>
        /// Issues the draft return to the supplier (a sales-module document) as WystawDokumentSp
        /// does, at its own rate; a print request when printed. 0 for an unknown or issued one.
        /// </summary>
        public int ZapiszDokumentZwrotu(int dok_id, int uzyt_id, string nazwa_komputera, int sposob_podsumowania, bool wydrukuj)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow d = ZWSprzedaz.DokumentSp(dok_id);
                if (d == null || !(bool)d["przygotowanie"])
                    return 0;
                d["dok_uzyt_id"] = uzyt_id;
                ZWPozycje.PrzeliczDokument(dok_id);
                ZWSprzedaz.Wystaw(d, DateTime.Now);
                if (wydrukuj)
                    ZWDokument.ZapiszWydruk(dok_id, (string)d["dok_rodz"], uzyt_id, nazwa_komputera, string.Empty, string.Empty);
                return dok_id;
            }
        }

        public void ZapiszNoweWzDZwrot(int kontr_id, decimal netto, decimal wartosc_vat, string uwagi, char drukowanie_uwag, decimal kurs, int nr_waluty, int id_tab_kursu, int uzyt_id, int filia_id, int nr_magazynu, string nr_dok_powiazanego, int sposob_podsumowania, string numer, out int dokwzd_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow d = Nowy(WzD, kontr_id, uzyt_id);
                // A new WzD comes before its remarks and linked number are set (null).
                d["netto"] = netto; d["vat"] = wartosc_vat; d["uwagi"] = uwagi ?? string.Empty; d["drukowanie_uwag"] = drukowanie_uwag.ToString();
                d["kurs"] = kurs; d["nr_waluty"] = nr_waluty; d["id_tab_kursu"] = id_tab_kursu; d["filia_id"] = filia_id;
                d["nr_magazynu"] = nr_magazynu; d["numer_fakt_dost"] = nr_dok_powiazanego ?? string.Empty;
                dokwzd_id = (int)d["dokdost_id"];
            }
        }

        public bool ZmienMagazynNaNowymPustymWzD(int dokwzd_id, int nr_magazynu)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow d = Dokument(dokwzd_id, WzD);
                if (d == null || PozycjeZwrotu.Select("dokwzd_id = " + dokwzd_id).Length > 0)
                    return false;
                d["nr_magazynu"] = nr_magazynu;
                return true;
            }
        }

        private const string PzD = "PzD", PZ = "PZ", Braki = "BR", WzD = "WzD", ZT = "ZT";

        /// <summary>
        /// Purchase documents of every kind (rodzaj: PzD delivery, PZ goods receipt, BR shortage,
        /// WzD supplier return, ZT goods exchange); the number runs per kind.
        /// </summary>
        internal static DataTable Dokumenty
        {
            get
            {
                return MagazynDanych.Tabela("dokumenty_dostawy", "dokdost_id:int", "rodzaj", "numer", "kontr_id:int", "kontr_zr_id:int", "data_wystawienia:DateTime",
                    "data_transakcji:DateTime", "nr_waluty:int", "kurs:decimal", "id_tab_kursu:int", "sposob_platnosci:int", "termin_platnosci:DateTime",
                    "uwagi", "drukowanie_uwag", "internetowa", "numer_fakt_dost", "wartosc_fakt_dost:decimal", "czy_ksiega", "stawka_vat_exp:bool",
                    "komis:bool", "netto:decimal", "vat:decimal", "filia_id:int", "nr_magazynu:int", "uzyt_id:int", "status", "dokpz_id:int",
                    "dokbraki_id:int", "dokwzd_id:int", "powiazany_id:int", "sprawdzona_mag", "sprawdzona_pm", "wydrukow:int");
            }
        }

        /// <summary>
        /// Items of deliveries and goods exchanges; regen_id is the item's regenerated-core pair.
        /// </summary>
        internal static DataTable Pozycje
        {
            get
            {
                return MagazynDanych.Tabela("pozycje_dostawy", "poz_id:int", "dokdost_id:int", "art_id:int", "ilosc:decimal", "ilosc_w_dostawie:decimal",
                    "cena_zakupu:decimal", "stawka_vat_nr:int", "uzyt_id:int", "nr_magazynu:int", "cena_zbytu:decimal", "regen_id:int", "numer_pz", "uwagi");
            }
        }

        internal static DataTable PozycjeZwrotu
        {
            get
            {
                return MagazynDanych.Tabela("pozycje_zwrotu", "poz_id:int", "dokwzd_id:int", "art_id:int", "poz_zr_id:int", "data_dostawy:DateTime",
                    "ilosc:decimal", "cena_netto:decimal", "stawka_vat_nr:int", "uzyt_id:int", "nr_magazynu:int", "tryb", "kontr_id:int", "dokzt_id:int",
                    "regen_id:int", "numer");
            }
        }

        private static DataRow Dokument(int id, string rodzaj)
        {
            return Dokumenty.Rows.Cast<DataRow>().FirstOrDefault(r => (int)r["dokdost_id"] == id && (string)r["rodzaj"] == rodzaj);
        }

        /// <summary>
        /// A new stored document of the kind, numbered, with zero totals.
        /// </summary>
        private static DataRow Nowy(string rodzaj, int kontr_id, int uzyt_id)
        {
            DataRow d = Dokumenty.NewRow();
            foreach (DataColumn k in Dokumenty.Columns)
                d[k] = k.DataType == typeof(string) ? string.Empty : k.DataType == typeof(DateTime) ? DateTime.Now : Convert.ChangeType(0, k.DataType);
            // One id run with the sales documents: the exports ask for a document's items and
            // payments by its id alone.
            d["dokdost_id"] = MagazynDanych.NastepnyId(ZWSprzedaz.DokumentySp.TableName);
            d["rodzaj"] = rodzaj;
            d["numer"] = rodzaj + "/" + MagazynDanych.NastepnyId(Dokumenty.TableName + "_" + rodzaj);
            d["kontr_id"] = kontr_id;
            d["uzyt_id"] = uzyt_id;
            Dokumenty.Rows.Add(d);
            return d;
        }

        private static DataRow Pozycja(int poz_id)
        {
            return Pozycje.Rows.Cast<DataRow>().FirstOrDefault(r => (int)r["poz_id"] == poz_id);
        }

        private static DataRow Stan(int art_id, int nr_magazynu)
        {
            ZWMagazyn.RekordStanu(art_id, nr_magazynu);
            return ZWMagazyn.Stany.Select("art_id = " + art_id + " AND nr_magazynu = " + nr_magazynu)[0];
        }

        /// <summary>
        /// Receives the item on the goods receipt: its delivered quantity goes into stock, its price
        /// becomes the last purchase price when asked.
        /// </summary>
        private static void Przyjmij(DataRow p, string numer_pz, int nr_magazynu, bool aktualizacja_cen_zak)
        {
            DataRow s = Stan((int)p["art_id"], nr_magazynu);
            s["stan_calkowity"] = (decimal)s["stan_calkowity"] + (decimal)p["ilosc_w_dostawie"];
            if (aktualizacja_cen_zak)
                s["cena_zakupu_ostatnia"] = p["cena_zakupu"];
            p["numer_pz"] = numer_pz;
        }

        /// <summary>
        /// A finished goods exchange gets its PZ, which receives the items not yet received.
        /// </summary>
        private static void PrzyjmijZT(DataRow zt, int dokzt_id, bool w_przygotowaniu, bool aktualizacja_stanow, bool aktualizacja_cen_zak)
        {
            if (w_przygotowaniu)
                return;
            DataRow pz = Dokument((int)zt["dokpz_id"], PZ) ?? Nowy(PZ, (int)zt["kontr_id"], (int)zt["uzyt_id"]);
            pz["powiazany_id"] = dokzt_id;
            zt["dokpz_id"] = pz["dokdost_id"];
            foreach (DataRow p in Pozycje.Select("dokdost_id = " + dokzt_id + " AND numer_pz = ''"))
            {
                if (aktualizacja_stanow)
                    Przyjmij(p, (string)pz["numer"], (int)zt["nr_magazynu"], aktualizacja_cen_zak);
                else
                    p["numer_pz"] = pz["numer"];
            }
        }
    }
}
