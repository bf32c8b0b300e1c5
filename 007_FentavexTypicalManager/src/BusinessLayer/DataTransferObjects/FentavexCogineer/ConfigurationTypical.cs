using System.Collections.Generic;

namespace Fentavex.TypicalManager.BusinessLayer.DataTransferObjects.FentavexCogineer
{
	/// <summary>
	/// A typical of a configuration and its instances.
	/// </summary>
	public class ConfigurationTypical
	{
		public string Name { get; set; }

		public List<TypicalInstance> TypicalInstances { get; set; } = new List<TypicalInstance>();
	}
}
