/*
 * Sequential values 0 to 6 naming debt report detail settings.
 */
namespace SelroTro.Ogolne.Enums;

public enum RaportDebtDetails
{
    BranchOffice = 0,
    ContID = 1,
    GuardianContr = 2,
    GroupByContr = 3,
    GroupByFiks = 4,
    ContractorActive = 5,
    BOContractor = 6,
}
