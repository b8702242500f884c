// Stand-in for the product's data server behind SelroTro.Zwrotnica, which can't be had here: one
// in-memory store kept for the life of the process. A table per kind of record, made on first use;
// a running id per table. The ZW* classes in this folder do their reads and writes on it.
using System;
using System.Collections.Generic;
using System.Data;

namespace SelroTro.Zwrotnica
{
    internal static class MagazynDanych
    {
        private static readonly DataSet dane = new DataSet("Zwrotnica");
        private static readonly Dictionary<string, int> liczniki = new Dictionary<string, int>();

        /// <summary>
        /// Everything that reads or writes the store takes this lock.
        /// </summary>
        public static readonly object Blokada = new object();

        /// <summary>
        /// The table of that name, made on first use. A column is given as "name" (string) or
        /// "name:int", "name:decimal", "name:DateTime", "name:bool", "name:char".
        /// </summary>
        public static DataTable Tabela(string nazwa, params string[] kolumny)
        {
            lock (Blokada)
            {
                DataTable tabela = dane.Tables[nazwa];
                if (tabela != null)
                    return tabela;
                tabela = new DataTable(nazwa);
                foreach (string kolumna in kolumny)
                {
                    string[] czesci = kolumna.Split(':');
                    tabela.Columns.Add(czesci[0], czesci.Length == 1 ? typeof(string) : TypKolumny(czesci[1]));
                }
                dane.Tables.Add(tabela);
                return tabela;
            }
        }

        /// <summary>
        /// The next running id (or number) of the table: 1, 2, 3 ...
        /// </summary>
        public static int NastepnyId(string nazwa)
        {
            lock (Blokada)
            {
                int id;
                liczniki.TryGetValue(nazwa, out id);
                liczniki[nazwa] = ++id;
                return id;
            }
        }

        /// <summary>
        /// A copy of the rows that match, in the table's shape.
        /// </summary>
        public static DataTable Wybierz(DataTable tabela, Func<DataRow, bool> warunek)
        {
            lock (Blokada)
            {
                DataTable wynik = tabela.Clone();
                foreach (DataRow wiersz in tabela.Rows)
                {
                    if (warunek(wiersz))
                        wynik.ImportRow(wiersz);
                }
                return wynik;
            }
        }

        /// <summary>
        /// Removes the rows that match; gives how many were removed.
        /// </summary>
        public static int Usun(DataTable tabela, Func<DataRow, bool> warunek)
        {
            lock (Blokada)
            {
                List<DataRow> doUsuniecia = new List<DataRow>();
                foreach (DataRow wiersz in tabela.Rows)
                {
                    if (warunek(wiersz))
                        doUsuniecia.Add(wiersz);
                }
                foreach (DataRow wiersz in doUsuniecia)
                    tabela.Rows.Remove(wiersz);
                return doUsuniecia.Count;
            }
        }

        private static Type TypKolumny(string typ)
        {
            switch (typ)
            {
                case "int": return typeof(int);
                case "decimal": return typeof(decimal);
                case "DateTime": return typeof(DateTime);
                case "bool": return typeof(bool);
                case "char": return typeof(char);
                default: throw new ArgumentException(typ);
            }
        }
    }
}
