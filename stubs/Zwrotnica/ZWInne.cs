// Stand-in for the client of the product's data server (SelroTro.Zwrotnica), which can't be had
// here: its members work on one in-memory store (MagazynDanych).
using System;
using System.Data;
using System.Linq;

namespace SelroTro.Zwrotnica
{
    public class ZWInne
    {
        private static DataTable Ustawienia()
        {
            return MagazynDanych.Tabela("USTAWIENIA", "POLE", "WARTOSC");
        }

        public void ZapiszWartoscUstawienia(string pole, string wartosc)
        {
            DataTable tabela = Ustawienia();
            lock (MagazynDanych.Blokada)
            {
                DataRow wiersz = tabela.Rows.Cast<DataRow>().FirstOrDefault(r => r["POLE"].ToString() == pole);
                if (wiersz == null)
                {
                    wiersz = tabela.NewRow();
                    wiersz["POLE"] = pole;
                    tabela.Rows.Add(wiersz);
                }
                wiersz["WARTOSC"] = wartosc;
            }
        }

        /// <summary>
        /// An unknown key gives an empty string.
        /// </summary>
        public string OdczytajWartoscUstawienia(string pole)
        {
            DataTable wynik = MagazynDanych.Wybierz(Ustawienia(), r => r["POLE"].ToString() == pole);
            return wynik.Rows.Count == 0 ? string.Empty : wynik.Rows[0]["WARTOSC"].ToString();
        }

        public DateTime ZwrocAktualnaDate()
        {
            return DateTime.Now;
        }
    }
}
