/*
 * Adds one context-menu entry, with a caller-supplied caption, that opens a filter editor for the
 * first selected filterable item and passes its results on as events. The entry is visible when
 * any selected item is IFilterable. It is enabled only when the first item is IFilterable and
 * allows its filter string to be changed. ExtendUC stores the control, which is later handed to
 * the filter controller and used as the event sender.
 */
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.Helpers;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Fentavex.TypicalManager.Client.UserControls.ContextMenu
{
   internal class FilterableContextMenuExtender : IFilterableContextMenuExtender
   {
      private readonly IContextMenuHelper fContextMenuHelper;

      /// <summary>
      /// Holds only the control from the most recent ExtendUC call.
      /// </summary>
      private IContextMenuUC fUserControl;

      public FilterableContextMenuExtender(IContextMenuHelper contextMenuHelper)
      {
         contextMenuHelper.ArgNotNull("IContextMenuHelper");

         this.fContextMenuHelper = contextMenuHelper;
      }

      public event EventHandler AfterEditFilterString;
      public event EventHandler OnApplyFilterString;

      public void ExtendUC(IContextMenuUC contextMenuUC, string caption)
      {
         this.fUserControl = contextMenuUC;
         this.fContextMenuHelper.AddContextMenuItem(contextMenuUC, caption, Execute, CanExecute, IsVisible);
      }

      private bool IsVisible(IEnumerable<object> items)
      {
         return items.Any(x => x is IFilterable);
      }

      private bool CanExecute(IEnumerable<object> items)
      {
         // Example: for a selection of a plain row followed by a filterable one, IsVisible is true
         // but this returns false, so the entry shows as disabled.
         var lFilterable = items.FirstOrDefault() as IFilterable;
         return (lFilterable != null) && lFilterable.CanModifyFilterString;
      }

      private void Execute(IEnumerable<object> items)
      {
         SetFilterString(items.FirstOrDefault() as IFilterable);
      }

      private void SetFilterString(IFilterable filterable)
      {
         // A fresh controller is fetched for each edit and disposed by the using block, together
         // with the OnApplied handler attached below.
         using (IFilterController lFilterController = ServiceLocator.Get<IFilterController>())
         {
            lFilterController.OnApplied += (s, e) =>
            {
               // The sender is the applied item from the controller's event args, not this
               // extender.
               OnApplyFilterString?.Invoke(e.Item, EventArgs.Empty);
            };

            lFilterController.DoOnEditFilter(filterable, fUserControl);

            // Raised once after DoOnEditFilter returns, whether or not OnApplied fired.
            AfterEditFilterString?.Invoke(fUserControl, EventArgs.Empty);
         }
      }
   }
}
