/*
 * Supplies grid field lists for electrical locations and for project typicals.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface IElectricalLocationDisplayFieldsBuilder
	{
		List<GridField> GetDisplayFieldsElectricalLocation();
		List<GridField> GetDisplayFieldsProjectTypicals();
	}
}
