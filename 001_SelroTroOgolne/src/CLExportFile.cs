/*
 * Keeps a target path and a list of observers, and forwards text messages either to those
 * observers or to the console and a static message list. Two string helpers prepare names and
 * semicolon-separated fields for export files.
 */
using System.Collections.Generic;

namespace SelroTro.Ogolne
{
    public class CLExportFile : IObserwowany
    {
        #region ------------ sciezka -----------

        private string sciezka;


        public string Sciezka
        {
            get { return sciezka; }
            set { sciezka = value; }
        }

        #endregion
        /// <summary>
        /// Static, so messages from every instance collect in one list; no member here removes
        /// entries from it.
        /// </summary>
        public static List<string> Komunikaty = new List<string>();  //< komunikaty do wyświetlenia

        #region --------------------- Observowany ---------------

        private List<IObserwator> listaObserwujacych = new List<IObserwator>();



        #endregion



        public CLExportFile(string sciezka)
        {
            this.sciezka = sciezka;

        }

        /// <summary>
        /// Replaces every dot with an underscore, so "raport.v2" becomes "raport_v2"; a null name
        /// throws.
        /// </summary>
        public static string DostosujNazwe(string nazwa)
        {
            if (nazwa.IndexOf('.') >= 0)
            {
                nazwa = nazwa.Replace('.', '_');
            }
            return nazwa;
        }

        #region ------ FormatCSV ---
        /// <summary>
        /// Formatuje string zgodnie z formatem csv
        /// </summary>
        /// <param name="zrodlo"></param>
        /// <returns></returns>
        protected string FormatCSV(string zrodlo)
        {
            string wynik = zrodlo;

            char[] separatory = { ';', '\n', '\r', '"' };
            // Quotes are doubled first, and the value is wrapped only if the original contains ;,
            // a line break or a quote. Since a quote alone triggers wrapping, doubled quotes
            // always end up inside quotes: a"b becomes "a""b", while plain text is returned
            // unchanged.
            wynik = wynik.Replace("\"", "\"\"");
            if (zrodlo.IndexOfAny(separatory) >= 0)
            {
                wynik = "\"" + wynik + "\"";
            }
            return wynik;
        }
        #endregion
        #region ------------ OBSERWOWANY -----------------
        public void Powiadomienie(string tekst, bool konsola)
        {
            // With konsola true the text goes only to the console and Komunikaty; observers are
            // not notified.
            if (konsola == true)
            {

                System.Console.WriteLine(tekst);
                Komunikaty.Add(tekst);
                return;

            }

            foreach (IObserwator obs in listaObserwujacych)
            {

                obs.Powiadom(tekst);
            }

        }
        public void Powiadomienie(string tekst)
        {
            foreach (IObserwator obs in listaObserwujacych)
            {

                obs.Powiadom(tekst);
            }

        }

        /// <summary>
        /// Observers are kept in registration order, and one added twice receives each message
        /// twice.
        /// </summary>
        public void WyrazZainteresowanie(IObserwator obs)
        {
            listaObserwujacych.Add(obs);
        }

        public void WyczyscObserwatorow()
        {
            listaObserwujacych.Clear();
        }
        #endregion
    }
}
