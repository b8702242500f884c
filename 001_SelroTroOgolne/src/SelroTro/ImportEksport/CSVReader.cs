using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SelroTro.ImportEksport
{
    /// <summary>
    /// Czyta rekordy pliku CSV rozdzielone średnikiem; pole w cudzysłowie może zawierać średnik,
    /// nową linię i podwojony cudzysłów.
    /// </summary>
    public class CSVReader
    {
        private TextReader tr;
        private int linia;

        /// <summary>
        /// Numer ostatnio przeczytanej linii (licząc od miejsca, w którym czytnik przejął strumień)
        /// </summary>
        public int Linia
        {
            get { return linia; }
        }

        public CSVReader(TextReader tr)
        {
            this.tr = tr;
        }

        /// <summary>
        /// Zwraca pola następnego rekordu albo null na końcu pliku. Puste linie są pomijane.
        /// </summary>
        /// <param name="srednikKonczacy">rekord kończy się znakiem ';', który nie otwiera pola</param>
        /// <param name="zawieraNull">rekord zawiera znak NUL</param>
        public List<string> DajRekord(bool srednikKonczacy, out bool zawieraNull)
        {
            zawieraNull = false;
            string wiersz;
            do
            {
                wiersz = tr.ReadLine();
                if (wiersz == null)
                    return null;
                linia++;
            }
            while (wiersz.Length == 0);

            List<string> pola = new List<string>();
            StringBuilder pole = new StringBuilder();
            bool wCudzyslowie = false;
            int i = 0;
            while (true)
            {
                if (i == wiersz.Length)
                {
                    if (!wCudzyslowie)
                        break;
                    // Pole w cudzysłowie ciągnie się w następnej linii.
                    string nastepny = tr.ReadLine();
                    if (nastepny == null)
                        break;
                    linia++;
                    pole.Append('\n');
                    wiersz = nastepny;
                    i = 0;
                    continue;
                }
                char c = wiersz[i++];
                if (c == '\0')
                    zawieraNull = true;
                if (wCudzyslowie)
                {
                    if (c == '"' && i < wiersz.Length && wiersz[i] == '"')
                    {
                        pole.Append('"');
                        i++;
                    }
                    else if (c == '"')
                        wCudzyslowie = false;
                    else
                        pole.Append(c);
                }
                else if (c == '"')
                    wCudzyslowie = true;
                else if (c == ';')
                {
                    pola.Add(pole.ToString());
                    pole.Clear();
                }
                else
                    pole.Append(c);
            }
            // Bez średnika kończącego ostatnie pole stoi po ostatnim średniku.
            if (!srednikKonczacy || pole.Length > 0)
                pola.Add(pole.ToString());
            return pola;
        }
    }
}
