/*
 * Holds single-letter string codes for warehouse module markers; the class is abstract and has
 * only constants, so it is never instantiated.
 */
namespace SelroTro.ObiektyDanych
{
    public abstract class CLModulMagazynowyZnacznik
    {
        #region Constants

        public const string SkanowanieWz = "W";
        public const string SkanowanieDostaw = "D";
        public const string Remanent = "R";
        public const string ZwrotyReklamacje = "Z";
        public const string Tesko = "T";
        public const string Multiparts = "M";

        #endregion
    }
}
