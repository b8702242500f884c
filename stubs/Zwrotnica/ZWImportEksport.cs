// Stand-in for the client of the product's data server (SelroTro.Zwrotnica), which can't be had
// here: its members work on one in-memory store (MagazynDanych).
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using SelroTro.MotoDB.SVRaport;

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

        public DataTable ZaladujDokumentyRaks(DateTime data_od, DateTime data_do, char rodzaj)
        {
            throw new NotImplementedException();
        }

        public DataTable ZaladujArtykulyRaks(int[] lista_art_id)
        {
            throw new NotImplementedException();
        }

        public DataTable ZaladujKontrahentowRaks(int[] lista_kontr_id)
        {
            throw new NotImplementedException();
        }

        public void UtworzTabXpertis(DateTime dzien, int filia_id)
        {
            throw new NotImplementedException();
        }

        public DataTable ZaladujDokumentyXpertis(DateTime dzien, char rodzaj, int filia_id)
        {
            throw new NotImplementedException();
        }

        public string[] ZaladujPozycjeXpertis(int dok_id, char rodzaj, string strona)
        {
            throw new NotImplementedException();
        }

        public DataTable ZwrocDaneDoZaplatyNew(string numer, string strona)
        {
            throw new NotImplementedException();
        }
    }
}
