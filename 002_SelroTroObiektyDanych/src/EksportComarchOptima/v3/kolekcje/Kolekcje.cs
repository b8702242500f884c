/*
 * Names one list class per node type of the Optima export. Each is a ListEksportCSV of that node,
 * and adds nothing but a public parameterless constructor.
 */
using SelroTro.ObiektyDanych.EksportComarchOptima.v3.wezly;

namespace SelroTro.ObiektyDanych.EksportComarchOptima.v3.kolekcje
{
    // The nine sets of the Optima export; a class name gives its CSV file name (NAME.csv).
    public class Kontrahenci : ListEksportCSV<Kontrahent>
    {
        public Kontrahenci()
        {
        }
    }

    public class RejestrySprzedazyVat : ListEksportCSV<RejestrSprzedazyVat>
    {
        public RejestrySprzedazyVat()
        {
        }
    }

    public class RejestryZakupuVat : ListEksportCSV<RejestrZakupuVat>
    {
        public RejestryZakupuVat()
        {
        }
    }

    public class RaportyKb : ListEksportCSV<RaportKB>
    {
        public RaportyKb()
        {
        }
    }

    public class DefinicjeDokumentow : ListEksportCSV<DefinicjaDokumentu>
    {
        public DefinicjeDokumentow()
        {
        }
    }

    /// <summary>
    /// WalutyLista follows the same pattern. Because the class name gives the file name, renaming
    /// any class here changes the CSV file it produces.
    /// </summary>
    public class WalutyLista : ListEksportCSV<Waluta>
    {
        public WalutyLista()
        {
        }
    }

    public class FormyPlatnosci : ListEksportCSV<FormaPlatnosci>
    {
        public FormyPlatnosci()
        {
        }
    }

    public class Platnosci : ListEksportCSV<Platnosc>
    {
        public Platnosci()
        {
        }
    }

    public class DokumentyInneRozchod : ListEksportCSV<DokumentInnyRozchod>
    {
        public DokumentyInneRozchod()
        {
        }
    }
}
