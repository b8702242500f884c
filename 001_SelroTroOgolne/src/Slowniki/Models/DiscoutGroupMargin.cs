/*
 * Adds a profile id and a margin to a group position; equality and hashing still use only the
 * position ids.
 */
namespace SelroTro.Ogolne.Slowniki.Models
{
    public class DiscoutGroupMargin : DiscoutGroupsUnit.DiscoutGroupPosition
    {
        public int ProfileId { get; set; }
        public double Margin { get; set; }
    }
}
