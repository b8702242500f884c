/*
 * Generic CRUD contract: list all positions, get or remove one by an untyped key, edit one, and
 * save a batch of new positions, with success reported as bool.
 */
using System.Collections.Generic;

namespace SelroTro.Ogolne.Abstractions
{
    public interface ISimpleCrudOperation<T>
    {
        IList<T> GetAllPositions();
        T GetSinglePosition(object o);
        bool EditPosition(T position);
        bool RemovePosition(object o);
        bool SaveNewPosition(IList<T> positions);

    }
}
