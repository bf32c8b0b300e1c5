using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	/// <summary>
	/// Writes the DXF files of the given entities (all, or the selection) to the chosen path; the result is shown to the user.
	/// </summary>
	public interface IElectricalGeneratorAutoCad
	{
		string CreateDxfFiles(IList<IEntityBase> collection, bool generateSelection, string selectedPath);
	}
}
