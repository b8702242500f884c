namespace SelroTro.ObiektyDanych.EksportComarchOptima
{
    /// <summary>
    /// Klasa i nazwa definicji dokumentu w eksporcie do Optimy.
    /// </summary>
    public class OpisTypuDokumentu
    {
        public OpisTypuDokumentu(string klasa, string nazwa)
        {
            Klasa = klasa;
            Nazwa = nazwa;
        }

        public string Klasa { get; set; }
        public string Nazwa { get; set; }
    }
}
