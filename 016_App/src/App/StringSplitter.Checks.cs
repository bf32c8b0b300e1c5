namespace App
{
	public static partial class StringSplitter
	{
		/// <summary>
		/// True for a null or empty text.
		/// </summary>
		internal static bool IsNullOrEmptyText(string text)
		{
			return string.IsNullOrEmpty(text);
		}

		/// <summary>
		/// Cuts a text longer than the search length to its first SearchTextCutLength characters.
		/// </summary>
		internal static string CutSearchText(string text)
		{
			return text != null && text.Length > MaxSearchTextLength ? text.Substring(0, SearchTextCutLength) : text;
		}
	}
}
