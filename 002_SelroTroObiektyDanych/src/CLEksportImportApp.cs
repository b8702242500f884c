namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Komunikaty eksportu dokumentów do programów księgowych.
    /// </summary>
    public static class CLEksportImportApp
    {
        /// <summary>
        /// {0}: numer dokumentu
        /// </summary>
        public static string KomunikatBlad = "Niepoprawny format numeru dokumentu {0}";
        /// <summary>
        /// Początek opisu pozycji raportu, która jest wyciągiem wpłaty do banku.
        /// </summary>
        public static string WyciagWBank = "WB";
        /// <summary>
        /// {0}: numer dokumentu
        /// </summary>
        public static string ZleOkreslenieDokumentuRK = "Nieznany rodzaj dokumentu {0} w raporcie kasowym";
    }

    /// <summary>
    /// Formaty pól eksportu raportu kasowego.
    /// </summary>
    public static class Format
    {
        /// <summary>
        /// {0}: numer arkusza, {1}: dopisek
        /// </summary>
        public static string Arkusz = "RK/{0}{1}";
        public static string ArkuszStary = "RK/{0}/KP{1}";
        public static string Data = "yyyyMMdd";
        public static string Kwota = "0.00";
        /// <summary>
        /// Fiks pozycji, która nie ma liczbowego.
        /// </summary>
        public static string FiksMag = "00000";
    }

    /// <summary>
    /// Rodzaje dokumentów eksportu.
    /// </summary>
    public static class PL
    {
        public static string Otwarcie = "OTWARCIE";
    }

    /// <summary>
    /// Rodzaj dokumentu eksportowanego do RAKS.
    /// </summary>
    public enum ExportKind
    {
        Sprzedaz,
        Magazyn,
        Korekta,
        Korekta2
    }
}
