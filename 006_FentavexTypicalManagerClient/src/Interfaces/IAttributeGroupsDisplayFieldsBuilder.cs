/*
 * Supplies the grid field list used to display attribute groups.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface IAttributeGroupsDisplayFieldsBuilder
	{
		List<GridField> GetDisplayFieldsAttributeGroups();
	}
}
