namespace SelroTro.Ogolne
{
    public static class PodstawoweObiekty
    {
        /// <summary>
        /// Kod sposobu dostawy kurierem (kolumna KOD słownika dostaw)
        /// </summary>
        public const string KodDostawyKURIER = "KURIER";
        /// <summary>
        /// Plik bufora importu kasy dla programu księgowego
        /// </summary>
        public static string DOSImport = "DOSImport.txt";
    }
}
