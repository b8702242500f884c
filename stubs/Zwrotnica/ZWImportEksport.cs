// Stand-in for the client of the product's data server (SelroTro.Zwrotnica), which can't be had
// here: its members work on one in-memory store (MagazynDanych).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using SelroTro.MotoDB.SVRaport;
using SelroTro.ObiektyDanych;

namespace SelroTro.Zwrotnica
{
    public class ZWImportEksport
    {
        /// <summary>
        /// The customer's address data as one '|'-joined record of 20 fields, in the layout the
        /// Optima v3 export reads: 0 short name, 1 name, 2 NIP, 3 country, 4 province, 5 postal
        /// code, 6 town, 7 and 8 street, 9 NIP, 10 REGON, 11 phone, 12 fax, 13 www, 14 e-mail,
        /// 15-18 invoice address (country, town, street, postal code), 19 district. An unknown
        /// customer gives an empty string.
        /// </summary>
        public string ZwrocDaneTeleadresowe(int kontr_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow k = ZWKontrahent.Kontrahent(kontr_id);
                if (k == null)
                    return string.Empty;
                return string.Join("|", new[] { "SKROT", "NAZWA", "NIP", "PANSTWO", "WOJEWODZTWO", "KOD", "MIEJSCOWOSC", "ULICA_NR", "ULICA_NR",
                    "NIP", "REGON_S", "TELEFON", "FAX", "WWW", "EMAIL_1", "FAKTURA_PANSTWO", "FAKTURA_MIEJSCOWOSC", "FAKTURA_ULICA_NR",
                    "FAKTURA_KOD", "POWIAT" }.Select(c => k[c].ToString()));
            }
        }

        /// <summary>
        /// The customers founded in the period, with the columns of the Optima v2, v3 and Aktyw
        /// exports (one row carries all three sets).
        /// </summary>
        public DataTable EksportCdnOptimaKontrahent(DateTime data_od, DateTime data_do)
        {
            var wynik = new DataTable("KONTRAHENCI");
            foreach (string kolumna in ("KlientGIDNumer KlientSkrot KlientOpis Status FormaPlatn KlientTerminPlatn KlientLimitPrzeterminowany " +
                "ID_KONTRAHŒTA nazwa1 Opis Blokada TYP StatusVatId IndywidualnaStawkaVAT CzyAktywny FormaPlatFor ID_formy IleModyfikacji Limit " +
                "BlokadaDokumentu Knt_GidNumer KNT_Akronim Knt_Uwagi Knt_Priorytet Knt_KntTyp Knt_KodKr Knt_Status Knt_Zablokowany " +
                "Knt_FormaPlatnosci TypPlatnosci Knt_Limit Knt_BlokadaDokumentow").Split(' '))
                wynik.Columns.Add(kolumna);
            lock (MagazynDanych.Blokada)
            {
                DataTable sposoby = MagazynDanych.Tabela("SPOSOBY_PLATNOSCI");
                foreach (DataRow k in MagazynDanych.Tabela("KONTRAHENCI").Rows)
                {
                    if (k.IsNull("DATA_ZALOZENIA") || (DateTime)k["DATA_ZALOZENIA"] < data_od.Date || (DateTime)k["DATA_ZALOZENIA"] >= data_do.Date.AddDays(1))
                        continue;
                    string nrSposobu = k.IsNull("NR_SPOSOBU_PLATNOSCI") ? "0" : k["NR_SPOSOBU_PLATNOSCI"].ToString();
                    DataRow sposob = sposoby.Columns.Contains("ALPH") ? sposoby.Rows.Cast<DataRow>().FirstOrDefault(s => s["ALPH"].ToString() == nrSposobu) : null;
                    string forma = sposob == null ? string.Empty : sposob["SYMBOL"].ToString();
                    string termin = k.IsNull("TERMIN_PLATNOSCI") ? "0" : k["TERMIN_PLATNOSCI"].ToString();
                    string limit = k.IsNull("MAX_KWOTA_NIESPLACONA") ? "0" : ((decimal)k["MAX_KWOTA_NIESPLACONA"]).ToString(CultureInfo.CurrentCulture);
                    bool aktywny = k["AKTYWNY"].ToString() != "NIE";
                    bool blokada = !k.IsNull("RODZAJ_BLOKADY") && k["RODZAJ_BLOKADY"].ToString() != string.Empty;
                    string priorytet = k["PRIORYTET"].ToString() == string.Empty ? "0" : k["PRIORYTET"].ToString();
                    string blokadaSprzedazy = k.IsNull("BLOKADA_SPRZEDAZY") ? "NIE" : k["BLOKADA_SPRZEDAZY"].ToString();
                    wynik.Rows.Add(k["KONTR_ID"], k["SKROT"], k["UWAGI"], aktywny ? "Otwarty" : "Zamkniety", forma, termin, limit,
                        k["KONTR_ID"], k["SKROT"], k["UWAGI"], blokada.ToString(), k["TYP_KONTRAHENTA"], string.Empty, false.ToString(), aktywny.ToString(),
                        forma, nrSposobu, termin, limit, blokadaSprzedazy,
                        k["KONTR_ID"], k["SKROT"], k["UWAGI"], priorytet, k["TYP_KONTRAHENTA"], k["PANSTWO"], aktywny ? "1" : "0", blokada ? "1" : "0",
                        nrSposobu, forma, limit, blokadaSprzedazy);
                }
            }
            return wynik;
        }

        // Members over sales and purchase documents, their lines, cash reports and repayments: the
        // store has no such tables yet.

        public DataTable EksportCDNOPtimaZakup(DateTime data_od, DateTime data_do)
        {
            throw new NotImplementedException();
        }

        public DataTable EksportCDNOPtimaSprzedaz(DateTime data_od, DateTime data_do, string rodzaj)
        {
            throw new NotImplementedException();
        }

        public DataTable EksportCDNOPtimaPozycje(int dok_id)
        {
            throw new NotImplementedException();
        }

        public DataTable EkportCDNOptimaPlatnosci(string znak, string lista_dok_id, WierzytelnosciAgregacja.OpcjeSplacenia splacenie)
        {
            throw new NotImplementedException();
        }

        public DataTable ZwrocSplatyZaOkres(DateTime data_od, DateTime data_do)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// How many sales documents were issued (drafts aside) on the days of the period.
        /// </summary>
        public int ObliczIloscDokumentow(DateTime data_od, DateTime data_do)
        {
            lock (MagazynDanych.Blokada)
                return ZWSprzedaz.DokumentySp.Rows.Cast<DataRow>().Count(d => !(bool)d["przygotowanie"] && WOkresie(d["dok_dataWyst"], data_od, data_do));
        }

        /// <summary>
        /// Whether the date falls on one of the days from data_od to data_do.
        /// </summary>
        internal static bool WOkresie(object data, DateTime data_od, DateTime data_do)
        {
            return data is DateTime && ((DateTime)data).Date >= data_od.Date && ((DateTime)data).Date <= data_do.Date;
        }

        public DataTable ZaladujDokumentyCDN(DateTime data_od, DateTime data_do, char rodzaj)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// RAKS: the issued documents of the days, all their own columns (for CLDokumentSp and
        /// CLDokumentMag) and those of the export: 'F' invoices, 'G' receipts, 'K' corrections,
        /// 'Z' receipt returns (sales), 'P' warehouse receipts (kinds P, A, B). A correction
        /// carries the totals of the document it corrects as its values before.
        /// </summary>
        public DataTable ZaladujDokumentyRaks(DateTime data_od, DateTime data_do, char rodzaj)
        {
            lock (MagazynDanych.Blokada)
            {
                bool mag = rodzaj == 'P';
                string rodzaje = mag ? "PAB" : rodzaj == 'Z' ? "T" : rodzaj.ToString();
                DataTable wynik = MagazynDanych.Wybierz(mag ? ZWDokument.DokumentyMag : ZWSprzedaz.DokumentySp, d => rodzaje.Contains(d["dok_rodz"].ToString())
                    && (mag || !(bool)d["przygotowanie"]) && WOkresie(d["dok_dataWyst"], data_od, data_do));
                foreach (string k in new[] { "ID_KONTRAHENTA:int", "nazwa", "pelna_nazwa", "numer_faktury", "-967952455:DateTime", "-967955416:int", "-967955082",
                    "-967962862", "-967962867", "-967952612", "-967952856", "-967952788", "-967959365", "-967952803", "-967959219", "-967963565", "-967962775",
                    "-967957512", "-967962788", "-967955008:DateTime", "-967955442", "-967957720:decimal", "-967957557:decimal", "-967954029", "-967953951:decimal",
                    "-967958444:decimal", "-967962908:decimal", "-967957731:decimal", "-967957747:decimal", "-967962921:decimal", "-967963101:DateTime", "-967963107",
                    "-967963046:decimal", "-967963064:decimal", "-967964232:decimal", "-967964267:decimal", "-967964273:decimal", "-967964165:decimal", "-967964204:decimal" })
                {
                    string[] c = k.Split(':');
                    wynik.Columns.Add(c[0].StartsWith("-") ? MessageCatalog.mx(int.Parse(c[0])) : c[0], c.Length == 1 ? typeof(string) : c[1] == "int" ? typeof(int) : c[1] == "decimal" ? typeof(decimal) : typeof(DateTime));
                }
                foreach (DataRow d in wynik.Rows)
                {
                    DataRow k = ZWKontrahent.Kontrahent(ZWPozycje.Int(d, "dok_kontrah"));
                    DataRow f = UserService.Filie().Rows.Cast<DataRow>().FirstOrDefault(r => (int)r["filia_id"] == ZWPozycje.Int(d, "dok_filia"));
                    DataRow pow = !mag && !d.IsNull("id_powiazanego") ? ZWSprzedaz.DokumentSp((int)d["id_powiazanego"]) ?? d : d;
                    DataRow sposob = mag ? null : new ZWKontrahent().ZaladujSlownikSposobPlatnosci().Rows.Cast<DataRow>().FirstOrDefault(r => r["ALPH"].ToString() == d["sposob_plat_id"].ToString());
                    DataRow waluta = ZWSlowniki.Waluty.Rows.Cast<DataRow>().FirstOrDefault(r => (int)r["Wal_ID"] == ZWPozycje.Int(d, "dok_waluta_nr"));
                    object data = mag || d.IsNull("data_transakcji") ? d["dok_dataWyst"] : d["data_transakcji"];
                    d["ID_KONTRAHENTA"] = k == null ? DBNull.Value : k["KONTR_ID"];
                    Ustaw(d, new[] { "nazwa", "pelna_nazwa", "numer_faktury" }, k?["SKROT"], k?["NAZWA"], mag ? string.Empty : d["nr_fakt_dost"]);
                    Ustaw(d, new[] { -967952455, -967955416, -967955082, -967962862, -967962867, -967952612, -967952856, -967952788, -967959365, -967952803, -967959219,
                        -967963565, -967962775, -967957512, -967962788, -967955008, -967955442, -967957720, -967957557, -967954029, -967963101, -967963107 }.Select(MessageCatalog.mx).ToArray(),
                        data, mag ? d[Tlumaczenie.zwDOCZID] : d["doksp_id"], mag ? d[Tlumaczenie.zwNR_MAGAZ] : d["dok_filia"], f?["nazwa"], f?["skrot"], f?["nip"], d["dok_nr"],
                        k?["ULICA_NR"], k?["NIP"], k?["KOD"], k?["MIEJSCOWOSC"], k?["PANSTWO"], waluta?["Wal_Symbol"], d["dok_ZT_Typ_Przelicz"], sposob?["SYMBOL"],
                        mag || d.IsNull("termin_platnosci") ? data : d["termin_platnosci"], d["dok_uzyt_id"], d.IsNull("dok_kurs") ? 1m : d["dok_kurs"], d.IsNull("dok_skontoWart") ? 0m : d["dok_skontoWart"], d["dok_rodz"], pow["dok_dataWyst"], pow["dok_nr"]);
                    Ustaw(d, new[] { -967953951, -967958444, -967962908, -967957731, -967957747, -967962921 }.Select(MessageCatalog.mx).ToArray(), Wartosci(d));
                    Ustaw(d, new[] { -967963046, -967963064, -967964232, -967964267, -967964273, -967964165 }.Select(MessageCatalog.mx).ToArray(), Wartosci(pow));
                    d[MessageCatalog.mx(-967964204)] = pow.IsNull("dok_kurs") ? 1m : pow["dok_kurs"];
                }
                return wynik;
            }
        }

        /// <summary>
        /// RAKS: the articles (each once): id, kind, VAT %, index, name, PKWiU and unit.
        /// </summary>
        public DataTable ZaladujArtykulyRaks(int[] lista_art_id)
        {
            var wynik = new DataTable("ARTYKULY");
            foreach (int k in new[] { -967963507, -967954029, -967954042, -967951793, -967962726, -967962634 })
                wynik.Columns.Add(MessageCatalog.mx(k));
            wynik.Columns.Add("pelna_nazwa");
            lock (MagazynDanych.Blokada)
            {
                foreach (DataRow a in ZWArtykul.Artykuly.Rows.Cast<DataRow>().Where(a => lista_art_id.Contains((int)a["Art_Id"])))
                    wynik.Rows.Add(a["Art_Id"], a["Rodzaj"], ProcentVat(ZWPozycje.Int(a, "Nr_Stawki_Vat")), a["Indeks"], a["PKWIU"],
                        ZWSlowniki.JednostkiMiary.Rows.Cast<DataRow>().FirstOrDefault(j => (int)j["nr"] == ZWPozycje.Int(a, "Nr_Jednostki_Miary"))?["nazwa"], a["Nazwa"]);
            }
            return wynik;
        }

        /// <summary>
        /// RAKS: the customers: id, kind (1 supplier, 2 customer, 3 both: TYP_KONTRAHENTA), names,
        /// NIP, address and FK account.
        /// </summary>
        public DataTable ZaladujKontrahentowRaks(int[] lista_kontr_id)
        {
            var wynik = new DataTable("KONTRAHENCI");
            foreach (string k in new[] { "ID_KONTRAHENTA", "nazwa", "pelna_nazwa" })
                wynik.Columns.Add(k);
            foreach (int k in new[] { -967963521, -967952612, -967952788, -967952803, -967959219, -967963547, -967963565, -967956046 })
                wynik.Columns.Add(MessageCatalog.mx(k));
            lock (MagazynDanych.Blokada)
            {
                foreach (DataRow k in lista_kontr_id.Distinct().Select(ZWKontrahent.Kontrahent).Where(k => k != null))
                    wynik.Rows.Add(k["KONTR_ID"], k["SKROT"], k["NAZWA"], k["TYP_KONTRAHENTA"].ToString() == string.Empty ? "1" : k["TYP_KONTRAHENTA"], k["NIP"], k["ULICA_NR"], k["KOD"],
                        k["MIEJSCOWOSC"], k["WOJEWODZTWO"], k["PANSTWO"], k["KONTO_FK"]);
            }
            return wynik;
        }

        /// <summary>
        /// Net, VAT and gross in the document's currency, then in the default one.
        /// </summary>
        private static object[] Wartosci(DataRow d)
        {
            Func<string, decimal> w = k => d.IsNull(k) ? 0m : (decimal)d[k];
            decimal kurs = w("dok_kurs"), netto = w("dok_N"), vat = kurs == 0m ? 0m : Math.Round(w("dok_V") / kurs, 2), nettoPln = w("Netto_PLN"), vatPln = w("VAT_PLN");
            return new object[] { netto, vat, netto + vat, nettoPln, vatPln, nettoPln + vatPln };
        }

        private static void Ustaw(DataRow d, string[] kolumny, params object[] wartosci)
        {
            for (int i = 0; i < kolumny.Length; i++)
                d[kolumny[i]] = wartosci[i] ?? DBNull.Value;
        }

        /// <summary>
        /// Xpertis: gathers the branch's documents of the day into one table, one row per document
        /// and type (F invoice, K correction, @ collective correction once per corrected invoice,
        /// G receipt, T receipt return, P supplier invoice, Z return to the supplier, $ cash report
        /// closed that day), which ZaladujDokumentyXpertis and ZaladujPozycjeXpertis then read.
        /// </summary>
        public void UtworzTabXpertis(DateTime dzien, int filia_id)
        {
            lock (MagazynDanych.Blokada)
            {
                DataTable tab = TabXpertis;
                tab.Rows.Clear();
                DataTable sposoby = new ZWKontrahent().ZaladujSlownikSposobPlatnosci();
                Func<object, string, string> flaga = (nr, kolumna) => sposoby.Rows.Cast<DataRow>().Any(s => s["ALPH"].ToString() == nr.ToString() && s[kolumna].ToString() == "T")
                    ? MessageCatalog.mx(-967952908) : MessageCatalog.mx(-967953588);
                foreach (DataRow d in ZWSprzedaz.DokumentySp.Rows.Cast<DataRow>().Where(r => !(bool)r["przygotowanie"] && (int)r["dok_filia"] == filia_id
                    && ((DateTime)r["dok_dataWyst"]).Date == dzien.Date && "FK@GT".Contains((string)r["dok_rodz"])).ToList())
                {
                    DataRow k = ZWKontrahent.Kontrahent((int)d["dok_kontrah"]);
                    decimal kurs = (decimal)d["dok_kurs"];
                    // A collective correction comes once for each invoice whose items it corrects.
                    IEnumerable<object> powiazane = (string)d["dok_rodz"] != "@" ? new[] { d["id_powiazanego"] } : ZWPozycje.PozycjeSp.Rows.Cast<DataRow>()
                        .Where(p => ZWPozycje.Int(p, "DOKSP_ID") == (int)d["doksp_id"] && ZWPozycje.Int(p, "POZ_KORYG_ID") > 0)
                        .Select(p => ZWPozycje.Pozycja(ZWPozycje.Int(p, "POZ_KORYG_ID"))["DOKSP_ID"]).Distinct().DefaultIfEmpty(d["id_powiazanego"]);
                    foreach (object pow in powiazane)
                    {
                        DataRow pd = pow is int ? ZWSprzedaz.DokumentSp((int)pow) : null;
                        DataRow w = tab.Rows.Add(d["dok_rodz"], filia_id, d["doksp_id"], NumerPelny(d), d["dok_rodz"], k?["RODZAJ_KRAJ"], d["dok_dataWyst"],
                            d.IsNull("data_transakcji") ? d["dok_dataWyst"] : d["data_transakcji"], d.IsNull("termin_platnosci") ? d["dok_dataWyst"] : d["termin_platnosci"],
                            d["Netto_PLN"], d["VAT_PLN"], flaga(d["sposob_plat_id"], "GOTOWKA_1"), flaga(d["sposob_plat_id"], "WYCOFANA"),
                            kurs == 0m ? 0m : Math.Round((decimal)d["dok_N"] + (decimal)d["dok_V"] / kurs, 2), kurs, k?["FIKS"], k?["NIP"], k?["KONTO_FK"], d["nr_fakt_dost"],
                            d["dok_kontrah"], pd == null ? string.Empty : NumerPelny(pd), d["zfiskalizowano"].ToString() == "T" ? MessageCatalog.mx(-967952908) : MessageCatalog.mx(-967953588));
                        w[MessageCatalog.mx(-967934681)] = (decimal)d["Netto_PLN"] + (decimal)d["VAT_PLN"];
                    }
                }
                foreach (DataRow d in ZWDostawa.Dokumenty.Rows.Cast<DataRow>().Where(r => ((string)r["rodzaj"] == "PzD" || (string)r["rodzaj"] == "WzD")
                    && (int)r["filia_id"] == filia_id && ((DateTime)r["data_wystawienia"]).Date == dzien.Date).ToList())
                {
                    DataRow k = ZWKontrahent.Kontrahent((int)d["kontr_id"]);
                    string typ = (string)d["rodzaj"] == "PzD" ? "P" : "Z";
                    decimal kurs = (decimal)d["kurs"];
                    tab.Rows.Add(typ, filia_id, d["dokdost_id"], NumerPelny(typ, (string)d["numer"], filia_id, (DateTime)d["data_wystawienia"]), typ, k?["RODZAJ_KRAJ"],
                        d["data_wystawienia"], d["data_transakcji"], d["termin_platnosci"], Math.Round((decimal)d["netto"] * kurs, 2), d["vat"], flaga(d["sposob_platnosci"], "GOTOWKA_1"),
                        flaga(d["sposob_platnosci"], "WYCOFANA"), kurs == 0m ? 0m : Math.Round((decimal)d["netto"] + (decimal)d["vat"] / kurs, 2), kurs, k?["FIKS"], k?["NIP"],
                        k?["KONTO_FK"], d["numer_fakt_dost"], d["kontr_id"], string.Empty, MessageCatalog.mx(-967953588));
                }
                int kasa = UserService.Filie().Rows.Cast<DataRow>().Where(f => (int)f["filia_id"] == filia_id).Select(f => (int)f["kasa_id"]).FirstOrDefault();
                foreach (DataRow r in ZWKasa.Raporty.Rows.Cast<DataRow>().Where(r => kasa > 0 && (int)r["kasa_id"] == kasa && (string)r["rap_status"] == "Z"
                    && ((DateTime)r["rap_data_zamkniecia"]).Date == dzien.Date).ToList())
                {
                    DataRow w = tab.Rows.Add("$", filia_id, r["rap_id"], r["Rap_nr"], "$");
                    w[MessageCatalog.mx(-967934877)] = r["rap_data_otwarcia"];
                    w[MessageCatalog.mx(-967934881)] = r["rap_data_zamkniecia"];
                }
            }
        }

        /// <summary>
        /// The rows of one type in the table UtworzTabXpertis made for the day and branch.
        /// </summary>
        public DataTable ZaladujDokumentyXpertis(DateTime dzien, char rodzaj, int filia_id)
        {
            return MagazynDanych.Wybierz(TabXpertis, r => (string)r["typ"] == rodzaj.ToString() && (int)r["filia_id"] == filia_id);
        }

        /// <summary>
        /// The lines of a document, '|'-joined as the Xpertis export reads them, numbers with the
        /// decimal separator it parses: sales and purchase items "index|quantity|price|net|VAT|rate"
        /// (net and VAT in the default currency); for a cash report (dok_id its report) its cash
        /// items "number|kind|description|document|customer|value|document|date ticks"; for G and T
        /// (no document) the day's receipts or returns per payment method
        /// "count|net|gross|VAT|VAT|kind|payment method".
        /// </summary>
        public string[] ZaladujPozycjeXpertis(int dok_id, char rodzaj, string strona)
        {
            var nf = new NumberFormatInfo { NumberDecimalSeparator = MessageCatalog.mx(-967953740) };
            Func<decimal, string> l = x => x.ToString(nf);
            lock (MagazynDanych.Blokada)
            {
                if (rodzaj == 'G' || rodzaj == 'T')
                    return TabXpertis.Rows.Cast<DataRow>().Where(r => (string)r["typ"] == rodzaj.ToString()).Select(r => ZWSprzedaz.DokumentSp((int)r[MessageCatalog.mx(-967955416)]))
                        .GroupBy(d => d["sposob_plat_id"]).Select(g => string.Join("|", g.Count(), l(g.Sum(d => (decimal)d["Netto_PLN"])),
                        l(g.Sum(d => (decimal)d["Netto_PLN"] + (decimal)d["VAT_PLN"])), l(g.Sum(d => (decimal)d["VAT_PLN"])), l(g.Sum(d => (decimal)d["VAT_PLN"])), rodzaj, g.Key)).ToArray();
                if (rodzaj == '$')
                    return ZWKasa.Dokumenty.Rows.Cast<DataRow>().Where(d => (int)d[Tlumaczenie.zwRAP_ID] == dok_id).SelectMany(d => ZWKasa.Pozycje.Rows.Cast<DataRow>()
                        .Where(p => (int)p["pkp_dkp_id"] == (int)d[Tlumaczenie.zwDOK_ID]).Select(p =>
                        {
                            DataRow s = p.IsNull("DOKSP_ID") ? null : ZWSprzedaz.DokumentSp((int)p["DOKSP_ID"]);
                            string dokument = s == null ? string.Empty : NumerPelny(s);
                            return string.Join("|", d[Tlumaczenie.zwNUMER], d[Tlumaczenie.zwRODZAJ], p["pkp_opis"], dokument, d[Tlumaczenie.zwKONTR_ID], l((decimal)p["pkp_wartosc"]),
                                dokument, ((DateTime)d[Tlumaczenie.zwDATA_WYST]).Ticks);
                        })).ToArray();
                if (rodzaj == 'P' || rodzaj == 'Z')
                {
                    DataRow d = ZWDostawa.Dokumenty.Rows.Cast<DataRow>().FirstOrDefault(r => (int)r["dokdost_id"] == dok_id);
                    if (d == null)
                        return new string[0];
                    decimal kurs = (decimal)d["kurs"];
                    return (rodzaj == 'P' ? ZWDostawa.Pozycje.Rows.Cast<DataRow>().Where(p => (int)p["dokdost_id"] == dok_id).Select(p => new { p, cena = (decimal)p["cena_zakupu"] })
                        : ZWDostawa.PozycjeZwrotu.Rows.Cast<DataRow>().Where(p => (int)p["dokwzd_id"] == dok_id).Select(p => new { p, cena = (decimal)p["cena_netto"] })).Select(x =>
                        {
                            decimal ilosc = (decimal)x.p["ilosc"], netto = Math.Round(ilosc * x.cena * kurs, 2);
                            return string.Join("|", x.p["art_id"], ilosc, l(x.cena), l(netto), l(Math.Round(netto * ProcentVat((int)x.p["stawka_vat_nr"]) / 100m, 2)), l(kurs));
                        }).ToArray();
                }
                DataRow dok = ZWSprzedaz.DokumentSp(dok_id);
                return dok == null ? new string[0] : ZWPozycje.PozycjeSp.Rows.Cast<DataRow>().Where(p => ZWPozycje.Int(p, "DOKSP_ID") == dok_id).Select(p =>
                {
                    // A correction line gives its change: after less before.
                    decimal ilosc = (decimal)p["POZ_ILOSC"], netto = Math.Round(ilosc * (decimal)p["POZ_CENA"], 2);
                    if (ZWPozycje.Int(p, "POZ_KORYG_ID") > 0)
                    {
                        ilosc -= (decimal)p["docmag_pozwal_odm"];
                        netto -= Math.Round((decimal)p["docmag_pozwal_odm"] * (decimal)p["docmag_wart_poz_pierw"], 2);
                    }
                    return string.Join("|", p["INDEKS"], ilosc, l((decimal)p["POZ_CENA"]), l(Math.Round(netto * (decimal)dok["dok_kurs"], 2)), l((decimal)p["POZ_WART_VAT"]), l((decimal)dok["dok_kurs"]));
                }).ToArray();
            }
        }

        /// <summary>
        /// Xpertis import: the receivables of the document with this number (its full number as
        /// the export writes it, or the number as stored): id, net and VAT in the document's
        /// currency (together its value there), the currency, the value in the default currency
        /// and the customer's bank account.
        /// </summary>
        public DataTable ZwrocDaneDoZaplatyNew(string numer, string strona)
        {
            var wynik = new DataTable("DO_ZAPLATY");
            wynik.Columns.Add(MessageCatalog.mx(-967935974), typeof(int));
            wynik.Columns.Add(MessageCatalog.mx(-967953951), typeof(decimal));
            wynik.Columns.Add(MessageCatalog.mx(-967935965), typeof(decimal));
            wynik.Columns.Add(MessageCatalog.mx(-967953630), typeof(int));
            wynik.Columns.Add(MessageCatalog.mx(-967934996), typeof(decimal));
            wynik.Columns.Add(MessageCatalog.mx(-967935655));
            lock (MagazynDanych.Blokada)
            {
                foreach (DataRow w in ZWWierzytelnosc.Wierzytelnosci.Rows)
                {
                    DataRow d = ZWSprzedaz.DokumentSp((int)w["doksp_id"]);
                    if (d == null || (string)w["numer"] != numer && NumerPelny(d) != numer)
                        continue;
                    wynik.Rows.Add(w["wierz_id"], d["dok_N"], (decimal)w["wartosc_wal"] - (decimal)d["dok_N"], d["dok_waluta_nr"], w["wartosc"],
                        ZWKontrahent.Kontrahent((int)w["kontr_id"])?["NUMER_KONTA"]);
                }
            }
            return wynik;
        }

        /// <summary>
        /// The full number as the accounting side reads it: the kind, a space, the sequence of the
        /// stored number, the branch and the year ("F 12/3/2026").
        /// </summary>
        internal static string NumerPelny(string rodzaj, string numer, object filia_id, DateTime data)
        {
            return rodzaj + " " + numer.Split('/').First(c => int.TryParse(c, out int n)) + "/" + filia_id + "/" + data.Year;
        }

        private static string NumerPelny(DataRow d)
        {
            return NumerPelny((string)d["dok_rodz"], (string)d["dok_nr"], d["dok_filia"], (DateTime)d["dok_dataWyst"]);
        }

        private static decimal ProcentVat(int nr)
        {
            DataRow stawka = ZWSlowniki.StawkiVat.Rows.Cast<DataRow>().FirstOrDefault(s => (int)s["nr"] == nr);
            return stawka == null ? 0m : (decimal)stawka["procent"];
        }

        /// <summary>
        /// The day's Xpertis documents of a branch (UtworzTabXpertis): type, branch, then the
        /// columns the export reads.
        /// </summary>
        private static DataTable TabXpertis
        {
            get
            {
                return MagazynDanych.Tabela("tab_xpertis", "typ", "filia_id:int", MessageCatalog.mx(-967955416) + ":int", MessageCatalog.mx(-967952856), MessageCatalog.mx(-967957512),
                    MessageCatalog.mx(-967959383), MessageCatalog.mx(-967955065) + ":DateTime", MessageCatalog.mx(-967952455) + ":DateTime", MessageCatalog.mx(-967955008) + ":DateTime",
                    MessageCatalog.mx(-967957731) + ":decimal", MessageCatalog.mx(-967957747) + ":decimal", MessageCatalog.mx(-967959417), MessageCatalog.mx(-967959415),
                    MessageCatalog.mx(-967962908) + ":decimal", MessageCatalog.mx(-967955243) + ":decimal", MessageCatalog.mx(-967937218), MessageCatalog.mx(-967958756),
                    MessageCatalog.mx(-967956046), MessageCatalog.mx(-967955026), MessageCatalog.mx(-967962775), MessageCatalog.mx(-967954623), MessageCatalog.mx(-967934861),
                    MessageCatalog.mx(-967934681) + ":decimal", MessageCatalog.mx(-967934877) + ":DateTime", MessageCatalog.mx(-967934881) + ":DateTime");
            }
        }
    }
}
