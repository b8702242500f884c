namespace SelroTro.Ogolne.Consts;

/// <summary>
/// The stored values are character codes; each trailing comment gives the letter.
/// </summary>
public enum ContractorType
{
    Domestic = 75,//K
    Union = 85,//U
    Overseas = 78//N
}
