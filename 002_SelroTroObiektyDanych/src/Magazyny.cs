/*
 * Builds warehouse dictionaries from DataTable rows returned by ZWMagazyn. Each row becomes a
 * CLMagazyn indexed by its warehouse number, alongside a number-to-name dictionary. Magazyny
 * caches one list loaded with user 0, branch 0 and full rights, and keeps inactive warehouses.
 * MagazynyDlaFilii and MagazynyDostepne query again on every call and keep only active warehouses.
 * MagazynyDostepne also passes the current user, branch, edit flag and right name to the query.
 */
using System.Collections.Generic;
using SelroTro.Ogolne;
using System.Data;
using SelroTro.Zwrotnica;

namespace SelroTro.ObiektyDanych
{
    public class Magazyny
    {
        private Dictionary<int, CLMagazyn> uslugaZwrotna = null;
        private Dictionary<int, string> uslugaZwrotnaStr = null;

        private Magazyny()
        {
            ZWMagazyn ZM = new ZWMagazyn();

            uslugaZwrotna = new Dictionary<int, CLMagazyn>();
            uslugaZwrotnaStr = new Dictionary<int, string>();
            // Passes 0 for user and branch, false for editing, and the text "Pelne" as the right.
            // Inactive rows are kept here.
            foreach (System.Data.DataRow dataRow in ZM.ZwrocDaneMagazynow(0, 0, false, MagazynyDostepne.UprawnienieMagazyn.Pelne.ToString()).Rows)
            {
                CLMagazyn CLMag = new CLMagazyn(dataRow);
                uslugaZwrotnaStr[CLMag.NrMagazynu] = CLMag.Nazwa;
                // A repeated warehouse number keeps the last row in both dictionaries.
                uslugaZwrotna[CLMag.NrMagazynu] = CLMag;
            }
        }

        private static Magazyny pojedynczy = null;
        public static Dictionary<int, CLMagazyn> ZwrocMagazyny()
        {
            if (pojedynczy == null)
                pojedynczy = new Magazyny();
            return pojedynczy.uslugaZwrotna;
        }

        public static Dictionary<int, string> ZwrocMagazynyNazwa()
        {
            if (pojedynczy == null)
                pojedynczy = new Magazyny();
            return pojedynczy.uslugaZwrotnaStr;
        }

        /// <summary>
        /// Only the object dictionary is returned, but the name dictionary belongs to the new
        /// instance too and is rebuilt with it.
        /// </summary>
        public static Dictionary<int, CLMagazyn> OdswiezMagazyny()
        {
            pojedynczy = new Magazyny();
            return pojedynczy.uslugaZwrotna;
        }
    }

    /// <summary>
    /// Magazyny z podanej filii
    /// </summary>
    public class MagazynyDlaFilii
    {
        private Dictionary<int, CLMagazyn> uslugaZwrotna = null;
        private Dictionary<int, string> uslugaZwrotnaStr = null;

        private MagazynyDlaFilii(int filia_id)
        {
            ZWMagazyn ZM = new ZWMagazyn();

            uslugaZwrotna = new Dictionary<int, CLMagazyn>();
            uslugaZwrotnaStr = new Dictionary<int, string>();
            foreach (System.Data.DataRow dataRow in ZM.ZwrocMagazynyFilii(filia_id).Rows)
            {
                CLMagazyn CLMag = new CLMagazyn(dataRow);
                // Inactive warehouses are skipped, so they appear in neither dictionary.
                if (!CLMag.Aktywny) continue;
                uslugaZwrotnaStr[CLMag.NrMagazynu] = CLMag.Nazwa;
                uslugaZwrotna[CLMag.NrMagazynu] = CLMag;
            }
        }

        private static MagazynyDlaFilii pojedynczy = null;
        public static Dictionary<int, CLMagazyn> ZwrocMagazyny(int filia_id)
        {
            // Each call builds a fresh instance for the given branch, so results are not reused
            // between calls.
            pojedynczy = new MagazynyDlaFilii(filia_id);
            return pojedynczy.uslugaZwrotna;
        }

        public static Dictionary<int, string> ZwrocMagazynyNazwa(int filia_id)
        {
            pojedynczy = new MagazynyDlaFilii(filia_id);
            return pojedynczy.uslugaZwrotnaStr;
        }
    }

    public class MagazynyDostepne
    {
        /// <summary>
        /// Members are sent to the data layer as their names, e.g. RW becomes "RW", so renaming a
        /// member changes the query argument.
        /// </summary>
        public enum UprawnienieMagazyn { Pelne, Zakupy, Sprzedaz, RW };

        private Dictionary<int, CLMagazyn> uslugaZwrotna = null;
        private Dictionary<int, string> uslugaZwrotnaStr = null;
        /// <summary>
        /// Holds active warehouses whose GlownyDlaFilii equals VariableHelper.Tak.
        /// </summary>
        private Dictionary<int, string> uslugaZwrotnaGlowny = null;

        /// <summary>
        /// Zwraca magazyny dostępne dla danej filii i danego użytkownika
        /// </summary>
        /// <param name="do_edycji">Czy z możliwością edycji</param>
        /// <param name="upr">Rodzaj uprawnienia do magazynu</param>
        private MagazynyDostepne(bool do_edycji, UprawnienieMagazyn upr)
        {
            // Takes the branch selected in CLOgolne at the moment of construction.
            this.ZaladujMagazyn(do_edycji, CLOgolne.AktualnieWybranaFilia, false, upr);
        }

        /// <summary>
        /// Zwraca magazyny dostępne dla danej filii i danego użytkownika
        /// </summary>
        /// <param name="do_edycji">Czy z możliwością edycji</param>
        /// <param name="filia_id">Id filii</param>
        /// <param name="upr">Rodzaj uprawnienia do magazynu</param>
        private MagazynyDostepne(bool do_edycji, int filia_id, UprawnienieMagazyn upr)
        {
            this.ZaladujMagazyn(do_edycji, filia_id, false, upr);
        }

        /// <summary>
        /// Zwraca magazyny dostępne wszystkie (filtr tylko aktywne) UWAGA- niekomercyjne też
        /// </summary>
        /// <param name="do_edycji">Czy z możliwością edycji</param>
        private MagazynyDostepne(bool do_edycji)
        {
            // Loads with editing true, branch 0, full rights and the all-warehouses flag, which
            // sets the user id to 0.
            this.ZaladujMagazyn(true, 0, true, UprawnienieMagazyn.Pelne);
        }

        private void ZaladujMagazyn(bool do_edycji, int filia_id, bool wszystkie, UprawnienieMagazyn upr)
        {
            ZWMagazyn ZM = new ZWMagazyn();

            uslugaZwrotna = new Dictionary<int, CLMagazyn>();
            uslugaZwrotnaStr = new Dictionary<int, string>();
            uslugaZwrotnaGlowny = new Dictionary<int, string>();
            // When wszystkie is set, the user id is replaced by 0 before the query.
            int uzyt = User.CurrentUser.UzytIdLubAdmin;
            DataTable RS;
            if (wszystkie)
            {
                uzyt = 0;
            }
            // The edit flag, branch and right name are passed unchanged, so any filtering by them
            // happens inside ZwrocDaneMagazynow.
            RS = ZM.ZwrocDaneMagazynow(uzyt, filia_id, do_edycji, upr.ToString());
            foreach (System.Data.DataRow dataRow in RS.Rows)
            {
                CLMagazyn CLMag = new CLMagazyn(dataRow);
                // Inactive rows are dropped before any dictionary is filled, so the main-warehouse
                // list holds only active warehouses.
                if (!CLMag.Aktywny) continue;
                uslugaZwrotnaStr[CLMag.NrMagazynu] = CLMag.Nazwa;
                uslugaZwrotna[CLMag.NrMagazynu] = CLMag;
                if (CLMag.GlownyDlaFilii == VariableHelper.Tak)
                {
                    uslugaZwrotnaGlowny[CLMag.NrMagazynu] = CLMag.Nazwa;
                }
            }
        }

        /// <summary>
        /// Zwraca magazyny dla danej filii dostępne dla aktualnego uzytkownika
        /// </summary>
        public static Dictionary<int, CLMagazyn> ZwrocMagazyny(bool do_edycji, UprawnienieMagazyn upr)
        {
            // Each call runs a new query, and nothing is cached between calls.
            Dictionary<int, CLMagazyn> wynik = new MagazynyDostepne(do_edycji, upr).uslugaZwrotna;
            return wynik;
        }

        /// <summary>
        /// Zwraca nazwy wszystkich magazynow, potrzebne gdy edytujemy dokument obcego magazynu zapisany we wczesniejszych wersjach
        /// </summary>
        public static Dictionary<int, string> ZwrocMagazynyWszystkieNazwa()
        {
            // Lists active warehouses of every branch with user id 0, through the one-argument
            // constructor.
            Dictionary<int, string> wynik = new MagazynyDostepne(true).uslugaZwrotnaStr;
            return wynik;
        }

        /// <summary>
        /// Zwraca nazwy magazynow dla danej filii dostępne dla aktualnego uzytkownika
        /// </summary>
        public static Dictionary<int, string> ZwrocMagazynyNazwa(bool do_edycji, UprawnienieMagazyn upr)
        {
            Dictionary<int, string> wynik = new MagazynyDostepne(do_edycji, upr).uslugaZwrotnaStr;
            return wynik;
        }

        /// <summary>
        /// Zwraca nazwy magazynow dla danej filii dostępne dla aktualnego uzytkownika
        /// </summary>
        public static Dictionary<int, string> ZwrocMagazynyNazwa(bool do_edycji, int filia_id, UprawnienieMagazyn upr)
        {
            Dictionary<int, string> wynik = new MagazynyDostepne(do_edycji, filia_id, upr).uslugaZwrotnaStr;
            return wynik;
        }

        public static Dictionary<int, string> ZwrocMagazynyNazwaGlowny(bool do_edycji, int filia_id, UprawnienieMagazyn upr)
        {
            // Runs the same query as ZwrocMagazynyNazwa with these arguments but returns only
            // entries marked as main. The result may be empty.
            Dictionary<int, string> wynik = new MagazynyDostepne(do_edycji, filia_id, upr).uslugaZwrotnaGlowny;
            return wynik;
        }
    }
}
