/*
 * Permission codes as three-letter strings in static, non-readonly fields.
 */
namespace SelroTro.Ogolne.Consts
{
    public class Permissions
    {
        public static string ArticleAssignNewLocation = "DLO";
        public static string ModifyQuantityOfArticleInDepotLocation = "AST";
    }
}
