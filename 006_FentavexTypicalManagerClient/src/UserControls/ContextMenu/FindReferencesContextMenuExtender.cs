/*
 * Adds a find-all-references entry to a context menu and hands a selected referable object to the
 * shared ReferenceController. The entry is visible when any selected item is IReferableOid and
 * enabled when the first item is not null.
 */
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.Helpers;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using System.Collections.Generic;
using System.Linq;
using LocalizationManager = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.UserControls.ContextMenu
{
   internal class FindReferencesContextMenuExtender : IFindReferencesContextMenuExtender
   {
      private readonly IContextMenuHelper fContextMenuHelper;

      public FindReferencesContextMenuExtender(IContextMenuHelper contextMenuHelper)
      {
         contextMenuHelper.ArgNotNull("IContextMenuHelper");

         this.fContextMenuHelper = contextMenuHelper;
      }

      public void ExtendUC(IContextMenuUC contextMenuUC)
      {
         this.fContextMenuHelper.AddContextMenuItem(contextMenuUC, LocalizationManager.GetString("Caption_FindAllReferences"), FindReferences, CanExecute, IsVisible);
      }
      
      private bool IsVisible(IEnumerable<object> items)
      {
         return items.Any(x => x is IReferableOid);
      }

      private bool CanExecute(IEnumerable<object> items)
      {
         // Only checks the first item for null. Whether that item is referable is not checked
         // here.
         return items.FirstOrDefault() != null;
      }

      private void FindReferences(IEnumerable<object> items)
      {
         // Uses the first IReferableOid in the selection, which need not be the first item: for
         // [row, referable] the referable one is searched. With no referable item the argument is
         // null.
         this.FindReferences(items.OfType<IReferableOid>().FirstOrDefault());
      }

      private void FindReferences(IReferableOid referableOid)
      {
         ReferenceController.Instance.DoOnFindReferences(referableOid, true);
      }
   }
}
