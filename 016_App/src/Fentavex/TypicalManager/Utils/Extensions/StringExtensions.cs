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
	}
}
