namespace Fentavex.TypicalManager.Client.Properties
{
	/// <summary>
	/// The client's interface labels by key.
	/// </summary>
	internal static class NameProvider
	{
		internal static string GetUiLabelName(string key) => Resources.GetString(key);
	}
}
