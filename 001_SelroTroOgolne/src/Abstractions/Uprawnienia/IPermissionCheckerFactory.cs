/*
 * Builds a permissions checker scoped to a given branch id.
 */
namespace SelroTro.Ogolne.Abstractions.Uprawnienia;

public interface IPermissionCheckerFactory
{
    IPermissionsChecker Create(int branchId);
}
