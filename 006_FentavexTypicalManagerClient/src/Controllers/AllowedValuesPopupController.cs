/*
 * Drives a modal popup in which the user marks which items of an attribute's lookup list are
 * allowed, then links or unlinks those items on the attribute when the dialog closes with OK. Both
 * public entry points share one path: the attribute, the map elements and the session are stored
 * in fields, grid rows are built from the lookup list with their current allowed flags, the form
 * is shown, and on OK the difference between row flags and the attribute's allowed values is
 * applied. Rows whose item is selected by a map element or used as a configuration get a read-only
 * Allowed cell and a disabled colour. The fields are overwritten on each call, so one instance
 * serves one popup at a time.
 */
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.DataTransferObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Client.Controllers
{
    public class AllowedValuesPopupController : AllowedValuesPopupBaseController, IAllowedValuesPopupController
    {
                /// <summary>
                /// Rows backing the grid; rebuilt by Configure on every opening, changed in place
                /// by the grid and SetAllowedStatus, and compared with the attribute's allowed
                /// values when the dialog is accepted.
                /// </summary>
                private readonly List<ISelectableAttributeLookupItemBaseValue> fSelectableLookupListItems = new List<ISelectableAttributeLookupItemBaseValue>();
        /// <summary>
        /// Resolves items into the session before linking and receives the commit in DoSaveAll.
        /// </summary>
        private Interface.BusinessLayer.Basic.IContextSession fSession;
        /// <summary>
        /// Map elements whose selected lookup item locks a row; empty when opened through
        /// ShowEditSelectionListAllowedValuesForm, so then no row is locked by map use.
        /// </summary>
        private IEnumerable<IProductConfigurationElement> fLookUpValuesInMap;
        private IAttributeLookUp fAttributeLookUp;

        public AllowedValuesPopupController()
        {
        }

        public void ShowEditSelectionListAllowedValuesForm(IAttributeLookUp attributeLookUp)
        {
            ShowSelectionListAllowedValuesForm(attributeLookUp, Enumerable.Empty<IProductConfigurationElement>(), BusinessServices.Data.CurrentSession);
        }

        public void ShowEditProductConfigurationSelectionListAllowedValuesForm(IAttributeLookUp attribute, IEnumerable<IProductConfigurationElement> lookUpValuesInMap, Interface.BusinessLayer.Basic.IContextSession contextSession)
        {
            ShowSelectionListAllowedValuesForm(attribute, lookUpValuesInMap, contextSession);
        }

        protected override bool CanSelect
        {
            get
            {
                return false;
            }
        }

        private void ShowSelectionListAllowedValuesForm(IAttributeLookUp attributeLookUp, IEnumerable<IProductConfigurationElement> lookUpValuesInMap, Interface.BusinessLayer.Basic.IContextSession contextSession)
        {
            // Fields are set before InitializeForm because Configure reads fAttributeLookUp and
            // the grid handlers read fLookUpValuesInMap.
            SetFormData(attributeLookUp, lookUpValuesInMap, contextSession);

            using (IAllowedValuesPopupForm form = FormBuilder.BuildAllowedValuesPopupForm(false))
            {
                InitializeForm(form);

                // Any result other than OK leaves the attribute unchanged; the edited row flags
                // are discarded when the rows are rebuilt on the next opening.
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                try
                {
                    // The progress dialog is closed in the finally block even when linking throws.
                    DialogProgress.ShowForm(WaitAction.SaveData);

                    UpdateAllowedValues();
                }
                finally
                {
                    DialogProgress.CloseForm();
                }
            }
        }

        private void SetFormData(IAttributeLookUp attributeLookUp, IEnumerable<IProductConfigurationElement> lookUpValuesInMap, Interface.BusinessLayer.Basic.IContextSession contextSession)
        {
            fAttributeLookUp = attributeLookUp;
            fSession = contextSession;
            fLookUpValuesInMap = lookUpValuesInMap;
        }

        private void InitializeForm(IAllowedValuesPopupForm form)
        {
            // Configure builds the rows from fAttributeLookUp and loads them into the grid before
            // the event handlers are attached.
            CreateForm();
            Configure();
            SetEvents(form);
            ExtendUC(form);
        }

        private void UpdateAllowedValues()
        {
            // Each allowed row whose item is not yet allowed is resolved through the session
            // before being linked to the attribute.
            foreach (ILookUpListItem itemToAdd in GetValuesToAdd())
            {
                BusinessServices.Linker.Link((ILinkedOwner)fAttributeLookUp, (ILinked)fSession.GetEntityInSession(itemToAdd));
            }

            // ToList takes the removal set up front, since GetValuesToRemove reads
            // AllowedLookUpValues lazily and unlinking changes that collection.
            foreach (ILookUpListItem itemToRemove in GetValuesToRemove().ToList())
            {
                BusinessServices.Linker.UnLink((ILinkedOwner)fAttributeLookUp, (ILinked)itemToRemove);
            }
        }

        private IEnumerable<ILookUpListItem> GetValuesToAdd()
        {
            // Example: rows A and B allowed, C not; attribute currently allows A and C.
            // GetValuesToAdd yields B and GetValuesToRemove yields C, while A is left alone.
            var allowedItems = fSelectableLookupListItems
                .Where(item => item.IsAllowed)
                .Select(allowedItem => allowedItem.AttributeLookUpItemValue);

            // Matches items with Contains on the item objects, whereas the rows were flagged by
            // comparing GlobalId.
            return allowedItems
                .Where(lookUpValue => !fAttributeLookUp.AllowedLookUpValues.Select(allowedValue => allowedValue.LookUpListItem).Contains(lookUpValue as ILookUpListItem))
                .OfType<ILookUpListItem>();
        }

        private IEnumerable<ILookUpListItem> GetValuesToRemove()
        {
            var notAllowedItems = fSelectableLookupListItems
                .Where(item => !item.IsAllowed)
                .Select(notAllowedItem => notAllowedItem.AttributeLookUpItemValue)
                .OfType<ILookUpListItem>();

            // Only items that are currently allowed can be removed; a not-allowed row that was
            // never allowed yields nothing.
            return fAttributeLookUp.AllowedLookUpValues
                .Where(value => notAllowedItems.Contains(value.LookUpListItem))
                .Select(itemToRemove => itemToRemove.LookUpListItem);
        }

        private void Configure()
        {
            CreateSelectableAttributeLookupItemValues();

            // Text lists use the text display fields; every other list goes down the numeric
            // branch, which also adjusts the display text.
            if (fAttributeLookUp.LookUpList is IAttributeLookUpItemListText)
            {
                SelectionListValueUC.GridController.Configure(CreateTextDataSource(), DisplayFieldBuilder.GetTextDisplayFields(false));
            }
            else
            {
                var displayFields = DisplayFieldBuilder.GetNumericDisplayFields(false);
                SetDisplayText(displayFields);

                SelectionListValueUC.GridController.Configure(CreateNumericDataSource(), displayFields);
            }
        }

        private void CreateSelectableAttributeLookupItemValues()
        {
            // Clearing keeps a reopened popup from duplicating rows; a list that is neither text
            // nor numeric leaves the rows empty.
            fSelectableLookupListItems.Clear();

            switch (fAttributeLookUp.LookUpList)
            {
                case IAttributeLookUpItemListText attributeLookUpItemListText:

                    // Text values come from the repository, while numeric values are read straight
                    // from the list.
                    var attributeLookUpItemTextValuesSorted = ServiceLocator.Get<global::Fentavex.TypicalManager.Services.IAttributeLookUpItemRepository>().GetTextItemValues(attributeLookUpItemListText);

                    // The last constructor argument is the initial allowed flag, true when the
                    // item's GlobalId is among the attribute's allowed values.
                    fSelectableLookupListItems.AddRange(attributeLookUpItemTextValuesSorted
                        .Select(textAttributeLookUpItemValue => 
                            new SelectableAttributeLookupItemTextValue(
                                textAttributeLookUpItemValue, 
                                false, 
                                false, 
                                fAttributeLookUp.AllowedLookUpValues.Select(value => value.LookUpListItem.GlobalId).Contains(textAttributeLookUpItemValue.GlobalId))));
                    break;

                case IAttributeLookUpItemListNumeric attributeLookUpItemListNumeric:

                    var numericAttributeLookUpItemValues = attributeLookUpItemListNumeric.NumericAttributeLookUpItemValues;

                    fSelectableLookupListItems.AddRange(numericAttributeLookUpItemValues
                        .Select(numericAttributeLookUpItemValue => 
                            new SelectableAttributeLookupItemNumericValue(
                                numericAttributeLookUpItemValue, 
                                false, 
                                false, 
                                fAttributeLookUp.AllowedLookUpValues.Select(value => value.LookUpListItem.GlobalId).Contains(numericAttributeLookUpItemValue.GlobalId))));
                    break;
            }
        }

        private List<SelectableAttributeLookupItemTextValue> CreateTextDataSource()
        {
            // Cast throws if any row is of another type; the rows come from the same switch on the
            // list type, so they match this branch.
            return fSelectableLookupListItems.Cast<SelectableAttributeLookupItemTextValue>().ToList();
        }

        private List<SelectableAttributeLookupItemNumericValue> CreateNumericDataSource()
        {
            return fSelectableLookupListItems.Cast<SelectableAttributeLookupItemNumericValue>().ToList();
        }

        protected override void DoBeforeShowingEditor(object sender, BeforeShowingGridEditorEventArgs e)
        {
            // Events from other views, or for rows that are not selectable lookup items, are
            // ignored.
            if (!(sender is IFentavexGridView) || !(((IFentavexGridView)sender).GetFocusedRow() is ISelectableAttributeLookupItemBaseValue selectableLookupItem))
            {
                return;
            }

            // Only the Allowed column, found by its caption, is editable, and only for items
            // neither selected in the map nor used as a configuration.
            e.ReadOnly = e.Column.Caption != Client.Properties.Resources.GridHeader_Allowed || IsValueUsedInMap(selectableLookupItem.GlobalId) || selectableLookupItem.IsUsedAsConfiguration;
        }

        protected override void DoSetRowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (!(sender is IFentavexGridView) || !(((IFentavexGridView)sender).GetRow(e.RowHandle) is ISelectableAttributeLookupItemBaseValue selectableLookupItem))
            {
                return;
            }

            // Uses the same condition as DoBeforeShowingEditor so the disabled colour marks
            // exactly the read-only cells; the two must change together.
            if (e.Column.Caption != Client.Properties.Resources.GridHeader_Allowed || IsValueUsedInMap(selectableLookupItem.GlobalId) || selectableLookupItem.IsUsedAsConfiguration)
            {
                e.Appearance.BackColor = GuiSupport.Appearance.ItemDisabledColor;
            }
        }

        private bool IsValueUsedInMap(Guid attributeLookupItemId)
        {
            // Compares the row's GlobalId with the SelectedItemId of each map element whose value
            // attribute is a lookup attribute; other value attributes are skipped.
            return fLookUpValuesInMap
                .Select(v => v.ValueAttribute)
                .OfType<IAttributeLookUp>()
                .Select(a => a.SelectedItemId)
                .Contains(attributeLookupItemId);
        }

        protected override void ContextMenuSetItemsAllowedStatusEventHandler(object sender, ItemsEventArgs<ISelectableAttributeLookupItemBaseValue> e)
        {
            SetAllowedStatus(e.Items.ToList());
        }

        protected override void ContextMenuSetItemsSelectedStatusEventHandler(object sender, ItemsEventArgs<ISelectableAttributeLookupItemBaseValue> e)
        {
            //no functionality
        }

        protected override void SelectSelectionListValuesFormAllowAllClicked(object sender, EventArgs e)
        {
            // Applies the same toggle to every row, not just a selection.
            SetAllowedStatus(fSelectableLookupListItems);
        }

        private void SetAllowedStatus(IEnumerable<ISelectableAttributeLookupItemBaseValue> selectableItems)
        {
            SelectionListValueUC.BeginUpdate();

            try
            {
                // Rows selected in the map are left out, so their flag never changes here.
                var selectableItemsToSet = selectableItems.Where(item => !IsValueUsedInMap(item.GlobalId)).ToList();
                // Toggle rule: if every remaining row is already allowed, all become not allowed;
                // otherwise all become allowed. Example: three rows, two allowed, gives all three
                // allowed, and a second call clears all three. With no rows nothing changes.
                bool setAllToAllowed = selectableItemsToSet.All(item => item.IsAllowed);
                foreach (ISelectableAttributeLookupItemBaseValue selectableItem in selectableItemsToSet)
                {
                    selectableItem.IsAllowed = IsValueUsedInMap(selectableItem.GlobalId) || !setAllToAllowed;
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

                // Deleted rows are collected first and removed only after the focused row has been
                // handled.
                var itemsToRemove = fSelectableLookupListItems.Where(x => x.IsDeleted).ToList();

                var focusedTextValue = SelectionListValueUC.GridView.GetFocusedRow() as ISelectableAttributeLookupItemBaseValue;
                // A null focused row gives index -1 and is not added by the check below.
                var index = fSelectableLookupListItems.IndexOf(focusedTextValue);

                // A focused row missing from the list, such as one newly entered in the grid, is
                // added unless it is marked deleted.
                if (index == -1 && focusedTextValue != null && !focusedTextValue.IsDeleted)
                {
                    fSelectableLookupListItems.Add(focusedTextValue);
                }
                if (index > -1)
                {
                    fSelectableLookupListItems[index] = focusedTextValue;
                }

                foreach (ISelectableAttributeLookupItemBaseValue selectablelookupListItemheaderValue in itemsToRemove)
                {
                    fSelectableLookupListItems.Remove(selectablelookupListItemheaderValue);
                }

                // Commits every pending change in the session, including any made outside this
                // popup.
                fSession.CommitAllChanges();
            }
            finally
            {
                SelectionListValueUC.EndUpdate();
            }
        }

        protected override List<GridField> SetDisplayText(List<GridField> gridFields)
        {
            // Text lists keep their fields unchanged; numeric lists go to the base overload that
            // takes the list.
            if (!(fAttributeLookUp.LookUpList is IAttributeLookUpItemListNumeric numericLookupList))
            {
                return gridFields;
            }

            return SetDisplayText(gridFields, numericLookupList);
        }
    }
}
