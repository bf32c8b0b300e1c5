using System;
using System.Collections.Generic;

namespace Fentavex.TypicalManager.Client
{
	internal static class ClientEnumerableExtensions
	{
		/// <summary>
		/// Runs the action on each item.
		/// </summary>
		internal static void ForEach<T>(this IEnumerable<T> items, Action<T> action) => items.Foreach(action);
	}
}
