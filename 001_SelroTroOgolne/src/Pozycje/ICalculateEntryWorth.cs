/*
 * Computes an entry's worth from its quantity and unit price.
 */
namespace SelroTro.Ogolne.Pozycje;

public interface ICalculateEntryWorth
{
    Worth Calculate(decimal quantity, EntryUnitPrice entryUnitPrice);
}
