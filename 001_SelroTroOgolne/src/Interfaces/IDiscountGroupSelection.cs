/*
 * WinForms-style dialog exposing DialogResult, ShowDialog and the selected discount group.
 */
using System.Windows.Forms;

namespace SelroTro.Ogolne.Interfaces;

public interface IDiscountGroupSelection
{
    DialogResult DialogResult { get; set; }

    IDiscountGroup GetSelectedDiscountGroup();

    DialogResult ShowDialog();
}
