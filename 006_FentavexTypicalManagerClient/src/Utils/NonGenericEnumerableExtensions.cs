using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Fentavex.TypicalManager.Client.Utils
{
	/// <summary>
	/// Lists of an untyped collection (such as dragged rows) as the type the caller names.
	/// </summary>
	internal static class NonGenericEnumerableExtensions
	{
		internal static List<T> ToList<T>(this IEnumerable items) => items.Cast<T>().ToList();
	}
}
