/*
 * Builds grid field lists for attribute views: a detail view, library tabs, and attributes with
 * values, the last with per-column read-only flags and an overload that adds a
 * derived-from-variable option.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface IAttributeDisplayFieldsBuilder
	{
		List<GridField> GetDetailFieldsAttributesViewDetail(bool showValueAsObject, bool allowEdit);
		List<GridField> GetDisplayFieldsAttributeLibraryTabs();
		List<GridField> GetDisplayFieldsAttributeWithValues(bool descriptionReadOnly,
			bool expressionReadonly,
			bool readOnlyReadonly);
		List<GridField> GetDisplayFieldsAttributeWithValues(bool descriptionReadOnly, bool expressionReadonly, bool readOnlyReadonly, bool withDerivedFromVariable);
	}
}
