/*
 * ICurrentUserProvider implementation holding a settable user id, given at construction or
 * assigned later; the parameterless constructor leaves it at zero.
 */
namespace SelroTro.Ogolne.Abstractions.Uzytkownik
{
    public class SimpleCurrentUserProvider : ICurrentUserProvider
    {
        public SimpleCurrentUserProvider()
        {
        }

        public SimpleCurrentUserProvider(int currentUserId)
        {
            CurrentUserId = currentUserId;
        }

        public int CurrentUserId { get; set; }
    }
}
