/*
 * Contract shared by attribute definition subtype controllers: each holds a subtype user control,
 * a settable type DTO and a read-only subtype DTO, and is placed into a table panel.
 */
namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface IAttributeDefinitionSubtypeBaseController
	{
		IAttributeDefinitionSubtypeUC SubtypeUC { get; }
		Fentavex.TypicalManager.BusinessLayer.DataTransferObjects.AttributeDefinitionTypeDto DefinitionTypeDto { get; set; }
		Fentavex.TypicalManager.BusinessLayer.DataTransferObjects.AttributeDefinitionSubtypeDto SubtypeDto { get; }

		IAttributeDefinitionSubtypeUC AddAttributeDefinitionSubTypeUC(Fentavex.TypicalManager.Client.Interfaces.Utils.IFentavexTablePanel baseTablePanel);
		/// <summary>
		/// Returns one bool per input control, keyed by the control instance.
		/// </summary>
		System.Collections.Generic.Dictionary<System.Windows.Forms.Control, bool> GetValidatedValues();
		void Refresh(Fentavex.TypicalManager.Client.Interfaces.Utils.IFentavexTablePanel attributeDefinitionBaseUC, IAttributeDefinitionSubtypeBaseController oldActiveController);
		void SetCannotEditValuesInUse();
	}
}
