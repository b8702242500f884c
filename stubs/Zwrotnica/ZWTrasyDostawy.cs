// Stand-in for the client of the product's data server (SelroTro.Zwrotnica), which can't be had
// here: its members work on one in-memory store (MagazynDanych).
using System.Data;
using System.Linq;

namespace SelroTro.Zwrotnica
{
    public class ZWTrasyDostawy
    {
        public const string TRASY_KOLUMNA_ID = "TRASA_ID";
        public const string TRASY_KOLUMNA_NAZWA = "NAZWA";
        public const string TRASY_KOLUMNA_KOD_POCZTOWY = "KOD_POCZTOWY";

        private static DataTable Dostawy()
        {
            return MagazynDanych.Tabela("DOSTAWY", "ID_DOST:int", "NAZWA", "ILOSC:int", "KOD");
        }

        public DataTable ZwrocSlownikTras()
        {
            return MagazynDanych.Wybierz(MagazynDanych.Tabela("TRASY", TRASY_KOLUMNA_ID + ":int", TRASY_KOLUMNA_NAZWA, TRASY_KOLUMNA_KOD_POCZTOWY), r => true);
        }

        public DataTable ZwrocSlownikDostaw()
        {
            return MagazynDanych.Wybierz(Dostawy(), r => true);
        }

        /// <summary>
        /// The delivery methods assigned to the customer (KONTRAHENT_DOSTAWY), with the method's
        /// code as TRANSPORT.
        /// </summary>
        public DataTable ZwrocDostawyKontrahenta(int kontrId)
        {
            DataTable przypisane = MagazynDanych.Wybierz(MagazynDanych.Tabela("KONTRAHENT_DOSTAWY", "KONTR_ID:int", "ID_DOST:int"), r => r["KONTR_ID"].Equals(kontrId));
            DataTable wynik = MagazynDanych.Wybierz(Dostawy(), r => przypisane.Rows.Cast<DataRow>().Any(p => p["ID_DOST"].Equals(r["ID_DOST"])));
            wynik.Columns.Add("TRANSPORT");
            foreach (DataRow wiersz in wynik.Rows)
                wiersz["TRANSPORT"] = wiersz["KOD"];
            return wynik;
        }
    }
}
