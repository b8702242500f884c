namespace SelroTro.Ogolne.Models.Documents
{
    /// <summary>
    /// Adnotation containing annotation message
    /// </summary>
    public class DocAnnotation
    {
        /// <summary>
        /// Positional parameters are all assigned to read-only fields, so the argument order must
        /// match exactly.
        /// </summary>
        public DocAnnotation(char aktywna, string nazwa, string tekst, char naFV, char naWZ, char naFAEx, char naFP, int nrWaluty, bool sprawdz_nazwe, string skonterm, int adn_id, int kontr_id, int uzytId, char przedprocesowe, char przypomnienie, char taxfreestopka, decimal splitPaymentValue, bool splitPaymentCurrency, bool splitPaymentPLN)
        {
            Aktywna = aktywna;
            Nazwa = nazwa;
            Tekst = tekst;
            NaFV = naFV;
            NaWZ = naWZ;
            NaFAEx = naFAEx;
            NaFP = naFP;
            NrWaluty = nrWaluty;
            Sprawdz_nazwe = sprawdz_nazwe;
            Skonterm = skonterm;
            Adn_id = adn_id;
            Kontr_id = kontr_id;
            UzytId = uzytId;
            Przedprocesowe = przedprocesowe;
            Przypomnienie = przypomnienie;
            Taxfreestopka = taxfreestopka;
            SplitPaymentValue = splitPaymentValue;
            SplitPaymentCurrency = splitPaymentCurrency;
            SplitPaymentPLN = splitPaymentPLN;
        }

        /// <summary>
        /// Czy jest aktywna
        /// </summary>
        public readonly char Aktywna;

        /// <summary>
        /// Nazwa
        /// </summary>
        public readonly string Nazwa;

        /// <summary>
        /// Treść adnotacji
        /// </summary>
        public readonly string Tekst;

        /// <summary>
        /// Liczba oznaczająca na jakich dokumentach adnotacja ma się wyświetlać dla faktury
        /// </summary>
        public readonly char NaFV;

        /// <summary>
        /// Liczba oznaczająca na jakich dokumentach adnotacja ma się wyświetlać dla wz
        /// </summary>
        public readonly char NaWZ;

        /// <summary>
        /// Liczba oznaczająca na jakich dokumentach adnotacja ma się wyświetlać dla faktury pro-forma
        /// </summary>
        public readonly char NaFAEx;

        public readonly char NaFP;

        /// <summary>
        /// Nr. Waluty
        /// </summary>
        public readonly int NrWaluty;

        public readonly bool Sprawdz_nazwe;

        public readonly string Skonterm;

        public readonly int Adn_id;

        public readonly int Kontr_id;

        public readonly int UzytId;

        public readonly char Przedprocesowe;

        public readonly char Przypomnienie;

        public readonly char Taxfreestopka;

        /// <summary>
        /// Amount used with the split-payment flags below.
        /// </summary>
        public readonly decimal SplitPaymentValue;

        public readonly bool SplitPaymentCurrency;

        public readonly bool SplitPaymentPLN;
    }
}
