namespace SelroTro.Ogolne.Models.Inventory;

/// <summary>
/// The stored values are character codes; each trailing comment gives the letter. None (0) is the
/// default.
/// </summary>
public enum LocalisationStatus
{
    None = 0,
    Active = 65, //A
    Finished = 70, //F
    Canceled = 67, //C
    Counted = 79, //O
    Uncounted = 78,//N
}
