/*
 * Pairs an IsSynchronized check with a Synchronize action, so callers can test before acting.
 */
namespace SelroTro.Ogolne.Abstractions.Slowniki;

public interface ISynchronized
{
    bool IsSynchronized();

    void Synchronize();
}
