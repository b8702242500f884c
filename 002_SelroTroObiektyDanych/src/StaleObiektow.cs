namespace SelroTro.ObiektyDanych
{
    public static class CLKod
    {
        public const string FlagaTak = "T";
    }

    public static class VariableHelper
    {
        public const string Tak = "T";
    }

    /// <summary>
    /// Statusy danych artykułu dostarczonych z zewnątrz
    /// </summary>
    public static class GlobalnyKuratorStatusy
    {
        public const string Normalny = "N";
    }

    public static class IMetodySzablonowe
    {
        /// <summary>
        /// Kolumna identyfikatora w wierszach słowników
        /// </summary>
        public const string PrefixPoleID = "id";
    }
}
