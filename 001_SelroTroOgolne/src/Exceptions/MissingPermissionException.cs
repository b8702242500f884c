/*
 * Security exception whose message is the permission code in square brackets, then the given text
 * or a Polish default.
 */
using System.Security;

namespace SelroTro.Ogolne.Exceptions
{
    public class MissingPermissionException : SecurityException
    {
        public MissingPermissionException(string code, string message = "Brak uprawnień do wykonania akcji") : base("[" + code + "] " + message)
        {
        }
    }
}
