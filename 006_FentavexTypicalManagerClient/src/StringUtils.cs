namespace Fentavex.TypicalManager.Client
{
	/// <summary>
	/// The text check under the names StringUtils.IsNullOrEmpty and IsNotEmpty that callers use.
	/// </summary>
	internal static class StringUtils
	{
		internal static bool IsNullOrEmpty(string text) => string.IsNullOrEmpty(text);

		internal static bool IsNotEmpty(string text) => !string.IsNullOrEmpty(text);
	}
}
