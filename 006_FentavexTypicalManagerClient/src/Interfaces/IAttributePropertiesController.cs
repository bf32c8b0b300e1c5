/*
 * Internal attribute properties controller built on the IAttributeBase properties contract and
 * IController; it exposes its grid control, a lookup ellipsis event, and calls to refresh values
 * and update unsaved allowed values.
 */
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	internal interface IAttributePropertiesController : IPropertiesController<IAttributeBase>, IController, IAttributeBaseController
	{
		event EnableLookUpEllipsisEventHandler EnableLookUpEllipsisEventHandler;

		IBaseGridUC GetPropertiesUC();
		void RefreshAllValueAsObjectCells();
		void RefreshValues();
		void UpdateUnsavedAllowedValues();
	}
}
