using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.Services
{
	/// <summary>
	/// The display text of a resource name, from the client's resources.
	/// </summary>
	internal class ResourceService : IResourceService
	{
		public string GetString(string name) => Properties.Resources.GetString(name);
	}
}
