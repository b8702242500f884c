/*
 * Forwards IFeatureSwitch calls to the static FeatureSwitch so code typed against the interface
 * reaches the same shared flags.
 */
namespace SelroTro.Ogolne.FeatureSwitch
{
    public class FeatureSwitchAdapter : IFeatureSwitch
    {
        public bool IsActive<T>()
            where T : FeatureBase, new()
        {
            return FeatureSwitch.IsActive<T>();
        }

        public IFeatureManager<T> Temporarily<T>()
            where T : FeatureBase, new()
        {
            return FeatureSwitch.Temporarily<T>();
        }
    }
}
