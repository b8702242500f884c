/*
 * Reads a feature's state and gives a manager for temporary changes.
 */
namespace SelroTro.Ogolne.FeatureSwitch;

public interface IFeatureSwitch
{
    bool IsActive<T>() where T : FeatureBase, new();

    IFeatureManager<T> Temporarily<T>() where T : FeatureBase, new();
}
