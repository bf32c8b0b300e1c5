using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.BusinessLayer.DataTransferObjects.FentavexCogineer
{
	/// <summary>
	/// One instance of a configuration typical: the selected electrical typical it stands for and
	/// the values of its configuration variables.
	/// </summary>
	public class TypicalInstance
	{
		public ISelectionTypicalElectrical TypicalElectrical { get; set; }

		public List<ConfigurationVariable> ConfigurationVariables { get; set; } = new List<ConfigurationVariable>();
	}
}
