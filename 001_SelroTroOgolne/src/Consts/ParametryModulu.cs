/*
 * Module parameter code held as a one-letter compile-time const.
 */
namespace SelroTro.Ogolne.Consts
{
    public class ParametryModulu
    {
        public const string Odswiez = "o";
    }
}
