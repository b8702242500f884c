/*
 * Discount group full name with its DiscoutGroupsUnit position.
 */
namespace SelroTro.Ogolne.Models
{
	using SelroTro.Ogolne.Slowniki.Models;

	public class USGrupaRabatowaOnView
	{
		public string FullName { get; set; }

		public DiscoutGroupsUnit.DiscoutGroupPosition Position { get; set; }
	}
}
