/*
 * Runs a modal popup in which the user marks which values of a lookup selection list are allowed
 * and which are selected for the product configuration elements being edited.
 * ShowSelectSelectionListValuesForm stores the caller's context in fields and builds one
 * selectable wrapper per list value. It records each wrapper's allowed flag, shows the form, then
 * links or unlinks allowed values on the attribute definition and returns the texts of the chosen
 * values. Grid handlers lock and grey out rows whose value is used elsewhere in the configuration
 * or as a configuration. Select-all and allow-all toggle flags on the remaining rows, and managing
 * selection lists reloads the list and resynchronises the wrappers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using Ninject;

using Fentavex.TypicalManager.Client.DataTransferObjects;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Helpers;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.ClientEntity;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Utils.Extensions;
using Captions = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal sealed class AllowedValuesConfigMapPopupController : AllowedValuesPopupBaseController, IAllowedValuesConfigMapPopupController
    {
        /// <summary>
        /// Session used to reload the selection list and to resolve list items before linking them.
        /// It is set by SetFormData, so it must be set before any handler or UpdateAllowedValues
        /// runs.
        /// </summary>
        private IContextSession fConfigMapContextSession;
        private IAttributeLookUpItemList fAttributeLookUpItemList;
        private IProductConfiguration fProductConfiguration;
        /// <summary>
        /// Elements the popup was opened for. The first one supplies the parent group whose
        /// siblings count as the same list and whose value elements are excluded from the
        /// used-in-tree check.
        /// </summary>
        private IEnumerable<IProductConfigurationViewElement> fSelectedViewElements;
        private ISelectionListController fSelectionListController;
        /// <summary>
        /// One wrapper per list value, and the grid's data source. It is rebuilt by
        /// CreateSelectableAttributeLookupItemValues, grows or shrinks in UpdateSelectableItems and
        /// DoSaveAll, and is read when computing links and the returned texts.
        /// </summary>
        private readonly List<ISelectableAttributeLookupItemBaseValue> fSelectableLookupListItems = new List<ISelectableAttributeLookupItemBaseValue>();

        /// <summary>
        /// Allowed flag of each wrapper as it stood before the dialog closed. A cancelled dialog
        /// links and unlinks from these values instead of the edited flags, and rebuilds the
        /// returned selection from these keys. Entries are never removed, so wrappers dropped by
        /// UpdateSelectableItems stay here.
        /// </summary>
        private readonly Dictionary<ISelectableAttributeLookupItemBaseValue, bool> fOriginalAllowedStatus = new Dictionary<ISelectableAttributeLookupItemBaseValue, bool>();

        /// <summary>
        /// Raised before the selection list manager opens; any handler that sets Cancel stops it
        /// from opening.
        /// </summary>
        public event CancelEventHandler CanManageSelectionLists;

        /// <summary>
        /// Resolved from the service locator on first use and reused afterwards.
        /// </summary>
        private ISelectionListController SelectionListController => fSelectionListController
                                                                   ?? (fSelectionListController = ServiceLocator.Get<ISelectionListController>());

        protected override bool CanSelect { get; } = true;

        /// <summary>
        /// Returns the texts of the selected values: on OK the user's current selection, otherwise
        /// the values whose ids were in selectedItems. Allowed values are written through the
        /// linker in both cases, but a cancelled dialog writes the recorded allowed flags rather
        /// than the edited ones.
        /// </summary>
        public IEnumerable<string> ShowSelectSelectionListValuesForm(
            IAttributeLookUpItemList lookUpItemList,
            IEnumerable<IAllowedLookUpValue> allowedLookUpValues,
            IReadOnlyCollection<Guid> selectedItems,
            IEnumerable<IProductConfigurationViewElement> selectedViewElements,
            IProductConfiguration productConfiguration,
            IContextSession configMapContextSession)
        {
            SetFormData(lookUpItemList, selectedViewElements, productConfiguration, configMapContextSession);

            using (var form = FormBuilder.BuildAllowedValuesPopupForm(true))
            {
                // Builds the wrappers and binds the grid; the recorded flags below need the
                // wrappers to exist, so this must come first.
                InitializeForm(selectedItems, allowedLookUpValues, form);

                SetOriginalAllowedStatus();

                // Blocks until the user closes the dialog; the edits made meanwhile live only in
                // the wrappers until the code below applies them.
                form.ShowDialog();

                try
                {
                    // The progress display stays up while the allowed values are linked, and the
                    // finally block closes it even if linking throws.
                    DialogProgress.ShowForm(form as Form, WaitAction.ChangeEntity);
                    // Wrappers created while the dialog was open through Manage Selection Lists
                    // have no recorded flag. Recording their current flag here keeps the cancel
                    // branch of GetValuesToAdd and GetValuesToRemove from failing on a missing
                    // dictionary key.
                    AddNewlyAddedItemsAllowedStatus();
                    UpdateAllowedValues(form);

                    return GetSelectedValues(form.DialogResult == DialogResult.OK, selectedItems);
                }
                finally
                {
                    DialogProgress.CloseForm();
                }
            }
        }

        private IEnumerable<string> GetSelectedValues(bool isConfirmed, IEnumerable<Guid> originalSelectedItems)
        {
            if (!isConfirmed)
            {
                return GetOriginalSelectedValues(originalSelectedItems);
            }

            return GetUserSelectedValues();
        }

        /// <summary>
        /// Filters the recorded wrappers by id, so a value the caller passed as selected is still
        /// returned after the user removed it from the list during the dialog.
        /// </summary>
        private IEnumerable<string> GetOriginalSelectedValues(IEnumerable<Guid> selectedItems)
        {
            return fOriginalAllowedStatus.Where(x => selectedItems.Contains(x.Key.AttributeLookUpItemValue.GlobalId))
                                         .Select(x => x.Key.AttributeLookUpItemValue.Text);
        }

        private IEnumerable<string> GetUserSelectedValues()
        {
            return fSelectableLookupListItems.Where(item => item.IsSelected)
                                             .Select(item => item.AttributeLookUpItemValue.Text);
        }

        /// <summary>
        /// Must run before InitializeForm because building the wrappers reads the list, view
        /// elements and configuration from these fields.
        /// </summary>
        private void SetFormData(IAttributeLookUpItemList lookUpItemList,
                                 IEnumerable<IProductConfigurationViewElement> selectedViewElements,
                                 IProductConfiguration productConfiguration,
                                 IContextSession configMapContextSession)
        {
            fAttributeLookUpItemList = lookUpItemList;
            fConfigMapContextSession = configMapContextSession;
            fProductConfiguration = productConfiguration;
            fSelectedViewElements = selectedViewElements;
        }

        private void InitializeForm(IEnumerable<Guid> selectedItems,
                                    IEnumerable<IAllowedLookUpValue> allowedLookUpValues,
                                    IAllowedValuesPopupForm form)
        {
            // Order matters: the wrappers and grid data source are built before events are
            // attached and the user control is extended.
            CreateForm();
            Configure(selectedItems.ToList(), allowedLookUpValues);
            SetEvents(form);
            ExtendUC(form);
        }

        /// <summary>
        /// Clears the dictionary first, so a controller reused for another popup starts with a
        /// fresh record.
        /// </summary>
        private void SetOriginalAllowedStatus()
        {
            fOriginalAllowedStatus.Clear();

            foreach (var lookupListItem in fSelectableLookupListItems.ToList())
            {
                fOriginalAllowedStatus.Add(lookupListItem, lookupListItem.IsAllowed);
            }
        }

        private void AddNewlyAddedItemsAllowedStatus()
        {
            foreach (var lookupListItem in fSelectableLookupListItems.Where(i => !fOriginalAllowedStatus.ContainsKey(i)))
            {
                fOriginalAllowedStatus.Add(lookupListItem, lookupListItem.IsAllowed);
            }
        }

        /// <summary>
        /// Finds the single attribute definition shared by all selected elements. SingleOrDefault
        /// throws if the elements use more than one distinct definition, and nothing is changed
        /// when there are no elements.
        /// </summary>
        private void UpdateAllowedValues(IAllowedValuesPopupForm form)
        {
            var attributeLookUp = (IAttributeLookUp)fSelectedViewElements.Select(element => element.ProductConfigurationElement.ValueAttribute.Definition).Distinct().SingleOrDefault();

            if (attributeLookUp == null)
            {
                return;
            }

            foreach (var newAllowedValue in GetValuesToAdd(attributeLookUp, form.DialogResult))
            {
                // Each list item is resolved through the popup's session before linking, so the
                // link refers to the instance held by that session.
                BusinessServices.Linker.Link((ILinkedOwner)attributeLookUp, (ILinked)fConfigMapContextSession.GetEntityInSession(newAllowedValue));
            }

            // ToList fixes the set of values to remove before any UnLink call touches the
            // definition's allowed values.
            foreach (var newNotAllowedValue in GetValuesToRemove(attributeLookUp, form.DialogResult).ToList())
            {
                BusinessServices.Linker.UnLink((ILinkedOwner)attributeLookUp, (ILinked)newNotAllowedValue);
            }
        }

        /// <summary>
        /// Yields list values that should be allowed but are not yet in the definition's allowed
        /// values. OK uses the edited IsAllowed flag, any other result uses the recorded flag.
        /// Example: a value allowed at open, cleared by the user, then cancelled counts as allowed
        /// and is re-linked only if the definition lacks it.
        /// </summary>
        private IEnumerable<ILookUpListItem> GetValuesToAdd(IAttributeLookUp attributeLookUp,
                                                            DialogResult dialogResult)
        {
            if (attributeLookUp == null)
            {
                return Enumerable.Empty<ILookUpListItem>();
            }

            return fSelectableLookupListItems.Where(item => dialogResult == DialogResult.OK ? item.IsAllowed : fOriginalAllowedStatus[item])
                                             .Select(allowedItem => allowedItem.AttributeLookUpItemValue)
                                             .Where(lookUpValue => !attributeLookUp.AllowedLookUpValues.Select(allowedValue => allowedValue.LookUpListItem).Contains(lookUpValue as ILookUpListItem))
                                             .OfType<ILookUpListItem>();
        }

        /// <summary>
        /// Mirror of GetValuesToAdd: yields the definition's current allowed list items whose
        /// wrapper is not allowed, using the edited flag on OK and the recorded flag otherwise.
        /// </summary>
        private IEnumerable<ILookUpListItem> GetValuesToRemove(IAttributeLookUp attributeLookUp, DialogResult dialogResult)
        {
            if (attributeLookUp == null)
            {
                return Enumerable.Empty<ILookUpListItem>();
            }

            return attributeLookUp.AllowedLookUpValues.Where(value =>
                                                                 fSelectableLookupListItems
                                                                  .Where(item => dialogResult == DialogResult.OK ? !item.IsAllowed : !fOriginalAllowedStatus[item])
                                                                  .Select(notAllowedItem => notAllowedItem.AttributeLookUpItemValue)
                                                                  .OfType<ILookUpListItem>()
                                                                  .Contains(value.LookUpListItem))
                .Select(itemToRemove => itemToRemove.LookUpListItem);
        }

        /// <summary>
        /// A text list gets text display fields. Any other list is bound as numeric, with numeric
        /// fields whose display text is prepared by SetDisplayText.
        /// </summary>
        private void Configure(ICollection<Guid> selectedItems,
                               IEnumerable<IAllowedLookUpValue> allowedLookUpValues)
        {
            CreateSelectableAttributeLookupItemValues(selectedItems, allowedLookUpValues);

            if (fAttributeLookUpItemList is IAttributeLookUpItemListText)
            {
                SelectionListValueUC.GridController
                                    .Configure(CreateTextDataSource(), DisplayFieldBuilder.GetTextDisplayFields(true));
            }
            else
            {
                var numericFields = DisplayFieldBuilder.GetNumericDisplayFields(true);
                SetDisplayText(numericFields);

                SelectionListValueUC.GridController
                                    .Configure(CreateNumericDataSource(), numericFields);
            }
        }

        private void CreateSelectableAttributeLookupItemValues(ICollection<Guid> selectedItems, IEnumerable<IAllowedLookUpValue> allowedLookUpValues)
        {
            fSelectableLookupListItems.Clear();

            // Siblings of the first selected element that share its value attribute definition.
            // With no selected elements this is an empty list, so no value is treated as used as a
            // configuration.
            var allLookupListViewElements = fSelectedViewElements.FirstOrDefault() // The list is the same for all elements
                                                                 ?.Parent.Children.Where(c => c.ProductConfigurationElement.ValueAttribute.DefinitionId == fSelectedViewElements.First().ProductConfigurationElement.ValueAttribute.DefinitionId)
                                             ?? new List<IProductConfigurationViewElement>();

            // The flags passed to each wrapper are: membership of its id in selectedItems, the
            // configuration-use check, and membership of its id among the allowed values' list
            // items. A list of neither type leaves the collection empty.
            switch (fAttributeLookUpItemList)
            {
                case IAttributeLookUpItemListText textItemList:
                    // Text values come from the repository, while numeric values are read directly
                    // from the list below.
                    var textLookupItemValues = ServiceLocator.Get<global::Fentavex.TypicalManager.Services.IAttributeLookUpItemRepository>()
                                                           .GetTextItemValues(textItemList);
                    fSelectableLookupListItems.AddRange(textLookupItemValues.Select(textAttributeLookUpItemValue =>
                        new SelectableAttributeLookupItemTextValue(textAttributeLookUpItemValue,
                                                  selectedItems.Contains(textAttributeLookUpItemValue.GlobalId),
                                                  IsUsedAsConfiguration(textAttributeLookUpItemValue.GlobalId, fProductConfiguration, allLookupListViewElements.ToList()),
                                                  allowedLookUpValues.Select(value => value.LookUpListItem.GlobalId).Contains(textAttributeLookUpItemValue.GlobalId))));
                    break;
                case IAttributeLookUpItemListNumeric numericItemList:
                    var numericLookupItemValues = numericItemList.NumericAttributeLookUpItemValues;
                    fSelectableLookupListItems
                            .AddRange(numericLookupItemValues.Select(numericAttributeLookUpItemValue =>
                                                                         new SelectableAttributeLookupItemNumericValue(numericAttributeLookUpItemValue,
                                                                             selectedItems.Contains(numericAttributeLookUpItemValue.GlobalId),
                                                                             IsUsedAsConfiguration(numericAttributeLookUpItemValue.GlobalId, fProductConfiguration, allLookupListViewElements.ToList()),
                                                                             allowedLookUpValues.Select(value => value.LookUpListItem.GlobalId).Contains(numericAttributeLookUpItemValue.GlobalId))));
                    break;
            }
        }

        /// <summary>
        /// Finds the sibling element whose lookup attribute currently has this value selected. Only
        /// then does the helper decide whether that element is used as a configuration. Without
        /// such an element, or without a configuration, the result is false.
        /// </summary>
        private bool IsUsedAsConfiguration(Guid lookupItemId, IProductConfiguration productConfiguration, IReadOnlyCollection<IProductConfigurationViewElement> allLookupListViewElements)
        {
            var viewElement =
                    allLookupListViewElements.FirstOrDefault(x => x.ProductConfigurationElement.ValueAttribute is IProductConfigurationAttributeLookUp pattribute
                                                                  && pattribute.SelectedItemId == lookupItemId);

            if (allLookupListViewElements.Any() && viewElement != null && productConfiguration != null) // The allLookupListViewElements would not normally be empty. However, if we add the new concept and that concept is used (moved) elsewhere, then we need this.
            {
                return ProductConfigurationDiagramHelper.IsUsedAsConfiguration(productConfiguration, viewElement);
            }

            return false;
        }

        private List<SelectableAttributeLookupItemTextValue> CreateTextDataSource()
        {
            return fSelectableLookupListItems.Cast<SelectableAttributeLookupItemTextValue>()
                                             .ToList();
        }

        private List<SelectableAttributeLookupItemNumericValue> CreateNumericDataSource()
        {
            return fSelectableLookupListItems.Cast<SelectableAttributeLookupItemNumericValue>()
                                             .ToList();
        }

        protected override void SetEvents(IAllowedValuesPopupForm form)
        {
            base.SetEvents(form);
            form.SelectAllClicked += SelectSelectionListValuesFormSelectAllClicked;
            form.ManageSelectionLists += SelectSelectionListValuesFormManageSelectionLists;
        }

        /// <summary>
        /// Value and Description cells are always read-only. Allowed and Selected are read-only
        /// only for values used elsewhere in the tree or used as a configuration, and are editable
        /// otherwise.
        /// </summary>
        protected override void DoBeforeShowingEditor(object sender, BeforeShowingGridEditorEventArgs e)
        {
            if (!(sender is IFentavexGridView gridView) || !(gridView.GetFocusedRow() is ISelectableAttributeLookupItemBaseValue selectableAttributeLookupItem))
            {
                return;
            }

            if (e.Column.Caption == Captions.Gridheader_Value || e.Column.Caption == Captions.Gridheader_Description)
            {
                e.ReadOnly = true;
            }

            if (e.Column.Caption == Captions.GridHeader_Allowed || e.Column.Caption == Captions.Gridheader_Selected)
            {
                e.ReadOnly = IsValueUsedInTree(selectableAttributeLookupItem) || selectableAttributeLookupItem.IsUsedAsConfiguration;
            }
        }

        /// <summary>
        /// Uses the same condition as DoBeforeShowingEditor, so every locked row shows the disabled
        /// colour across all four columns.
        /// </summary>
        protected override void DoSetRowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (!(sender is IFentavexGridView gridView) || !(gridView.GetRow(e.RowHandle) is ISelectableAttributeLookupItemBaseValue selectableAttributeLookupItem))
            {
                return;
            }

            if ((e.Column.Caption == Captions.Gridheader_Value
                 || e.Column.Caption == Captions.Gridheader_Description
                 || e.Column.Caption == Captions.GridHeader_Allowed
                 || e.Column.Caption == Captions.Gridheader_Selected)
                && (IsValueUsedInTree(selectableAttributeLookupItem)
                    || selectableAttributeLookupItem.IsUsedAsConfiguration))
            {
                e.Appearance.BackColor = GuiSupport.Appearance.ItemDisabledColor;
            }
        }

        /// <summary>
        /// Looks only at lookup value elements whose parent is not the current group's parent
        /// element. A value counts as used when any of those elements has it as its selected item.
        /// </summary>
        private bool IsValueUsedInTree(ISelectableAttributeLookupItemBaseValue selectableAttributeLookupItem)
        {
            var allLookupListValueElements = fProductConfiguration.ProductConfigurationElements
                                                                  .Where(element => element.ValueAttribute is IProductConfigurationAttributeLookUp)
                                                                  .Where(element => element.Parent != fSelectedViewElements.FirstOrDefault()?.Parent.ProductConfigurationElement);

            Guid id;
            switch (selectableAttributeLookupItem)
            {
                case SelectableAttributeLookupItemNumericValue numericLookupItemValue:
                    id = numericLookupItemValue.GlobalId;
                    break;
                case SelectableAttributeLookupItemTextValue textLookupItemValue:
                    id = textLookupItemValue.GlobalId;
                    break;
                // Only the text and numeric wrapper types are expected; any other wrapper type
                // throws NotSupportedException.
                default:
                    throw new NotSupportedException();
            }

            return allLookupListValueElements.Select(x => (x.ValueAttribute as IProductConfigurationAttributeLookUp)?.SelectedItemId)
                                             .Contains(id);
        }

        protected override void ContextMenuSetItemsSelectedStatusEventHandler(object sender, ItemsEventArgs<ISelectableAttributeLookupItemBaseValue> e)
        {
            SetSelectedStatus(e.Items.ToList());
        }

        private void SelectSelectionListValuesFormSelectAllClicked(object sender, EventArgs e)
        {
            SetSelectedStatus(fSelectableLookupListItems);
        }

        /// <summary>
        /// Brackets the change in BeginUpdate and EndUpdate so the grid repaints once, and the
        /// finally block ends the update even if a check throws.
        /// </summary>
        private void SetSelectedStatus(List<ISelectableAttributeLookupItemBaseValue> selectableItems)
        {
            SelectionListValueUC.BeginUpdate();

            try
            {
                // Toggle. Items used elsewhere in the tree are left untouched. If every other item
                // is already selected, those are deselected except those used as configuration;
                // otherwise they are all selected. Example: 3 items, 2 selected,
                // gives all 3 selected; 3 selected with one used as configuration leaves only that
                // one selected.
                var notUsedItems = selectableItems.Where(item => !IsValueUsedInTree(item)).ToList();
                // With no remaining items, All returns true and the loop below changes nothing.
                var allUsed = notUsedItems.All(item => item.IsSelected);

                foreach (var selectableItem in notUsedItems)
                {
                    selectableItem.IsSelected = selectableItem.IsUsedAsConfiguration || !allUsed; // Gets unbound from the UC. Transfer to Dto.
                }
            }
            finally
            {
                SelectionListValueUC.EndUpdate();
            }
        }

        protected override void ContextMenuSetItemsAllowedStatusEventHandler(object sender, ItemsEventArgs<ISelectableAttributeLookupItemBaseValue> e)
        {
            SetAllowedStatus(e.Items.ToList());
        }


        protected override void SelectSelectionListValuesFormAllowAllClicked(object sender, EventArgs e)
        {
            SetAllowedStatus(fSelectableLookupListItems);
        }

        /// <summary>
        /// The selection list manager may add, change or remove list values, so the wrappers are
        /// resynchronised as soon as it returns.
        /// </summary>
        private void SelectSelectionListValuesFormManageSelectionLists(object sender, EventArgs e)
        {
            var args = new CancelEventArgs();
            CanManageSelectionLists?.Invoke(this, args);

            if (args.Cancel)
            {
                return;
            }

            SelectionListController.ShowAsPopup(fAttributeLookUpItemList.GlobalId);

            UpdateSelectableItems();
        }

        /// <summary>
        /// Reloads the list, drops wrappers whose value is no longer a list item, and appends
        /// wrappers for new list items. New wrappers start unselected, not used as a configuration
        /// and not allowed. The grid is then rebound to the updated collection.
        /// </summary>
        private void UpdateSelectableItems()
        {
            SelectionListValueUC.BeginUpdate();

            ReloadSelectionList();

            // Both sets are compared by list item, so a value that is still in the list keeps its
            // existing wrapper and its edited flags.
            var selectableToRemove = fSelectableLookupListItems.Where(s => !fAttributeLookUpItemList.ListItems.Contains(s.AttributeLookUpItemValue as ILookUpListItem)).ToList();
            var listItemsToAdd = fAttributeLookUpItemList.ListItems.Where(li => !fSelectableLookupListItems.Select(s => s.AttributeLookUpItemValue as ILookUpListItem).Contains(li));

            foreach (var selectableItem in selectableToRemove)
            {
                fSelectableLookupListItems.Remove(selectableItem);
            }

            foreach (var lookUpListItem in listItemsToAdd)
            {
                switch (lookUpListItem)
                {
                    case INumericAttributeLookUpItemValue numericLookUpListItem:
                        fSelectableLookupListItems.Add(new SelectableAttributeLookupItemNumericValue(numericLookUpListItem, false, false, false));
                        break;
                    case ITextAttributeLookUpItemValue textLookUpListItem:
                        fSelectableLookupListItems.Add(new SelectableAttributeLookupItemTextValue(textLookUpListItem, false, false, false));
                        break;
                    default:
                        // List items that are neither numeric nor text throw
                        // NotSupportedException.
                        throw new NotSupportedException("Unknown item type");
                }
            }

            SelectionListValueUC.GridControl.DataSource = fSelectableLookupListItems;

            SelectionListValueUC.EndUpdate();
        }

        /// <summary>
        /// Reloads the list first and then each of its items, so UpdateSelectableItems compares
        /// against data fresh from the session.
        /// </summary>
        private void ReloadSelectionList()
        {
            fConfigMapContextSession.Reload(fAttributeLookUpItemList);
            fAttributeLookUpItemList.ListItems.ForSome(li => fConfigMapContextSession.Reload(li));
        }

        /// <summary>
        /// Same toggle as SetSelectedStatus but on IsAllowed. Example: four rows, one used in the
        /// tree, and three allowed of which one is used as a configuration. The used row is
        /// untouched, the configuration row stays allowed, and the other two become not allowed. If
        /// any of the three had been not allowed, all three would become allowed.
        /// </summary>
        private void SetAllowedStatus(IEnumerable<ISelectableAttributeLookupItemBaseValue> selectableItems)
        {
            SelectionListValueUC.BeginUpdate();

            try
            {
                var notUsedItems = selectableItems.Where(item => !IsValueUsedInTree(item)).ToList();

                var allAllowed = notUsedItems.All(item => item.IsAllowed);
                foreach (var notUsedItem in notUsedItems)

                {
                    notUsedItem.IsAllowed = notUsedItem.IsUsedAsConfiguration || IsValueUsedInTree(notUsedItem) || !allAllowed; // Gets unbound from the UC. Transfer to Dto.
                }
            }
            finally
            {
                SelectionListValueUC.EndUpdate();
            }
        }

        public override void DoSaveAll()
        {
            try
            {
                SelectionListValueUC.BeginUpdate();
                // Remove deleted items of the selectablelist - these are not deleted in the database and pulled back
                var deletedSelectableItems = fSelectableLookupListItems.Where(x => x.IsDeleted).ToList();

                // Example: a new, not deleted row focused in the grid is not found by IndexOf, so
                // it is appended. A row that is found replaces the entry at its index with the
                // grid's instance.
                var newOrUpdatedFocusedRow = SelectionListValueUC.GridView.GetFocusedRow() as ISelectableAttributeLookupItemBaseValue;
                var indexOfProposedNewOrUpdatedFocusedRow = fSelectableLookupListItems.IndexOf(newOrUpdatedFocusedRow);

                if (indexOfProposedNewOrUpdatedFocusedRow == -1 && newOrUpdatedFocusedRow != null && !newOrUpdatedFocusedRow.IsDeleted) // adding new row and must add to the fSelectableLookupListItems because its not used a configuration
                {
                    fSelectableLookupListItems.Add(newOrUpdatedFocusedRow);
                }

                if (indexOfProposedNewOrUpdatedFocusedRow > -1)
                {
                    fSelectableLookupListItems[indexOfProposedNewOrUpdatedFocusedRow] = newOrUpdatedFocusedRow;
                }

                // Uses the deleted items captured before the focused row was merged, so a new
                // focused row is kept out only by the IsDeleted check above.
                foreach (var selectableAttributeLookupItem in deletedSelectableItems)
                {
                    fSelectableLookupListItems.Remove(selectableAttributeLookupItem);
                }
            }
            finally
            {
                SelectionListValueUC.EndUpdate();
            }
        }

        /// <summary>
        /// Text lists keep their fields unchanged. Numeric lists are passed with the list to the
        /// base overload.
        /// </summary>
        protected override List<GridField> SetDisplayText(List<GridField> gridFields)
        {
            if (!(fAttributeLookUpItemList is IAttributeLookUpItemListNumeric numericItemList))
            {
                return gridFields;
            }

            return SetDisplayText(gridFields, numericItemList);
        }
    }
}
