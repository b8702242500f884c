/*
 * Features get their flag through Init first, then ReInit on changes.
 */
namespace SelroTro.Ogolne.FeatureSwitch
{
    public abstract class FeatureBase
    {
        public abstract void Init(bool isActive);

        public abstract void ReInit(bool isActive);
    }
}
