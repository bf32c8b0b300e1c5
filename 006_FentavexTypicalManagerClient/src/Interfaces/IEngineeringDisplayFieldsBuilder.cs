/*
 * Internal builder of engineering grid fields: full or base fields per module type, attribute
 * fields filtered by an AttributeFilter, library filter attribute fields, and the detail types for
 * the attribute filter.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	internal interface IEngineeringDisplayFieldsBuilder
	{
		
		List<GridField> GetDisplayFields(ModuleType type, AttributeFilter attributeFilter, bool showAllColumns, bool import = false);
		List<GridField> GetBaseDisplayFields(ModuleType type, bool import = false);
		IEnumerable<GridField> GetAttributeDisplayFields(AttributeFilter filter, bool showAllColumns);
		List<GridField> GetDisplayFieldsLibraryFilterAttributes();
		List<DetailType> GetAttributeFilterDetails();
	}
}
