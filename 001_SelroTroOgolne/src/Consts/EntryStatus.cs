/*
 * Entry state: original, correction or cancelled, stored as non-sequential numeric codes.
 */
namespace SelroTro.Ogolne.Consts;

public enum EntryStatus
{
    Cancelled = 83,
    Original = 79,
    Correction = 75,
}
