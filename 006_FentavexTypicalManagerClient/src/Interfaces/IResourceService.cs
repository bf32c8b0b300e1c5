namespace Fentavex.TypicalManager.Client.Interfaces
{
	/// <summary>
	/// The display text of a resource name.
	/// </summary>
	internal interface IResourceService
	{
		string GetString(string name);
	}
}
