namespace SelroTro.Ogolne.Consts;

/// <summary>
/// The stored values are character codes; each trailing comment gives the letter.
/// </summary>
public enum ArticleKind
{
    Ordinary = 84, //T
    Service = 85, //U
    Regeneration = 75, //K
    Composite = 90, //Z
    Advertorial = 82, //R
}
