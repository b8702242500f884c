// Stand-in for the client of the product's data server (SelroTro.Zwrotnica), which can't be had
// here: its members work on one in-memory store (MagazynDanych).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using SelroTro.ObiektyDanych;

namespace SelroTro.Zwrotnica
{
    public class ZWKontrahent
    {
        private const string KolumnyKontrahenta = "KONTR_ID:int AKTYWNY NAZWA SKROT MIEJSCOWOSC KOD ULICA_NR POWIAT WOJEWODZTWO " +
            "PANSTWO TELEFON FAX EMAIL_1 EMAIL_2 WWW MAILOWANIE_FAKTUR FORMAT_FAKTURY MAILOWANIE_WZ FAKTURA_ELEKTRONICZNA " +
            "RODZAJ_KRAJ REGION POTENCJAL NR_OBSLUGI NR_FAKTORA NIP KONTO_FK FIKS KONTRAHENT_NR NR_CYVEDOR POSIADANIE_DOKUMENTOW " +
            "SKONTO:decimal SKONTO_GOTOWKA:decimal SKONTO_INTERNET:decimal WZ_DO_BLOKADY TERMIN_PLATNOSCI NR_SPOSOBU_PLATNOSCI " +
            "RODZAJ_BLOKADY BLOKADA_NIP MAX_PRZETERMINOWANIE_FAKTURY MAX_PRZETERMINOWANIE_WZ MAX_KWOTA_NIESPLACONA:decimal PIN " +
            "UWAGI_DO_FAKTUR UWAGI DATA_ODBLOKOWANIA:DateTime UWAGI_NA_WZ DATA_ZALOZENIA:DateTime NR_WALUTY UWAGI_NA_FAKTURZE " +
            "WYLICZANIE_UJEMNEGO_RABATU RODZAJ_ODBLOKOWANIA SPRZEDAZ_NIEOFEROWANYCH REGON_S UZYT_ID NR_KIERUNKOWY FAKTURA_NAZWA " +
            "FAKTURA_MIEJSCOWOSC FAKTURA_KOD FAKTURA_ULICA_NR FAKTURA_PANSTWO RODZAJ_TERMINU_PLATNOSCI MIESIAC_PLATNOSCI " +
            "DZIEN_PLATNOSCI RECORD_UPDATE DOKUMENT_SPRZEDAZY TYP_KONTRAHENTA TRASA_KOD NIPX FILIA_ID WITRYNA_WZ DOSTAWA_NAZWA " +
            "DOSTAWA_MIEJSCOWOSC DOSTAWA_KOD DOSTAWA_ULICA_NR DOSTAWA_PANSTWO TOWAR_NA_ADRES_DOSTAWY MPF GAZETA_PROMOCJI " +
            "BLOKADA_SPRZEDAZY NUMER_KONTA NR_PROFILU_RABATOW PRIORYTET BLOKADA_SPOSOBU_PLATNOSCI POD_ID FILIA_GLOWNA " +
            "TYLKO_DOKUMENT_S NIEISTNIEJE ODBIOR_OSOBISTY DOMYSLNE_SPOSOBY_PLATNOSCI PROFIL_POBIERANIA_E_FAKTUR " +
            "PROFIL_POBIERANIA_E_FAKTUR_DATA:DateTime";

        private static DataTable Kontrahenci()
        {
            return MagazynDanych.Tabela("KONTRAHENCI", KolumnyKontrahenta.Split(' '));
        }

        private static DataTable Rabaty()
        {
            return MagazynDanych.Tabela("KONTRAHENT_RABATY", "KONTR_ID:int", "NR_GRUPY:int", "RABAT:decimal", "KURS_SPECJALNY", "ZRODLO", "KONTROLA_MARZY");
        }

        private static DataTable Blokady()
        {
            return MagazynDanych.Tabela("KONTRAHENT_BLOKADY", "KONTR_ID:int", "UZYT_ID:int", "DATA:DateTime");
        }

        private static DataTable Pna()
        {
            return MagazynDanych.Tabela("PNA", "Pna", "Miejscowosc", "Gmina", "Powiat", "Wojewodztwo", "Import");
        }

        internal static DataRow Kontrahent(int kontrId)
        {
            return Kontrahenci().Rows.Cast<DataRow>().FirstOrDefault(r => r["KONTR_ID"].Equals(kontrId));
        }

        /// <summary>
        /// Entries "NAME|value|flag" (insert) or "NAME|new|old" (update): the value goes into the
        /// column of that name; dates come as ticks (0 = none), amounts with either separator,
        /// and a bare "NAME" sets the flag to TAK. An update entry "NAME|old" without a new value
        /// clears the column.
        /// </summary>
        private static void ZastosujPola(DataRow wiersz, IEnumerable<string> pola, bool aktualizacja = false)
        {
            foreach (string pole in pola)
            {
                string[] czesci = pole.Split('|');
                DataColumn kolumna = wiersz.Table.Columns[czesci[0]];
                if (kolumna == null)
                    continue;
                string wartosc = czesci.Length > 1 ? czesci[1] : "TAK";
                if (aktualizacja && czesci.Length == 2)
                    wiersz[kolumna] = DBNull.Value;
                else if (kolumna.DataType == typeof(DateTime))
                    wiersz[kolumna] = long.Parse(wartosc) == 0 ? (object)DBNull.Value : new DateTime(long.Parse(wartosc));
                else if (kolumna.DataType == typeof(decimal))
                    wiersz[kolumna] = decimal.Parse(wartosc.Replace(',', '.'), CultureInfo.InvariantCulture);
                else
                    wiersz[kolumna] = wartosc;
            }
        }

        public char ZapiszKontrahenta(List<string> dane, string skrot, Dictionary<int, string> rabaty, int[] bezKontroliMarzy, int uzytId, out int kid)
        {
            DataTable tabela = Kontrahenci();
            lock (MagazynDanych.Blokada)
            {
                DataRow wiersz = tabela.NewRow();
                kid = MagazynDanych.NastepnyId(tabela.TableName);
                wiersz["KONTR_ID"] = kid;
                wiersz["SKROT"] = skrot;
                wiersz["DATA_ZALOZENIA"] = DateTime.Now;
                wiersz["RECORD_UPDATE"] = "1";
                // The flags come only when "TAK"; otherwise they keep the column default "NIE".
                wiersz["MPF"] = wiersz["GAZETA_PROMOCJI"] = "NIE";
                ZastosujPola(wiersz, dane);
                tabela.Rows.Add(wiersz);
                ZapiszRabatyKontrahenta(kid, rabaty, bezKontroliMarzy);
                return 's';
            }
        }

        /// <summary>
        /// 's' when saved (the record version goes up by one), 'b' for an unknown customer or a
        /// record version other than the stored one. A note on the old invoice data is kept in
        /// KONTRAHENT_UWAGI.
        /// </summary>
        public char AktualizujKontrahenta(int kontrId, List<string> lista, string skrot, string skrotStary, bool ext, int recordUpdate, int uzytId, string uwaga)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow wiersz = Kontrahent(kontrId);
                if (wiersz == null || wiersz["RECORD_UPDATE"].ToString() != recordUpdate.ToString())
                    return 'b';
                ZastosujPola(wiersz, lista, true);
                wiersz["RECORD_UPDATE"] = (recordUpdate + 1).ToString();
                if (uwaga != string.Empty)
                    MagazynDanych.Tabela("KONTRAHENT_UWAGI", "KONTR_ID:int", "DATA:DateTime", "UWAGA").Rows.Add(kontrId, DateTime.Now, uwaga);
                return 's';
            }
        }

        public DataTable ZaladujKontrahenta(int kontrId)
        {
            return MagazynDanych.Wybierz(Kontrahenci(), r => r["KONTR_ID"].Equals(kontrId));
        }

        public string ZwrocKontrahentAktywny(int kontrId)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow wiersz = Kontrahent(kontrId);
                return wiersz == null ? string.Empty : wiersz["AKTYWNY"].ToString();
            }
        }

        /// <summary>
        /// FILIA_GLOWNA of the first customer with that FIKS number, "" when there is none.
        /// </summary>
        public string ZwrocKontrahentaGlownaFilia(string fiks)
        {
            DataTable wynik = MagazynDanych.Wybierz(Kontrahenci(), r => r["FIKS"].ToString() == fiks);
            return wynik.Rows.Count == 0 ? string.Empty : wynik.Rows[0]["FILIA_GLOWNA"].ToString();
        }

        /// <summary>
        /// Replaces the customer's discounts: "discount:special rate" per group, source
        /// ZRODLO=KONTRAHENT; the groups listed in bezKontroliMarzy get margin control NIE.
        /// </summary>
        public bool ZapiszRabatyKontrahenta(int kontrId, Dictionary<int, string> rabaty, int[] bezKontroliMarzy)
        {
            DataTable tabela = Rabaty();
            lock (MagazynDanych.Blokada)
            {
                MagazynDanych.Usun(tabela, r => r["KONTR_ID"].Equals(kontrId));
                foreach (int grupa in rabaty.Keys.Union(bezKontroliMarzy).OrderBy(g => g))
                {
                    string zapak;
                    string[] czesci = rabaty.TryGetValue(grupa, out zapak) ? zapak.Split(new[] { ':' }, 2) : new[] { "0", string.Empty };
                    tabela.Rows.Add(kontrId, grupa, decimal.Parse(czesci[0].Replace(',', '.'), CultureInfo.InvariantCulture),
                        czesci.Length > 1 ? czesci[1] : string.Empty, zapak != null ? "ZRODLO=KONTRAHENT" : "BRAK",
                        bezKontroliMarzy.Contains(grupa) ? "NIE" : "TAK");
                }
                return true;
            }
        }

        /// <summary>
        /// "group|discount|special rate|source|margin control" per stored discount.
        /// </summary>
        public string[] ZwrocRabatyKontrahenta(int kontrId, int rodzaj, bool wszystkie)
        {
            return MagazynDanych.Wybierz(Rabaty(), r => r["KONTR_ID"].Equals(kontrId)).Rows.Cast<DataRow>()
                .Select(r => r["NR_GRUPY"] + "|" + ((decimal)r["RABAT"]).ToString(CultureInfo.InvariantCulture) + "|" + r["KURS_SPECJALNY"] + "|" + r["ZRODLO"] + "|" + r["KONTROLA_MARZY"])
                .ToArray();
        }

        /// <summary>
        /// "id|PESEL|first name|last name" from KONTRAHENT_PESEL.
        /// </summary>
        public string[] ZwrocNumeryPesel(int kontrId)
        {
            return MagazynDanych.Wybierz(MagazynDanych.Tabela("KONTRAHENT_PESEL", "PESEL_ID:int", "KONTR_ID:int", "PESEL", "IMIE", "NAZWISKO"), r => r["KONTR_ID"].Equals(kontrId))
                .Rows.Cast<DataRow>().Select(r => r["PESEL_ID"] + "|" + r["PESEL"] + "|" + r["IMIE"] + "|" + r["NAZWISKO"]).ToArray();
        }

        /// <summary>
        /// "overdue invoices|unpaid amount|unconfirmed documents|overdue WZ" summed from
        /// KONTRAHENT_ZALEGLOSCI for the customer, or for every customer with that NIPX when an
        /// account number is given; WZ count and amount only when wzBlokady.
        /// </summary>
        public string ZwrocAktualnePrzeterminowanie(int kontrId, string numerKonta, bool wzBlokady, int rodzaj, out decimal kwotaWZ)
        {
            HashSet<int> kontrahenci = new HashSet<int> { kontrId };
            if (numerKonta != string.Empty)
                kontrahenci = new HashSet<int>(MagazynDanych.Wybierz(Kontrahenci(), r => r["NIPX"].ToString() == numerKonta).Rows.Cast<DataRow>().Select(r => (int)r["KONTR_ID"]));
            DataRow[] zaleglosci = MagazynDanych.Wybierz(MagazynDanych.Tabela("KONTRAHENT_ZALEGLOSCI", "KONTR_ID:int", "FAKTURY:int", "KWOTA:decimal", "NIEPOTWIERDZONE:int", "WZ:int", "KWOTA_WZ:decimal"),
                r => kontrahenci.Contains((int)r["KONTR_ID"])).Rows.Cast<DataRow>().ToArray();
            kwotaWZ = wzBlokady ? zaleglosci.Sum(r => (decimal)r["KWOTA_WZ"]) : 0;
            return zaleglosci.Sum(r => (int)r["FAKTURY"]) + "|" + zaleglosci.Sum(r => (decimal)r["KWOTA"]).ToString(CultureInfo.InvariantCulture) + "|"
                + zaleglosci.Sum(r => (int)r["NIEPOTWIERDZONE"]) + "|" + (wzBlokady ? zaleglosci.Sum(r => (int)r["WZ"]) : 0);
        }

        /// <summary>
        /// Takes the edit lock for the user. Gives "" when it is now held by this user, otherwise
        /// the name of the user holding it.
        /// </summary>
        public string ZablokujKontrahentaDoEdycji(int kontrId, int uzytId)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow blokada = Blokady().Rows.Cast<DataRow>().FirstOrDefault(r => r["KONTR_ID"].Equals(kontrId));
                if (blokada == null)
                    Blokady().Rows.Add(kontrId, uzytId, DateTime.Now);
                else if (!blokada["UZYT_ID"].Equals(uzytId))
                    return SprawdzBlokadeKontrahentaDoEdycji(kontrId);
                return string.Empty;
            }
        }

        /// <summary>
        /// The name of the user holding the edit lock ("" when free).
        /// </summary>
        public string SprawdzBlokadeKontrahentaDoEdycji(int kontrId)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow blokada = Blokady().Rows.Cast<DataRow>().FirstOrDefault(r => r["KONTR_ID"].Equals(kontrId));
                if (blokada == null)
                    return string.Empty;
                DataRow uzytkownik = UserService.Uzytkownicy().Rows.Cast<DataRow>().FirstOrDefault(r => r["Uzyt_id"].Equals(blokada["UZYT_ID"]));
                return uzytkownik == null ? blokada["UZYT_ID"].ToString() : uzytkownik["NazwiskoImie"].ToString();
            }
        }

        public void OdblokujKontrahenta(int kontrId)
        {
            MagazynDanych.Usun(Blokady(), r => r["KONTR_ID"].Equals(kontrId));
        }

        private static bool Rowne(object a, string b)
        {
            return string.Equals(a.ToString(), b, StringComparison.OrdinalIgnoreCase);
        }

        private static bool TenSamPna(DataRow r, string pna, string miejscowosc, string gmina)
        {
            return Rowne(r["Pna"], pna) && Rowne(r["Miejscowosc"], miejscowosc) && Rowne(r["Gmina"], gmina);
        }

        /// <summary>
        /// The rows in the given order with their 1-based position in RN.
        /// </summary>
        private static DataTable Numeruj(DataTable wzor, IEnumerable<DataRow> wiersze, int od)
        {
            DataTable wynik = wzor.Clone();
            wynik.Columns.Add("RN", typeof(int));
            foreach (DataRow wiersz in wiersze)
                wynik.Rows.Add(wiersz.ItemArray.Concat(new object[] { ++od }).ToArray());
            return wynik;
        }

        public DataTable ZwrocListeMiejscowosciDlaKodu(string kodPna)
        {
            DataTable wynik = MagazynDanych.Wybierz(Pna(), r => Rowne(r["Pna"], kodPna));
            return Numeruj(wynik, wynik.Rows.Cast<DataRow>(), 0);
        }

        public DataTable ZwrocListeKodowDlaMiejscowosci(string miejscowosc)
        {
            DataTable wynik = MagazynDanych.Wybierz(Pna(), r => Rowne(r["Miejscowosc"], miejscowosc));
            return Numeruj(wynik, wynik.Rows.Cast<DataRow>(), 0);
        }

        /// <summary>
        /// Skips odNumeru rows of the entries that contain filtr in any field, sorted by the named
        /// column (Pna when unknown; "DESC" reverses), and gives the next rozmiar rows.
        /// </summary>
        public DataTable ZwrocStronePna(int odNumeru, int rozmiar, string kolumnaSortowania, string kierunekSortowania, string filtr)
        {
            DataTable wynik = MagazynDanych.Wybierz(Pna(), r => string.IsNullOrEmpty(filtr)
                || r.ItemArray.Any(p => p.ToString().IndexOf(filtr, StringComparison.OrdinalIgnoreCase) >= 0));
            DataColumn kolumna = wynik.Columns.Cast<DataColumn>().FirstOrDefault(k => Rowne(k.ColumnName, kolumnaSortowania)) ?? wynik.Columns["Pna"];
            IEnumerable<DataRow> wiersze = wynik.Rows.Cast<DataRow>().OrderBy(r => r[kolumna].ToString(), StringComparer.CurrentCultureIgnoreCase);
            if (Rowne("DESC", kierunekSortowania))
                wiersze = wiersze.Reverse();
            return Numeruj(wynik, wiersze.Skip(odNumeru).Take(rozmiar), odNumeru);
        }

        public DataTable ZwrocWojewodztwa()
        {
            DataTable wynik = new DataTable("WOJEWODZTWA");
            wynik.Columns.Add("Wojewodztwo");
            foreach (string wojewodztwo in MagazynDanych.Wybierz(Pna(), r => r["Wojewodztwo"].ToString() != string.Empty).Rows.Cast<DataRow>()
                .Select(r => r["Wojewodztwo"].ToString()).Distinct(StringComparer.OrdinalIgnoreCase))
                wynik.Rows.Add(wojewodztwo);
            return wynik;
        }

        public bool SprawdzUnikalnoscPna(string pna, string miejscowosc, string gmina)
        {
            return MagazynDanych.Wybierz(Pna(), r => TenSamPna(r, pna, miejscowosc, gmina)).Rows.Count == 0;
        }

        /// <summary>
        /// Adds an entry made by hand (Import N); false when the code, town and municipality are
        /// already there.
        /// </summary>
        public bool ZapiszNowyPna(string pna, string miejscowosc, string gmina, string powiat, string wojewodztwo)
        {
            lock (MagazynDanych.Blokada)
            {
                if (!SprawdzUnikalnoscPna(pna, miejscowosc, gmina))
                    return false;
                Pna().Rows.Add(pna, miejscowosc, gmina, powiat, wojewodztwo, "N");
                return true;
            }
        }

        public bool AktualizujIstnejacyPna(string staryPna, string staraMiejscowosc, string staraGmina, string pna, string miejscowosc, string gmina, string powiat, string wojewodztwo)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow wiersz = Pna().Rows.Cast<DataRow>().FirstOrDefault(r => TenSamPna(r, staryPna, staraMiejscowosc, staraGmina));
                if (wiersz == null)
                    return false;
                wiersz.ItemArray = new object[] { pna, miejscowosc, gmina, powiat, wojewodztwo, wiersz["Import"] };
                return true;
            }
        }

        /// <summary>
        /// True when a customer's (main, invoice or delivery) address or a branch uses the code
        /// with that town.
        /// </summary>
        public bool SprawdzWykorzystaniePna(string kod, string miejscowosc)
        {
            Func<DataRow, string, string, bool> uzywa = (r, k, m) => Rowne(r[k], kod) && Rowne(r[m], miejscowosc);
            return MagazynDanych.Wybierz(Kontrahenci(), r => uzywa(r, "KOD", "MIEJSCOWOSC") || uzywa(r, "FAKTURA_KOD", "FAKTURA_MIEJSCOWOSC")
                    || uzywa(r, "DOSTAWA_KOD", "DOSTAWA_MIEJSCOWOSC")).Rows.Count > 0
                || MagazynDanych.Wybierz(UserService.Filie(), r => uzywa(r, "kod", "miasto")).Rows.Count > 0;
        }

        public bool UsunPna(string pna, string miejscowosc, string gmina)
        {
            return MagazynDanych.Usun(Pna(), r => TenSamPna(r, pna, miejscowosc, gmina)) > 0;
        }

        public IEnumerable<string> ZaladujSlownikFaktor()
        {
            return MagazynDanych.Wybierz(MagazynDanych.Tabela("FAKTORZY", "NR_FAKTORA:int", "NAZWA"), r => true).Rows.Cast<DataRow>()
                .Select(r => r["NR_FAKTORA"] + "|" + r["NAZWA"]).ToArray();
        }

        public DataTable ZaladujSlownikObsluga()
        {
            return MagazynDanych.Wybierz(MagazynDanych.Tabela("OBSLUGA", IMetodySzablonowe.PrefixPoleID + ":int", "Nazwa"), r => true);
        }

        public DataTable ZaladujSlownikSposobPlatnosci()
        {
            return MagazynDanych.Wybierz(MagazynDanych.Tabela("SPOSOBY_PLATNOSCI", "ALPH:int", "SYMBOL", "GOTOWKA_1", "ILOSC_DNI_DO_ROZLICZENIA:int",
                "AKTUALIZACJA_KASY", "WYCOFANA", "BLOKADA_GOTOWKI", "FAKTURA", "PARAGON", "WYMAGANE_ROZLICZANIE", "WYDRUK_ECO", "ZADLUZAJACA",
                "KOREKTA_FA", "KOREKTA_PG"), r => true);
        }

        /// <summary>
        /// "id|name|T/N (PESEL required)" from STATUSY_SPOLEK.
        /// </summary>
        public string[] ZwrocStatusySpolek(bool wszystkie)
        {
            return MagazynDanych.Wybierz(MagazynDanych.Tabela("STATUSY_SPOLEK", "POD_ID:int", "NAZWA", "PESEL_WYMAGANY"), r => true).Rows.Cast<DataRow>()
                .Select(r => r["POD_ID"] + "|" + r["NAZWA"] + "|" + r["PESEL_WYMAGANY"]).ToArray();
        }
    }
}
