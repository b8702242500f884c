using SelroTro.ObiektyDanych.EksportComarchOptima.v2.wezly;

namespace SelroTro.ObiektyDanych.EksportComarchOptima.v2.kolekcje
{
    // The two sets whose v2 nodes differ from v3; the other seven are v3's (kolekcje of v3, through
    // using aliases). A class name gives its CSV file name (NAME.csv).
    public class RejestrySprzedazyVat : ListEksportCSV<RejestrSprzedazyVat>
    {
        public RejestrySprzedazyVat()
        {
        }
    }

    public class RaportyKb : ListEksportCSV<RaportKB>
    {
        public RaportyKb()
        {
        }
    }
}
