/*
 * Puts a Create modules entry on a grid's context menu. Using it raises
 * ShowCreateModulesFormEventHandler with the selected rows that are ITypicalBase, leaving the form
 * itself to the subscriber.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.Helpers;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using ControlResources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.UserControls.ContextMenu
{
	public class ModuleContextMenuExtender : IModuleContextMenuExtender
	{
		private readonly IContextMenuHelper fContextMenuHelper;

		public ModuleContextMenuExtender(IContextMenuHelper contextMenuHelper)
		{
			// A null helper fails here, at construction, not later in ExtendUC.
			fContextMenuHelper = contextMenuHelper ?? throw new ArgumentNullException(nameof(contextMenuHelper));
		}

		public event ItemsEventHandler<ITypicalBase> ShowCreateModulesFormEventHandler;

		void IModuleContextMenuExtender.ExtendUC(IBaseGridUC baseGridUC)
		{
			fContextMenuHelper.AddContextMenuItem(baseGridUC, ControlResources.Caption_CreateModules, CreateModule, CanExecuteCreateModule, x => true);
		}

		private bool CanExecuteCreateModule(IEnumerable<object> items)
		{
			// Enabled as soon as anything is selected; the entry is always visible, since ExtendUC
			// passes x => true.
			return items.Any();
		}

		private void CreateModule(IEnumerable<object> items)
		{
			// Selected objects that are not ITypicalBase are dropped, so the event can carry fewer
			// items than were selected, or none at all.
			ShowCreateModulesFormEventHandler?.Invoke(this, new ItemsEventArgs<ITypicalBase>(items.OfType<ITypicalBase>()));
		}
	}
}
