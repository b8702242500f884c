/*
 * Supplies the current local time through ITimeProvider, reading DateTime.Now on every call.
 */
using System;

namespace SelroTro.Ogolne.Abstractions
{
	public class TimeProvider : ITimeProvider
	{
		public DateTime Now()
		{
			return DateTime.Now;
		}
	}
}
