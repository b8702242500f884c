/*
 * Upper-case file extension names without the leading dot, held in static fields that are not
 * readonly.
 */
namespace SelroTro.Ogolne.Consts
{
    public static class FileExtensions
    {
        public static string Csv = "CSV";
        public static string Zip = "ZIP";
    }
}
