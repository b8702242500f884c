using System.Globalization;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Katalog ukrytych tekstów: zwraca token "mx" + numer, bez dekodowania.
    /// </summary>
    public static class MessageCatalog
    {
        public static string mx(int id)
        {
            return "mx" + id.ToString(CultureInfo.InvariantCulture);
        }
    }
}
