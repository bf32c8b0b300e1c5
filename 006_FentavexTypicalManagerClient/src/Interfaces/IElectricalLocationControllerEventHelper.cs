/*
 * Handler contract for custom unbound column data in the typicals grid, matching the DevExpress
 * CustomColumnDataEventArgs signature.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface IElectricalLocationControllerEventHelper
	{
		void Typicals_DoCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e);
	}
}
