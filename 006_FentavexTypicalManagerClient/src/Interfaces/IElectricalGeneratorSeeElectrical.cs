using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	/// <summary>
	/// Saves the electrical structure of the given entities (all, or the selection) to the chosen path for SEE Electrical.
	/// </summary>
	public interface IElectricalGeneratorSeeElectrical
	{
		string SaveElectricalStructureFromMsTreeView(IList<IEntityBase> collection, bool generateSelection, string selectedPath);
	}
}
