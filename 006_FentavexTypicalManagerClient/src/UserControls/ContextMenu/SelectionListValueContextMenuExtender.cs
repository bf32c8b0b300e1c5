/*
 * Adds find-references, select and allow commands to a context menu for selection list values.
 * Find references is handled directly through the reference controller. Select and allow only
 * raise events carrying the selected values, so the owner of the list applies the status change.
 * The select entry is added only when the caller passes canSelect as true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.Helpers;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Language = Fentavex.TypicalManager.Client.Properties.Resources;

// ReSharper disable once CheckNamespace
namespace Fentavex.TypicalManager.Client.UserControls.ContextMenu;

/// <summary>
/// Provides a ContextMenu extension for selection list values.
/// </summary>
public class SelectionListValueContextMenuExtender : ISelectionListValueContextMenuExtender
{
    #region Private Fields

    /// <summary>
    /// Set once by the constructor and used only by ExtendUC to add the entries.
    /// </summary>
    private readonly IContextMenuHelper fContextMenuHelper;

    #endregion

    #region Events

    /// <summary>
    /// Represents the handler for the <see cref="SetItemsSelectedStatusEventHandler"/> event.
    /// </summary>
    public event ItemsEventHandler<ISelectableAttributeLookupItemBaseValue> SetItemsSelectedStatusEventHandler;
 
    /// <summary>
    /// Represents the handler for the <see cref="SetItemsAllowedStatusEventHandler"/> event.
    /// </summary>
    public event ItemsEventHandler<ISelectableAttributeLookupItemBaseValue> SetItemsAllowedStatusEventHandler;

    #endregion

    #region Constructors

    /// <summary>
    /// Creates a new instance of the <see cref="SelectionListValueContextMenuExtender"/> class.
    /// </summary>
    /// <exception cref="ArgumentNullException">Exception is thrown when contextMenuHelper is null.</exception>
    public SelectionListValueContextMenuExtender(IContextMenuHelper contextMenuHelper)
    {
      // Rejecting null here lets ExtendUC call the helper without a check.
      if (contextMenuHelper == null)
        throw new ArgumentNullException($"{nameof(IContextMenuHelper)}");

      fContextMenuHelper = contextMenuHelper;
    }

    #endregion

    #region Public Methods

        #region Methods

    public void ExtendUC(IContextMenuUC contextMenuUC, bool canSelect)
    {
      fContextMenuHelper.AddContextMenuItem(contextMenuUC, Language.Caption_FindAllReferences, FindReferences, CanExecuteFindReferences, x => true);

      // With canSelect false, the menu offers only find references and allow.
      if (canSelect)
        fContextMenuHelper.AddContextMenuItem(contextMenuUC, Language.Select, SetSelectedStatus, CanExecuteSetSelectedStatus, x => true);

      fContextMenuHelper.AddContextMenuItem(contextMenuUC, Language.Allow, SetAllowedStatus, CanExecuteSetAllowedStatus, x => true);
    }

        #endregion

    #endregion

    #region Private Methods

        #region Event Handlers

    private bool CanExecuteFindReferences(IEnumerable<object> items)
    {
      // Enabled whenever the first item is non-null, even if it is not a selection list value. In
      // that case FindReferences passes null on.
      return items.FirstOrDefault() != null;
    }

    private bool CanExecuteSetSelectedStatus(IEnumerable<object> items)
    {
      // Any non-empty selection enables the command, even when no item is a selection list value.
      // The raised event then carries an empty sequence.
      return items.Any();
    }

    private bool CanExecuteSetAllowedStatus(IEnumerable<object> items)
    {
      return items.Any();
    }

    private void FindReferences(IEnumerable<object> items)
    {
      var item = items.FirstOrDefault() as ISelectableAttributeLookupItemBaseValue;
      // Only the first item is used. The lookup item value is cast to object first so that the
      // as-conversion to IReferable compiles whatever its static type. If the item is not a
      // selection list value, or its lookup item is not referable, null is passed.
      Controllers.ReferenceController.Instance.DoOnFindReferences(((object)item?.AttributeLookUpItemValue) as Interface.BusinessLayer.Basic.IReferable, false);
    }

    private void SetSelectedStatus(IEnumerable<object> items)
    {
      // OfType drops nulls and objects of other types before the event is raised. With no
      // subscriber, nothing happens.
      SetItemsSelectedStatusEventHandler?.Invoke(this, new ItemsEventArgs<ISelectableAttributeLookupItemBaseValue>(items.OfType<ISelectableAttributeLookupItemBaseValue>()));
    }

    private void SetAllowedStatus(IEnumerable<object> items)
    {
      // Filters the same way as SetSelectedStatus but raises the allowed-status event instead.
      SetItemsAllowedStatusEventHandler?.Invoke(this, new ItemsEventArgs<ISelectableAttributeLookupItemBaseValue>(items.OfType<ISelectableAttributeLookupItemBaseValue>()));
    }

        #endregion

    #endregion
}
