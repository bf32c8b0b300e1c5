/*
 * Adds five entries (new, edit, copy, delete and find all references) to a grid's context menu and
 * turns each click into an event for the owning view to handle. The new, edit, copy and delete
 * entries are enabled only while SetButtonsEnabled has set the enabled flag and the user service
 * grants modify rights on attributes. Edit, copy and delete also need a non-empty selection. Find
 * references depends only on the selection holding exactly one item. All five entries share one
 * visibility flag, which ShowButtons sets.
 */
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.Helpers;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.Enum;
using System;
using System.Collections.Generic;
using System.Linq;
using LocalizationManager = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.UserControls.ContextMenu
{
   /// <summary>
   /// Extender for the context-menu with the possibility of creating, editing and deleted for <see cref="IBaseGridUC"/>
   /// </summary>
   public sealed class DetailAttributeContextMenuExtender : IDetailAttributeContextMenuExtender
   {
      #region Private Fields

      private readonly IUserService fUserService;
      private readonly IContextMenuHelper fContextMenuHelper;

      /// <summary>
      /// Both flags start false, so until SetButtonsEnabled(true) and ShowButtons(true) are called,
      /// the entries are hidden and the first four are disabled.
      /// </summary>
      private bool fEnabled;
      private bool fIsVisible;

      #endregion

      #region Constructor

      public DetailAttributeContextMenuExtender(IUserService userService, IContextMenuHelper contextMenuHelper)
      {
         userService.ArgNotNull("IUserService");
         contextMenuHelper.ArgNotNull("IContextMenuHelper");

         fUserService = userService;
         fContextMenuHelper = contextMenuHelper;
      }

      #endregion

      #region Interface IDetailAttributeContextMenuExtender Events

      public event EventHandler DoAddNewAttribute;
      public event EventHandler DoEditAttribute;
      public event EventHandler DoCopyAttribute;
      public event EventHandler DoDeleteAttribute;
      public event FindAllReferencesEventHandler DoFindReferences;

      void IDetailAttributeContextMenuExtender.ExtendUC(IBaseGridUC baseGridUC)
      {
         // The visibility lambdas read fIsVisible each time the helper calls them rather than
         // capturing its value, so a later ShowButtons call takes effect without registering the
         // items again.
         fContextMenuHelper.AddContextMenuItem(baseGridUC, LocalizationManager.GetString("Button_New"), this.AddNewAttribute, CanExecuteAdd, x => fIsVisible);
         fContextMenuHelper.AddContextMenuItem(baseGridUC, LocalizationManager.GetString("Button_Edit"), this.EditAttribute, CanExecuteEdit, x => fIsVisible);
         fContextMenuHelper.AddContextMenuItem(baseGridUC, LocalizationManager.GetString("Button_Copy"), this.CopyAttribute, CanExecuteCopy, x => fIsVisible);
         fContextMenuHelper.AddContextMenuItem(baseGridUC, LocalizationManager.GetString("ButtonDelete"), this.DeleteAttribute, CanExecuteDelete, x => fIsVisible);
         fContextMenuHelper.AddContextMenuItem(baseGridUC, LocalizationManager.GetString("Caption_FindAllReferences"), FindReferences, CanExecuteFindReferences, x => fIsVisible);
      }

      #endregion

      #region Interface IDetailAttributeContextMenuExtender

      public void SetButtonsEnabled(bool enabled)
      {
         this.fEnabled = enabled;
      }

      public void ShowButtons(bool isVisible)
      {
         fIsVisible = isVisible;
      }

      #endregion Interface IDetailAttributeContextMenuExtender

      #region Private Methods

      #region Check Method

      /// <summary>
      /// Add needs no selection, so an empty grid can still get its first attribute.
      /// </summary>
      private bool CanExecuteAdd(IEnumerable<object> items)
      {
         return (this.fEnabled && this.HasUserPermission());
      }

      private bool CanExecuteEdit(IEnumerable<object> items)
      {
         return (this.fEnabled && this.HasUserPermission() && items.Any());
      }

      private bool CanExecuteCopy(IEnumerable<object> items)
      {
         return (this.fEnabled && this.HasUserPermission() && items.Any());
      }

      private bool CanExecuteDelete(IEnumerable<object> items)
      {
         return (this.fEnabled && this.HasUserPermission() && items.Any());
      }

      /// <summary>
      /// Ignores the enabled flag and the permission. With two selected rows Count() is 2 and the
      /// entry is disabled, because FindReferences needs a single target.
      /// </summary>
      private bool CanExecuteFindReferences(IEnumerable<object> items)
      {
         return items.Count() == 1;
      }

      private bool HasUserPermission()
      {
         return this.fUserService.UserCanModify(UserPermission.Attributes);
      }

      #endregion

      #region Execute Method

      /// <summary>
      /// The execute methods raise their events with EventArgs.Empty, so handlers must read the
      /// current selection from the grid themselves.
      /// </summary>
      private void AddNewAttribute(IEnumerable<object> items)
      {
         this.DoAddNewAttribute?.Invoke(this, EventArgs.Empty);
      }

      private void EditAttribute(IEnumerable<object> items)
      {
         this.DoEditAttribute?.Invoke(this, EventArgs.Empty);
      }

      private void CopyAttribute(IEnumerable<object> items)
      {
         this.DoCopyAttribute?.Invoke(this, EventArgs.Empty);
      }

      private void DeleteAttribute(IEnumerable<object> items)
      {
         this.DoDeleteAttribute?.Invoke(this, EventArgs.Empty);
      }

      private void FindReferences(IEnumerable<object> items)
      {
         // Single() relies on CanExecuteFindReferences having allowed only a one-item selection.
         this.DoFindReferences?.Invoke(this, new FindAllReferencesEventArgs(items.Single(), false));
      }

      #endregion Execute Method

      #endregion
   }
}
