/*
 * Electrical location tree list control that adds a generate event, lock and unlock events
 * carrying IFentavexBase items, and its ToolTipController.
 */
using System;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface IElectricalLocationUC : IBaseDBTreeListUC
	{
		event EventHandler OnGenerate;
		event ItemsEventHandler<IFentavexBase> OnLock;
		event ItemsEventHandler<IFentavexBase> OnUnLock;
		/// <summary>
		/// IConfigurationStructureHelper.ToolTipControllerGetActiveObjectInfo has the signature of
		/// this controller's GetActiveObjectInfo event.
		/// </summary>
		ToolTipController ToolTipController { get; }
	}
}
