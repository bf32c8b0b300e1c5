using System;
using System.Collections.Generic;

namespace Fentavex.TypicalManager
{
	/// <summary>
	/// ForSureDo runs an action on each item (a null sequence does nothing); None is true for an empty sequence.
	/// </summary>
	public static class EnumerableExtensions
	{
		public static bool None<T>(this IEnumerable<T> items) => !System.Linq.Enumerable.Any(items);

		public static void ForSureDo<T>(this IEnumerable<T> items, Action<T> action)
		{
			if (items == null) return;
			foreach (var item in items) action(item);
		}
	}
}
