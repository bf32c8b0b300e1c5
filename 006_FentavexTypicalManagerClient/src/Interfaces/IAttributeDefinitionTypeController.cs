/*
 * Controller contract for the attribute main type choice: placed into a table panel with a
 * starting type, it reports the selection, raises a change event and can restrict or disable
 * choices.
 */
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Utils.Enums;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface IAttributeDefinitionTypeController
	{
		event AttributeMainTypeChangedEventHandler AttributeMainTypeHasChanged;

		void AddAttributeDefinitionTypeUC(IFentavexTablePanel baseTablePanel, AttributeMainType attributeMainType);
		bool IsTakeoverValueType();

		AttributeMainType GetSelectedType();

		void RemoveNotAttributeRelationItems();
		void Disable();
		void DisableAttributeTypes(System.Collections.Generic.IEnumerable<AttributeMainType> disabledTypes);
	}
}
