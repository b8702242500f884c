/*
 * A serializable exception that only passes its message to the base Exception.
 */
using System;

namespace SelroTro.Ogolne.Exceptions.Files
{
    [Serializable]
    public class IncorrectPathToOpenedFileException : Exception
    {
        public IncorrectPathToOpenedFileException(string message) : base(message) { }
    }
}
