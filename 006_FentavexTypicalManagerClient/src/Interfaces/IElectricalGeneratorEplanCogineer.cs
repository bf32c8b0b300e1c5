using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	/// <summary>
	/// Writes the export file of the selected typicals into the output folder and returns its name.
	/// </summary>
	public interface IElectricalGeneratorEplanCogineer
	{
		string Generate(string outputFolderPath, IList<ISelectionTypicalElectrical> selectedTypicals, bool isSilentGeneration);
	}
}
