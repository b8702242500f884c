// Stand-in for the client of the product's data server (SelroTro.Zwrotnica), which can't be had
// here: its members work on one in-memory store (MagazynDanych).
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SelroTro.Zwrotnica
{
    public class ZWUprawnienia
    {
        /// <summary>
        /// Right codes per branch, granted to a user (UZYT_ID) or, with UZYT_ID 0, to a profile
        /// (NR_PROFILU).
        /// </summary>
        private static DataTable Uprawnienia()
        {
            return MagazynDanych.Tabela("UPRAWNIENIA", "UZYT_ID:int", "NR_PROFILU:int", "FILIA_ID:int", "KOD");
        }

        private static int Liczba(DataRow wiersz, string kolumna)
        {
            return wiersz.IsNull(kolumna) ? 0 : (int)wiersz[kolumna];
        }

        private static DataRow[] Przyznane(int uzytId, int nrProfilu)
        {
            return MagazynDanych.Wybierz(Uprawnienia(), r => Liczba(r, "UZYT_ID") == uzytId
                || (Liczba(r, "UZYT_ID") == 0 && Liczba(r, "NR_PROFILU") == nrProfilu)).Rows.Cast<DataRow>().ToArray();
        }

        private static string[] Slownik(string tabela, string id, string nazwa)
        {
            return MagazynDanych.Wybierz(MagazynDanych.Tabela(tabela, id + ":int", nazwa), r => true).Rows.Cast<DataRow>()
                .Select(r => r[id] + "|" + r[nazwa]).ToArray();
        }

        public IEnumerable<string> ZwrocKodyUprawnien(int uzytId, int nrProfilu, int filiaId)
        {
            return Przyznane(uzytId, nrProfilu).Where(r => Liczba(r, "FILIA_ID") == filiaId).Select(r => r["KOD"].ToString()).Distinct().ToArray();
        }

        /// <summary>
        /// "branch id|branch name" of the branches where the right is held; an admin gets all.
        /// </summary>
        public string[] ZwrocFilieZUprawnieniem(int uzytId, int nrProfilu, string nrFunkcji, bool admin)
        {
            DataRow[] prawa = Przyznane(uzytId, nrProfilu).Where(r => r["KOD"].ToString() == nrFunkcji).ToArray();
            return MagazynDanych.Wybierz(UserService.Filie(), f => admin || prawa.Any(p => p["FILIA_ID"].Equals(f["filia_id"])))
                .Rows.Cast<DataRow>().Select(f => f["filia_id"] + "|" + f["nazwa"]).ToArray();
        }

        public IEnumerable<string> ZwrocUprawnieniaPrefiks(int uzytId)
        {
            return MagazynDanych.Wybierz(MagazynDanych.Tabela("UPRAWNIENIA_PREFIKSY", "UZYT_ID:int", "PREFIKS"), r => r["UZYT_ID"].Equals(uzytId))
                .Rows.Cast<DataRow>().Select(r => r["PREFIKS"].ToString()).ToArray();
        }

        public string[] ZwrocSlownikNumerNazwaUprawnienia()
        {
            return Slownik("UPRAWNIENIA_SLOWNIK", "NUMER", "NAZWA");
        }

        public string[] ZwrocSlownikUprawnien()
        {
            return Slownik("PROFILE_UPRAWNIEN", "NR_PROFILU", "NAZWA");
        }
    }
}
