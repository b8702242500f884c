// Stand-in for the client of the product's data server (SelroTro.Zwrotnica), which can't be had
// here: its members work on one in-memory store (MagazynDanych).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace SelroTro.Zwrotnica
{
    public class ZWCeny
    {
        /// <summary>
        /// Kinds of rate table (ZWSlowniki.ZapiszEdytujTabeleKursow); 'K' is the one CLKursy
        /// gives the NBP tables.
        /// </summary>
        internal const char RodzajDetaliczny = 'D', RodzajExportowy = 'E', RodzajSpecjalny = 'S', RodzajNBP = 'K';

        public IEnumerable<string> ZwrocKursyDetaliczneDlaWaluty(DateTime data)
        {
            return Wiersze(RodzajDetaliczny, data);
        }

        public IEnumerable<string> ZwrocKursyExportoweDlaWaluty(DateTime data)
        {
            return Wiersze(RodzajExportowy, data);
        }

        public IEnumerable<string> ZwrocKursyNBPDlaWaluty(DateTime data)
        {
            return Wiersze(RodzajNBP, data);
        }

        public IEnumerable<string> ZwrocKursySpecjalneDlaWaluty(DateTime data)
        {
            return Wiersze(RodzajSpecjalny, data);
        }

        /// <summary>
        /// Currency number → rate of the table of that kind in force on the date.
        /// </summary>
        internal static Dictionary<decimal, decimal> Kursy(char rodzaj, DateTime data)
        {
            return Wiersze(rodzaj, data).Select(w => w.Split('|')).ToDictionary(p => decimal.Parse(p[0], CultureInfo.InvariantCulture), p => decimal.Parse(p[1], CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// "currency|rate|table id|table number" rows of the latest table of the kind in force on
        /// the date (by its date, then its id).
        /// </summary>
        private static List<string> Wiersze(char rodzaj, DateTime data)
        {
            lock (MagazynDanych.Blokada)
            {
                DataRow tabela = ZWSlowniki.TabeleKursow.Rows.Cast<DataRow>()
                    .Where(r => (char)r["rodzaj"] == rodzaj && ((DateTime)r["data_obowiazywania"]).Date <= data.Date)
                    .OrderByDescending(r => (DateTime)r["data_obowiazywania"]).ThenByDescending(r => (int)r["id"]).FirstOrDefault();
                if (tabela == null)
                    return new List<string>();
                return ZWSlowniki.Kursy.Rows.Cast<DataRow>().Where(r => (int)r["id_tabeli"] == (int)tabela["id"])
                    .Select(r => r["nr_waluty"] + "|" + ((decimal)r["kurs"]).ToString(CultureInfo.InvariantCulture) + "|" + tabela["id"] + "|" + tabela["nazwa"]).ToList();
            }
        }
    }
}
