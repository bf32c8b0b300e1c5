using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface IEngineeringUC : IEditableBaseUC, IContextMenuUC
	{
		event EngineeringUC.OnImportExport ImportExportAttributes;
		IBaseGridUC ActiveView { get; }
		/// <summary>
		/// TabPagesControl can be set, so the tab view can be swapped; ActiveView is read-only.
		/// </summary>
		ITabViewUC TabPagesControl { get; set; }
	}
}
