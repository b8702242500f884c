namespace SelroTro.Ogolne.KodyKreskowe
{
    /// <summary>
    /// Kod kreskowy UPC-A z 12 cyfr kodu: te same paski co EAN-13 z zerem na początku.
    /// </summary>
    public class CLGeneratorKodowUPCA : CLGeneratorKodowEan13
    {
        public CLGeneratorKodowUPCA(string kod) : base("0" + kod)
        {
            tekst = kod;
        }
    }
}
