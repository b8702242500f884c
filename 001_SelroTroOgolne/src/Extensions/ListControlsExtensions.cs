/*
 * Binds a collection to a list control through a new BindingSource, setting DisplayMember and
 * ValueMember before DataSource.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SelroTro.Ogolne.Extensions
{
    public static class ListControlsExtensions
    {
        public static void AssignBindingSource(this ListControl control, ICollection collection, string displayMember, string valueMember)
        {
            control.DisplayMember = displayMember;
            control.ValueMember = valueMember;
            control.DataSource = new BindingSource(collection, null);
        }
    }
}
