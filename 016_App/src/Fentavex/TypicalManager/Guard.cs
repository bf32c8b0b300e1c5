/*
 * Argument and value helpers, mostly extension methods. Almost every null check is a differently
 * named wrapper of ArgumentNotNull, so all of them throw ArgumentNullException with the given name
 * and return the value, which lets a check sit inside an assignment. Text tests route to HasValue
 * or string.IsNullOrEmpty, formatting routes to With over string.Format, and case-insensitive
 * comparisons route to Extensions.EqualsIgnoreCase. Changing one of those targets therefore
 * changes all of its aliases.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Fentavex.TypicalManager
{
	/// <summary>
	/// Argument checks under the names callers use (each throws ArgumentNullException for null and returns the value), and the value checks callers use.
	/// In the root namespace, so every part's code finds it without a using.
	/// </summary>
	public static class Guard
	{
		/// <summary>
		/// For a non-nullable value type the null comparison never holds, so nothing throws; a null
		/// reference or empty Nullable&lt;T&gt; throws with the given parameter name.
		/// </summary>
		public static T ArgumentNotNull<T>(this T value, string name) => value != null ? value : throw new ArgumentNullException(name);
		public static T ArgumentIsNotNull<T>(T value, string name) => ArgumentNotNull(value, name);
		public static T CheckArgument<T>(this T value, string name) => ArgumentNotNull(value, name);
		public static T AgainstNull<T>(T value, string name) => ArgumentNotNull(value, name);
		public static T CheckIsNotNull<T>(this T value, string name) => ArgumentNotNull(value, name);
		public static T IsNotNull<T>(T value, string name) => ArgumentNotNull(value, name);
		public static T ArgNotNull<T>(this T value, string name) => ArgumentNotNull(value, name);
		public static T CannotBeNull<T>(this T value, string name) => ArgumentNotNull(value, name);
		public static T CheckForNotNull<T>(this T value, string name) => ArgumentNotNull(value, name);
		public static T CheckForNull<T>(this T value, string name) => ArgumentNotNull(value, name);
		public static T EnsureArgIsNotNull<T>(this T value, string name) => ArgumentNotNull(value, name);
		public static T EnsureNotNull<T>(this T value, string name) => ArgumentNotNull(value, name);
		public static T MustNotBeNull<T>(this T value, string name) => ArgumentNotNull(value, name);
		public static T ThrowIfNull<T>(this T value, string name) => ArgumentNotNull(value, name);
		public static T BeNotNull<T>(T value, string name) => ArgumentNotNull(value, name);
		public static T ToXLocalValidationNotNull<T>(this T value, string name) => ArgumentNotNull(value, name);
		public static T AssureNotNull<T>(this T value, string name) => ArgumentNotNull(value, name);
		public static T ValidateForNull<T>(this T value, string name) => ArgumentNotNull(value, name);

		/// <summary>
		/// The one value, which must not be null, as a list.
		/// </summary>
		public static List<T> AssureNotNull<T>(this T value) => new List<T> { ArgumentNotNull(value, nameof(value)) };
		public static T CheckArgumentNull<T>(this T value, string name) => ArgumentNotNull(value, name);
		public static T EnsureArg<T>(this T value, string name) => ArgumentNotNull(value, name);
		public static T NotNull<T>(this T value, string name) => ArgumentNotNull(value, name);
		public static T RequireArgumentNotNull<T>(this T value, string name) => ArgumentNotNull(value, name);
		public static T VerifyInput<T>(this T value, string name) => ArgumentNotNull(value, name);
		/// <summary>
		/// Null throws with the type name as parameter name; a value of another type throws
		/// InvalidCastException from the cast.
		/// </summary>
		public static void VerifyInput<T>(this object value, out T result) => result = (T)ArgumentNotNull(value, typeof(T).Name);
		public static void AssertIsAssignableForm<T>(this object value, out T result) => VerifyInput(value, out result);
		/// <summary>
		/// A null sequence throws ArgumentNullException from Any; otherwise true once one item is
		/// non-null, e.g. [null, 3] gives true and [null] gives false.
		/// </summary>
		public static bool AnyNotNull<T>(this IEnumerable<T> items) => items.Any(item => item != null);
		/// <summary>
		/// Unlike AnyNotNull, a null sequence gives false, and any item counts, null ones included.
		/// </summary>
		public static bool AsAnyEnumerable<T>(this IEnumerable<T> items) => items != null && items.Any();
		public static T ValueNotNull<T>(this T value, string name) => ArgumentNotNull(value, name);

		/// <summary>
		/// The item as a one-element sequence; an empty one for null.
		/// </summary>
		public static IEnumerable<T> YieldCollection<T>(this T item) => item == null ? Enumerable.Empty<T>() : new[] { item };
		/// <summary>
		/// Only formats with string.Format under the current culture, as With does.
		/// </summary>
		public static string LocalizeWithFormat(this string format, params object[] args) => With(format, args);

		/// <summary>
		/// The item as a one-element sequence when it is a T; else an empty one.
		/// </summary>
		public static IEnumerable<T> CastOrEmpty<T>(this object item) => item is T typed ? new[] { typed } : Enumerable.Empty<T>();

		/// <summary>
		/// A value that meets the condition is refused with the message.
		/// </summary>
		public static void ThrowIf<T>(this T value, Func<T, bool> condition, string message)
		{
			// The ArgumentException carries no parameter name, and the condition runs once.
			if (condition(value)) throw new ArgumentException(message);
		}
		public static T NullGuard<T>(T value, string name) => ArgumentNotNull(value, name);
		/// <summary>
		/// A direct cast: a wrong type throws InvalidCastException, and null throws
		/// NullReferenceException when T is a value type.
		/// </summary>
		public static T CheckCast<T>(this object value) => (T)value;
		public static T CheckCast<T>(this object value, bool allowNull) => Cast<T>(value, allowNull);
		/// <summary>
		/// Returns false and leaves result as default when value is null or not a T.
		/// </summary>
		public static bool Cast<T>(this object value, out T result) { result = value is T t ? t : default; return value is T; }
		/// <summary>
		/// A value that is not a T gives default when allowNull, else throws InvalidCastException.
		/// </summary>
		public static T SafeCast<T>(this object value, bool allowNull) => Cast<T>(value, allowNull);
		/// <summary>
		/// Examples: Cast&lt;string&gt;(5, true) gives null, Cast&lt;int&gt;(null, true) gives 0,
		/// and Cast&lt;int&gt;(null, false) throws, since null is never an int.
		/// </summary>
		public static T Cast<T>(this object value, bool allowNull) => value is T t ? t : allowNull ? default : throw new InvalidCastException(typeof(T).Name + " expected");
		public static T AssureParameterNotNull<T>(this T value, string name) => ArgumentNotNull(value, name);
		public static T AssertNotNull<T>(this T value, string name) => ArgumentNotNull(value, name);
		public static T CheckArgumentIsNull<T>(this T value, string name) => ArgumentNotNull(value, name);
		public static T RejectArgumentNull<T>(T value, string name) => ArgumentNotNull(value, name);
		/// <summary>
		/// The cast follows the null check, so a wrong type throws InvalidCastException rather than
		/// ArgumentException.
		/// </summary>
		public static T EnsureNotNullAndIs<T>(this object value, string name) => (T)ArgumentNotNull(value, name);
		/// <summary>
		/// Both this and the next method route to HasValue, so null and empty give false while
		/// whitespace-only text gives true.
		/// </summary>
		public static bool IsNotNullNorEmpty(this string value) => HasValue(value);
		public static bool IsNotNull(string value) => HasValue(value);
		/// <summary>
		/// Unlike the HasValue family, whitespace-only text also counts here, e.g. "  " gives true.
		/// </summary>
		public static bool IsEmptyOrWhiteSpace(this string value) => string.IsNullOrWhiteSpace(value);
		/// <summary>
		/// Throws ArgumentOutOfRangeException when the value is not one of the allowed ones.
		/// </summary>
		public static T CheckArgumentOutOfRange<T>(this T value, IEnumerable<T> allowed, string name) =>
			allowed.Contains(value) ? value : throw new ArgumentOutOfRangeException(name);
		/// <summary>
		/// Takes the name first and the value second, the reverse of the other checks.
		/// </summary>
		public static T CheckArgumentNull<T>(this string name, T value) => ArgumentNotNull(value, name);
		/// <summary>
		/// The class constraint is needed for as; a value of another type gives null.
		/// </summary>
		public static T As<T>(this object value) where T : class => value as T;
		public static bool IsNullOrEmpty(this string value) => string.IsNullOrEmpty(value);
		public static bool HasValue(this string value) => !string.IsNullOrEmpty(value);
		/// <summary>
		/// Casts after the null check, so a wrong type throws InvalidCastException; the type name
		/// serves as parameter name.
		/// </summary>
		public static T IsNotNull<T>(this object value) => (T)ArgumentNotNull(value, typeof(T).Name);
		public static T IsNotNull<T>(this object value, string name) => (T)ArgumentNotNull(value, name);
		public static T AssertConstructorParameter<T>(this T value, string name) => ArgumentNotNull(value, name);
		public static T ThrowIfArgumentNull<T>(this T value, string name) => ArgumentNotNull(value, name);
		public static T NullCheck<T>(this T value, string name) => ArgumentNotNull(value, name);

		/// <summary>
		/// Also requires the value to be of the given type.
		/// </summary>
		public static T AssertConstructorParameter<T>(this T value, string name, Type type) =>
			type.IsInstanceOfType(ArgumentNotNull(value, name)) ? value : throw new ArgumentException(type.Name + " expected", name);

		/// <summary>
		/// Null counts as empty; Any stops after the first item, so only that item is enumerated.
		/// </summary>
		public static bool IsEmpty<T>(this IEnumerable<T> items) => items == null || !items.Any();
		public static bool IsNullOrEmpty<T>(this IEnumerable<T> items) => IsEmpty(items);
		public static bool IsAny<T>(this IEnumerable<T> items) => !IsEmpty(items);
		public static bool HasItems<T>(this IEnumerable<T> items) => !IsEmpty(items);
		public static bool NotEmpty(this string value) => !string.IsNullOrEmpty(value);
		public static bool NotNullNotEmpty(this string value) => !string.IsNullOrEmpty(value);
		/// <summary>
		/// Convert.ToString gives an empty string for null, so null gives false; other values are
		/// judged by their text, e.g. 0 gives true.
		/// </summary>
		public static bool NotIsNullOrEmpty(this object value) => !string.IsNullOrEmpty(Convert.ToString(value));
		/// <summary>
		/// Null gives an empty string, never null, and so do the aliases below.
		/// </summary>
		public static string ToStr(this object value) => Convert.ToString(value);
		public static string ToStringEmpty(this object value) => ToStr(value);
		public static string To_String_EmptyIfNull(this object value) => ToStr(value);
		/// <summary>
		/// Ordinal and case-sensitive; a null value matches only a null entry, and a null others
		/// array throws.
		/// </summary>
		public static bool EqualsAny(this string value, params string[] others) => others.Contains(value);
		/// <summary>
		/// Uses the current culture and ignores case; two nulls count as equal.
		/// </summary>
		public static bool EqualIgnoreCase(this string value, string other) => Utils.Extensions.Extensions.EqualsIgnoreCase(value, other);
		public static IEnumerable<T> EmptyIfNull<T>(this IEnumerable<T> items) => items ?? Enumerable.Empty<T>();
		public static string EmptyIfNull(this string value) => value ?? string.Empty;
		/// <summary>
		/// Gives the bare name, so generic types show their arity, e.g. List&lt;int&gt; gives
		/// "List`1".
		/// </summary>
		public static string FormattedDisplayName(this Type type) => type.Name;
		public static string GuardedToString(this object value) => ToStr(value);
		public static bool IsSet(this string value) => HasValue(value);
		public static bool IsNotSet(this string value) => !HasValue(value);
		public static bool NotNullOrEmpty(this string value) => HasValue(value);
		public static bool IsPresent(this string value) => HasValue(value);
		public static bool IsFilled(this string value) => HasValue(value);
		/// <summary>
		/// Ordinal and case-sensitive; two nulls are equal.
		/// </summary>
		public static bool IsEqualTo(this string value, string other) => string.Equals(value, other);
		public static bool IsEqual(this string value, string other) => IsEqualTo(value, other);
		public static bool EqualsToIgnoreCase(this string value, string other) => Utils.Extensions.Extensions.EqualsIgnoreCase(value, other);
		public static bool EqualsIgnoreCase(this string value, string other) => Utils.Extensions.Extensions.EqualsIgnoreCase(value, other);
		public static bool IsStringValid(this string value) => HasValue(value);
		public static bool IsStringInvalid(this string value) => string.IsNullOrEmpty(value);
		/// <summary>
		/// Runs the action on each item in order; a null sequence throws NullReferenceException,
		/// and a List changed by the action throws InvalidOperationException.
		/// </summary>
		public static void Foreach<T>(this IEnumerable<T> items, Action<T> action)
		{
			foreach (var item in items)
				action(item);
		}
		/// <summary>
		/// bool.TryParse ignores case and surrounding whitespace, so "True " gives true while "1"
		/// and "yes" give false.
		/// </summary>
		public static bool IsBoolean(this string value) => bool.TryParse(value, out _);
		public static string AsString(this object value) => ToStr(value);
		/// <summary>
		/// A null format throws ArgumentNullException, and a placeholder beyond the arguments
		/// throws FormatException.
		/// </summary>
		public static string With(this string format, params object[] args) => string.Format(format, args);
		public static string FormatToForUser(this string format, params object[] args) => With(format, args);
		public static string FormatResource(this string format, params object[] args) => With(format, args);
		/// <summary>
		/// Removes each span from &lt; to the next &gt;, e.g. "a&lt;b&gt;c&lt;/b&gt;" gives "ac";
		/// null stays null.
		/// </summary>
		public static string StripHtmlTags(this string value) => value == null ? null : Regex.Replace(value, "<[^>]*>", string.Empty);
		public static T ValidateArgument<T>(this T value, string name) => ArgumentNotNull(value, name);
		public static bool IsSpecified(this string value) => HasValue(value);
		public static string Format(this string format, params object[] args) => With(format, args);
		public static string Fill(this string format, params object[] args) => With(format, args);
		public static string StringFormat(this string format, params object[] args) => With(format, args);
		/// <summary>True when the text is longer than the 255 characters a field holds.</summary>
		public static bool IsValueMax255(this string value) => value?.Length > 255;
		public static bool EqualsCaseInsensitive(this string value, string other) => Utils.Extensions.Extensions.EqualsIgnoreCase(value, other);
		/// <summary>
		/// The fluent form: That(value).Named(name).IsNotNull().
		/// </summary>
		public static Argument<T> That<T>(T value) => new Argument<T>(value, nameof(value));
		/// <summary>
		/// Immutable: Named returns a new Argument, so a shared one keeps its name, which starts as
		/// "value" when built by That.
		/// </summary>
		public sealed class Argument<T>
		{
			readonly T fValue;
			readonly string fName;
			internal Argument(T value, string name) { fValue = value; fName = name; }
			public Argument<T> Named(string name) => new Argument<T>(fValue, name);
			/// <summary>
			/// Throws through ArgumentNotNull with the current name and returns the value.
			/// </summary>
			public T IsNotNull() => ArgumentNotNull(fValue, fName);
		}
	}
}
