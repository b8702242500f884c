namespace SelroTro.Ogolne
{
    /// <summary>
    /// Uwagi pokazywane przy odpowiedzi dostawcy z kodem blokady
    /// </summary>
    public static class UWAGI
    {
        /// <summary>E1 - trwa odbudowa cennika</summary>
        public const string It_wbonvl2_MSG = "U dostawcy trwa odbudowa cennika. Spróbuj ponownie później.";
        /// <summary>E5 - blokada wprowadzania</summary>
        public const string It_wbonvl3_MSG = "Dostawca zablokował wprowadzanie zamówień.";
    }
}
