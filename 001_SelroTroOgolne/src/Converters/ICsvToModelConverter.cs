/*
 * Turns the string argument named file into a sequence of models of type T.
 */
using System.Collections.Generic;

namespace SelroTro.Ogolne.Converters
{
    public interface ICsvToModelConverter<T>
    {
        IEnumerable<T> ParseCsvToModels(string file);
    }
}
