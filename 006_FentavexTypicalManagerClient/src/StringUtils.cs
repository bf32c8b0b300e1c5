namespace Fentavex.TypicalManager.Client
{
	/// <summary>
	/// The text check under the name StringUtils.IsNullOrEmpty that callers use.
	/// </summary>
	internal static class StringUtils
	{
		internal static bool IsNullOrEmpty(string text) => string.IsNullOrEmpty(text);
	}
}
