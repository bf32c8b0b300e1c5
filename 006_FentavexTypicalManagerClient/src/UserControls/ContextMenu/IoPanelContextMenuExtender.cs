/*
 * Adds Import and Export entries to a context menu control. A click on either entry becomes the
 * OnImport or OnExport event, raised with EventArgs.Empty whatever items are selected. Both
 * explicit ExtendUC implementations lead to the same registration. The context menu helper is
 * resolved from the ServiceLocator on each ExtendUC call, not held in a field. Both entries are
 * always enabled and always visible.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI.Interfaces.Helpers;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using ControlResources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.UserControls.ContextMenu
{
	internal class IoPanelContextMenuExtender : IIoPanelContextMenuExtender
	{
		public event EventHandler OnExport;
		public event EventHandler OnImport;

		void Common.UI.Interfaces.Extenders.IContextMenuExtender.ExtendUC(IContextMenuUC userControl)
		{
			((IIoPanelContextMenuExtender)this).ExtendUC(userControl);
		}

		void IIoPanelContextMenuExtender.ExtendUC(IContextMenuUC userControl)
		{
			IContextMenuHelper contextMenuHelper = ServiceLocator.Resolve<IContextMenuHelper>();

			contextMenuHelper.AddContextMenuItem(userControl, ControlResources.Caption_Import, Import, CanExecute, IsVisible, true, 4);
			contextMenuHelper.AddContextMenuItem(userControl, ControlResources.Caption_Export, Export, CanExecute, IsVisible, false, 5);
		}

		private void Export(IEnumerable<object> items)
		{
			OnExport?.Invoke(this, EventArgs.Empty);
		}
		
		private void Import(IEnumerable<object> items)
		{
			OnImport?.Invoke(this, EventArgs.Empty);
		}

		private bool CanExecute(IEnumerable<object> items)
		{
			return true;
		}

		private bool IsVisible(IEnumerable<object> items)
		{
			return true;
		}
	}
}
