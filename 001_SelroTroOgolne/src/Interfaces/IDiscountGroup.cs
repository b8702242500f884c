/*
 * Mutable discount group: NrGrupy as an int and NazwaGrupy as a string.
 */
namespace SelroTro.Ogolne.Interfaces;

public interface IDiscountGroup
{
    int NrGrupy { get; set; }

    string NazwaGrupy { get; set; }
}
