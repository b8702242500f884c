// Stand-in for the client of the product's data server (SelroTro.Zwrotnica), which can't be had
// here: its members work on one in-memory store (MagazynDanych).
using System.Data;
using System.Linq;

namespace SelroTro.Zwrotnica
{
    public class ZWHistoria
    {
        /// <summary>
        /// Audited tables as "number|table|history table".
        /// </summary>
        public string[] ZaladujSlownikHistoriaTabele()
        {
            DataTable tabela = MagazynDanych.Wybierz(MagazynDanych.Tabela("HISTORIA_TABELE", "NR:int", "NAZWA", "TABELA_H"), r => true);
            return tabela.Rows.Cast<DataRow>().Select(r => r["NR"] + "|" + r["NAZWA"] + "|" + r["TABELA_H"]).ToArray();
        }
    }
}
