namespace Fentavex.TypicalManager.Client
{
	/// <summary>
	/// The client's texts by name, as some controls ask for them; the texts are those of Properties.Resources.
	/// </summary>
	internal static class MessageController
	{
		internal static string Get(string name) => Properties.Resources.GetString(name);
	}
}
