/*
 * Fetches exchange rate tables by date from ZWCeny. Retail, export and special rates are each
 * cached in one static instance built for the current date. KursNBP, by contrast, is built by the
 * caller for any date. Every class maps a currency number to its rate and adds rate 1 for each
 * currency from Waluty.ZwrocWaluty that the table lacks. In the cached classes, the table id and
 * number are static and are rewritten by every construction, including instances built for another
 * date.
 */
using System;
using System.Collections.Generic;
using SelroTro.Zwrotnica;
using SelroTro.Ogolne;
using System.Globalization;

namespace SelroTro.ObiektyDanych
{
    public class KursDetaliczny
    {
        private Dictionary<decimal, decimal> uslugaZwrotna = null;

        /// <summary>
        /// Holds the requested date; the date overload compares against it to decide whether the
        /// cached table fits.
        /// </summary>
        private DateTime dataKursow;

        private KursDetaliczny(DateTime data)
        {
            dataKursow = data;
            ZWCeny ZC = new ZWCeny();
            uslugaZwrotna = new Dictionary<decimal, decimal>();
            foreach (string tabelaKursow in ZC.ZwrocKursyDetaliczneDlaWaluty(data))
            {
                // Fields: 0 is the currency number, 1 the rate, 2 the table id and 3 the table
                // number. Keys are decimal, so an int currency number such as 2 matches the key
                // 2m.
                string[] tk = tabelaKursow.Split('|');
                uslugaZwrotna[tk[0].ToDecimal()] = tk[1].ToDecimal();
                TabelaId = System.Int32.Parse(tk[2]);
                TabelaNumer = tk[3];
            }
            // Currencies missing from the table get rate 1, so a lookup for any currency known to
            // Waluty finds a value.
            foreach (int nr_wal in Waluty.ZwrocWaluty().Keys)
            {
                if (!uslugaZwrotna.ContainsKey(nr_wal))
                    uslugaZwrotna[nr_wal] = 1;
            }
        }

        private static KursDetaliczny pojedynczy = null;
        public static int TabelaId = 0;
        public static string TabelaNumer = string.Empty;
        public static Dictionary<decimal, decimal> ZwrocKursyDetaliczne()
        {
            if (pojedynczy == null)
                pojedynczy = new KursDetaliczny(DateTime.Now.Date);
            return pojedynczy.uslugaZwrotna;
        }

        /// <summary>
        /// Pobiera kursy detaliczne z bazy zwrotnicy
        /// </summary>
        public static Dictionary<decimal, decimal> OdswiezKursyDetaliczne()
        {
            pojedynczy = new KursDetaliczny(DateTime.Now.Date);
            return pojedynczy.uslugaZwrotna;
        }

        /// <summary>
        /// Zwraca kursy detaliczne dla danej daty
        /// </summary>
        public static Dictionary<decimal, decimal> ZwrocKursyDetaliczne(DateTime Data)
        {
            // With no cache and today's date, the cache is built and kept. With no cache and
            // another date, or a cache from another day, a separate instance is built for Data and
            // returned without replacing the cache. Otherwise the cached table for that same day
            // is returned. Example: with yesterday's cache and Data set to today, a fresh table
            // comes back but the cache stays at yesterday.
            if (pojedynczy == null && Data.Date == DateTime.Now.Date)
                pojedynczy = new KursDetaliczny(Data);
            else if (pojedynczy == null || pojedynczy.dataKursow.Date != Data.Date)
                return new KursDetaliczny(Data).uslugaZwrotna;

            return pojedynczy.uslugaZwrotna;
        }
    }

    /// <summary>
    /// Uses the same loading and rate-1 fill-in as KursDetaliczny, but over the export rate list,
    /// with no stored date and no date overload.
    /// </summary>
    public class KursExportowy
    {
        private Dictionary<decimal, decimal> uslugaZwrotna = null;

        private KursExportowy(DateTime data)
        {
            ZWCeny ZC = new ZWCeny();
            uslugaZwrotna = new Dictionary<decimal, decimal>();
            foreach (string tabelaKursow in ZC.ZwrocKursyExportoweDlaWaluty(data))
            {
                string[] tk = tabelaKursow.Split('|');
                uslugaZwrotna[tk[0].ToDecimal()] = tk[1].ToDecimal();
                TabelaId = System.Int32.Parse(tk[2]);
                TabelaNumer = tk[3];
            }
            foreach (int nr_wal in Waluty.ZwrocWaluty().Keys)
            {
                if (!uslugaZwrotna.ContainsKey(nr_wal))
                    uslugaZwrotna[nr_wal] = 1;
            }
        }

        private static KursExportowy pojedynczy = null;
        public static int TabelaId = 0;
        public static string TabelaNumer = string.Empty;
        public static Dictionary<decimal, decimal> ZwrocKursyExportowe()
        {
            if (pojedynczy == null)
                pojedynczy = new KursExportowy(DateTime.Now.Date);
            return pojedynczy.uslugaZwrotna;
        }

        public static Dictionary<decimal, decimal> OdswiezKursyExportowe()
        {
            pojedynczy = new KursExportowy(DateTime.Now.Date);
            return pojedynczy.uslugaZwrotna;
        }
    }

    /// <summary>
    /// Each instance is built by the caller and keeps its own table id and number. If no line is
    /// returned, TabelaNumer keeps the literal set in the constructor.
    /// </summary>
    public class KursNBP
    {
        public int TabelaId = 0;
        public string TabelaNumer = string.Empty;

        public Dictionary<decimal, decimal> SlownikKursyNBP = null;

        public KursNBP(DateTime data)
        {
            // Parses with a copy of the installed UI culture's number format, with a dot as
            // decimal separator. Commas in each line become dots first, so 4,1234 and 4.1234 both
            // give 4.1234.
            System.Globalization.NumberFormatInfo provider = null;
            var culture = System.Globalization.CultureInfo.InstalledUICulture;
            provider = (System.Globalization.NumberFormatInfo)culture.NumberFormat.Clone();
            provider.NumberDecimalSeparator = ".";
            TabelaId = 0;
            TabelaNumer = "NBP Srednie";
            ZWCeny ZC = new ZWCeny();
            SlownikKursyNBP = new Dictionary<decimal, decimal>();
            foreach (string tabelaKursow in ZC.ZwrocKursyNBPDlaWaluty(data))
            {
                string[] tk = tabelaKursow.Replace(',', '.').Split('|');
                SlownikKursyNBP[decimal.Parse(tk[0], provider)] = decimal.Parse(tk[1], provider);
                TabelaId = System.Int32.Parse(tk[2]);
                TabelaNumer = tk[3];
            }
            foreach (int nr_wal in Waluty.ZwrocWaluty().Keys)
            {
                if (!SlownikKursyNBP.ContainsKey(nr_wal))
                    SlownikKursyNBP[nr_wal] = 1;
            }
        }

        /// <summary>
        /// Delegates to ZWSlowniki and does not read the NBP table held by this class.
        /// </summary>
        public static decimal PrzeliczWartoscDlaNieaktywnejWaluty(decimal wartosc, int dokspId)
        {
            ZWSlowniki ZS = new ZWSlowniki();
            decimal wynik = ZS.PrzeliczWartoscDlaNieaktywnejWaluty(wartosc, dokspId);
            return wynik;
        }
    }

    public class KursSpecjalny
    {
        private Dictionary<decimal, decimal> uslugaZwrotna = null;

        /// <summary>
        /// Uses the same scheme as KursDetaliczny over the special rate list; its static TabelaId
        /// and TabelaNumer are separate from those of the other classes.
        /// </summary>
        private KursSpecjalny(DateTime data)
        {
            uslugaZwrotna = new Dictionary<decimal, decimal>();
            ZWCeny ZC = new ZWCeny();
            foreach (string tabelaKursow in ZC.ZwrocKursySpecjalneDlaWaluty(data))
            {
                string[] tk = tabelaKursow.Split('|');
                uslugaZwrotna[tk[0].ToDecimal()] = tk[1].ToDecimal();
                TabelaId = System.Int32.Parse(tk[2]);
                TabelaNumer = tk[3];
            }
            foreach (int nr_wal in Waluty.ZwrocWaluty().Keys)
            {
                if (!uslugaZwrotna.ContainsKey(nr_wal))
                    uslugaZwrotna[nr_wal] = 1;
            }
        }

        private static KursSpecjalny pojedynczy = null;
        public static int TabelaId = 0;
        public static string TabelaNumer = string.Empty;

        public static Dictionary<decimal, decimal> ZwrocKursySpecjalne()
        {
            if (pojedynczy == null)
                pojedynczy = new KursSpecjalny(DateTime.Now.Date);
            return pojedynczy.uslugaZwrotna;
        }

        public static Dictionary<decimal, decimal> OdswiezKursySpecjalne()
        {
            pojedynczy = new KursSpecjalny(DateTime.Now.Date);
            return pojedynczy.uslugaZwrotna;
        }
    }
}
