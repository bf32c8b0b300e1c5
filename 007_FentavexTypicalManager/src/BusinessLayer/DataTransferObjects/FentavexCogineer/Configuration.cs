using System.Collections.Generic;

namespace Fentavex.TypicalManager.BusinessLayer.DataTransferObjects.FentavexCogineer
{
	/// <summary>
	/// A configuration of the electrical design tool: the template typical it is built from and its
	/// configured typicals.
	/// </summary>
	public class Configuration
	{
		public string Typical { get; set; }

		public List<ConfigurationTypical> ConfigurationTypicals { get; set; } = new List<ConfigurationTypical>();
	}
}
