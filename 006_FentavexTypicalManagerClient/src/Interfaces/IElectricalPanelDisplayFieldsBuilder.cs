/*
 * Supplies grid field lists for the main panel view and for project panels.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface IElectricalPanelDisplayFieldsBuilder
	{
		List<GridField> GetDisplayFieldsMainView();
		List<GridField> GetDisplayFieldsProjectPanels();
		
	}
}
