/*
 * Flat record of one permission assignment to a user or group, with branch, visibility and checked
 * state.
 */
namespace SelroTro.Ogolne.Models
{
    public class PermissionObject
    {
        public char PermissionType { get; set; }

        public int PermNumber { get; set; }

        public int UserId { get; set; }

        public int GroupId { get; set; }

        public int Branch { get; set; }

        public bool Visible { get; set; }

        public string Code { get; set; }

        public int AddedType { get; set; }

        public bool Checked { get; set; }
    }
}
