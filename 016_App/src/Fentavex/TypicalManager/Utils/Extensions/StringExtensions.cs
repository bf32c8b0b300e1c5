namespace Fentavex.TypicalManager.Utils.Extensions
{
	/// <summary>
	/// Checks of text values that may be null.
	/// </summary>
	public static class StringExtensions
	{
		public static bool NotNullNotEmpty(this string value) => !string.IsNullOrEmpty(value);

		/// <summary>
		/// The value as text; empty for null.
		/// </summary>
		public static string IfNullThenDefault(this object value) => value?.ToString() ?? string.Empty;
	}
}
