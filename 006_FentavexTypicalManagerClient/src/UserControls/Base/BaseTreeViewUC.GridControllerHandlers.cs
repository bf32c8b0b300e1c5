using System;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.UserControls.Base
{
	/// <summary>
	/// The tree view's own handlers of its GridController's events and of its RowChanged event.
	/// RemoveDelegates detaches them; the tree view itself supplies no unbound data, keeps the
	/// column's editor, vetoes no lookup change and adds nothing to a detail row change, so
	/// the handlers that its owner attaches decide.
	/// </summary>
	public partial class BaseTreeViewUC
	{
		private void GridController_DoCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
		{
		}

		private GridField GridController_OnGetXpoCellValueType(IFentavexBase fentavexBase, CustomRowCellEditEventArgs e)
		{
			return null;
		}

		private bool LookupValueXpoChanging(IFentavexBase fentavexBase, object editValue, EventArgs e, GridView gridView)
		{
			return true;
		}

		private void HandleDetailRowChanged(GridView sender, IFentavexBase fentavexObject)
		{
		}
	}
}
