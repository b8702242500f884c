/*
 * Flat row tying an ArtID to a MagID, with text identifiers, a string Stan_Calkowity and two
 * flags.
 */
namespace SelroTro.Ogolne.Models
{
    public class Article
    {
        public int ArtID { get; set; }

        public int MagID { get; set; }

        public string Prefiks { get; set; }

        public string Indeks { get; set; }

        public string Stan_Calkowity { get; set; }

        public bool Domyslna { get; set; }

        public bool Komisowa { get; set; }
    }
}
