// Stand-in for the client of the product's data server (SelroTro.Zwrotnica), which can't be had
// here: its members work on one in-memory store (MagazynDanych).
using System;
using System.Data;
using System.Linq;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;

namespace SelroTro.Zwrotnica
{
    public class ZWDokument
    {
        /// <summary>
        /// Saves the TAX FREE form of a receipt (a new one gets its number) with its lines
        /// ("item id|deleted 1/0|line id"); Int32.MinValue when a line is not on the receipt or
        /// the form is unknown (a new one has no id: Int32.MinValue). poz_id_uzyte: the receipt items the form holds.
        /// </summary>
        public int AktualizujTaxFree(int uzyt_id, int tf_id, int filia_id, string numer, int doksp_id, DateTime data, int tf_kontr_id, string[] pozycje, out int[] poz_id_uzyte)
        {
            lock (MagazynDanych.Blokada)
            {
                poz_id_uzyte = new int[0];
                string[][] linie = pozycje.Select(p => p.Split('|')).ToArray();
                if (linie.Any(l => ZWPozycje.Int(ZWPozycje.Pozycja(int.Parse(l[0])) ?? ZWPozycje.PozycjeSp.NewRow(), "DOKSP_ID") != doksp_id))
                    return int.MinValue;
                DataRow tf = tf_id <= 0 ? TaxFree.Rows.Add(MagazynDanych.NastepnyId(TaxFree.TableName)) : Wiersz(TaxFree, "tf_id", tf_id);
                if (tf == null)
                    return int.MinValue;
                tf["numer"] = string.IsNullOrEmpty(numer) ? (tf.IsNull("numer") ? "TF/" + tf["tf_id"] : tf["numer"]) : numer;
                tf["doksp_id"] = doksp_id;
                tf["filia_id"] = filia_id;
                tf["data"] = data;
                tf["tf_kontr_id"] = tf_kontr_id;
                tf["uzyt_id"] = uzyt_id;
                MagazynDanych.Usun(PozycjeTaxFree, r => (int)r["tf_id"] == (int)tf["tf_id"]);
                foreach (string[] l in linie)
                    PozycjeTaxFree.Rows.Add(l[2] == "0" ? MagazynDanych.NastepnyId(PozycjeTaxFree.TableName) : int.Parse(l[2]), tf["tf_id"], int.Parse(l[0]), l[1]);
                poz_id_uzyte = linie.Where(l => l[1] != "1").Select(l => int.Parse(l[0])).ToArray();
                return (int)tf["tf_id"];
            }
        }

        /// <summary>
        /// The receipt's items as CLTaxFreePozycja parses them, not deleted, line id 0.
        /// </summary>
        public string[] DajPozycjeWybranegoParagonu(int doksp_id)
        {
            lock (MagazynDanych.Blokada)
                return ZWPozycje.PozycjeSp.Rows.Cast<DataRow>().Where(r => ZWPozycje.Int(r, "DOKSP_ID") == doksp_id).Select(r => PozycjaTaxFree(r, "0", 0)).ToArray();
        }

        public string[] DajPozycjeWybranegoTaxFree(int tf_id)
        {
            lock (MagazynDanych.Blokada)
                return PozycjeTaxFree.Rows.Cast<DataRow>().Where(r => (int)r["tf_id"] == tf_id)
                    .Select(r => PozycjaTaxFree(ZWPozycje.Pozycja((int)r["poz_id"]), (string)r["skasowana"], (int)r["tf_poz_id"])).ToArray();
        }

        public bool DefiskalizujDokument(int dok_id, int uzyt_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow d = ZWSprzedaz.DokumentSp(dok_id);
                if (d == null)
                    return false;
                d["zfiskalizowano"] = "N";
                return true;
            }
        }

        /// <summary>
        /// Whether the warehouse document is tied to a stored sales document.
        /// </summary>
        public bool SprawdzPrzypisanieDoDokSp(int dok_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow m = DokumentMag(dok_id);
                int doksp_id;
                return m != null && int.TryParse(m[Tlumaczenie.zwDOK_SPRZEDAZY].ToString(), out doksp_id) && ZWSprzedaz.DokumentSp(doksp_id) != null;
            }
        }

        /// <summary>
        /// Deletes a draft correction of the given document, with its lines.
        /// </summary>
        public bool UsunKorektePrzygot(int dok_id, int id_powiazanego, int uzyt_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow k = ZWSprzedaz.DokumentSp(dok_id);
                if (k == null || !(bool)k["przygotowanie"] || ZWPozycje.Int(k, "id_powiazanego") != id_powiazanego)
                    return false;
                return new ZWSprzedaz().SkasujDokumentSpPrzygotowanie(dok_id, true, false, uzyt_id);
            }
        }

        /// <summary>
        /// An issued invoice with the receipt's items, tied to an issued receipt that has none
        /// yet; its number, or "".
        /// </summary>
        public string UtworzFaktureDlaParagonu(int dok_id, int uzyt_id, string nazwa_komputera)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow d = ZWSprzedaz.DokumentSp(dok_id);
                if (d == null || (string)d["dok_rodz"] != CLJezykCorel.TytulDokumentu_PAR || (bool)d["przygotowanie"] || (bool)d["anulowany"]
                    || ZWSprzedaz.DokumentySp.Rows.Cast<DataRow>().Any(r => ZWPozycje.Int(r, "id_powiazanego") == dok_id && (string)r["dok_rodz"] == CLJezykCorel.TytulDokumentu_FV))
                    return string.Empty;
                DataRow f = ZWSprzedaz.Kopiuj(d, 1m);
                f["dok_rodz"] = CLJezykCorel.TytulDokumentu_FV;
                f["znacznik"] = 2;
                f["dok_uzyt_id"] = uzyt_id;
                ZWSprzedaz.Wystaw(f, DateTime.Now);
                return (string)f["dok_nr"];
            }
        }

        public string WydrukujKorekteZbiorcza(int dok_id, string nazwa_komputera, int uzyt_id, string druk_pdf)
        {
            return ZmienStanWydrukuDok(dok_id, false, true, uzyt_id, nazwa_komputera, string.Empty, string.Empty, 0, druk_pdf);
        }

        public void WydrukujOryginal(int dok_id, string nazwa_komputera, int znacznik, string rodzaj, string rodzaj_wydruku, int uzyt_id, string druk_pdf)
        {
            ZapiszWydruk(dok_id, rodzaj, uzyt_id, nazwa_komputera, rodzaj_wydruku, druk_pdf);
        }

        /// <summary>
        /// The WZ of a warehouse document tied to a sales document: the release made when the
        /// warehouse is handled, the print recorded when printed; gives the document's number and
        /// the sales document's id, "" when untied, Tlumaczenie.Blokada when another user holds it.
        /// </summary>
        public string WydrukujUtworzWZ(int dok_id, int uzyt_sprzedazy_id, string nazwa_komputera, string rodzaj_wydruku_wz, int filia_id, bool drukuj_fizycznie_wz, bool obsluga_magazynowa, out int dok_sp)
        {
            lock (MagazynDanych.Blokada)
            {
                dok_sp = 0;
                DataRow m = DokumentMag(dok_id);
                if (m == null || !SprawdzPrzypisanieDoDokSp(dok_id))
                    return string.Empty;
                DataRow blokada = Blokada(dok_id, (string)m["dok_rodz"]);
                if (blokada != null && (int)blokada["uzyt_id"] != uzyt_sprzedazy_id)
                    return Tlumaczenie.Blokada;
                dok_sp = int.Parse((string)m[Tlumaczenie.zwDOK_SPRZEDAZY]);
                if (obsluga_magazynowa)
                    new ZWMagazyn().UtworzDokumentDoWydania(dok_id, 1);
                if (drukuj_fizycznie_wz)
                    ZapiszWydruk(dok_id, (string)m["dok_rodz"], uzyt_sprzedazy_id, nazwa_komputera, rodzaj_wydruku_wz, string.Empty);
                return (string)m["dok_nr"];
            }
        }

        public string ZablokujDokumentDoEdycji(int dok_id, string rodzaj, int uzyt_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow blokada = Blokada(dok_id, rodzaj);
                if (blokada == null)
                {
                    Blokady.Rows.Add(dok_id, rodzaj, uzyt_id);
                    return string.Empty;
                }
                return (int)blokada["uzyt_id"] == uzyt_id ? string.Empty : blokada["uzyt_id"].ToString();
            }
        }

        /// <summary>
        /// The header row by id: a warehouse document's when magazynowy, else a sales document's.
        /// </summary>
        public DataTable ZaladujNaglowekDokumentu(int dok_id, bool magazynowy)
        {
            if (magazynowy)
                return MagazynDanych.Wybierz(DokumentyMag, r => (int)r[Tlumaczenie.zwDOCZID] == dok_id);
            return MagazynDanych.Wybierz(ZWSprzedaz.DokumentySp, r => (int)r["doksp_id"] == dok_id);
        }

        /// <summary>
        /// magazynowy: the warehouse document tied to the sales document dok_id; else the sales
        /// document the warehouse document dok_id is tied to.
        /// </summary>
        public DataTable ZaladujNaglowekDokumentuPowiazanego(int dok_id, bool magazynowy)
        {
            if (magazynowy)
                return MagazynDanych.Wybierz(DokumentyMag, r => r[Tlumaczenie.zwDOK_SPRZEDAZY].ToString() == dok_id.ToString());
            DataRow m = DokumentMag(dok_id);
            string doksp_id = m == null ? null : m[Tlumaczenie.zwDOK_SPRZEDAZY].ToString();
            return MagazynDanych.Wybierz(ZWSprzedaz.DokumentySp, r => r["doksp_id"].ToString() == doksp_id);
        }

        public DataTable ZaladujNaglowekDokumentuZbiorcza(int zbiorcza_id)
        {
            return MagazynDanych.Wybierz(ZWSprzedaz.DokumentySp, r => ZWPozycje.Int(r, "korekta_zbiorcza_id") == zbiorcza_id);
        }

        /// <summary>
        /// The receipt correction (kind RodzajPZK) tied to the document.
        /// </summary>
        public DataTable ZaladujPzKDlaKorekty(int dok_id)
        {
            return MagazynDanych.Wybierz(DokumentyMag, r => (string)r["dok_rodz"] == RodzajPZK && r[Tlumaczenie.zwDOK_SPRZEDAZY].ToString() == dok_id.ToString());
        }

        public bool ZapisKontrahentaTaxFree(int tf_kontr_id, string nazwisko, string imie, string panstwo, string kod, string miasto, string ulica, string nr_paszportu, int uzyt_id, ref int nowy_tf_kontr_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow wiersz;
                if (tf_kontr_id == int.MinValue)
                {
                    nowy_tf_kontr_id = MagazynDanych.NastepnyId(KontrahenciTaxFree.TableName);
                    wiersz = KontrahenciTaxFree.Rows.Add(nowy_tf_kontr_id);
                }
                else if ((wiersz = Wiersz(KontrahenciTaxFree, "tf_kontr_id", tf_kontr_id)) == null)
                    return false;
                wiersz.ItemArray = new object[] { wiersz["tf_kontr_id"], nazwisko, imie, panstwo, kod, miasto, ulica, nr_paszportu, uzyt_id };
                return true;
            }
        }

        public bool ZapiszAdnotacjeDokumentu(int doksp_id, bool sprzedaz, int[] adnotacje)
        {
            lock (MagazynDanych.Blokada)
            {
                // An annotation never stored is refused.
                if (adnotacje.Any(a => !ZWSlowniki.Adnotacje.Rows.Cast<DataRow>().Any(r => (int)r["adn_id"] == a)))
                    return false;
                DataTable adnotacje_dok = MagazynDanych.Tabela("adnotacje_dokumentow", "doksp_id:int", "adnotacja_id:int");
                foreach (DataRow wiersz in adnotacje_dok.Select("doksp_id = " + doksp_id))
                    adnotacje_dok.Rows.Remove(wiersz);
                foreach (int adnotacja in adnotacje)
                    adnotacje_dok.Rows.Add(doksp_id, adnotacja);
                return true;
            }
        }

        public void ZapiszDodatkowaFormePlatnosci(int doksp_id, int nr_sposobu_platnosci, decimal wartosc)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow wiersz = Wiersz(DodatkowePlatnosci, "doksp_id", doksp_id);
                if (wiersz == null)
                    DodatkowePlatnosci.Rows.Add(doksp_id, nr_sposobu_platnosci, wartosc);
                else
                {
                    wiersz["nr_sposobu_plat"] = nr_sposobu_platnosci;
                    wiersz["wartosc"] = wartosc;
                }
            }
        }

        public bool ZapiszUwagi(int dok_id, string uwagi)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow d = ZWSprzedaz.DokumentSp(dok_id);
                if (d == null)
                    return false;
                d["dok_uwagi"] = uwagi;
                return true;
            }
        }

        /// <summary>
        /// A draft's customer changed to a stored one (prices are not kept per customer here).
        /// </summary>
        public bool ZmienKontrahentaDokumentu(int dok_id, string rodzaj, bool przelicz_ceny, int kontr_id, int uzyt_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow d = ZWSprzedaz.DokumentSp(dok_id), k = ZWKontrahent.Kontrahent(kontr_id);
                if (d == null || k == null || !(bool)d["przygotowanie"])
                    return false;
                d["dok_kontrah"] = kontr_id;
                d["dok_kontr_skrot"] = k["SKROT"];
                d["dok_dataZmiany"] = DateTime.Now;
                return true;
            }
        }

        /// <summary>
        /// A goods receipt's (warehouse document's) supplier changed to a stored one, under the short
        /// name given (the FIKS number has no column here).
        /// </summary>
        public bool ZmienKontrahentaDokumentuPZ(int dok_id, int kontr_id, string skrot, string fiks, int uzyt_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow m = DokumentMag(dok_id);
                if (m == null || ZWKontrahent.Kontrahent(kontr_id) == null)
                    return false;
                m["dok_kontrah"] = kontr_id;
                m["dok_kontr_skrot"] = skrot;
                m["dok_dataZmiany"] = DateTime.Now;
                return true;
            }
        }

        /// <summary>
        /// Records the print of a sales or warehouse document; the new print state is the count
        /// of its prints, mx(-967957949) (failed) for an unknown document.
        /// </summary>
        public string ZmienStanWydrukuDok(int dok_id, bool mag_sp, bool drukuj, int uzyt_id, string nazwa_komputera, string sposob_wydruku, string rodzaj_wydruku, int filia_id, string druk_pdf)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow d = ZWSprzedaz.DokumentSp(dok_id) ?? DokumentMag(dok_id);
                if (d == null)
                    return MessageCatalog.mx(-967957949);
                ZapiszWydruk(dok_id, (string)d["dok_rodz"], uzyt_id, nazwa_komputera, rodzaj_wydruku, druk_pdf);
                d["dok_stanWydrukow"] = Wydruki.Select("dok_id = " + dok_id + " AND rodzaj = '" + d["dok_rodz"] + "'").Length.ToString();
                return (string)d["dok_stanWydrukow"];
            }
        }

        public void ZwolnijDokumentDoEdycji(int dok_id, string rodzaj, bool zaloguj, int uzyt_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow blokada = Blokada(dok_id, rodzaj);
                if (blokada != null && (int)blokada["uzyt_id"] == uzyt_id)
                    Blokady.Rows.Remove(blokada);
            }
        }

        public string ZwrocDodatkowaSposobPlatnosci(int doksp_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow wiersz = Wiersz(DodatkowePlatnosci, "doksp_id", doksp_id);
                return wiersz == null ? null : wiersz["nr_sposobu_plat"] + "|" + wiersz["wartosc"];
            }
        }

        /// <summary>
        /// The PZ-M and WZ-M of the move tied to the document, each in its table
        /// (Tlumaczenie.zwTABELA + kind).
        /// </summary>
        public DataSet ZwrocDokumentyPzMWz_DlaMM(int doksp_id)
        {
            DataSet ds = new DataSet();
            foreach (string rodzaj in new[] { Tlumaczenie.zwPZ_PRZYJECIE_WEWNETRZNE, Tlumaczenie.zwWZ_WYDANIE_WEWNETRZNE })
            {
                DataTable t = MagazynDanych.Wybierz(DokumentyMag, r => (string)r["dok_rodz"] == rodzaj && r[Tlumaczenie.zwDOK_SPRZEDAZY].ToString() == doksp_id.ToString());
                t.TableName = Tlumaczenie.zwTABELA + rodzaj;
                ds.Tables.Add(t);
            }
            return ds;
        }

        /// <summary>
        /// The TAX FREE form as CLTaxFree parses it (fields 0-17), traveller's data included;
        /// the print date and count stay empty and 0 (nothing here prints it).
        /// </summary>
        public string ZwrocWybranyDokumentTaxFree(int tf_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow tf = Wiersz(TaxFree, "tf_id", tf_id);
                if (tf == null)
                    return null;
                DataRow k = Wiersz(KontrahenciTaxFree, "tf_kontr_id", (int)tf["tf_kontr_id"]);
                DataRow d = ZWSprzedaz.DokumentSp((int)tf["doksp_id"]);
                return string.Join("|", tf["tf_id"], tf["numer"], tf["tf_kontr_id"], tf["doksp_id"], "", "", "", k?["nazwisko"], k?["imie"], k?["panstwo"],
                    k?["kod"], k?["miasto"], k?["ulica"], tf["data"], d?["dok_nr"], k?["nr_paszportu"], "", 0);
            }
        }

        /// <summary>
        /// Kind of a receipt correction (PZK) among the warehouse documents of this store.
        /// </summary>
        internal const string RodzajPZK = "PZK";

        /// <summary>
        /// Warehouse document headers (no caller in these parts writes them: DodajDokumentMag puts
        /// them in), with the columns CLDokumentBase and CLDokumentMag read.
        /// </summary>
        internal static DataTable DokumentyMag
        {
            get
            {
                return MagazynDanych.Tabela("dokumenty_mag", Tlumaczenie.zwDOCZID + ":int", "dok_rodz", "dok_stan", "dok_nr", "dok_stanWydrukow", "dok_uwagi",
                    "dok_drukujUwagi", "dok_uzyt_id:int", "dok_kontrah:int", "dok_N:decimal", "dok_V:decimal", "dok_waluta_nr:int", "dok_dataWyst:DateTime",
                    "dok_edycja:int", "dok_filia:int", "dok_kontr_skrot", "dok_dataWpr:DateTime", "dok_nr_dok_pow", "dok_ZT_Typ_Przelicz",
                    "dok_dataZmiany:DateTime", "dok_skontoWart:decimal", "dok_id_tab_kurs:int", "dok_kurs:decimal", "Netto_PLN:decimal", "VAT_PLN:decimal",
                    Tlumaczenie.zwAKTUALIZACJA_PZ, Tlumaczenie.zwNR_MAGAZ + ":int", Tlumaczenie.zwNR_ZLEC, Tlumaczenie.zwDOCELOWO, Tlumaczenie.zwDOK_SPRZEDAZY,
                    Tlumaczenie.zwZNACZNIK + ":int", Tlumaczenie.zwTRASA_DO_DOSTAWY, Tlumaczenie.ZwTRASA_ODBIOR);
            }
        }

        /// <summary>
        /// Fill-in for the tests: a warehouse document of the kind for the customer, tied to the
        /// sales document doksp_id (0: none), numbered per kind. Gives its id.
        /// </summary>
        internal static int DodajDokumentMag(string rodzaj, int kontr_id, int filia_id, int doksp_id, int nr_magazynu, int znacznik)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow k = ZWKontrahent.Kontrahent(kontr_id);
                DataRow m = DokumentyMag.NewRow();
                // One id run with the sales and purchase documents: the exports ask for a
                // document's items by its id alone.
                m[Tlumaczenie.zwDOCZID] = MagazynDanych.NastepnyId(ZWSprzedaz.DokumentySp.TableName);
                m["dok_rodz"] = rodzaj;
                m["dok_nr"] = MagazynDanych.NastepnyId(DokumentyMag.TableName + "_" + rodzaj).ToString();
                m["dok_kontrah"] = kontr_id;
                m["dok_kontr_skrot"] = k?["SKROT"] ?? string.Empty;
                m["dok_filia"] = filia_id;
                m["dok_N"] = m["dok_V"] = m["Netto_PLN"] = m["VAT_PLN"] = 0m;
                m["dok_kurs"] = 1m;
                m["dok_waluta_nr"] = 0;
                m["dok_dataWpr"] = m["dok_dataWyst"] = m["dok_dataZmiany"] = DateTime.Now;
                m[Tlumaczenie.zwDOK_SPRZEDAZY] = doksp_id == 0 ? string.Empty : doksp_id.ToString();
                m[Tlumaczenie.zwNR_MAGAZ] = nr_magazynu;
                m[Tlumaczenie.zwZNACZNIK] = znacznik;
                DokumentyMag.Rows.Add(m);
                return (int)m[Tlumaczenie.zwDOCZID];
            }
        }

        internal static DataRow DokumentMag(int dok_id)
        {
            return Wiersz(DokumentyMag, Tlumaczenie.zwDOCZID, dok_id);
        }

        private static DataTable TaxFree
        {
            get { return MagazynDanych.Tabela("taxfree", "tf_id:int", "numer", "doksp_id:int", "filia_id:int", "data:DateTime", "tf_kontr_id:int", "uzyt_id:int"); }
        }

        private static DataTable PozycjeTaxFree
        {
            get { return MagazynDanych.Tabela("taxfree_pozycje", "tf_poz_id:int", "tf_id:int", "poz_id:int", "skasowana"); }
        }

        /// <summary>
        /// "item id|name|PKWiU|unit|qty|net price|net|VAT %|VAT|gross|deleted|line id" of a
        /// sales item, in the current culture as CLTaxFreePozycja parses it.
        /// </summary>
        private static string PozycjaTaxFree(DataRow p, string skasowana, int tf_poz_id)
        {
            decimal netto = Math.Round((decimal)p["POZ_ILOSC"] * (decimal)p["POZ_CENA"], 2), vat = (decimal)p["POZ_WART_VAT"];
            DataRow stawka = ZWSlowniki.StawkiVat.Rows.Cast<DataRow>().FirstOrDefault(s => (int)s["nr"] == ZWPozycje.Int(p, "POZ_NR_STAWKI_VAT"));
            return string.Join("|", p["POZid"], p["NAZWA_ARTYKULU"], "", p[MessageCatalog.mx(-967964221)], p["POZ_ILOSC"], p["POZ_CENA"], netto,
                stawka?["procent"] ?? 0m, vat, netto + vat, skasowana, tf_poz_id);
        }

        private static DataTable Blokady
        {
            get { return MagazynDanych.Tabela("blokady_dokumentow", "dok_id:int", "rodzaj", "uzyt_id:int"); }
        }

        private static DataTable Wydruki
        {
            get { return MagazynDanych.Tabela("wydruki_dokumentow", "dok_id:int", "rodzaj", "uzyt_id:int", "komputer", "rodzaj_wydruku", "druk_pdf", "data:DateTime"); }
        }

        private static DataTable DodatkowePlatnosci
        {
            get { return MagazynDanych.Tabela("dodatkowe_platnosci", "doksp_id:int", "nr_sposobu_plat:int", "wartosc:decimal"); }
        }

        private static DataTable KontrahenciTaxFree
        {
            get { return MagazynDanych.Tabela("kontrahenci_taxfree", "tf_kontr_id:int", "nazwisko", "imie", "panstwo", "kod", "miasto", "ulica", "nr_paszportu", "uzyt_id:int"); }
        }

        private static DataRow Blokada(int dok_id, string rodzaj)
        {
            foreach (DataRow wiersz in Blokady.Rows)
            {
                if ((int)wiersz["dok_id"] == dok_id && (string)wiersz["rodzaj"] == rodzaj)
                    return wiersz;
            }
            return null;
        }

        private static DataRow Wiersz(DataTable tabela, string kolumna, int id)
        {
            foreach (DataRow wiersz in tabela.Rows)
            {
                if ((int)wiersz[kolumna] == id)
                    return wiersz;
            }
            return null;
        }

        /// <summary>
        /// The server prints; here the print request is only recorded.
        /// </summary>
        internal static void ZapiszWydruk(int dok_id, string rodzaj, int uzyt_id, string nazwa_komputera, string rodzaj_wydruku, string druk_pdf)
        {
            lock (MagazynDanych.Blokada)
            {
                Wydruki.Rows.Add(dok_id, rodzaj, uzyt_id, nazwa_komputera, rodzaj_wydruku, druk_pdf, DateTime.Now);
            }
        }

        // Export members (Optima, CDN Klasyka, RAKS): numbering, document lines and source documents.

        private static DataTable Numeracje
        {
            get { return MagazynDanych.Tabela("NUMERACJE_DOKUMENTOW", "Id_rejestruNumeracji:int", "RodzajDokumentu", "Format", "ZerowanieNumeracji"); }
        }

        /// <summary>
        /// Fill-in (no caller writes numbering): the number format of a kind of document in a
        /// numbering register, e.g. "FV/{n}/{rrrr}".
        /// </summary>
        internal static void DodajNumeracje(int rejnum_id, char rodzaj, string format, string zerowanie)
        {
            lock (MagazynDanych.Blokada)
                Numeracje.Rows.Add(rejnum_id, rodzaj.ToString(), format, zerowanie);
        }

        /// <summary>
        /// Every numbering register row, under the column names of the v3 export and of the v2 one
        /// (Rejnum_id, EdRej, EdShort, Zerowanie).
        /// </summary>
        public DataTable ZwrocNumeracjeDokumenty()
        {
            DataTable wynik = MagazynDanych.Wybierz(Numeracje, r => true);
            wynik.Columns.Add("Rejnum_id", typeof(int), "Id_rejestruNumeracji");
            wynik.Columns.Add("EdRej", typeof(string), "RodzajDokumentu");
            wynik.Columns.Add("EdShort", typeof(string), "Format");
            wynik.Columns.Add("Zerowanie", typeof(string), "ZerowanieNumeracji");
            return wynik;
        }

        /// <summary>
        /// The items of a document for the exports: of the sales document, else of the supplier
        /// delivery (pozycje_dostawy) or return (pozycje_zwrotu) of that id (all documents share one id
        /// run; a warehouse document has no items in the store). One table carries the columns of every caller (Optima v3 "W", v2 "1"/"2", CDN
        /// Klasyka "dok"); each caller hands its columns to DocumentLine(net price, quantity, VAT %,
        /// VAT label, net price before correction, quantity before, discount, deleted, ..) in its
        /// own order, so a column holds what stands in that place, whatever its name. The key
        /// columns (poz_NKIdentyfikator, Id_rabat, ZwrId) carry the item's id; stanDok "K" marks an
        /// item of a document in a foreign currency. The kind and the tryb select nothing.
        /// </summary>
        public DataTable ZaladujPozycjeDokumentu(int dok_id, string rodzaj, string tryb)
        {
            DataTable wynik = new DataTable("POZYCJE");
            foreach (string k in ("poz_procVAT poz_cenaNet poz_wartosc poz_waluta poz_CenaWWal poz_CenaWPLN invoiceExBundle poz_ilosc stanDok poz_NKIdentyfikator " +
                "PoziomStawkiVat KosztJedn PoziomVat KodRodzajuVatu Kurs KwotaRabatuBruttoBonus RabatKwotowyDoUzgodnienia IloscBonus Id_rabat RabatKwotowyJawny " +
                "IntIdDok WartoscOSpr TowId TowNazwa PrzelicznikM StawkaVAT PkwiU TowSpr ZwrId").Split(' '))
                wynik.Columns.Add(k, typeof(object));
            // RAKS: the same line under its names, with the item's article, unit, index, kind, discount and VAT rate number.
            foreach (int k in KolumnyRaks)
                wynik.Columns.Add(MessageCatalog.mx(k), typeof(object));
            lock (MagazynDanych.Blokada)
            {
                foreach (object[] p in PozycjeDoEksportu(dok_id))
                {
                    DataRow stawka = ZWSlowniki.StawkiVat.Rows.Cast<DataRow>().FirstOrDefault(s => (int)s["nr"] == (int)p[3]);
                    decimal procent = stawka == null ? 0m : (decimal)stawka["procent"];
                    string oznaczenie = stawka == null ? string.Empty : stawka["oznaczenie"].ToString();
                    // net price, quantity, VAT %, VAT label, price before, quantity before, deleted, net price again, currency, key
                    object[] linia = { p[1], p[2], procent, oznaczenie, p[4], p[5] };
                    wynik.Rows.Add(linia.Concat(new object[] { false.ToString(), p[1], (bool)p[6] ? "K" : "P", p[0] })
                        .Concat(linia).Concat(new object[] { "1", p[1], p[0], "1" })
                        .Concat(linia).Concat(new object[] { string.Empty, p[1], p[0] }).ToArray());
                }
                foreach (DataRow w in wynik.Rows)
                    PozycjaRaks(w, rodzaj);
            }
            return wynik;
        }

        /// <summary>
        /// Fills the RAKS columns of an export line from its first ten (price, quantity, VAT %,
        /// VAT label, price and quantity before, deleted, ..., item id) and the item's article.
        /// </summary>
        private static void PozycjaRaks(DataRow w, string rodzaj)
        {
            int poz_id = Convert.ToInt32(w[9]);
            DataRow sp = rodzaj.StartsWith("D") || rodzaj.StartsWith("Z") ? null : ZWPozycje.Pozycja(poz_id);
            DataRow dost = sp != null ? null : (rodzaj.StartsWith("D") ? ZWDostawa.Pozycje : ZWDostawa.PozycjeZwrotu).Rows.Cast<DataRow>().FirstOrDefault(r => (int)r["poz_id"] == poz_id);
            int art_id = sp != null ? ZWPozycje.Int(sp, "STend_ART_ID") : dost == null ? 0 : (int)dost["art_id"];
            DataRow art = ZWArtykul.Artykuly.Rows.Cast<DataRow>().FirstOrDefault(a => (int)a["Art_Id"] == art_id);
            object[] wartosci = { w[0], w[1], w[2], w[3], w[4], w[5], w[6], poz_id, art_id,
                sp != null ? sp[MessageCatalog.mx(-967964221)] : art?["Nr_Jednostki_Miary"], sp != null ? sp["INDEKS"] : art?["Indeks"],
                sp != null ? sp["ART_RODZAJ"] : art?["Rodzaj"], sp == null || sp.IsNull("POZ_RABAT_PROCENTOWY") ? 0m : sp["POZ_RABAT_PROCENTOWY"],
                sp != null ? sp["POZ_NR_STAWKI_VAT"] : dost?["stawka_vat_nr"] };
            for (int i = 0; i < wartosci.Length; i++)
                w[MessageCatalog.mx(KolumnyRaks[i])] = wartosci[i] ?? DBNull.Value;
        }

        private static readonly int[] KolumnyRaks = { -967959261, -967959103, -967954042, -967959256, -967959289, -967959170, -967958483, -967959212,
            -967963507, -967964221, -967951793, -967964358, -967964375, -967964414 };

        /// <summary>
        /// The document's items as { id, net price, quantity, VAT rate number, net price before
        /// correction, quantity before, in a foreign currency }.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<object[]> PozycjeDoEksportu(int dok_id)
        {
            DataRow dok = ZWSprzedaz.DokumentSp(dok_id);
            DataRow d = ZWDostawa.Dokumenty.Rows.Cast<DataRow>().FirstOrDefault(r => (int)r["dokdost_id"] == dok_id);
            if (dok == null && d != null)
            {
                bool waluta = ZWPozycje.Int(d, "nr_waluty") != CLOgolne.WalutaDomyslna;
                if ((string)d["rodzaj"] != "WzD")
                    return ZWDostawa.Pozycje.Rows.Cast<DataRow>().Where(r => (int)r["dokdost_id"] == dok_id)
                        .Select(r => new object[] { r["poz_id"], r["cena_zakupu"], r["ilosc"], r["stawka_vat_nr"], 0m, 0m, waluta }).ToList();
                return ZWDostawa.PozycjeZwrotu.Rows.Cast<DataRow>().Where(r => (int)r["dokwzd_id"] == dok_id)
                    .Select(r => new object[] { r["poz_id"], r["cena_netto"], r["ilosc"], r["stawka_vat_nr"], 0m, 0m, waluta }).ToList();
            }
            bool walutowy = dok != null && ZWPozycje.Int(dok, "dok_waluta_nr") != CLOgolne.WalutaDomyslna;
            return ZWPozycje.PozycjeSp.Rows.Cast<DataRow>().Where(r => ZWPozycje.Int(r, "DOKSP_ID") == dok_id)
                .Select(r => new object[] { r["POZid"], r["POZ_CENA"], r["POZ_ILOSC"], ZWPozycje.Int(r, "POZ_NR_STAWKI_VAT"),
                    ZWPozycje.Int(r, "POZ_KORYG_ID") > 0 ? r["docmag_wart_poz_pierw"] : 0m, ZWPozycje.Int(r, "POZ_KORYG_ID") > 0 ? r["docmag_pozwal_odm"] : 0m, walutowy }).ToList();
        }

        /// <summary>
        /// The document's source document (the one a correction corrects, or the purchase
        /// document it is tied to) as one '|'-joined line: id, kind, date, customer, net, VAT,
        /// currency, rate, branch, user, payment method, due date, remarks, supplier's invoice
        /// number and (field 14) number; none when it has no source.
        /// </summary>
        public string[] ZwrocDaneZrodloweDokumentuZD(int dok_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow sp = ZWSprzedaz.DokumentSp(dok_id);
                if (sp != null)
                {
                    DataRow z = ZWSprzedaz.DokumentSp(ZWPozycje.Int(sp, "id_powiazanego"));
                    return z == null ? new string[0] : new[] { string.Join("|", new[] { "doksp_id", "dok_rodz", "dok_dataWyst", "dok_kontrah", "dok_N", "dok_V",
                        "dok_waluta_nr", "dok_kurs", "dok_filia", "dok_uzyt_id", "sposob_plat_id", "termin_platnosci", "dok_uwagi", "nr_fakt_dost", "dok_nr" }.Select(k => z[k].ToString())) };
                }
                DataRow d = ZWDostawa.Dokumenty.Rows.Cast<DataRow>().FirstOrDefault(r => (int)r["dokdost_id"] == dok_id);
                DataRow zd = d == null ? null : ZWDostawa.Dokumenty.Rows.Cast<DataRow>().FirstOrDefault(r => (int)r["dokdost_id"] == (int)d["powiazany_id"]);
                return zd == null ? new string[0] : new[] { string.Join("|", new[] { "dokdost_id", "rodzaj", "data_wystawienia", "kontr_id", "netto", "vat",
                    "nr_waluty", "kurs", "filia_id", "uzyt_id", "sposob_platnosci", "termin_platnosci", "uwagi", "numer_fakt_dost", "numer" }.Select(k => zd[k].ToString())) };
            }
        }
    }
}
