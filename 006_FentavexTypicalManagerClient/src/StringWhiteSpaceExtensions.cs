namespace Fentavex.TypicalManager.Client
{
	/// <summary>
	/// White-space checks of texts under the names the client's controls call.
	/// </summary>
	internal static class StringWhiteSpaceExtensions
	{
		internal static bool IsNullOrWhiteSpace(this string value) => string.IsNullOrWhiteSpace(value);

		internal static bool IsNotNullOrWhiteSpace(this string value) => !string.IsNullOrWhiteSpace(value);

		internal static string RemoveWhiteSpaces(this string value) => App.StringHelpers.RemoveWhiteSpaces(value);

		internal static string RemoveWhiteSpace(this string value) => RemoveWhiteSpaces(value);
	}
}
