/*
 * Tree node of a permission; NextLevel starts as an empty list so children can be added directly,
 * while DepartmentsDictionary stays null until assigned.
 */
using System.Collections.Generic;

namespace SelroTro.Ogolne.Models
{
    public class ConvertedPermission
    {
        public string Description { get; set; }

        public string Name { get; set; }

        public int PermissionId { get; set; }

        public string Code { get; set; }

        public string Identifier { get; set; }

        public Dictionary<string, bool> DepartmentsDictionary { get; set; }

        public List<ConvertedPermission> NextLevel { get; set; } = new List<ConvertedPermission>();
    }
}
