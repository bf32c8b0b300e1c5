/*
 * Abstract base for a Configure entry, with a Ctrl+Alt+C shortcut, on a context menu for items of
 * type T. Using the entry raises OnExecuteConfiguration with the single chosen item. Both
 * interface ExtendUC paths go to the virtual ExtendUC, which stores the control that CanExecute
 * reads later. Derived classes supply only the per-item check CanExecute(T).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.Extenders;
using Fentavex.TypicalManager.Common.UI.Interfaces.Helpers;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Client.UserControls.ContextMenu.ProductConfigurationContextMenuExtender;
using ControlResources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.UserControls.ContextMenu
{
	public abstract class ProductConfigurationContextMenuExtender<T> : IProductConfigurationContextMenuExtender<T> where T : IProductStructureBase
	{
		private IContextMenuUC fUserControl;
		protected IContextMenuHelper ContextMenuHelper { get; }

		public event ItemEventHandler<T> OnExecuteConfiguration;

		protected ProductConfigurationContextMenuExtender()
		{
			ContextMenuHelper = ServiceLocator.Resolve<IContextMenuHelper>();
		}

		void IProductConfigurationContextMenuExtender<T>.ExtendUC(IContextMenuUC userControl)
		{
			ExtendUC(userControl);
		}

		void IContextMenuExtender.ExtendUC(IContextMenuUC userControl)
		{
			ExtendUC(userControl);
		}

		/// <summary>
		/// An override must call this base method, or fUserControl stays unset and CanExecute fails
		/// on first use.
		/// </summary>
		protected virtual void ExtendUC(IContextMenuUC userControl)
		{
			fUserControl = userControl;
			
			ContextMenuHelper.AddContextMenuItem(userControl, ControlResources.Caption_Configure, ExecuteConfiguration, CanExecute, IsVisible, false, 0, new DevExpress.XtraBars.BarShortcut(Keys.Alt | Keys.Control | Keys.C));
		}

		private static bool IsVisible(IEnumerable<object> items)
		{
			// Visible whenever anything is selected, even while the entry is disabled.
			return items.Any();
		}

		private bool CanExecute(IEnumerable<object> items)
		{
			var list = items.ToList();
			// Two selected rows, or focus outside the control, give false without consulting the
			// derived class.
			if (fUserControl.ContainsFocus && list.Count == 1)
			{
				var item = list.FirstOrDefault();
				// An item of another type also gives false, so CanExecute(T) only ever receives a
				// T.
				if (item is T)
				{
					return CanExecute((T)item);
				}
			}

			return false;
		}

		protected abstract bool CanExecute(T item);

		private void ExecuteConfiguration(IEnumerable<object> items)
		{
			// Single and the cast rely on CanExecute having approved exactly one T.
			OnExecuteConfiguration?.Invoke(this, new ItemEventArgs<T>((T)items.Single()));
		}
	}
}
