namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Kody rodzajów dokumentów sprzedaży (jak SelroTro.Ogolne.Consts.DocumentType) i komunikat
    /// o braku kursu.
    /// </summary>
    public static class CLJezykCorel
    {
        public const string TytulDokumentu_FV = "F";
        public const string TytulDokumentu_PAR = "G";
        public const string TytulDokumentu_FVK = "K";
        public const string TytulDokumentu_RW = "R";
        public const string TytulDokumentu_KI = "@";
        /// <summary>
        /// Znacznik wydruku fizycznego w parametrze wydruku
        /// </summary>
        public const string PostnetSPRodzaj_Fizycznie = "D";
        public const string BladDlaKalkulacjiDewizowej = "Brak kursu NBP dla waluty dokumentu.";
    }
}
