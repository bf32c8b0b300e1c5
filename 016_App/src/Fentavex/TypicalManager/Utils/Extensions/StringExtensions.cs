namespace Fentavex.TypicalManager.Utils.Extensions
{
	/// <summary>
	/// Text of values that may be null.
	/// </summary>
	public static class StringExtensions
	{
		/// <summary>
		/// The value as text; empty for null.
		/// </summary>
		public static string IfNullThenDefault(this object value) => value?.ToString() ?? string.Empty;

		/// <summary>
		/// True when the text holds more than white space.
		/// </summary>
		public static bool HasContent(this string value) => !string.IsNullOrWhiteSpace(value);

		/// <summary>
		/// The text without control characters other than line breaks and tabs.
		/// </summary>
		public static string RemoveControls(this string value)
			=> value == null ? null : new string(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(value, c => !char.IsControl(c) || c == '\n' || c == '\r' || c == '\t')));
	}
}
