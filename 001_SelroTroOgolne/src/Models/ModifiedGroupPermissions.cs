/*
 * Group permission marked as either added or removed.
 */
namespace SelroTro.Ogolne.Models
{
    public class ModifiedGroupPermissions : GroupPermissions
    {
        public ActionType Action { get; set; }

        public enum ActionType
        {
            Added,

            Removed
        }
    }
}
