/*
 * Manages selection lists in a split view: the left grid lists text and numeric lists, and the
 * right grid shows the values of the focused list. When the left focus changes, DoOnChanged
 * rebuilds the right grid with text or numeric columns and tells the two layouts apart by a
 * function tag. Both views share one unbound-column handler that fills the unit, type, in-use and
 * per-language columns. Adding, copying, linking, importing and deleting are handled here, and
 * delete checks go to a subscriber of CanDeleteItems or, when none is attached, to the attribute
 * look-up service. BuildForm must run before the views are used, because it sets both function
 * tags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Utils.Extensions;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal partial class SelectionListController : SplitViewController, ISelectionListController
    {
        /// <summary>
        /// Lets outside code decide whether selected list items may be deleted; when a handler is
        /// attached, its answer replaces the service check.
        /// </summary>
        public event CanDeleteItemsEventHandler CanDeleteItems;

        /// <summary>
        /// Function tags for the text and numeric layouts of the right grid, set in BuildForm;
        /// OnImport and SwitchBetweenTextAndNumericViews compare against them.
        /// </summary>
        int fTextId;
        int fNumericId;

        /// <summary>
        /// Shows the manager as a modal dialog and returns the list focused in the left grid, but
        /// only when the dialog ends with OK; otherwise it returns null.
        /// </summary>
        IAttributeLookUpItemList ISelectionListController.ShowAsPopup()
        {
            IAttributeLookUpItemList result = null;
            // Both popups turn off reference searching before the form is built, so the
            // find-references handlers stay unsubscribed.
            AllowFindAllReferences = false;
            using (IManageSelectionListsForm form = FormBuilder.BuildManageSelectionListsForm())
            {
                BuildForm();
                SetFormDelegates(form);
                form.AddUserControl(SplitViewUC);

                form.ShowDialog();
                if (form.DialogResult == DialogResult.OK)
                {
                    result = LeftView.GetFocusedRecord<IAttributeLookUpItemList>();
                }
            }
            // The split view is disposed only after the using block has disposed the form.
            DisposeSplitView();

            return result;
        }
        
        /// <summary>
        /// Shows the manager for a single list: the left grid is reloaded with only the list whose
        /// GlobalId matches, and its buttons are disabled.
        /// </summary>
        void ISelectionListController.ShowAsPopup(Guid lookUpListId)
        {
            AllowFindAllReferences = false;
            using (IManageSelectionListsForm form = FormBuilder.BuildManageSelectionListsForm())
            {
                BuildForm();
                DisableLeftViewButtons();
                // This reload replaces the full list that BuildForm loaded just before.
                LeftView.GridController.Reload(
                    TmClientApplication.BusinessServices.Configuration.AttributeLookUpItemLists.Where(x => x.GlobalId == lookUpListId)
                );
                SetFormDelegates(form);
                form.AddUserControl(SplitViewUC);

                form.ShowDialog();
            }
            DisposeSplitView();
        }

        /// <summary>
        /// Order matters: both views are configured before the tags are read; fTextId takes the
        /// right view's current tag, and fNumericId takes the current FunctionId, which is then
        /// advanced.
        /// </summary>
        public void BuildForm()
        {
            ConfigureLeftView();
            ConfigureRightView();
            this.GridColumnHeaderRefreshExtender.Value.AddRefreshButton(this.LeftView);
            DoViewChanged();
            this.fTextId = this.RightView.FunctionTag;
            this.fNumericId = this.FunctionId++;
            RefreshLeftView();
        }

        protected override IBaseGridUC CreateLeftViewUC(GuiView view)
        {
            // The left grid shows the copy button, which leads to DoCopyBaseTypeRecord.
            var uc = this.UserControlBuilder.BuildBaseGrid(view);
            uc.ShowCopyingButton = true;
            return uc;
        }

        protected override IBaseUC CreateRightViewUC(GuiView view)
        {
            // The right grid allows drags to start and end, and it offers import/export instead of
            // copying.
            var rightView = this.UserControlBuilder.BuildBaseGrid(view, DragDropMode.BeginAndEndDrag);
            rightView.ShowCopyingButton = false;
            rightView.ShowImportExportButton = true;

            return rightView;
        }

        protected override void SetLeftViewEvents(IBaseGridUC leftView)
        {
            SetBaseDelegates(leftView);
            leftView.GridController.DoCustomUnboundColumnData += DoCustomUnboundColumnData;
            leftView.BeforeShowingGridEditor += this.DoBeforeShowingGridEditor;
            leftView.RowCellSetStyleEvent += DoRowCellSetStyleEvent;
            leftView.AddNewUnknownTypeRecord += this.DoAddNewUnknownTypeRecord;
            leftView.CopyBaseTypeRecord += this.DoCopyBaseTypeRecord;

            if (AllowFindAllReferences)
            {
                leftView.OnFindReferences += ReferenceController.DoOnFindReferences;
            }
        }

        /// <summary>
        /// The right view needs no extra setup here, because its columns are created per list type
        /// in SwitchBetweenTextAndNumericViews.
        /// </summary>
        protected override void ConfigureRightView(IBaseUC rightView, SplitViewConfigureDto dto) { }

        private void DisableLeftViewButtons()
        {
            LeftView.DisableButtons();
        }

        private void ConfigureLeftView()
        {
            // The left grid gets the type and unit columns, which have no bound data and are
            // filled by DoCustomUnboundColumnData.
            var dto = new SplitViewConfigureDto
            {
                DisplayFields = DisplayFieldsBuilder.GetDisplayFields(ColumnNameType, ColumnNameUnit)
            };
            ConfigureLeftView(dto);
        }

        private void ConfigureRightView()
        {
            var dto = new SplitViewConfigureDto();
            ConfigureRightView(dto);
        }

        /// <summary>
        /// Copies a text or numeric list, saves everything, reloads the left grid and focuses the
        /// copy; any other list type throws.
        /// </summary>
        private void DoCopyBaseTypeRecord(IFentavexBase source)
        {
            IAttributeLookUpItemList sourceLookUpItem = (IAttributeLookUpItemList)source;
            IAttributeLookUpItemList copy;
            switch (sourceLookUpItem)
            {
                case IAttributeLookUpItemListText attributeLookUpItemListText:
                    copy = (IAttributeLookUpItemListText)attributeLookUpItemListText.Copy();
                    break;
                case IAttributeLookUpItemListNumeric attributeLookUpItemListNumeric:
                    copy = (IAttributeLookUpItemListNumeric)attributeLookUpItemListNumeric.Copy();
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(IAttributeLookUpItemList));
            }

            // The copy is saved before the reload, so the reloaded model can contain it and
            // SetActiveRow can find it.
            DoSaveAll();

            this.RefreshLeftView();
            this.LeftView.SetActiveRow(copy);
        }

        protected override void SetRightViewEvents(IBaseGridUC rightView)
        {
            SetBaseDelegates(rightView);
            rightView.GridController.DoCustomUnboundColumnData += DoCustomUnboundColumnData;
            // The right grid's import button leads to OnImport.
            rightView.OnImport += OnImport;

            if (AllowFindAllReferences)
            {
                rightView.OnFindReferences += ReferenceController.DoOnFindReferences;
            }
            this.ToolTipExtender.ExtendLookUpItemToolTip(rightView);
        }

        private void SetFormDelegates(IManageSelectionListsForm form)
        {
            form.FormClosing += SelectionListsFormClosing;
            form.EscapeKeyDownEvent += OnEscapeKeyDownEvent;
        }

        /// <summary>
        /// Closing is allowed by default and is cancelled when the focused right record is a new
        /// text item, or when one of its translations fails validation.
        /// </summary>
        private void SelectionListsFormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = false;

            if (!(RightView is IBaseGridUC baseGridUc))
                return;

            if (!(baseGridUc.GetFocusedRecord<IFentavexBase>() is ITextItem textItem))
                return;

            if (textItem.IsNew)
                e.Cancel = true;

            // Only the first failing translation is reported, with its language name in front of
            // the message, and then the loop stops.
            foreach (var translatedValue in textItem.TextTranslatedValues)
            {
                string validationMessage = translatedValue.GetValidationTextOfTranslatedValue();
                if (validationMessage.IsNotEmpty())
                {
                    FormDialog.ShowErrorDialog(TmClientApplication.FormController?.MainForm, translatedValue.Language.Name + " - " + validationMessage);
                    e.Cancel = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Escape closes the form, except while the focused right record is a new text item, so an
        /// unsaved entry is not dropped.
        /// </summary>
        private void OnEscapeKeyDownEvent(object sender, KeyEventArgs e)
        {
            if (!(RightView is IBaseGridUC baseGridUc) || !(sender is IManageSelectionListsForm form))
                return;

            if (baseGridUc.GetFocusedRecord<IFentavexBase>() is ITextItem textItem && textItem.IsNew)
                return;

            form.Close();
        }

        /// <summary>
        /// Shared by both grids: the row is cast to a numeric list, or null for any other row, and
        /// the column's field name picks the handler.
        /// </summary>
        private void DoCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            var attributeLookUpItemListNumeric = e.Row as IAttributeLookUpItemListNumeric;

            switch (e.Column.FieldName)
            {
                case ColumnNameUnit:
                    HandleUnitField(attributeLookUpItemListNumeric, e);
                    break;
                case ColumnNameType:
                    HandleTypeField(attributeLookUpItemListNumeric, e);
                    break;
                case "UnboundInUse":
                    // The in-use column is read only, so set requests are ignored.
                    if (!e.IsGetData) break;
                    GridColumnHeaderRefreshExtender.Value.UpdateInUseState(e);
                    break;
                default:
                    // Any other unbound column is treated as a language column, see HandleField.
                    HandleField(e);
                    break;
            }
        }

        /// <summary>
        /// Numeric lists read and write their unit; on set, a null value becomes an empty string
        /// and the right grid's display format is rebuilt with the new unit. Other rows read an
        /// empty unit and ignore writes.
        /// </summary>
        private void HandleUnitField(IAttributeLookUpItemListNumeric attributeLookUpItemListNumeric, CustomColumnDataEventArgs e)
        {
            if (attributeLookUpItemListNumeric != null && e.IsGetData)
            {
                e.Value = attributeLookUpItemListNumeric.Unit;
            }
            else if (attributeLookUpItemListNumeric != null && e.IsSetData)
            {
                attributeLookUpItemListNumeric.Unit = e.Value?.ToString() ?? string.Empty;
                RightGridView.GridController.UpdateDisplayFields(RightGridView.GridView, SetDisplayText(DisplayFieldsBuilder.GetNumericDisplayFields()));
            }
            else if (e.IsGetData)
            {
                e.Value = string.Empty;
            }
        }

        /// <summary>
        /// Numeric rows show the numeric type label; every other row, text lists included, shows
        /// the text label. Writes are ignored.
        /// </summary>
        private static void HandleTypeField(IAttributeLookUpItemListNumeric attributeLookUpItemListNumeric, CustomColumnDataEventArgs e)
        {
            if (attributeLookUpItemListNumeric != null && e.IsGetData)
            {
                e.Value = TranslateHelper.GetText("Attribute_LookUpItemListNumeric");
            }
            else if (e.IsGetData)
            {
                e.Value = TranslateHelper.GetText("Attribute_LookUpItemListText");
            }
        }

        /// <summary>
        /// The column's field name is a language name: the row's translation whose language name
        /// matches is read or written. Rows that are not text values, and languages with no
        /// translation, are skipped.
        /// </summary>
        private static void HandleField(CustomColumnDataEventArgs e)
        {
            if (!(e.Row is ITextAttributeLookUpItemValue attributeLookUpItemValue))
                return;

            var languageName = e.Column.FieldName;
            var translatedValue = attributeLookUpItemValue.AttributeLookUpTextItem.TextTranslatedValues.FirstOrDefault(x => x.Language.Name == languageName);
            if (translatedValue == null)
                return;

            if (e.IsSetData)
            {
                // A value that is not a string is stored as null.
                translatedValue.TranslatedValue = e.Value as string;
            }
            else if (e.IsGetData)
            {
                e.Value = translatedValue.TranslatedValue;
            }
        }

        /// <summary>
        /// Gives the unit cell the disabled color on every row that is not a numeric list, to match
        /// the read-only editor set in DoBeforeShowingGridEditor.
        /// </summary>
        private void DoRowCellSetStyleEvent(object sender, RowCellStyleEventArgs e)
        {
            var currView = sender as GridView;

            if (currView != null && e.Column.FieldName == ColumnNameUnit)
            {
                if (currView.GetRow(e.RowHandle) is AttributeLookUpItemListNumeric)
                    return;

                e.Appearance.BackColor = GuiSupport.Appearance.ItemDisabledColor;
            }
        }

        /// <summary>
        /// The unit cell is read only for text lists, since only numeric lists carry a unit.
        /// </summary>
        private void DoBeforeShowingGridEditor(object sender, BeforeShowingGridEditorEventArgs e)
        {
            if (e.Column.FieldName == ColumnNameUnit)
            {
                var currView = sender as GridView;
                if (currView != null)
                {
                    e.ReadOnly = currView.GetRow(e.RowHandle) is IAttributeLookUpItemListText;
                }
            }
        }

        /// <summary>
        /// Picks the text or numeric import controller by comparing the right grid's tag with
        /// fTextId and fNumericId, and after the import dialog closes it reloads the right grid
        /// from the list focused on the left.
        /// </summary>
        private void OnImport(object sender, EventArgs e)
        {
            var rightView = RightGridView;
            var leftView = LeftView;

            if (rightView == null)
                return;

            if (rightView.FunctionTag == this.fTextId)
            {
                ImportSelectionListTextValueController.Initialize(leftView.GetFocusedRecord<IAttributeLookUpItemListText>());
                ImportSelectionListTextValueController.SetColumnsSortOrderDictionary(rightView.GridView.GetGridViewSortOrder());
                ImportSelectionListTextValueController.ShowImportExportForm();
                RefreshData(rightView, leftView.GetFocusedRecord<IAttributeLookUpItemListText>());
            }
            else if (rightView.FunctionTag == this.fNumericId)
            {
                ImportSelectionListNumericValueController.Initialize(leftView.GetFocusedRecord<IAttributeLookUpItemListNumeric>());
                ImportSelectionListNumericValueController.SetColumnsSortOrderDictionary(rightView.GridView.GetGridViewSortOrder());
                ImportSelectionListNumericValueController.ShowImportExportForm();
                RefreshData(rightView, leftView.GetFocusedRecord<IAttributeLookUpItemListNumeric>());
            }
        }

        /// <summary>
        /// Reloads the values of a text or numeric list into the given grid; any other list type
        /// leaves the grid unchanged.
        /// </summary>
        private void RefreshData(IBaseGridUC baseGridUC, IAttributeLookUpItemList attributeLookUpItemList)
        {
            switch (attributeLookUpItemList)
            {
                case IAttributeLookUpItemListText attributeLookUpItemListText:
                    var attributeLookUpTextItemValueService = TmClientApplication.BusinessServices.Data.AttributeLookUpTextItemValueService;
                    baseGridUC.GridController.Reload(attributeLookUpTextItemValueService.GetByAttributeLookUpText(attributeLookUpItemListText));
                    break;

                case IAttributeLookUpItemListNumeric attributeLookUpItemListNumeric:
                    baseGridUC.GridController.Reload(AttributeLookUpService.GetAttributeLookUpItemValueNumericModel(attributeLookUpItemListNumeric));
                    break;
            }
        }

        /// <summary>
        /// The null-conditional calls make this a no-op while the left view or its grid controller
        /// does not exist yet.
        /// </summary>
        private void RefreshLeftView() => this.LeftView?.GridController?.Reload(AttributeLookUpService.GetAttributeLookUpItemListModel());
        
        /// <summary>
        /// Opens the new-list dialog; only on OK does it commit all changes, reload the left grid
        /// and focus the new list.
        /// </summary>
        private void DoAddNewUnknownTypeRecord(object sender, EventArgs e)
        {
            using (INewSelectionListForm newSelectionListForm = this.FormBuilder.BuildNewSelectionListForm(AttributeLookUpService))
            {
                if (newSelectionListForm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                this.BusinessServices.Data.CommitAll();

                var attributeLookUpItemList = newSelectionListForm.NewSelectionList;

                this.RefreshLeftView();
                this.LeftView.SetActiveRow(attributeLookUpItemList);
            }
        }

        /// <summary>
        /// Only numeric values are added, and only to the numeric list focused on the left; other
        /// objects are ignored.
        /// </summary>
        public override void DoAddBase(IFentavexBase fentavexObject)
        {
            if (!(fentavexObject is INumericAttributeLookUpItemValue attributelookUpItemValue))
                return;

            var attributeLookUpItemListNumeric = this.LeftView.GetFocusedRecord<IAttributeLookUpItemListNumeric>();
            this.AttributeLookUpService.AddValueToAttributeLookUp(attributeLookUpItemListNumeric, attributelookUpItemValue);
        }

        /// <summary>
        /// Adds a text value to the focused text list at the given sequence number; other objects
        /// are ignored.
        /// </summary>
        public override void DoAddSequenceBase(IFentavexBase fentavexObject, int sequenceTargetNumber)
        {
            if (!(fentavexObject is ITextAttributeLookUpItemValue attributeLookUpItemValue))
                return;

            var attributeLookUpTextItemService = TmClientApplication.BusinessServices.Data.AttributeLookUpTextItemValueService;
            var attributeLookUpItemListText = this.LeftView.GetFocusedRecord<IAttributeLookUpItemListText>();
            attributeLookUpTextItemService.AddSequence(attributeLookUpItemListText, attributeLookUpItemValue, sequenceTargetNumber);
        }

        /// <summary>
        /// Drops are accepted only if every source is linkable and the target is a text value; the
        /// linker then decides against the target's list.
        /// </summary>
        public override bool DoAcceptsObjects(object sender, AcceptObjectsEventArgs e)
        {
            if (e.XpoSources.Any(source => !(source is ILinked)))
                return false;

            if (!(e.Target is ITextAttributeLookUpItemValue attributeLookUpItemValue))
                return false;

            return this.BusinessServices.Linker.Accepts(attributeLookUpItemValue.AttributeLookUpItemListText, e.XpoSources.OfType<ILinked>().ToList());
        }

        /// <summary>
        /// Linked items are put directly after the target: for a target with sequence number 4,
        /// linking starts at 5. Everything is saved afterwards.
        /// </summary>
        protected override void OnDoSetLink(object sender, SetLinkEventArgs e)
        {
            if (!(e.Target is ITextAttributeLookUpItemValue attributeLookUpItemValue) || e.XpoSources.Any(source => !(source is ILinked)))
                return;

            e.LinkedItems = this.BusinessServices.Linker.Link(attributeLookUpItemValue.AttributeLookUpItemListText, e.XpoSources.OfType<ILinked>().ToList(), attributeLookUpItemValue.SequenceNumber + 1);
            this.DoSaveAll();
        }

        /// <summary>
        /// Returns whether deletion may go on; showDeleteQuestion tells the caller whether to ask
        /// its own generic question.
        /// </summary>
        public override bool DoAllowDelete(List<IFentavexBase> entities, out bool showDeleteQuestion)
        {
            showDeleteQuestion = true;

            // A null or empty list, or one whose first entity is not a list item, is allowed with
            // the usual question.
            if (!(entities?.FirstOrDefault() is ILookUpListItem))
                return true;

            CanDeleteItemsEventArgs e = this.CanDeleteSelectionListItems(entities);
            CanDelete canDelete = e.CanDelete;
            var usedItems = e.UsedItems;

            switch (canDelete)
            {
                case CanDelete.Yes:
                    return true;
                // Items are in use but may be removed: the in-use dialog replaces the generic
                // question.
                case CanDelete.WithFurtherActionsAllowed:
                    showDeleteQuestion = false;
                    return this.AllowDeleteItems(usedItems);
                case CanDelete.No:
                    showDeleteQuestion = false;
                    // The warning text depends on whether the lock comes from unsaved
                    // configuration changes.
                    FormDialog.ShowWarningDialog(this.SplitViewUC.ParentForm, e.IsLockedByUnsavedConfigChanges ? TranslateHelper.GetText("DeleteInUseByUnsavedChanges") : TranslateHelper.GetText("Delete_InUse"));
                    return false;
                default:
                    throw new NotSupportedException(canDelete.GetType().ToString());
            }
        }

        /// <summary>
        /// When a handler is attached, its result is returned as is; otherwise the service sets
        /// CanDelete and the map of used items.
        /// </summary>
        private CanDeleteItemsEventArgs CanDeleteSelectionListItems(List<IFentavexBase> entities)
        {
            var eventArgs = new CanDeleteItemsEventArgs(entities);
            if (CanDeleteItems != null)
            {
                this.CanDeleteItems?.Invoke(this, eventArgs);
                return eventArgs;
            }

            if (eventArgs.Items == null)
                return eventArgs;

            eventArgs.CanDelete = this.AttributeLookUpService.CanDelete(eventArgs.Items.OfType<ILookUpListItem>(), out var usedItems);
            eventArgs.UsedItems = usedItems;

            return eventArgs;
        }

        /// <summary>
        /// Builds one usage line per entry, with the item key and its count, and asks one Yes/No
        /// question; only Yes allows the delete. For example, {"Red": 3} gives one line saying that
        /// "Red" is used 3 times.
        /// </summary>
        private bool AllowDeleteItems(Dictionary<string, int> usedItems)
        {
            string formatOfMessage = string.Empty;
            foreach (KeyValuePair<string, int> kvp in usedItems)
            {
                formatOfMessage += TranslateHelper.GetText("Info_AttributeLookUpItemValueUsedCount", kvp.Key, kvp.Value, Environment.NewLine);
            }

            string message = TranslateHelper.GetText("Question_DeleteUsedAttributeLookUpItemValue", formatOfMessage);
            var result = FormDialog.ShowWarningYesNoDialog(this.SplitViewUC.ParentForm, message);
            return result == DialogResult.Yes;
        }

        /// <summary>
        /// Re-entrancy guard for DoOnChanged while the right grid's data source is being swapped.
        /// </summary>
        bool fIsChanging;

        /// <summary>
        /// Runs when a left entity changes: it switches the right grid to the text or numeric
        /// layout and binds that list's values. Nested calls and entities that are not lists are
        /// ignored.
        /// </summary>
        public override void DoOnChanged(GridView gridView, IFentavexBase entity)
        {
            if (this.fIsChanging || !(entity is IAttributeLookUpItemList itemList))
                return;

            // The flag is reset in finally, so an exception during the swap does not block later
            // changes.
            this.fIsChanging = true;
            try
            {
                switch (itemList)
                {
                    case IAttributeLookUpItemListText attributeLookUpItemListText:
                        var attributeLookUpTextItemValueService = TmClientApplication.BusinessServices.Data.AttributeLookUpTextItemValueService;
                        var attributeLookUpItemListTexts = attributeLookUpTextItemValueService.GetByAttributeLookUpText(attributeLookUpItemListText);
                        SwitchBetweenTextAndNumericViews(this.fTextId, DisplayFieldsBuilder.GetTextDisplayFields());
                        this.RightGridView.GridControl.DataSource = attributeLookUpItemListTexts;
                        break;

                    case IAttributeLookUpItemListNumeric attributeLookUpItemListNumeric:
                        var attributeLookUpItemListNumerics = this.AttributeLookUpService.GetAttributeLookUpItemValueNumericModel(attributeLookUpItemListNumeric);
                        SwitchBetweenTextAndNumericViews(this.fNumericId, DisplayFieldsBuilder.GetNumericDisplayFields());
                        this.RightGridView.GridControl.DataSource = attributeLookUpItemListNumerics;
                        break;
                }
            }
            finally
            {
                this.fIsChanging = false;
            }
        }

        /// <summary>
        /// If the grid already has data under the same tag, only the display fields are refreshed.
        /// Otherwise the old layout is saved while the old tag is still set, the columns are
        /// rebuilt for the new tag, its layout is restored, and the default sort is applied.
        /// </summary>
        private void SwitchBetweenTextAndNumericViews(int functionTag, List<GridField> gridFields)
        {
            var isInitialized = this.RightGridView.GridControl.DataSource != null;
            if (isInitialized && this.RightView.FunctionTag == functionTag)
            {
                this.RightGridView.GridController.UpdateDisplayFields(this.RightGridView.GridView, SetDisplayText(gridFields));
            }
            else
            {
                if (isInitialized)
                    this.RightView.SaveLayoutSettings();

                this.RightView.FunctionTag = functionTag;
                this.RightGridView.GridController.CreateColumns(this.RightGridView.GridView, gridFields);
                this.RightView.RestoreLayoutSettings();
                this.RightGridView.GridController.UpdateDisplayFields(this.RightGridView.GridView, SetDisplayText(gridFields));
                this.RightGridView.SortWithDefaultOrder();
            }
        }

        /// <summary>
        /// Changes the given list in place: for a focused numeric list, the Value field is
        /// formatted with the unit, so "{0} mm" shows 5 as "5 mm". For text lists the fields are
        /// returned unchanged.
        /// </summary>
        private List<GridField> SetDisplayText(List<GridField> gridFields)
        {
            if (!(this.LeftView.GetFocusedRecord<IFentavexBase>() is IAttributeLookUpItemListNumeric attributeLookUpItemListNumeric))
                return gridFields;

            var valueGridField = gridFields.FirstOrDefault(g => g.Name == "Value");
            if (valueGridField != null)
                valueGridField.CustomDisplayFormatString = "{0} " + attributeLookUpItemListNumeric.Unit;

            return gridFields;
        }

        /// <summary>
        /// Rebuilds both views and reloads the left grid's lists.
        /// </summary>
        protected internal override void ReloadData()
        {
            this.BuildForm();
            this.RefreshLeftView();
        }
    }
}
