using Fentavex.TypicalManager.Client.Properties;

namespace Fentavex.TypicalManager.Client.Utils
{
	/// <summary>
	/// Language keys of the client's texts; GetLangItem gives a key's text.
	/// </summary>
	internal static class TmLangTokens
	{
		internal const string GetOnlyDataSourcesFromActiveProject = App.ResourceKeys.GetOnlyDataSourcesFromActiveProject;

		internal static string GetLangItem(this string key) => Strings.Get(key);
	}
}
