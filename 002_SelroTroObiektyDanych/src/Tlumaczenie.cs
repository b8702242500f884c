namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Nazwy kolumn wyników serwera danych (dokumenty kasowe i magazynowe), kody rodzajów wydruku
    /// WZ i statusy dokumentów.
    /// </summary>
    public static class Tlumaczenie
    {
        public const string zwDOK_ID = "dok_id";
        public const string zwRAP_ID = "rap_id";
        public const string zwNUMER = "numer";
        public const string zwDATA_WYST = "data_wyst";
        public const string zwKONTR_ID = "kontr_id";
        public const string zwKONTR = "kontr";
        public const string zwRODZAJ = "rodzaj";
        public const string zwUZYT_ID = "uzyt_id";
        public const string zwUZYT = "uzyt";
        public const string zwSTAN_WYDRUKU = "stan_wydruku";
        public const string zwWARTOSC = "wartosc";
        public const string zwOPIS = "opis";
        public const string zwSTATUS = "status";
        public const string zwRAPWEW_ID = "rapwew_id";
        public const string zwUWAGI = "uwagi";
        public const string zwIL_DOKUM = "il_dokum";

        public const string zwDOCZID = "doczid";
        public const string zwAKTUALIZACJA_PZ = "aktualizacja_pz";
        public const string zwNR_MAGAZ = "nr_magaz";
        public const string zwNR_ZLEC = "nr_zlec";
        public const string zwDOCELOWO = "docelowo";
        public const string zwDOK_SPRZEDAZY = "dok_sprzedazy";
        public const string zwZNACZNIK = "znacznik";
        public const string zwTRASA_DO_DOSTAWY = "trasa_do_dostawy";
        public const string ZwTRASA_ODBIOR = "trasa_odbior";

        /// <summary>
        /// Nazwy tabel pary dokumentów MM: zwTABELA + rodzaj
        /// </summary>
        public const string zwTABELA = "tabela_";
        public const string zwPZ_PRZYJECIE_WEWNETRZNE = "pz_przyjecie_wewnetrzne";
        public const string zwWZ_WYDANIE_WEWNETRZNE = "wz_wydanie_wewnetrzne";

        /// <summary>
        /// Rodzaje wydruku WZ (jak SelroTro.Ogolne.Consts.DocumentPrintKind): pytanie o rodzaj,
        /// domyślnie ceny detaliczne
        /// </summary>
        public const string wPytanie = "P";
        public const string pDBG = "D";
        /// <summary>
        /// Nadawca pytania o rodzaj wydruku
        /// </summary>
        public const string wNadawca = "WZ";

        /// <summary>
        /// Odpowiedź serwera, gdy dokument jest zablokowany
        /// </summary>
        public const string Blokada = "BLOKADA";

        public const string dokSPRZEDAZ_INTERNETOWA = "I";
        public const string dokZREALIZOWANA = "Z";
    }
}
