namespace SelroTro.Ogolne.ValueObjects.Artykuly
{
    /// <summary>
    /// Article number as prefix and index, as one value.
    /// </summary>
    public class NumerCyvedor
    {
        public NumerCyvedor(string prefiks, string indeks)
        {
            Prefiks = prefiks;
            Indeks = indeks;
        }

        public string Prefiks { get; }
        public string Indeks { get; }
    }
}
