/*
 * Caches one created feature with the flag last applied to it.
 */
namespace SelroTro.Ogolne.FeatureSwitch
{
    internal class FeatureEntry
    {
        internal FeatureBase Feature { get; set; }

        internal bool IsActive { get; set; }
    }
}
