// Stand-in for the client of the product's data server (SelroTro.Zwrotnica), which can't be had
// here: its members work on one in-memory store (MagazynDanych).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace SelroTro.Zwrotnica
{
    public class UserService
    {
        private static readonly Dictionary<string, string> kolumnyLogu = new Dictionary<string, string>
        {
            { "NazwiskoImie", "NazwiskoImie" }, { "Login", "Uzyt_Login" }, { "NrProfilu", "Uzyt_NrProfilu" },
            { "Admin", "Uzyt_Admin" }, { "Blokada", "Uzyt_Blokada" }, { "Jezyk", "Uzyt_Jezyk" }, { "Skrot", "Skrot" },
            { "Email", "Uzyt_Email" }, { "Tel", "Uzyt_Telefon" }, { "PowiadomieniaEmail", "Uzyt_PowiadomieniaEmail" },
            { "PowiadomieniaSMS", "Uzyt_PowiadomieniaSMS" }, { "Obsługa kontrahenta", "Uzyt_ObslugaKontrahenta" },
            { "Obsługa artykułu", "Uzyt_ObslugaArtykulu" }, { "WinLogin", "Uzyt_WinLogin" },
            { "RaportWierz", "Uzyt_RaportWierz" }, { "DzienWyslania", "Uzyt_RW_DW" }, { "TematRW", "Uzyt_RW_Temat" },
            { "Kod kreskowy", "Uzyt_KodKreskowy" }
        };

        internal static DataTable Uzytkownicy()
        {
            return MagazynDanych.Tabela("UZYTKOWNICY", "Uzyt_id:int", "NazwiskoImie", "Uzyt_Login", "Uzyt_Haslo",
                "Uzyt_NrProfilu", "Uzyt_Admin", "Uzyt_Blokada", "Uzyt_Jezyk", "Skrot", "Uzyt_Email", "Uzyt_Telefon",
                "Uzyt_PowiadomieniaEmail", "Uzyt_ObslugaKontrahenta", "Uzyt_ObslugaArtykulu", "Uzyt_PowiadomieniaSMS",
                "Uzyt_WinLogin", "Filia_ID", "Uzyt_RaportWierz", "Uzyt_RW_DW", "Uzyt_RW_Temat",
                "Uzyt_RW_TylkoPrzeterminowane", "Uzyt_KodKreskowy", "Tylko_Login");
        }

        internal static DataTable Filie()
        {
            return MagazynDanych.Tabela("FILIE", "filia_id:int", "nazwa", "skrot", "ulica", "kod", "miasto", "centrala",
                "uprawnienie", "kasa_id:int", "telefon", "email", "rejnum_id:int", "skrot_katalog", "nip", "fax", "bank",
                "rachunek", "kasy_stanowiskowe", "www", "info_punkt", "AutomatWz", "Komis");
        }

        private static DataTable UprawnieniaFilii()
        {
            return MagazynDanych.Tabela("UPRAWNIENIA_FILII", "UZYT_ID:int", "FILIA_ID:int", "UPRAWNIENIE");
        }

        /// <summary>
        /// The user's row; the entries of the change log ("Name: value, ", "Flag(T), ",
        /// "Name: old->new") set its columns, the password is taken from the argument.
        /// </summary>
        private static void ZastosujLog(DataRow wiersz, string[] log, string login, string haslo)
        {
            foreach (string wpis in log)
            {
                string tekst = wpis.TrimEnd(' ', ',');
                int dwukropek = tekst.IndexOf(": ", StringComparison.Ordinal);
                int nawias = tekst.IndexOf('(');
                string nazwa, wartosc;
                if (dwukropek >= 0 && (nawias < 0 || dwukropek < nawias))
                {
                    nazwa = tekst.Substring(0, dwukropek);
                    wartosc = tekst.Substring(dwukropek + 2);
                    int strzalka = wartosc.LastIndexOf("->", StringComparison.Ordinal);
                    if (strzalka >= 0)
                        wartosc = wartosc.Substring(strzalka + 2);
                }
                else if (nawias >= 0)
                {
                    nazwa = tekst.Substring(0, nawias);
                    wartosc = tekst.Substring(nawias);
                }
                else
                    continue;
                wartosc = wartosc == "(T)" || wartosc == "True" ? "T" : wartosc == "(N)" || wartosc == "False" ? "N" : wartosc;
                string kolumna;
                if (nazwa.StartsWith("RaportWierzTylko", StringComparison.Ordinal))
                    kolumna = "Uzyt_RW_TylkoPrzeterminowane";
                else if (!kolumnyLogu.TryGetValue(nazwa, out kolumna))
                    continue;
                wiersz[kolumna] = wartosc;
            }
            wiersz["Uzyt_Login"] = login;
            wiersz["Uzyt_Haslo"] = haslo;
        }

        /// <summary>
        /// 'n' when the user was added (new id in uzytId), 'o' when the login is taken.
        /// </summary>
        public char ZapiszUzytkownika(string[] log, string login, string haslo, ref int uzytId)
        {
            DataTable tabela = Uzytkownicy();
            lock (MagazynDanych.Blokada)
            {
                if (tabela.Rows.Cast<DataRow>().Any(r => r["Uzyt_Login"].ToString() == login))
                    return 'o';
                DataRow wiersz = tabela.NewRow();
                uzytId = MagazynDanych.NastepnyId(tabela.TableName);
                wiersz["Uzyt_id"] = uzytId;
                wiersz["Uzyt_NrProfilu"] = "0";
                wiersz["Filia_ID"] = "0";
                ZastosujLog(wiersz, log, login, haslo);
                tabela.Rows.Add(wiersz);
                return 'n';
            }
        }

        /// <summary>
        /// 's' when saved, 'b' for an unknown user. A forced re-login drops the user's login entry.
        /// </summary>
        public char AktualizujUzytkownika(string[] log, int uzytId, string login, string haslo, bool zalogujPonownie)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow wiersz = Uzytkownicy().Rows.Cast<DataRow>().FirstOrDefault(r => r["Uzyt_id"].Equals(uzytId));
                if (wiersz == null)
                    return 'b';
                ZastosujLog(wiersz, log, login, haslo);
                if (zalogujPonownie)
                    wiersz["Tylko_Login"] = DBNull.Value;
                return 's';
            }
        }

        public DataTable ZwrocUzytkownika(int uzytId)
        {
            return MagazynDanych.Wybierz(Uzytkownicy(), r => r["Uzyt_id"].Equals(uzytId));
        }

        public void UsunLogowanieUzytkownika(int uzytId)
        {
            lock (MagazynDanych.Blokada)
            {
                foreach (DataRow wiersz in Uzytkownicy().Rows.Cast<DataRow>().Where(r => r["Uzyt_id"].Equals(uzytId)))
                    wiersz["Tylko_Login"] = DBNull.Value;
            }
        }

        /// <summary>
        /// "id|name|TAK/NIE|e-mail": TAK when the user has an e-mail address.
        /// </summary>
        public IEnumerable<string> ZwrocSlownikUzytkownikow()
        {
            return MagazynDanych.Wybierz(Uzytkownicy(), r => true).Rows.Cast<DataRow>()
                .Select(r => r["Uzyt_id"] + "|" + r["NazwiskoImie"] + "|" + (r["Uzyt_Email"].ToString() != string.Empty ? "TAK" : "NIE") + "|" + r["Uzyt_Email"])
                .ToArray();
        }

        /// <summary>
        /// Applies fragments " column='value'," or " column=number ,column_old=..." (only the first
        /// assignment of each fragment counts). The form's names automat_wz and info_filia are
        /// stored in AutomatWz and info_punkt.
        /// </summary>
        private static void ZastosujFragmenty(DataRow wiersz, List<string> lista)
        {
            foreach (string fragment in lista)
            {
                Match m = Regex.Match(fragment, @"^\s*(\w+)\s*=\s*(?:'((?:[^']|'')*)'|([^,\s]*))");
                if (!m.Success)
                    continue;
                string kolumna = m.Groups[1].Value == "automat_wz" ? "AutomatWz" : m.Groups[1].Value == "info_filia" ? "info_punkt" : m.Groups[1].Value;
                if (wiersz.Table.Columns.Contains(kolumna))
                    wiersz[kolumna] = m.Groups[2].Success ? m.Groups[2].Value.Replace("''", "'") : m.Groups[3].Value;
            }
        }

        public char ZapiszFilie(List<string> lista, string skrot)
        {
            DataTable tabela = Filie();
            lock (MagazynDanych.Blokada)
            {
                DataRow wiersz = tabela.NewRow();
                wiersz["filia_id"] = MagazynDanych.NastepnyId(tabela.TableName);
                wiersz["skrot"] = skrot;
                wiersz["kasa_id"] = 0;
                wiersz["rejnum_id"] = 0;
                wiersz["AutomatWz"] = "N";
                wiersz["Komis"] = "N";
                ZastosujFragmenty(wiersz, lista);
                tabela.Rows.Add(wiersz);
                return 's';
            }
        }

        /// <summary>
        /// 's' when saved, 'b' for an unknown branch.
        /// </summary>
        public char AktualizujFilie(int filiaId, List<string> lista, string skrot, bool czyAktSklepWWW)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow wiersz = Filie().Rows.Cast<DataRow>().FirstOrDefault(r => r["filia_id"].Equals(filiaId));
                if (wiersz == null)
                    return 'b';
                ZastosujFragmenty(wiersz, lista);
                return 's';
            }
        }

        public void UsunFilie(int filiaId)
        {
            MagazynDanych.Usun(Filie(), r => r["filia_id"].Equals(filiaId));
            MagazynDanych.Usun(UprawnieniaFilii(), r => r["FILIA_ID"].Equals(filiaId));
        }

        public DataTable ZwrocWszystkieFilie()
        {
            return MagazynDanych.Wybierz(Filie(), r => true);
        }

        /// <summary>
        /// The branches the user holds a right to (UPRAWNIENIA_FILII), with that right in
        /// uprawnienie; an admin gets every branch.
        /// </summary>
        public DataTable ZwrocFilieDlaUzytkownika(int uzytId, bool admin)
        {
            DataTable prawa = MagazynDanych.Wybierz(UprawnieniaFilii(), r => r["UZYT_ID"].Equals(uzytId));
            Func<DataRow, DataRow> prawo = f => prawa.Rows.Cast<DataRow>().FirstOrDefault(p => p["FILIA_ID"].Equals(f["filia_id"]));
            DataTable wynik = MagazynDanych.Wybierz(Filie(), f => admin || prawo(f) != null);
            foreach (DataRow wiersz in wynik.Rows)
                wiersz["uprawnienie"] = prawo(wiersz)?["UPRAWNIENIE"] ?? DBNull.Value;
            return wynik;
        }
    }
}
