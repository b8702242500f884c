/*
 * Wraps one ZWKontrahent in a lazily built shared instance and exposes its Pna queries and edits
 * in terms of CLPna objects. The Wojewodztwo values are read once, in the constructor, then sorted
 * and cached. Every other method calls the data layer again on each use and turns each returned
 * DataRow into a CLPna.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelroTro.Zwrotnica;

namespace SelroTro.ObiektyDanych
{
    public class CLSlownikPna
    {
        private static CLSlownikPna instancja;
        private ZWKontrahent kontr;
        private List<String> wojewodztwa;

        /// <summary>
        /// If ZwrocWojewodztwa throws, the assignment in Instancja never happens and the field
        /// stays null, so the next read of Instancja attempts the load again.
        /// </summary>
        private CLSlownikPna()
        {
            kontr = new ZWKontrahent();
            var w = kontr.ZwrocWojewodztwa().Rows;
            // Sorted by the column's string value. Later changes in the data source are not seen
            // through Wojewodztwa, because the instance is never rebuilt.
            wojewodztwa = w.Cast<System.Data.DataRow>().OrderBy(p => p["Wojewodztwo"].ToString()).Select(x => x["Wojewodztwo"].ToString()).ToList();
        }

        public List<String> Wojewodztwa { get { return wojewodztwa; } }

        public static CLSlownikPna Instancja
        {
            get {
                return instancja ?? (instancja = new CLSlownikPna());
            }
        }

        public List<CLPna> ZwrocListeMiejscowosciDlaKodu(String kodPna)
        {
            return kontr.ZwrocListeMiejscowosciDlaKodu(kodPna).Rows.Cast<System.Data.DataRow>().Select(x => new CLPna(x)).ToList();
        }

        public List<CLPna> ZwrocListeKodowDlaMiejscowosci(String miejscowosc)
        {
            return kontr.ZwrocListeKodowDlaMiejscowosci(miejscowosc).Rows.Cast<System.Data.DataRow>().Select(x => new CLPna(x)).ToList();
        }

        public List<CLPna> ZwrocStronePna(int odNumeru, int rozmiar, String kolumnaSortowania, String kierunekSortowania, String filtr)
        {
            return kontr.ZwrocStronePna(odNumeru, rozmiar, kolumnaSortowania, kierunekSortowania, filtr).Rows.Cast<System.Data.DataRow>().Select(x => new CLPna(x)).ToList();
        }

        /// <summary>
        /// Uniqueness is judged on Pna, Miejscowosc and Gmina only; Powiat and Wojewodztwo are not
        /// passed.
        /// </summary>
        public Boolean SprawdzUnikalnoscPna(CLPna pna)
        {
            var can = kontr.SprawdzUnikalnoscPna(pna.Pna, pna.Miejscowosc, pna.Gmina);
            return can;
        }

        public bool ZapiszNowyPna(CLPna pna)
        {
            return kontr.ZapiszNowyPna(pna.Pna, pna.Miejscowosc, pna.Gmina, pna.Powiat, pna.Wojewodztwo);
        }

        /// <summary>
        /// The old entry is identified by its Pna, Miejscowosc and Gmina, while all five values of
        /// the new entry are sent.
        /// </summary>
        public Boolean AktualizujIstniejacyPna(CLPna staryPna, CLPna nowyPna)
        {
            return kontr.AktualizujIstnejacyPna(staryPna.Pna,staryPna.Miejscowosc,staryPna.Gmina,nowyPna.Pna, nowyPna.Miejscowosc, nowyPna.Gmina, nowyPna.Powiat, nowyPna.Wojewodztwo);
        }
        
        public Boolean SprawdzWykorzystaniePna(String kod, String miejscowosc)
        {
            return kontr.SprawdzWykorzystaniePna(kod, miejscowosc);
        }

        public Boolean SprawdzWykorzystaniePna(CLPna pna)
        {
            return kontr.SprawdzWykorzystaniePna(pna.Pna, pna.Miejscowosc);
        }

        public Boolean UsunPna(CLPna pna)
        {
            return kontr.UsunPna(pna.Pna, pna.Miejscowosc, pna.Gmina);
        }
    }
}
