using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.BusinessLayer.DataTransferObjects.FentavexCogineer
{
	/// <summary>
	/// One instance of a configuration typical: the selected electrical typical it stands for and
	/// the values of its configuration variables.
	/// </summary>
	public class TypicalInstance : IEntityBase
	{
		public ISelectionTypicalElectrical TypicalElectrical { get; set; }

		public List<ConfigurationVariable> ConfigurationVariables { get; set; } = new List<ConfigurationVariable>();

		/// <summary>
		/// The configurator tab takes its rows as entities; an instance is the selected typical it stands for.
		/// </summary>
		public object EntityKey => TypicalElectrical?.EntityKey;

		public Guid GetGlobalId() => TypicalElectrical?.GetGlobalId() ?? Guid.Empty;
	}
}
