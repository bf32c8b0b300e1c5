/*
 * Handles Ctrl+C and Ctrl+V for the unbound source column of a product interface selection grid.
 * Copy writes the unique name of the row's linked source interface to the clipboard. Paste looks
 * that name up through the focused row and asks the product interface service whether the link is
 * allowed; it then either links and refreshes the editor or shows a warning. Copying on one row
 * and pasting on another therefore links the second row to the same source, provided the lookup
 * from that row finds it.
 */
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;
using Fentavex.TypicalManager.Services;
using LocalizationManager = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.UserControls.CopyPaste
{
   internal class CopyPasteSourceInterfaceExtender : ICopyPasteSourceInterfaceExtender
   {
      private readonly IProductInterfaceService fProductInterfaceService;

      public CopyPasteSourceInterfaceExtender(IProductInterfaceService productInterfaceService)
      {
         productInterfaceService.ArgNotNull("IProductInterfaceService");

         fProductInterfaceService = productInterfaceService;
      }

      #region Private Methods

      /// <summary>
      /// Resolved on every access, so each warning uses the current controller instance.
      /// </summary>
      private IFormDialogController FormDialog => FormDialogController.Instance;

      #endregion Private Methods

      #region Interface 'ICopyPasteSourceInterfaceExtender'

      void ICopyPasteSourceInterfaceExtender.ExtendUC(ICopyPasteUC userControl)
      {
         userControl.OnCtrlCopy += ProductInterfacesUC_OnCtrlCopy;
         userControl.OnCtrlPaste += ProductInterfacesUC_OnCtrlPaste;
      }

      #endregion Interface 'ICopyPasteSourceInterfaceExtender'

      #region OnCtrlKey

      private void ProductInterfacesUC_OnCtrlCopy(object sender, KeyEventArgs e)
      {
         var lGridControl = (GridControl)sender;
         var lView = (GridView)lGridControl.FocusedView;
         // Copies nothing when the focused row has no linked source, leaving the key unhandled.
         if (lView.FocusedColumn.FieldName == "Unbound_SOURCE")
         {
            var lRow = lView.GetRow(lView.FocusedRowHandle) as SelectionProductInterface;
            if (lRow != null && lRow.SourceSelectionProductInterface != null)
            {
               Clipboard.SetText(lRow.SourceSelectionProductInterface.UniqueName());
               e.Handled = true;
            }
         }
      }

      private void ProductInterfacesUC_OnCtrlPaste(object sender, KeyEventArgs e)
      {
         var gridControl = (GridControl)sender;
         var lView = (GridView)gridControl.FocusedView;
         if (lView.FocusedColumn.FieldName == "Unbound_SOURCE")
         {
            var lRow = lView.GetRow(lView.FocusedRowHandle) as SelectionProductInterface;
            if (lRow != null)
            {
               var bufferText = Clipboard.GetText();
               if (bufferText.IsNullOrWhiteSpace())
               {
                  // Returns before setting Handled, so an empty clipboard falls through to the
                  // default paste handling.
                  return;
               }

               // The text is expected in the form copy produces, a unique name. Text that matches
               // nothing leads to the not-found warning below.
               var lSequenceControlIO = lRow.FindSourceSelectionProductInterface(bufferText);
               if (lSequenceControlIO != null)
               {
                  string lMessage;
                  // The link is created only after CanLinkSelection agrees. On refusal its out
                  // message is shown and the row is left unchanged.
                  if (!fProductInterfaceService.CanLinkSelection(lRow, lSequenceControlIO, out lMessage))
                  {
                     FormDialog.ShowWarningDialog(lMessage);
                  }
                  else
                  {
                     fProductInterfaceService.LinkSelection(lRow, lSequenceControlIO);
                     lView.RefreshEditor(true);
                  }
               }
               else
               {
                  FormDialog.ShowWarningDialog(LocalizationManager.GetString("WarningInsertedSourceInterfaceNotFound", bufferText), true);
               }
               // Set for the linked, refused and not-found cases alike, so the key goes no
               // further.
               e.Handled = true;
            }
         }
      }

      #endregion OnCtrlKey
   }
}
