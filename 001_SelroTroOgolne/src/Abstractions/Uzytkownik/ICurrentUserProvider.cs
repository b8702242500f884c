/*
 * Exposes the current user's id as a read-only property.
 */
namespace SelroTro.Ogolne.Abstractions.Uzytkownik;

public interface ICurrentUserProvider
{
    int CurrentUserId { get; }
}
