using System.Collections.Generic;
using System.Linq;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
	internal static class StringExtensions
	{
		public static bool IsNotNullOrEmpty(this string value) => !string.IsNullOrEmpty(value);

		/// <summary>
		/// The text of a message key, as <see cref="MessageCatalog.Lookup"/> gives it.
		/// </summary>
		public static string Localize(this string key) => MessageCatalog.Lookup(key);

		public static string GetLocalizedString(this string key) => MessageCatalog.Lookup(key);

		public static T Deserialize<T>(this string json) => ModuleTypeSerializer.Deserialize<T>(json);

		public static string Serialize<TKey, TValue>(this Dictionary<TKey, TValue> value) => ModuleTypeSerializer.Serialize(value);

		/// <summary>
		/// The object as the class the caller knows it to be; another class throws.
		/// </summary>
		public static T AsMe<T>(this DataLayer.DataEntities.FentavexBase e) where T : DataLayer.DataEntities.FentavexBase => (T)e;

		public static T EnsureNotNull<T>(this T value, string name) => value != null ? value : throw new System.ArgumentNullException(name);

		public static IEnumerable<T> IgnoreIfNull<T>(this IEnumerable<T> items) => items ?? Enumerable.Empty<T>();
	}
}
