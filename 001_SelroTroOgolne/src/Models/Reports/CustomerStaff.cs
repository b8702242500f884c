/*
 * Staff member's name and id with contractor names; the list is null unless set.
 */
using System.Collections.Generic;

namespace SelroTro.Ogolne.Models.Reports
{
    public class CustomerStaff
    {
        public string Name { get; set; }

        public int StaffId { get; set; }

        public List<string> Contractors { get; set; }
    }
}
