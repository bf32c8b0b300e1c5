namespace Fentavex.TypicalManager.Common.UI.Events
{
	/// <summary>
	///     Check if the search results from SearchForObjects dialog are accepted.
	/// </summary>
	public delegate bool AcceptObjects(object sender, AcceptObjectsEventArgs e);
}
