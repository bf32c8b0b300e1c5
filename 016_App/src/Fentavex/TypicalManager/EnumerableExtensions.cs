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

		/// <summary>
		/// The position of the item in the sequence, or -1.
		/// </summary>
		public static int IndexOf<T>(this IEnumerable<T> items, T item)
		{
			var index = 0;
			foreach (var each in items)
			{
				if (Equals(each, item)) return index;
				index++;
			}
			return -1;
		}
	}
}
