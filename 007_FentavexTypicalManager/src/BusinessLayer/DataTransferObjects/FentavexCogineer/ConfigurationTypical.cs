using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.BusinessLayer.DataTransferObjects.FentavexCogineer
{
	/// <summary>
	/// A typical of a configuration and its instances.
	/// </summary>
	public class ConfigurationTypical : IEntityBase
	{
		public string Name { get; set; }

		public List<TypicalInstance> TypicalInstances { get; set; } = new List<TypicalInstance>();

		/// <summary>
		/// The configurator tab takes its rows as entities; a configuration typical is known by its name and has no global id.
		/// </summary>
		public object EntityKey => Name;

		public Guid GetGlobalId() => Guid.Empty;
	}
}
