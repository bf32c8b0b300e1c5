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

		/// <summary>
		/// The items, then their children level by level; null children count as none.
		/// </summary>
		internal static IEnumerable<T> TraverseBreadthFirst<T>(this IEnumerable<T> items, Func<T, IEnumerable<T>> childrenSelector)
		{
			var queue = new Queue<T>(items);
			while (queue.Count > 0)
			{
				var item = queue.Dequeue();
				yield return item;
				foreach (var child in childrenSelector(item) ?? Enumerable.Empty<T>())
				{
					queue.Enqueue(child);
				}
			}
		}

		/// <summary>
		/// The dotted member path of a lambda such as x => x.Product.SelectedAttributes ("Product.SelectedAttributes").
		/// </summary>
		internal static string ResolvePath(this System.Linq.Expressions.LambdaExpression expression) => Common.UI.GridField.GetMemberPath(expression.Body);

		/// <summary>
		/// The type an expression sees for an attribute's value: a number for numeric and count attributes, a
		/// flag for select attributes, text for the others.
		/// </summary>
		internal static Type ToType(this Interface.BusinessLayer.Attribute.IAttributeBase attribute)
		{
			switch (attribute)
			{
				case Interface.BusinessLayer.Attribute.IAttributeNumeric _:
				case Interface.BusinessLayer.Attribute.IAttributeCount _:
					return typeof(double);
				case Interface.BusinessLayer.Attribute.IAttributeSelect _:
					return typeof(bool);
				default:
					return typeof(string);
			}
		}

		/// <summary>
		/// The public properties of a type; with inherited set, an interface's also include those of the
		/// interfaces it extends.
		/// </summary>
		internal static IEnumerable<System.Reflection.PropertyInfo> GetProperties(this Type type, bool inherited)
		{
			var types = inherited && type.IsInterface ? new[] { type }.Concat(type.GetInterfaces()) : new[] { type };
			return types.SelectMany(t => t.GetProperties());
		}
	}
}
