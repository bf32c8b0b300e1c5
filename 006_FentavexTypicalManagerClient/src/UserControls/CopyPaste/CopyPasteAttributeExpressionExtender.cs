/*
 * Handles Ctrl+C and Ctrl+V for the Expression column of an attribute grid. Copy puts the focused
 * attribute's expression on the clipboard. Paste parses the clipboard text as a DevExpress
 * criteria expression; if it parses, it stores the text on the attribute under a progress dialog
 * and commits, and otherwise it shows a warning. A handler marks the key handled only when it
 * acted, so other cells keep the grid's default copy and paste.
 */
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Common.UI.Controller;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Windows.Forms;
using LocalizationManager = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.UserControls.CopyPaste
{
   internal class CopyPasteAttributeExpressionExtender
   {

      /// <summary>
      /// Private, so instances are created only through ExtendUC.
      /// </summary>
      private CopyPasteAttributeExpressionExtender()
      { }

      internal static void ExtendUC(ICopyPasteUC userControl)
      {
         // One instance per control. The control's event subscriptions hold the only references to
         // it.
         var lExtender = new CopyPasteAttributeExpressionExtender();
         userControl.OnCtrlCopy += lExtender.AttributeUC_OnCtrlCopy;
         userControl.OnCtrlPaste += lExtender.AttributeUC_OnCtrlPaste;
      }

      private void AttributeUC_OnCtrlCopy(object sender, KeyEventArgs e)
      {
         var lGridControl = (GridControl)sender;
         var lView = (GridView)lGridControl.FocusedView;
         if (lView.FocusedColumn.FieldName == "Expression")
         {
            var lRow = lView.GetRow(lView.FocusedRowHandle) as AttributeBase;
            // Empty or whitespace expressions are not copied, and the key stays unhandled.
            if (lRow != null && lRow.Expression.IsNotNullOrWhiteSpace())
            {
               Clipboard.SetText(lRow.Expression);
               e.Handled = true;
            }
         }

      }


      private void AttributeUC_OnCtrlPaste(object sender, KeyEventArgs e)
      {
         var lGridControl = (GridControl)sender;
         var lView = (GridView)lGridControl.FocusedView;
         // A read-only Expression column is skipped entirely, which leaves the key to the grid.
         if (lView.FocusedColumn.FieldName == "Expression" && !lView.FocusedColumn.ReadOnly)
         {
            var lRow = lView.GetRow(lView.FocusedRowHandle) as AttributeBase;
            if (lRow != null)
            {
               var bufferText = Clipboard.GetText();
               if (bufferText.IsNullOrWhiteSpace())
               {
                  // Returns before setting Handled, so an empty clipboard falls through to the
                  // default paste handling.
                  return;
               }
               if (IsExpressionValid(bufferText))
               {
                  SetExpressionInAttribute(lRow, bufferText);
                  lView.RefreshEditor(true);
               }
               else
               {
                  // The Expression is NOT Valid 
                  var lMessage = LocalizationManager.GetString("WarningInsertedExpressionInvalid") + Environment.NewLine + Environment.NewLine + @"'" + bufferText + @"'";
                  FormDialogController.Instance.ShowWarningDialog(lMessage, true);
               }
               // Set for both valid and rejected text, so no further handler processes the key.
               e.Handled = true;
            }
         }
      }

      private void SetExpressionInAttribute(AttributeBase attribute, string expression)
      {
         try
         {
            // The progress dialog is opened before the change and closed in finally, so it is
            // dismissed even if the commit throws.
            DialogProgressController.Instance.ShowForm(Interface.Enum.WaitAction.Copying);
            attribute.Expression = expression;
            ServiceLocator.Get<Interface.BusinessLayer.Service.IDataService>().CommitAll();
         }
         finally
         {
            DialogProgressController.Instance.CloseForm();
         }
      }

      private static bool IsExpressionValid(string expression)
      {
         try
         {
            // Only parseability is checked. The parsed result is discarded, and an exception of
            // any type marks the text invalid.
            CriteriaOperator.Parse(expression);
         }
         catch
         {
            return false;
         }

         return true;
      }
   }
}
