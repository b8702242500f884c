/*
 * Generic contract whose Edit takes a position and an untyped where-condition object and reports
 * success as a bool.
 */
namespace SelroTro.Ogolne.Abstractions
{
    public interface IEditContractorDiscout<T>
    {
        bool Edit(T position, object whereStatement);
    }
}
