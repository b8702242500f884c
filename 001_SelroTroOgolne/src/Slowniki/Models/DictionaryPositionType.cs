/*
 * Four dictionary position kinds numbered 0 to 3; DiscoutGroup is the default.
 */
namespace SelroTro.Ogolne.Slowniki.Models
{
    public enum DictionaryPositionType
    {
        DiscoutGroup = 0,
        SubGroup = 1,
        Rotation = 2,
        PriceInterval = 3
    }
}
