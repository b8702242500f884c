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

        /// <summary>
        /// The supplier deliveries (PzD) of the period (by their transaction date), one row each
        /// with the columns of the Optima v3 ("Z" is the delivery's numbering kind), v2 and Aktyw
        /// exports.
        /// </summary>
        public DataTable EksportCDNOPtimaZakup(DateTime data_od, DateTime data_do)
        {
            DataTable wynik = Tabela("ZAKUP", "Id_dokumentu Id_filii RodzajDokumentu DataWystawienia DataZatowaru DataNaboru TerminPlatnosci Dokument " +
                "StatusVATDokumentu DataDokumentu DoksZatow Id_Dok filia_id EdRej Data DataMag DataOper TerminPlatn NrPelny Eksport UWAGI " +
                "OpisDoRaportuKwotowego BAZA_ZRD_ID DataDok DataJP TermPlatn KlientID");
            lock (MagazynDanych.Blokada)
            {
                foreach (DataRow d in ZWDostawa.Dokumenty.Rows.Cast<DataRow>().Where(r => (string)r["rodzaj"] == "PzD" && WOkresie(r["data_transakcji"], data_od, data_do)))
                {
                    DataRow w = wynik.NewRow();
                    string numer = d["numer_fakt_dost"].ToString() == string.Empty ? d["numer"].ToString() : d["numer_fakt_dost"].ToString();
                    DateTime data = (DateTime)d["data_transakcji"];
                    Wypelnij(w, "Id_dokumentu Id_Dok BAZA_ZRD_ID", d["dokdost_id"]);
                    Wypelnij(w, "Id_filii filia_id", d["filia_id"]);
                    Wypelnij(w, "RodzajDokumentu EdRej", "Z");
                    Wypelnij(w, "DataWystawienia DataZatowaru DataNaboru DataDokumentu Data DataMag DataOper DataDok DataJP", data);
                    Wypelnij(w, "TerminPlatnosci TerminPlatn TermPlatn", d["termin_platnosci"]);
                    Wypelnij(w, "Dokument NrPelny KlientID", numer);
                    Wypelnij(w, "DoksZatow", data.Year);
                    Wypelnij(w, "UWAGI OpisDoRaportuKwotowego", d["uwagi"]);
                    Wypelnij(w, "StatusVATDokumentu Eksport", "N");
                    Kontrahent(w, (int)d["kontr_id"]);
                    Platnosc(w, (int)d["sposob_platnosci"]);
                    Waluta(w, (int)d["nr_waluty"], (decimal)d["kurs"], data);
                    wynik.Rows.Add(w);
                }
            }
            return wynik;
        }

        /// <summary>
        /// The sales documents issued (drafts and cancelled ones aside) on the days of the period:
        /// "WZ" and "W" the receipts and their returns, any other kind ("R", "F", "SPZ") all of
        /// them; one row each with the columns of the Optima v3, v2 and Aktyw exports. The kind is
        /// given as its numbering kind (invoice P, correction R, receipt W, receipt return H).
        /// </summary>
        public DataTable EksportCDNOPtimaSprzedaz(DateTime data_od, DateTime data_do, string rodzaj)
        {
            DataTable wynik = Tabela("SPRZEDAZ", "SposobRozliczenia RodzajDokumentu IndywidualnaStawkaVAT ID_dokumentu Id_filii DataWystawienia DataDokumentu " +
                "TerminPlatnosci Dokument NumerFisk zFiskalnym StatusVATdokumentu Notatki Rabat typDokumentu Rozliczony EdRej Id_Dok filia_id Data DataSprzVAT " +
                "Termin NrPelny NrKorKaucji Eksport OpisDoWydr WartDokWalutaBonus BAZA_ZRD_ID DataDok DataJP TermPlatn KlientID KorektaID DokumentOpis");
            lock (MagazynDanych.Blokada)
            {
                foreach (DataRow d in WystawioneSp(data_od, data_do, rodzaj == "WZ" || rodzaj == "W" ? "GT" : null))
                {
                    DataRow w = wynik.NewRow();
                    string kod = RodzajNumeracji(d["dok_rodz"].ToString());
                    Wypelnij(w, "SposobRozliczenia", (int)d["sposob_podsumowania"]);
                    Wypelnij(w, "RodzajDokumentu EdRej", kod);
                    Wypelnij(w, "IndywidualnaStawkaVAT", false);
                    Wypelnij(w, "ID_dokumentu Id_Dok BAZA_ZRD_ID", d["doksp_id"]);
                    Wypelnij(w, "Id_filii filia_id", d["dok_filia"]);
                    Wypelnij(w, "DataWystawienia DataDokumentu Data DataSprzVAT DataDok DataJP", d["dok_dataWyst"]);
                    Wypelnij(w, "TerminPlatnosci Termin TermPlatn", d.IsNull("termin_platnosci") ? d["dok_dataWyst"] : d["termin_platnosci"]);
                    Wypelnij(w, "Dokument NrPelny KlientID typDokumentu", d["dok_nr"]);
                    Wypelnij(w, "NumerFisk NrKorKaucji KorektaID", d["nr_korygowanej"]);
                    Wypelnij(w, "zFiskalnym", d["zfiskalizowano"].ToString() == "T");
                    Wypelnij(w, "StatusVATdokumentu Eksport", "N");
                    Wypelnij(w, "Notatki OpisDoWydr DokumentOpis", d["dok_uwagi"]);
                    Wypelnij(w, "Rabat WartDokWalutaBonus", d["dok_skontoWart"]);
                    Wypelnij(w, "Rozliczony", (bool)d["anulowany"] ? "anulowany" : string.Empty);
                    Kontrahent(w, (int)d["dok_kontrah"]);
                    Platnosc(w, ZWPozycje.Int(d, "sposob_plat_id"));
                    Waluta(w, (int)d["dok_waluta_nr"], (decimal)d["dok_kurs"], d["dok_dataWyst"]);
                    wynik.Rows.Add(w);
                }
            }
            return wynik;
        }

        /// <summary>
        /// One row per item of the document (a sales document, else a supplier delivery): its net
        /// value and VAT in the document's currency and in the default one, with the columns of
        /// the Optima v3, v2 and Aktyw exports. A correction line counts its change.
        /// </summary>
        public DataTable EksportCDNOPtimaPozycje(int dok_id)
        {
            DataTable wynik = Tabela("POZYCJE", "WartoscNetto WartoscNettoPLN WartoscVAT WartoscVatPLN wartBruttoDok CenaKatalogowa WartoscVatProc " +
                "StatusVATdokumentu RodzajDokumentu WartNettoBonus WartPLNBonus WartBruttoBonus WartPLNNettoBonus VAT_BONUS PoziomVat StatusVat Typ " +
                "KATEGORIA_POS VatStawka NettoWartosc");
            lock (MagazynDanych.Blokada)
            {
                DataRow sp = ZWSprzedaz.DokumentSp(dok_id);
                DataRow dost = ZWDostawa.Dokumenty.Rows.Cast<DataRow>().FirstOrDefault(r => (int)r["dokdost_id"] == dok_id);
                decimal kurs = sp != null ? (decimal)sp["dok_kurs"] : dost != null ? (decimal)dost["kurs"] : 1m;
                string kod = sp != null ? RodzajNumeracji(sp["dok_rodz"].ToString()) : "Z";
                foreach (DataRow p in new ZWDokument().ZaladujPozycjeDokumentu(dok_id, kod, "W").Rows)
                {
                    decimal procent = (decimal)p["poz_wartosc"];
                    decimal netto = Math.Round((decimal)p["poz_procVAT"] * (decimal)p["poz_cenaNet"], 2) - Math.Round((decimal)p["poz_CenaWWal"] * (decimal)p["poz_CenaWPLN"], 2);
                    decimal nettoPln = Math.Round(netto * kurs, 2), vat = Math.Round(netto * procent / 100m, 2), vatPln = Math.Round(nettoPln * procent / 100m, 2);
                    DataRow w = wynik.NewRow();
                    Wypelnij(w, "WartoscNetto WartNettoBonus NettoWartosc", netto);
                    Wypelnij(w, "WartoscNettoPLN WartPLNNettoBonus", nettoPln);
                    Wypelnij(w, "WartoscVAT VAT_BONUS", vat);
                    Wypelnij(w, "WartoscVatPLN", vatPln);
                    Wypelnij(w, "wartBruttoDok WartBruttoBonus", netto + vat);
                    Wypelnij(w, "CenaKatalogowa WartPLNBonus", nettoPln + vatPln);
                    Wypelnij(w, "WartoscVatProc PoziomVat VatStawka", procent);
                    Wypelnij(w, "StatusVATdokumentu StatusVat", "N");
                    Wypelnij(w, "RodzajDokumentu Typ", kod);
                    Wypelnij(w, "KATEGORIA_POS", string.Empty);
                    wynik.Rows.Add(w);
                }
            }
            return wynik;
        }

        /// <summary>
        /// The receivables of the documents listed (ids joined with ','), all of them or only the
        /// paid or unpaid ones: the amount due in the document's currency and in the default one,
        /// the due date and the payment method, with the columns of the Optima v3 and v2 exports.
        /// </summary>
        public DataTable EkportCDNOptimaPlatnosci(string znak, string lista_dok_id, WierzytelnosciAgregacja.OpcjeSplacenia splacenie)
        {
            DataTable wynik = Tabela("PLATNOSCI", "ID_dokumentu WartoscPlatDokDomyslna WartVatDoZaplaty identyfikator DataWyplaty Platnosc IdFormyPlatn " +
                "WalDokumentu DataWystawienia Id_Dok KwotaWal KOD Id_Raz DataRozl NazwaSp typ_p WalutaSym DataDok");
            int[] dokumenty = lista_dok_id.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
            lock (MagazynDanych.Blokada)
            {
                foreach (DataRow r in ZWWierzytelnosc.Wierzytelnosci.Rows.Cast<DataRow>().Where(r => dokumenty.Contains((int)r["doksp_id"])
                    && (splacenie == WierzytelnosciAgregacja.OpcjeSplacenia.Wszystkie || (r["splacona"].ToString() == "T") == (splacenie == WierzytelnosciAgregacja.OpcjeSplacenia.Splacone))))
                {
                    DataRow d = ZWSprzedaz.DokumentSp((int)r["doksp_id"]);
                    DataRow w = wynik.NewRow();
                    Wypelnij(w, "ID_dokumentu Id_Dok", r["doksp_id"]);
                    Wypelnij(w, "WartoscPlatDokDomyslna KwotaWal", r["wartosc_wal"]);
                    Wypelnij(w, "WartVatDoZaplaty KOD", r["wartosc"]);
                    Wypelnij(w, "identyfikator Id_Raz", r["wierz_id"]);
                    Wypelnij(w, "DataWyplaty DataRozl", r["termin"]);
                    Wypelnij(w, "DataWystawienia DataDok", r["data_wyst"]);
                    Platnosc(w, ZWPozycje.Int(r, "sposob_plat"));
                    Wypelnij(w, "Platnosc NazwaSp", w["FormaPlatnosci"]);
                    Wypelnij(w, "typ_p", w["IdformyPlatn"]);
                    Waluta(w, d == null ? 0 : (int)d["dok_waluta_nr"], d == null ? 1m : (decimal)d["dok_kurs"], r["data_wyst"]);
                    Wypelnij(w, "WalDokumentu WalutaSym", w["Waluta"]);
                    wynik.Rows.Add(w);
                }
            }
            return wynik;
        }

        /// <summary>
        /// The repayments of receivables dated in the period, with their document, customer and
        /// payment method, in the columns of the CDN Klasyka bank export.
        /// </summary>
        public DataTable ZwrocSplatyZaOkres(DateTime data_od, DateTime data_do)
        {
            DataTable wynik = Tabela("SPLATY", "ts_typ ts_DataRozl ts_KwotaZaplata tk_Gotowka ts_WalutaNazwaSkroc ts_NrDok ts_UzytkDod ts_id ts_TyR " +
                "ts_NumerStanowiska KSH_Symbol KSH_Nazwa ts_opisPlatnosci");
            lock (MagazynDanych.Blokada)
            {
                int[] wierzytelnosci = ZWWierzytelnosc.Wierzytelnosci.Rows.Cast<DataRow>().Select(r => (int)r["wierz_id"]).ToArray();
                foreach (DataRow s in new ZWWierzytelnosc().ZwrocListeSplatWierzytelnosciCala(wierzytelnosci).Rows.Cast<DataRow>()
                    .Where(r => WOkresie(r["dataSplaty"], data_od, data_do)).OrderBy(r => (int)r["splata_id"]))
                {
                    DataRow r = ZWWierzytelnosc.Wierzytelnosci.Rows.Cast<DataRow>().First(x => (int)x["wierz_id"] == (int)s["wierz_id"]);
                    DataRow d = ZWSprzedaz.DokumentSp((int)r["doksp_id"]);
                    DataRow w = wynik.NewRow();
                    Kontrahent(w, (int)r["kontr_id"]);
                    Platnosc(w, ZWPozycje.Int(s, "sposobPlat"));
                    Waluta(w, d == null ? 0 : (int)d["dok_waluta_nr"], 1m, s["dataSplaty"]);
                    Wypelnij(w, "ts_typ", ZWPozycje.Int(s, "sposobPlat"));
                    Wypelnij(w, "ts_DataRozl", s["dataSplaty"]);
                    Wypelnij(w, "ts_KwotaZaplata", s["WartoscPLN"]);
                    Wypelnij(w, "tk_Gotowka", s["Wartosc"]);
                    Wypelnij(w, "ts_WalutaNazwaSkroc", w["Waluta"]);
                    Wypelnij(w, "ts_NrDok", r["numer"]);
                    Wypelnij(w, "ts_UzytkDod", s["Uzyt_id"]);
                    Wypelnij(w, "ts_id", s["splata_id"]);
                    Wypelnij(w, "ts_TyR", r["typ"]);
                    Wypelnij(w, "ts_NumerStanowiska", r["filia_id"]);
                    Wypelnij(w, "KSH_Symbol", w["AkronimKnt"]);
                    Wypelnij(w, "KSH_Nazwa", w["NazwaKnt"]);
                    Wypelnij(w, "ts_opisPlatnosci", w["FormaPlatnosci"]);
                    wynik.Rows.Add(w);
                }
            }
            return wynik;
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

        /// <summary>
        /// The documents of one pass of the CDN Klasyka export, issued on the days of the period,
        /// oldest first: 'F' invoices and corrections, 'G' receipts and their returns, 'Z' internal
        /// issues, 'K' deposit notes (sales documents, in the columns CLDokumentSp reads), 'P'
        /// warehouse receipts (CLDokumentMag's columns); with the customer's, the user's and the
        /// till's data the export adds to each record.
        /// </summary>
        public DataTable ZaladujDokumentyCDN(DateTime data_od, DateTime data_do, char rodzaj)
        {
            lock (MagazynDanych.Blokada)
            {
                System.Collections.Generic.List<DataRow> dokumenty = WystawioneSp(data_od, data_do, rodzaj == 'F' ? "FK" : rodzaj == 'G' ? "GT" : rodzaj == 'Z' ? "R" : "#$");
                DataTable wynik = rodzaj == 'P'
                    ? MagazynDanych.Wybierz(ZWDokument.DokumentyMag, r => (string)r["dok_rodz"] == "P" && WOkresie(r["dok_dataWyst"], data_od, data_do))
                    : MagazynDanych.Wybierz(ZWSprzedaz.DokumentySp, dokumenty.Contains);
                wynik.DefaultView.Sort = "dok_dataWyst";
                wynik = wynik.DefaultView.ToTable();
                foreach (string k in "DataDokumentu DokId UtworzonyData NrPelny NrPelny_DokKorygowany UzytkownikNazwa TypKlienta typ_t SumaBezRabatu DataWystawienia KodKasy NIP KlientKodKraju KlientMiejscowosc".Split(' '))
                    wynik.Columns.Add(k, typeof(object));
                foreach (string k in KolumnyWspolne.Split(' ').Where(k => !wynik.Columns.Contains(k)))
                    wynik.Columns.Add(k, typeof(object));
                DataTable filie = UserService.Filie();
                foreach (DataRow w in wynik.Rows)
                {
                    int id = rodzaj == 'P' ? (int)w[SelroTro.ObiektyDanych.Tlumaczenie.zwDOCZID] : (int)w["doksp_id"];
                    DataRow u = UserService.Uzytkownicy().Rows.Cast<DataRow>().FirstOrDefault(r => r["Uzyt_id"].Equals(w["dok_uzyt_id"]));
                    DataRow f = filie.Rows.Cast<DataRow>().FirstOrDefault(r => r["filia_id"].Equals(w["dok_filia"]));
                    Kontrahent(w, ZWPozycje.Int(w, "dok_kontrah"));
                    Wypelnij(w, "DataDokumentu DataWystawienia", w["dok_dataWyst"]);
                    Wypelnij(w, "DokId", id);
                    Wypelnij(w, "UtworzonyData", w["dok_dataWpr"]);
                    Wypelnij(w, "NrPelny", w["dok_nr"]);
                    Wypelnij(w, "NrPelny_DokKorygowany", rodzaj == 'P' ? string.Empty : w["nr_korygowanej"]);
                    Wypelnij(w, "UzytkownikNazwa", u == null ? string.Empty : u["NazwiskoImie"]);
                    Wypelnij(w, "NIP", w["KlientNIP"]);
                    Wypelnij(w, "KlientKodKraju", w["KlientKraj"]);
                    Wypelnij(w, "KlientMiejscowosc", w["KlientMiasto"]);
                    Wypelnij(w, "TypKlienta", w["Knt_Status"]);
                    Wypelnij(w, "typ_t", string.Empty);
                    // The items' discount at their discount percent.
                    Wypelnij(w, "SumaBezRabatu", ZWPozycje.PozycjeSp.Rows.Cast<DataRow>().Where(p => rodzaj != 'P' && ZWPozycje.Int(p, "DOKSP_ID") == id && !p.IsNull("POZ_RABAT_PROCENTOWY"))
                        .Sum(p => Math.Round((decimal)p["POZ_ILOSC"] * (decimal)p["POZ_CENA"] * (decimal)p["POZ_RABAT_PROCENTOWY"] / 100m, 2)));
                    Wypelnij(w, "KodKasy", f == null ? string.Empty : f["kasa_id"]);
                }
                return wynik;
            }
        }

        private const string KolumnyWspolne = "Id_kontr NazwaKontra NipKontra KrajKontra Województwo PowiatKontra UlicaKontra MiejscowoscKontra KodPocztowyKontra " +
            "Knt_Id Knt_Status AkronimKnt NazwaKnt Kraj Nip Region sad_MiejRejNazwa Ulica Miasto KodP KlientSkrot KlientGIDNumer KlientNazwa KlientKraj KlientNIP " +
            "KlientWojewodztwo KlientUlica KlientMiasto KlientKodPocztowy FormaPlatnosci IdformyPlatn NazwaFormy TypP FormaPlatn Waluta KursWaloty " +
            "KursWalotyDataZatowaru Symbol Kurs DataKursu KodWaluty";

        /// <summary>
        /// An export's table: its own columns and those of the customer, the payment method and
        /// the currency.
        /// </summary>
        private static DataTable Tabela(string nazwa, string kolumny)
        {
            DataTable wynik = new DataTable(nazwa);
            foreach (string k in (kolumny + " " + KolumnyWspolne).Split(' '))
                wynik.Columns.Add(k, typeof(object));
            return wynik;
        }

        /// <summary>
        /// The value under each of the (space-separated) column names.
        /// </summary>
        private static void Wypelnij(DataRow w, string kolumny, object wartosc)
        {
            foreach (string k in kolumny.Split(' '))
                w[k] = wartosc ?? DBNull.Value;
        }

        /// <summary>
        /// The customer's id, names, tax number and address under the names of every export.
        /// </summary>
        private static void Kontrahent(DataRow w, int kontr_id)
        {
            DataRow k = ZWKontrahent.Kontrahent(kontr_id);
            Func<string, object> pole = c => k == null ? string.Empty : k[c];
            Wypelnij(w, "Id_kontr Knt_Id KlientGIDNumer", kontr_id);
            Wypelnij(w, "NazwaKontra NazwaKnt KlientNazwa", pole("NAZWA"));
            Wypelnij(w, "AkronimKnt KlientSkrot", pole("SKROT"));
            Wypelnij(w, "NipKontra Nip KlientNIP", pole("NIP"));
            Wypelnij(w, "KrajKontra Kraj KlientKraj", pole("PANSTWO"));
            Wypelnij(w, "Województwo Region KlientWojewodztwo", pole("WOJEWODZTWO"));
            Wypelnij(w, "PowiatKontra sad_MiejRejNazwa", pole("POWIAT"));
            Wypelnij(w, "UlicaKontra Ulica KlientUlica", pole("ULICA_NR"));
            Wypelnij(w, "MiejscowoscKontra Miasto KlientMiasto", pole("MIEJSCOWOSC"));
            Wypelnij(w, "KodPocztowyKontra KodP KlientKodPocztowy", pole("KOD"));
            Wypelnij(w, "Knt_Status", pole("TYP_KONTRAHENTA"));
        }

        /// <summary>
        /// The payment method's number and symbol.
        /// </summary>
        private static void Platnosc(DataRow w, int nr)
        {
            DataRow s = new ZWKontrahent().ZaladujSlownikSposobPlatnosci().Rows.Cast<DataRow>().FirstOrDefault(r => (int)r["ALPH"] == nr);
            Wypelnij(w, "FormaPlatnosci NazwaFormy FormaPlatn", s == null ? string.Empty : s["SYMBOL"]);
            Wypelnij(w, "IdformyPlatn TypP", nr);
        }

        /// <summary>
        /// The currency's symbol, the rate and its date.
        /// </summary>
        private static void Waluta(DataRow w, int nr, decimal kurs, object data)
        {
            DataRow waluta = ZWSlowniki.Waluty.Rows.Cast<DataRow>().FirstOrDefault(r => (int)r["Wal_ID"] == nr);
            Wypelnij(w, "Waluta Symbol KodWaluty", waluta == null ? string.Empty : waluta["Wal_Symbol"]);
            Wypelnij(w, "KursWaloty Kurs", kurs);
            Wypelnij(w, "KursWalotyDataZatowaru DataKursu", data);
        }

        /// <summary>
        /// Sales documents issued on the days of the period (drafts and cancelled ones aside), of
        /// the kinds given (null: any), oldest first.
        /// </summary>
        private static System.Collections.Generic.List<DataRow> WystawioneSp(DateTime data_od, DateTime data_do, string rodzaje)
        {
            return ZWSprzedaz.DokumentySp.Rows.Cast<DataRow>().Where(d => !(bool)d["przygotowanie"] && !(bool)d["anulowany"] && WOkresie(d["dok_dataWyst"], data_od, data_do)
                && (rodzaje == null || rodzaje.Contains(d["dok_rodz"].ToString()))).OrderBy(d => (DateTime)d["dok_dataWyst"]).ThenBy(d => (int)d["doksp_id"]).ToList();
        }

        /// <summary>
        /// The numbering kind of a sales document's kind, as the Optima exports name them: invoice
        /// P, correction R, receipt W, receipt return H; any other kind stays.
        /// </summary>
        internal static string RodzajNumeracji(string rodzaj)
        {
            int i = "FKGT".IndexOf(rodzaj);
            return rodzaj.Length == 1 && i >= 0 ? "PRWH"[i].ToString() : rodzaj;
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
