using System;
using System.Collections.Generic;

namespace Fentavex.TypicalManager
{
	/// <summary>
	/// Runs an action on each item; a null sequence does nothing.
	/// </summary>
	public static class EnumerableExtensions
	{
		public static void ForSureDo<T>(this IEnumerable<T> items, Action<T> action)
		{
			if (items == null) return;
			foreach (var item in items) action(item);
		}
	}
}
