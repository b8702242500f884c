// Stand-in for the client of the product's data server (SelroTro.Zwrotnica), which can't be had
// here: its members work on one in-memory store (MagazynDanych).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SelroTro.Zwrotnica
{
    public class ZWSprzedaz
    {
        /// <summary>
        /// Cancels an issued, not yet cancelled document: an issued storno document of the same
        /// kind with the items' quantities negated, tied to it; gives the storno's id, or null.
        /// </summary>
        public int[] AnulujDokumentSp(int dok_id, string numer, int kontr_id, string uwagi, int sposob_podsumowania, int filia_id, int uzyt_id, bool do_koszyka, bool faktura_paragonowa)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow d = DokumentSp(dok_id);
                if (d == null || (bool)d["przygotowanie"] || (bool)d["anulowany"] || (string)d["dok_nr"] != numer)
                    return null;
                DataRow s = Kopiuj(d, -1m);
                s["dok_uwagi"] = uwagi;
                s["dok_filia"] = filia_id;
                s["dok_uzyt_id"] = uzyt_id;
                d["anulowany"] = true;
                Wystaw(s, DateTime.Now);
                return new[] { (int)s["doksp_id"] };
            }
        }

        /// <summary>
        /// Deletes a draft (its items too when asked); false for an unknown or issued document.
        /// </summary>
        public bool SkasujDokumentSpPrzygotowanie(int doksp_id, bool skasowac_pozycje, bool mm, int uzyt_id)
        {
            lock (MagazynDanych.Blokada)
            {
                if (!Przygotowanie(doksp_id))
                    return false;
                MagazynDanych.Usun(DokumentySp, r => (int)r["doksp_id"] == doksp_id);
                if (skasowac_pozycje)
                    MagazynDanych.Usun(ZWPozycje.PozycjeSp, r => ZWPozycje.Int(r, "DOKSP_ID") == doksp_id);
                return true;
            }
        }

        /// <summary>
        /// False when an item has a zero price.
        /// </summary>
        public bool SprawdzCenyNaDokumencie(int dok_id)
        {
            lock (MagazynDanych.Blokada)
                return !ZWPozycje.PozycjeSp.Rows.Cast<DataRow>().Any(r => ZWPozycje.Int(r, "DOKSP_ID") == dok_id && (decimal)r["POZ_CENA"] == 0m);
        }

        /// <summary>
        /// A draft correction with at least one line, of an issued, not cancelled document.
        /// </summary>
        public bool SprawdzCzyMoznaWystawicKorekte(int dok_id, int id_powiazanego)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow k = DokumentSp(dok_id), d = DokumentSp(id_powiazanego);
                return k != null && (bool)k["przygotowanie"] && d != null && !(bool)d["przygotowanie"] && !(bool)d["anulowany"]
                    && ZWPozycje.PozycjeSp.Rows.Cast<DataRow>().Any(r => ZWPozycje.Int(r, "DOKSP_ID") == dok_id);
            }
        }

        /// <summary>
        /// Stores the draft correction of an issued document (a collective one, KI, keeps its own
        /// id in korekta_zbiorcza_id); 0 when the corrected document is unknown or a draft.
        /// </summary>
        public int UtworzDokumentKorektaPrzygot(string rodzaj, int doksp_id_koryg, int kontr_id, int nr_waluty, decimal kurs, int id_tabeli_kursu, string uwagi, char drukowanie_uwag, int uzyt_id, int nr_faktora, int tytul_korekty_id, decimal skonto, int nr_sposobu_plat, DateTime termin_plat, string tytul_korekty, string pochodzenie, string numer_fakt_dost, DateTime data_fakt_dost)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow koryg = DokumentSp(doksp_id_koryg);
                if (koryg == null || (bool)koryg["przygotowanie"])
                    return 0;
                int id = UtworzDokumentSpPrzygot(rodzaj[0], kontr_id, nr_waluty, kurs, id_tabeli_kursu, skonto, nr_sposobu_plat, termin_plat, 'N', uwagi,
                    drukowanie_uwag, numer_fakt_dost, DateTime.Now, uzyt_id, nr_faktora, 0, (int)koryg["dok_filia"]);
                DataRow k = DokumentSp(id);
                if (k == null)
                    return 0;
                k["id_powiazanego"] = doksp_id_koryg;
                k["nr_korygowanej"] = koryg["dok_nr"];
                k["tytul_korekty_id"] = tytul_korekty_id;
                k["tytul_korekty"] = tytul_korekty;
                k["pochodzenie"] = pochodzenie;
                if (rodzaj == "@")
                    k["korekta_zbiorcza_id"] = id;
                return id;
            }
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
                d["przygotowanie"] = true;
                d["anulowany"] = false;
                d["zfiskalizowano"] = "N";
                DokumentySp.Rows.Add(d);
                return (int)d["doksp_id"];
            }
        }

        /// <summary>
        /// Issues the draft at the given rate: its number, the sale date, the totals again, the
        /// receivable; a print request when printed (a fiscal one marks it fiscalised). 0 for an
        /// unknown or already issued document.
        /// </summary>
        public int WystawDokumentSp(int dok_id, decimal kurs, int id_tabeli_kursu, int sposob_podsumowania, int uzyt_sprzedazy_id, string nazwa_komputera, string fizyczny, string druk_pdf, DateTime data_sprzedazy)
        {
            lock (MagazynDanych.Blokada)
            {
                if (!Przygotowanie(dok_id))
                    return 0;
                DataRow d = DokumentSp(dok_id);
                d["dok_kurs"] = kurs;
                d["dok_id_tab_kurs"] = id_tabeli_kursu;
                d["dok_uzyt_id"] = uzyt_sprzedazy_id;
                ZWPozycje.PrzeliczDokument(dok_id);
                Wystaw(d, data_sprzedazy);
                if (!string.IsNullOrEmpty(fizyczny) || !string.IsNullOrEmpty(druk_pdf))
                {
                    ZWDokument.ZapiszWydruk(dok_id, (string)d["dok_rodz"], uzyt_sprzedazy_id, nazwa_komputera, fizyczny, druk_pdf);
                    if (fizyczny.Contains("F"))
                        d["zfiskalizowano"] = "T";
                }
                return dok_id;
            }
        }

        /// <summary>
        /// Issues a draft correction that has lines; its number, or "" (id 0).
        /// </summary>
        public string WystawKorekte(int dok_id, int sposob_podsumowania, int uzyt_id, string nazwa_komputera, out int doksp_id)
        {
            lock (MagazynDanych.Blokada)
            {
                doksp_id = 0;
                DataRow k = DokumentSp(dok_id);
                if (k == null || k.IsNull("id_powiazanego") || !SprawdzCzyMoznaWystawicKorekte(dok_id, (int)k["id_powiazanego"]))
                    return string.Empty;
                Wystaw(k, DateTime.Now);
                DataRow d = DokumentSp((int)k["id_powiazanego"]);
                d["znacznik"] = ZWPozycje.Int(d, "znacznik") | 1;
                doksp_id = dok_id;
                return (string)k["dok_nr"];
            }
        }

        public string WystawKorekteDostawy(int dok_id, int sposob_podsumowania, int uzyt_id, string nazwa_komputera, out int doksp_id)
        {
            return WystawKorekte(dok_id, sposob_podsumowania, uzyt_id, nazwa_komputera, out doksp_id);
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
                    "pomijany_rotacja", "tytul_korekty", "pochodzenie", "sposob_podsumowania:int", "przygotowanie:bool", "anulowany:bool");
            }
        }

        /// <summary>
        /// Marks the web-shop reservation (a warehouse document) as done.
        /// </summary>
        public bool ZamknijRezerwacjeInternetowa(int dok_id, int uzyt_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow m = ZWDokument.DokumentMag(dok_id);
                if (m == null)
                    return false;
                m["dok_stan"] = SelroTro.ObiektyDanych.Tlumaczenie.dokZREALIZOWANA;
                m["dok_dataZmiany"] = DateTime.Now;
                return true;
            }
        }

        internal static DataRow DokumentSp(int doksp_id)
        {
            return DokumentySp.Rows.Cast<DataRow>().FirstOrDefault(r => (int)r["doksp_id"] == doksp_id);
        }

        internal static bool Przygotowanie(int doksp_id)
        {
            DataRow d = DokumentSp(doksp_id);
            return d != null && (bool)d["przygotowanie"];
        }

        /// <summary>
        /// An issued copy of the document (items with quantities times mnoznik), tied to it.
        /// </summary>
        internal static DataRow Kopiuj(DataRow d, decimal mnoznik)
        {
            DataRow k = DokumentySp.Rows.Add(d.ItemArray);
            k["doksp_id"] = MagazynDanych.NastepnyId(DokumentySp.TableName);
            k["id_powiazanego"] = d["doksp_id"];
            k["nr_korygowanej"] = d["dok_nr"];
            k["anulowany"] = false;
            foreach (DataRow p in ZWPozycje.PozycjeSp.Rows.Cast<DataRow>().Where(r => ZWPozycje.Int(r, "DOKSP_ID") == (int)d["doksp_id"]).ToList())
            {
                DataRow n = ZWPozycje.PozycjeSp.Rows.Add(p.ItemArray);
                n["POZid"] = MagazynDanych.NastepnyId(ZWPozycje.PozycjeSp.TableName);
                n["DOKSP_ID"] = k["doksp_id"];
                n["POZ_ILOSC"] = (decimal)p["POZ_ILOSC"] * mnoznik;
                n["docmag_pozwal_odm"] = (decimal)p["docmag_pozwal_odm"] * mnoznik;
            }
            ZWPozycje.PrzeliczDokument((int)k["doksp_id"]);
            return k;
        }

        /// <summary>
        /// The document issued: the next number of its kind among issued ones, the date, and
        /// its receivable (the value in the default currency: net at the rate plus VAT).
        /// </summary>
        internal static void Wystaw(DataRow d, DateTime data)
        {
            d["przygotowanie"] = false;
            d["dok_nr"] = MagazynDanych.NastepnyId("wystawione_" + d["dok_rodz"]) + "/" + data.Year;
            d["dok_dataWyst"] = data;
            d["dok_dataZmiany"] = DateTime.Now;
            ZWWierzytelnosc.DodajWierzytelnosc(d);
        }
    }
}
