using System;
using System.Collections.Generic;
using System.Linq;

namespace Fentavex.TypicalManager.Client
{
	/// <summary>
	/// Checks of values and sequences that may be null, under the names the client's controls and helpers call.
	/// </summary>
	internal static class EnumerableExtensions
	{
		/// <summary>
		/// True when the sequence holds an item; false for null.
		/// </summary>
		internal static bool AnyOrDefault<T>(this IEnumerable<T> items) => !items.IsEmpty();

		internal static bool IsNotNullOrEmpty(this string value) => value.HasValue();

		internal static bool IsNotNullOrEmpty<T>(this IEnumerable<T> items) => !items.IsEmpty();

		/// <summary>
		/// The first item of each key, in the order of the keys.
		/// </summary>
		internal static IEnumerable<T> DistinctAndOrdered<T, TKey>(this IEnumerable<T> items, Func<T, TKey> keySelector)
			=> items.GroupBy(keySelector).OrderBy(group => group.Key).Select(group => group.First());

		/// <summary>
		/// The value's text; empty for null.
		/// </summary>
		internal static string ToDisplayString(this object value) => value?.ToString() ?? string.Empty;
	}
}
