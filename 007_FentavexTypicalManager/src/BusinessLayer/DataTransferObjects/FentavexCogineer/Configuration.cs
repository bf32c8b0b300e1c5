using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.BusinessLayer.DataTransferObjects.FentavexCogineer
{
	/// <summary>
	/// A configuration of the electrical design tool: the template typical it is built from and its
	/// configured typicals.
	/// </summary>
	public class Configuration : IEntityBase
	{
		public string Typical { get; set; }

		public List<ConfigurationTypical> ConfigurationTypicals { get; set; } = new List<ConfigurationTypical>();

		/// <summary>
		/// The configurator tab takes its rows as entities; a configuration is known by its typical group and has no global id.
		/// </summary>
		public object EntityKey => Typical;

		public Guid GetGlobalId() => Guid.Empty;
	}
}
