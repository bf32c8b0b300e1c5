/*
 * Opens the filter editor for a filterable item, checks the edited filter string, and writes an
 * accepted filter back before committing and notifying listeners. ShowEditFilterDialog drives the
 * flow. It replaces any open editor, wires up the validation and OK-button handlers, and on OK
 * hands over to FilterStringApplied, which raises OnApplied for BaseUC controls. The current
 * editor form is held in fFilterEditForm, which the handlers and Dispose depend on.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using Fentavex.TypicalManager.Client.Business;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Client.Events;
using ParameterCheck = Fentavex.TypicalManager.Guard;
using ResourceHelper = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
  public sealed class FilterController : ClientControllerContext, IFilterController
  {
    public delegate void Applied(BaseUC baseUC);

    public FilterController(IFilterService filterService)
    {
      ParameterCheck.ThrowIfNull(filterService, "IFilterService");

      FilterService = filterService;
    }

    void IFilterController.DoOnEditFilter(IFilterable filterable, IContextMenuUC userControl)
    {
      ShowEditFilterDialog(filterable, userControl);
    }

    public event EventHandler<ItemEventArgs<IBaseUC>> OnApplied;

    private void ShowEditFilterDialog(IFilterable filterable, IContextMenuUC userControl)
    {
      try
      {
        DialogProgress.ShowForm(WaitAction.Data);
        // Only one editor is kept, so an open, undisposed one is closed before a new one replaces
        // it.
        if (fFilterEditForm != null && !fFilterEditForm.IsDisposed)
        {
          fFilterEditForm.Close();
        }

        var filterItems = FilterService.GetFilterItems(filterable).ToList();
        // Each ToList call builds a separate list, so the one handed to the editor-string helper
        // is not the instance used later for validation and applying.
        var removeComboBoxItemList = FilterService.GetFilterItems(filterable).ToList();

        fFilterEditForm = new FilterEditForm(filterItems, FilterEditorHelper.GetFilterStringForEditor(removeComboBoxItemList, filterable));
        fFilterEditForm.Shown += (sender, e) => DialogProgress.CloseForm();

        fFilterEditForm.OnValidateFilterString += (s, args) => ValidateFilterString(filterItems, args);
        fFilterEditForm.OnFilterStringChanged += EnableButtonsOnValidation;
        // The wait form is closed before the modal ShowDialog call blocks. The Shown handler and
        // the finally block call CloseForm again.
        DialogProgress.CloseForm();
        if (fFilterEditForm.ShowDialog() == DialogResult.OK)
        {
          FilterStringApplied(filterable, filterItems, userControl);
        }
      }
      finally
      {
        DialogProgress.CloseForm();
      }
    }

    private void ValidateFilterString(System.Collections.Generic.IReadOnlyList<IFilterProperty> filterItems, ValidateFilterStringEventArgs args)
    {
      // The length is measured on the converted string, not on the editor text. For example, a
      // converted string of 2001 characters sets the too-long message, while one of exactly 2000
      // passes.
      if (FilterEditorHelper.GetFilterStringFilterable(filterItems, args.Value).Length > 2000)
      {
        args.Message = ResourceHelper.GetString("FilterStringTooLong");
      }
    }

    private void EnableButtonsOnValidation(bool isValid)
    {
      fFilterEditForm.SetSimpleButtonOkEnabledState(isValid);
    }

    private void FilterStringApplied(IFilterable filterable, System.Collections.Generic.IReadOnlyList<IFilterProperty> filterItems, IContextMenuUC userControl)
    {
      // The editor's string is converted with the same helper used in validation before it is
      // stored, and then all pending data is committed.
      filterable.FilterString = FilterEditorHelper.GetFilterStringFilterable(filterItems, fFilterEditForm.FilterString);
      BusinessServices.Data.CommitAll();

      // Listeners are notified only for BaseUC controls. Any other IContextMenuUC still gets its
      // filter saved but raises no OnApplied event.
      if (userControl is BaseUC baseUC)
      {
        OnApplied?.Invoke(this, new ItemEventArgs<IBaseUC>(baseUC));
      }
    }

    public void Dispose()
    {
      // Setting the field to null makes the next edit skip the close step.
      fFilterEditForm?.Dispose();
      fFilterEditForm = null;
    }

    private FilterEditForm fFilterEditForm;

    private IFilterService FilterService { get; }
  }
}
