/*
 * Article filter by GTU code, by MPP, or BOTH, which is zero and the default.
 */
namespace SelroTro.Ogolne.Enums;

public enum ArticleGtuMppFilter
{
    BOTH = 0,
    GTU_CODE = 1,
    MPP = 2
}
