/*
 * A Permission tied to one group through GroupID.
 */
namespace SelroTro.Ogolne.Models
{
    public class GroupPermissions : Permission
    {
        public int GroupID { get; set; }
    }
}
