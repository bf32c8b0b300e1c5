/*
 * Provides small collection utilities: ordering by sequence number, depth-first tree walks,
 * add-if-absent helpers and sorted copies of XPO collections.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
	/// <summary>
	/// Ordering by <see cref="ISequenceNumber"/>; items without one come first in their given order.
	/// </summary>
	public static class SequenceNumbers
	{
		/// <summary>
		/// OrderBy is stable and lazy, so items without a sequence number keep their relative
		/// order, and the sort only runs when the result is enumerated.
		/// </summary>
		public static IEnumerable<T> OrderBySequence<T>(IEnumerable<T> items) => items.OrderBy(e => (e as ISequenceNumber)?.SequenceNumber ?? int.MinValue);

		public static List<T> Materialize<T>(IEnumerable<T> items) => items.ToList();
	}

	public static class TreeHelpers
	{
		/// <summary>
		/// Depth first, each item before its children.
		/// </summary>
		public static IEnumerable<T> Traverse<T>(this IEnumerable<T> items, Func<T, IEnumerable<T>> children)
		{
			// The walk is lazy and recursive. A null child list counts as empty, and the child
			// links must not form a cycle, or enumeration never ends.
			foreach (var item in items)
			{
				yield return item;
				foreach (var child in Traverse(children(item) ?? Enumerable.Empty<T>(), children)) yield return child;
			}
		}

		/// <summary>
		/// Items and all their descendants, found through each item's <c>Children</c> property.
		/// </summary>
		public static IEnumerable<T> Flatten<T>(IEnumerable<T> items) =>
			Traverse(items, e => (e?.GetType().GetProperty("Children")?.GetValue(e) as IEnumerable)?.OfType<T>());
	}

	public static class CollectionHelper
	{
		public static void AddBy<T>(ICollection<T> target, T item) => target.Add(item);

		/// <summary>
		/// Uses the non-generic Contains, which compares by Equals, so an equal item is not added
		/// twice.
		/// </summary>
		public static void AddIfMissing<T>(IList target, T item)
		{
			if (!target.Contains(item)) target.Add(item);
		}

		public static void AddUnique<T>(ICollection<T> target, T item)
		{
			if (!target.Contains(item)) target.Add(item);
		}
	}

	public static class CollectionHelper3
	{
		/// <summary>
		/// Builds a new sort list, ascending by SequenceNumber, on every read.
		/// </summary>
		public static SortingCollection DefaultSorting => new SortingCollection { new SortProperty(nameof(ISequenceNumber.SequenceNumber), DevExpress.Xpo.DB.SortingDirection.Ascending) };

		public static List<T> ToSnapshot<T>(IEnumerable<T> items) => items.ToList();

		/// <summary>
		/// Enumerates the source, sorts it in memory and fills a new collection on the same session
		/// with the result.
		/// </summary>
		public static XPBaseCollection CreateReadonlySortedCollection<T>(XPCollection<T> source) =>
			new XPCollection<T>(source.Session, SequenceNumbers.OrderBySequence(source).ToList()) { };
	}
}
