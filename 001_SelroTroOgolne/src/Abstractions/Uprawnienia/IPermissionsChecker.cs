/*
 * Checks action codes; params lets callers pass one code or several.
 */
namespace SelroTro.Ogolne.Abstractions.Uprawnienia;

public interface IPermissionsChecker
{
    bool HasPermission(params string[] actionCode);
}
