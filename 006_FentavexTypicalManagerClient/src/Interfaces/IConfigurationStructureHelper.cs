/*
 * Helper for configuration status in product structure trees: it gives status image keys for
 * products and panels per tree node, reads, formats and writes configuration attribute cell
 * values, picks cell editors and tooltips, and exposes an IsCalculated flag with TryCalculate.
 */
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface IConfigurationStructureHelper
	{
		bool IsCalculated { get; }

		string GetConfigurationStatusImageKey(IProductStructureBase productStructureBase, IFentavexTreeListNode node);
		string GetConfigurationStatusPanelImageKey(IPanel panel, IFentavexTreeListNode node);
		/// <summary>
		/// The argument order differs between these methods: the product comes last in the get and
		/// set calls but first in the display call.
		/// </summary>
		object GetConfigurationAttributeCellValue(string dataFieldName, IProductStructureBase product);
		string GetConfigurationAttributeDisplayValue(IProductStructureBase product, string dataField, object value);
		void SetAttributeConfigurationCellValue(object value, string dataFieldName, IProductStructureBase product);
		void SetAttributeCellEditor(IBaseDBTreeListUC baseDbTreeListUC, IProductStructureBase productStructureBase, GetCustomNodeCellEditEventArgs e);
		void ToolTipControllerGetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);
		void TryCalculate();
		string GetConfigurationStatus(IProductStructureBase productStructureBase);
	}
}
