using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using SelroTro.Ogolne;

namespace SelroTro.ObiektyDanych.EksportComarchOptima
{
    /// <summary>
    /// A list of export nodes that also writes its items to CSV, one line per item, with the fields
    /// chosen in WybranePola (CSVKonfiguracja sets separator, delimiter and header). Relative file
    /// names are taken in CLOgolne.SciezkaImportEksport. Members marked XmlIgnore and nested lists
    /// are not written.
    /// </summary>
    public class ListEksportCSV<T> : List<T>, ICSVEksportowalnaLista
    {
        private Dictionary<string, bool> _wybranePola;

        public ListEksportCSV()
        {
        }

        /// <summary>
        /// Field name and whether it is written; all fields of T when nothing was chosen.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, bool> WybranePola
        {
            get { return _wybranePola ?? (_wybranePola = Pola().ToDictionary(p => p.Name, p => true)); }
            set { _wybranePola = value; }
        }

        /// <summary>
        /// Writes the template of the selection file (every field chosen) as TYPE_wzor.plk.
        /// </summary>
        public void ZapiszPlikWybranychPolWzor()
        {
            ZapiszPola(GetType().Name.ToUpper() + "_wzor.plk", Pola().ToDictionary(p => p.Name, p => true));
        }

        /// <summary>
        /// Writes the current selection as TYPE.plk.
        /// </summary>
        public void ZapiszPlikWybranychPol()
        {
            ZapiszPola(GetType().Name.ToUpper() + ".plk", WybranePola);
        }

        /// <summary>
        /// Lines "FIELD;1" (written) or "FIELD;0"; a missing file keeps every field chosen.
        /// </summary>
        public void WczytajWybranePolaZPliku(string nazwaPliku)
        {
            string sciezka = Sciezka(nazwaPliku);
            if (!File.Exists(sciezka))
                return;
            var pola = new Dictionary<string, bool>();
            foreach (string linia in File.ReadAllLines(sciezka).Where(l => l.Trim().Length > 0))
            {
                string[] czesci = linia.Split(';');
                pola[czesci[0].Trim()] = czesci.Length < 2 || czesci[1].Trim() != "0";
            }
            WybranePola = pola;
        }

        /// <summary>
        /// The data lines of every item, each started with prefiksDane.
        /// </summary>
        public string DajCSVWybraneProp(string prefiksDane)
        {
            List<PropertyInfo> pola = WybraneWlasciwosci();
            var wynik = new StringBuilder();
            foreach (T element in this)
            {
                var linia = new StringBuilder(prefiksDane ?? string.Empty);
                foreach (PropertyInfo pole in pola)
                    DopiszWartosc(linia, pole.GetValue(element, null), pole.PropertyType, element);
                wynik.AppendLine(linia.ToString());
            }
            return wynik.ToString();
        }

        public void ZapiszCSVWybraneProp(string plik, bool czyDopisywac, string prefiksNazwa, string prefiksDane)
        {
            ZapiszCSVWybraneProp(plik, czyDopisywac, prefiksNazwa, prefiksDane, Encoding.Default);
        }

        /// <summary>
        /// plik is a file name (NAME.csv), or a comma-separated list of the fields in their order;
        /// such a list is written to the list's own file (CDNKlasykaXXXXDoKhKasa_Pozycje gives
        /// CDNKhKasa_Pozycja.csv, the name the CDN Klasyka export renames).
        /// </summary>
        public void ZapiszCSVWybraneProp(string plik, bool czyDopisywac, string prefiksNazwa, string prefiksDane, Encoding enc)
        {
            if (plik.Contains(","))
            {
                WybranePola = plik.Split(',').Select(p => p.Trim()).ToDictionary(p => p, p => true);
                plik = GetType().Name.Replace("KlasykaXXXXDo", string.Empty).Replace("Pozycje", "Pozycja") + ".csv";
            }
            var tekst = new StringBuilder();
            if (CSVKonfiguracja.CzyNaglowek)
            {
                var naglowek = new StringBuilder();
                foreach (PropertyInfo pole in WybraneWlasciwosci())
                    naglowek.Append(CSVKonfiguracja.Ogranicznik + (prefiksNazwa ?? string.Empty) + pole.Name + CSVKonfiguracja.Ogranicznik + CSVKonfiguracja.Separator);
                tekst.AppendLine(naglowek.ToString());
            }
            tekst.Append(DajCSVWybraneProp(prefiksDane));
            using (var zapis = new StreamWriter(Sciezka(plik), czyDopisywac, enc))
                zapis.Write(tekst.ToString());
        }

        /// <summary>
        /// Overridden by the lists that know their own columns.
        /// </summary>
        public virtual void ZapiszCSVWybraneProp()
        {
            ZapiszCSVWybraneProp(GetType().Name.ToUpper() + ".csv", false, null, null);
        }

        private static string Sciezka(string plik)
        {
            return Path.IsPathRooted(plik) ? plik : Path.Combine(CLOgolne.SciezkaImportEksport, plik);
        }

        private static void ZapiszPola(string plik, Dictionary<string, bool> pola)
        {
            File.WriteAllLines(Sciezka(plik), pola.Select(p => p.Key + ";" + (p.Value ? "1" : "0")).ToArray());
        }

        /// <summary>
        /// The public properties of T that XML writes, leaving out nested lists.
        /// </summary>
        private static IEnumerable<PropertyInfo> Pola()
        {
            return typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.GetIndexParameters().Length == 0 && !p.IsDefined(typeof(XmlIgnoreAttribute), true)
                    && !typeof(ICollection).IsAssignableFrom(p.PropertyType));
        }

        private List<PropertyInfo> WybraneWlasciwosci()
        {
            Dictionary<string, PropertyInfo> pola = Pola().ToDictionary(p => p.Name);
            return WybranePola.Where(p => p.Value && pola.ContainsKey(p.Key)).Select(p => pola[p.Key]).ToList();
        }

        /// <summary>
        /// One cell followed by the separator: CDATA nodes write themselves; texts are filtered, and
        /// values delimited by CSVKonfiguracja (numbers in the thread's culture).
        /// </summary>
        private static void DopiszWartosc(StringBuilder linia, object wartosc, Type typ, object element)
        {
            var eksportowalny = wartosc as ICSVEksportowalny;
            if (eksportowalny != null)
            {
                eksportowalny.DopiszDoCSV(ref linia, typeof(T), element);
                return;
            }
            string dane = wartosc == null ? string.Empty : Convert.ToString(wartosc);
            if (!typ.IsValueType)
                CSVKonfiguracja.FiltrujNiedozwoloneZnaki(ref dane);
            CSVKonfiguracja.OgraniczTekst(ref dane, typ);
            linia.Append(dane + CSVKonfiguracja.Separator);
        }
    }
}
