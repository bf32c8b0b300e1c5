/*
 * Supplies grid field lists for dashboard definitions and for project dashboards.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface IDashboardDisplayFieldsBuilder
	{
		List<GridField> GetDashboardDefinitionDisplayFields();
		List<GridField> GetProjectDashboardDisplayFields();
	}
}
