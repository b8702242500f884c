/*
 * Switches a feature on or off; each call returns a disposable handle.
 */
using System;


namespace SelroTro.Ogolne.FeatureSwitch;

public interface IFeatureManager<TFeature> where TFeature : FeatureBase, new()
{
    IDisposable Activate();

    IDisposable Deactivate();

    IDisposable Change(bool activate);
}
