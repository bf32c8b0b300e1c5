namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
	/// <summary>
	/// The text of a message key for the other parts, with its arguments, as <see cref="MessageCatalog.Lookup(string, object[])"/> gives it.
	/// </summary>
	public static class LocalizeExtensions
	{
		public static string Localize(this string key, params object[] args) => MessageCatalog.Lookup(key, args);
	}
}
