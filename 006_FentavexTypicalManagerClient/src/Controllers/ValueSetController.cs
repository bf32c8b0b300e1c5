/*
 * Runs a split-view screen for maintaining value sets. The left grid lists the value sets of the
 * current company standard, and the right grid shows the attributes and values of whichever value
 * set is focused. SetConfiguration stores a value set, and BuildForm then configures the left
 * view, then the right view, adds the in-use refresh button and hands the stored value set to
 * DoViewChanged. When the focused value set changes, DoOnChanged refills the right grid through
 * the viewer controller. Adding, importing, editing buttons and drag-and-drop linking on the right
 * grid all act on the focused value set, and several of them end by saving all changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Controllers.ImportExportOld;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.UserControls.ToolTip;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Utils.Exceptions;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// Callers set the value set with SetConfiguration before calling BuildForm, because BuildForm
    /// passes the stored value set on.
    /// </summary>
    internal class ValueSetController : SplitViewController, MenuControl.IFormPresenter
    {
        /// <summary>
        /// Created here and owned by this controller; it is released in Dispose.
        /// </summary>
        private readonly AttributeController fAttributeController;
        private readonly IValueSetService fValueSetService;
        private readonly IValueSetViewerController fValueSetViewerController;
        /// <summary>
        /// Its Value is only read in BuildForm and in the unbound column handler, so the extender
        /// is not created before one of those runs.
        /// </summary>
        private readonly Lazy<IGridColumnRefreshInUseExtender> fGridColumnHeaderRefreshExtender;
        /// <summary>
        /// Replaced each time CreateLeftViewUC runs; the previous control is disposed first.
        /// </summary>
        private ValueSetMaintenanceUC fValueSetView;
        /// <summary>
        /// Created on first use and kept across rebuilds; it is only disposed in Dispose.
        /// </summary>
        private ValueSetAttributeValuesUC fValueSetAttributesValuesView;
        /// <summary>
        /// Set only by SetConfiguration and read by BuildForm.
        /// </summary>
        private ValueSet fValueSet;

        internal ValueSetController(GuiView view, Lazy<IGridColumnRefreshInUseExtender> gridColumnHeaderRefreshExtender) : base(view)
        {
            fAttributeController = new AttributeController();
            fValueSetService = ServiceLocator.GetService<IValueSetService>();
            fValueSetViewerController = ServiceLocator.GetService<IValueSetViewerController>();
            // The null check applies to the Lazy wrapper itself; its Value is not evaluated here.
            fGridColumnHeaderRefreshExtender = gridColumnHeaderRefreshExtender.ThrowIfNull(nameof(IGridColumnRefreshInUseExtender));
        }

        /// <summary>
        /// Same as the main constructor, with the view fixed to GuiView.ValueSet.
        /// </summary>
        internal ValueSetController(Lazy<IGridColumnRefreshInUseExtender> gridColumnHeaderRefreshExtender) : this(GuiView.ValueSet, gridColumnHeaderRefreshExtender)
        {
        }

        /// <summary>
        /// Raised with the first selected record when the left view's configure action fires and
        /// that record is a ValueSet.
        /// </summary>
        internal event OnSelectObject OnConfigValueSet;

        /// <summary>
        /// A null value set is rejected; a valid one is kept until the next call replaces it.
        /// </summary>
        public void SetConfiguration(ValueSet valueSet)
        {
            valueSet.ThrowIfNull(nameof(ValueSet));
            fValueSet = valueSet;
        }

        /// <summary>
        /// AddRefreshButton receives fValueSetView, which is only assigned in CreateLeftViewUC, so
        /// the left view has to be configured before this step.
        /// </summary>
        public void BuildForm()
        {
            ConfigureLeftView();
            ConfigureRightView();
            fGridColumnHeaderRefreshExtender.Value.AddRefreshButton(fValueSetView);
            DoViewChanged(fValueSet);
        }

        /// <summary>
        /// The old maintenance control is disposed before a new one replaces it, so a rebuild
        /// through ReloadData does not leave the previous control alive.
        /// </summary>
        protected override IBaseGridUC CreateLeftViewUC(GuiView view)
        {
            DisposeValueSetView();
            fValueSetView = new ValueSetMaintenanceUC(view);

            return fValueSetView;
        }

        /// <summary>
        /// Returns the same attribute-values control on every call after the first. It accepts
        /// drops as a target, allows multi-select, hides the Excel export and is forced to report
        /// itself as modified.
        /// </summary>
        protected override IBaseUC CreateRightViewUC(GuiView view)
        {
            if (fValueSetAttributesValuesView is null)
            {
                fValueSetAttributesValuesView = new ValueSetAttributeValuesUC(view, DragDropMode.Target)
                {
                    MultiSelectMode = true, ShowExportExcelButton = false, ForceIsModified = true
                };
            }

            return fValueSetAttributesValuesView;
        }

        /// <summary>
        /// Feeds the unbound Complete and in-use columns, and forwards the configure and
        /// find-references actions of the maintenance control.
        /// </summary>
        protected override void SetLeftViewEvents(IBaseGridUC leftView)
        {
            leftView.GridController.DoCustomUnboundColumnData += DoCustomUnboundColumnData;
            fValueSetView.OnConfig += DoOnConfigValueSetSelect;
            fValueSetView.OnFindReferences += ReferenceController.Instance.DoOnFindReferences;
        }

        /// <summary>
        /// Connects row creation, button clicks, the pre-add check and import on the right grid,
        /// then attaches a tooltip presenter to it.
        /// </summary>
        protected override void SetRightViewEvents(IBaseGridUC rightView)
        {
            rightView.OnNewSequenceObjectEventHandler += DoAddValueSetAttribute;
            rightView.GridController.DoButtonEditOnClickEvent += ValueSetAttributeButtonClick;
            rightView.OnBeforeAddNewRow += DoBeforeAddValueSetAttribute;
            rightView.OnImport += DoValueSetAttributeImport;
            var toolTipPresenter = new GuiToolTipPresenter();
            toolTipPresenter.ExtendUserControl(rightView, false);
        }

        /// <summary>
        /// Does nothing. The right grid gets its rows from DoOnChanged through the viewer
        /// controller instead.
        /// </summary>
        protected override void ConfigureRightView(IBaseUC rightView, SplitViewConfigureDto dto)
        {
        }

        /// <summary>
        /// Builds a separate single-select grid of value sets. It passes true as the third filter
        /// argument where the maintenance view passes false, and shows only the three library
        /// columns. SetActiveRow(null) leaves no row active.
        /// </summary>
        public BaseUC GetValueSetsLibraryData(GuiView guiView, DragDropMode dragDropMode)
        {
            var valueSetGrid = new BaseGridUC(guiView, dragDropMode);
            SetDelegates(valueSetGrid);
            valueSetGrid.MultiSelectMode = false;
            valueSetGrid.GridController.Configure(fValueSetService.GetFiltered(BusinessServices.CompanyStandard.CurrentCompanyStandard, BusinessServices.Data.CurrentSession, true),
                GetDisplayFieldsLibraryValueSetLibraryView());
            valueSetGrid.SetActiveRow(null);

            return valueSetGrid;
        }

        private void ConfigureLeftView()
        {
            var dto = new SplitViewConfigureDto
            {
                Data = fValueSetService.GetFiltered(BusinessServices.CompanyStandard.CurrentCompanyStandard, BusinessServices.Data.CurrentSession, false),
                DisplayFields = GetDisplayFields()
            };

            ConfigureLeftView(dto);
        }

        private void ConfigureRightView()
        {
            var dto = new SplitViewConfigureDto();
            ConfigureRightView(dto);
        }

        /// <summary>
        /// Complete and the in-use column are unbound: their values come from
        /// DoCustomUnboundColumnData, so their field names must match the cases of its switch. Name
        /// is sorted ascending.
        /// </summary>
        private List<GridField> GetDisplayFields()
        {
            return new List<GridField>
            {
                new GridField(typeof(string), nameof(ValueSet.Name), LanguageDependent.TranslationServices.Translate("Gridheader_ValueSetName"),
                    false, ColumnSortOrder.Ascending,
                    true, false),
                new GridField(typeof(string), nameof(ValueSet.Description),
                    LanguageDependent.TranslationServices.Translate("Gridheader_ValueSetDescription"), false),
                new GridField(typeof(string), nameof(ValueSet.KeyNames),
                    LanguageDependent.TranslationServices.Translate("Gridheader_ValueSetKeyNames"), true),
                new GridField(typeof(bool), nameof(ValueSet.Enabled), LanguageDependent.TranslationServices.Translate("Gridheader_Enable"),
                    false),
                new GridField(typeof(UnboundColumnType), "Complete", LanguageDependent.TranslationServices.Translate("Gridheader_IsComplete"),
                    true, ColumnSortOrder.None,
                    displayFieldType: GridFieldDisplayFieldType.Bitmap),
                new GridField(typeof(UnboundColumnType), GridConstants.UNBOUND_IN_USE,
                    LanguageDependent.TranslationServices.Translate("Gridheader_InUse"), true, ColumnSortOrder.None)
            };
        }

        /// <summary>
        /// Name, Description and KeyNames all pass true as the fourth argument, whereas the
        /// maintenance grid passes false for Name, Description and Enabled.
        /// </summary>
        private List<GridField> GetDisplayFieldsLibraryValueSetLibraryView()
        {
            var result = new List<GridField>();
            var name = LanguageDependent.TranslationServices.Translate("Gridheader_ValueSetName");
            var description = LanguageDependent.TranslationServices.Translate("Gridheader_ValueSetDescription");
            var keyNames = LanguageDependent.TranslationServices.Translate("Gridheader_ValueSetKeyNames");
            result.Add(new GridField(typeof(string), nameof(Fentavex.TypicalManager.BusinessLayer.BusinessObjects.ValueSet.Name), name, true, ColumnSortOrder.Ascending));
            result.Add(new GridField(typeof(string), nameof(Fentavex.TypicalManager.BusinessLayer.BusinessObjects.ValueSet.Description), description, true));
            result.Add(new GridField(typeof(string), nameof(Fentavex.TypicalManager.BusinessLayer.BusinessObjects.ValueSet.KeyNames), keyNames, true));

            return result;
        }

        /// <summary>
        /// Only the first selected record is forwarded, and only if it is a ValueSet. A null or
        /// empty selection raises nothing.
        /// </summary>
        private void DoOnConfigValueSetSelect(object sender, EventArgs e)
        {
            var objects = fValueSetView.GetSelectedRecords();
            if (objects != null && objects.Any() && objects.First() is ValueSet)
            {
                OnConfigValueSet?.Invoke(objects[0]);
            }
        }

        /// <summary>
        /// Entities other than ValueSet are ignored. The value set is passed with false as the
        /// third argument.
        /// </summary>
        public override void DoOnChanged(GridView gridView, IFentavexBase entity)
        {
            if (entity is ValueSet valueSet)
            {
                fValueSetViewerController.RefreshValueSetAttributeValuesView(
                    fValueSetAttributesValuesView, valueSet, false);
            }
        }

        /// <summary>
        /// Requests that write values back are ignored, because both columns are computed on read.
        /// </summary>
        private void DoCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (!e.IsGetData)
            {
                return;
            }

            switch (e.Column.FieldName)
            {
                // Shows the complete bitmap only for a ValueSet row whose IsComplete is true.
                // Incomplete sets and rows of other types get null, which leaves the cell empty.
                case "Complete":
                    var valueSet = e.Row as ValueSet;
                    if (valueSet != null && valueSet.IsComplete)
                    {
                        e.Value = GuiSupport.GetCompleteBitmap();
                    }
                    else
                    {
                        e.Value = null;
                    }

                    break;
                // The in-use value is left entirely to the refresh extender.
                case GridConstants.UNBOUND_IN_USE:
                    fGridColumnHeaderRefreshExtender.Value.UpdateInUseState(e);
                    break;
            }
        }

        /// <summary>
        /// Uses the column's field name to pick the attribute behind that cell of the value-set
        /// attribute row.
        /// </summary>
        private IAttributeBase GetAttribute(ValueSetAttribute valueSetAttr, GridColumn column)
        {
            return fValueSetViewerController.GetAttributeFromColumn(valueSetAttr, column.FieldName);
        }

        /// <summary>
        /// With no focused value set this throws rather than cancelling. A value set that is not
        /// yet configured gets a warning, and the new row is cancelled.
        /// </summary>
        private void DoBeforeAddValueSetAttribute(object sender, CancelEventArgs e)
        {
            var valueSet = GetSelectedValueSet();
            if (valueSet is  null)
            {
                throw new FunctionalException("Select a ValueSet !");
            }

            if (fValueSetService.IsValueSetConfigured(valueSet))
            {
                return;
            }

            FormDialog.ShowWarningDialog(TypicalManager.LanguageDependent.TranslationServices.Translate("LinkAccept_CanNotAddValueSetAttribute_MustHaveValueSetConfig"));
            e.Cancel = true;
        }

        /// <summary>
        /// The new row is placed into the focused value set at the sequence number from the event
        /// and then saved at once. The as cast yields null if the new object is not a
        /// ValueSetAttribute.
        /// </summary>
        private void DoAddValueSetAttribute(object sender, NewSequenceObjectEventArgs e)
        {
            var valueSet = GetSelectedValueSet();
            if (valueSet is null)
            {
                throw new FunctionalException("Select a ValueSet !");
            }
            fValueSetService.SetValueSetAttribute(valueSet, e.NewObject as ValueSetAttribute, e.SequenceNumber);
            DoSaveAll();
        }

        private void ValueSetAttributeButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The grid is found through the button editor's parent control and its focused view,
            // so the editor must sit inside a GridControl.
            var grid = (GridView) ((GridControl) ((ButtonEdit) sender).Parent).FocusedView;
            var ri = grid.FocusedRowHandle;
            var attr = grid.GetRow(ri) as ValueSetAttribute;

            // Only acts when the focused row is a value-set attribute and the focused column maps
            // to an article attribute.
            if (attr != null)
            {
                var boundaryAttribute = GetAttribute(attr, grid.FocusedColumn) as AttributeArticle;
                if (boundaryAttribute != null)
                {
                    fAttributeController.ManageAttributeValueChange(boundaryAttribute,
                        e.Button.Kind);
                    // Commits the edited row before saving, so that the change made by the
                    // attribute controller is part of the save.
                    grid.GridControl.FocusedView.UpdateCurrentRow();
                    DoSaveAll();
                }
            }
        }

        /// <summary>
        /// Checks run in order. Targets that are not value-set attributes fall back to the base
        /// logic. A drop with no value-set attributes, onto a cell whose column maps to an article
        /// attribute, is judged by the article helper. Every other case goes to the linker, using
        /// the target's value set, or the focused one if the target has none.
        /// </summary>
        public override bool DoAcceptsObjects(object sender, AcceptObjectsEventArgs e)
        {
            if (!(e.Target is ValueSetAttribute valueSetAttribute))
            {
                return base.DoAcceptsObjects(sender, e);
            }

            if (sender is GridControl grid && grid.FocusedView is GridView gridView &&
                !IsDraggingValueSetAttributes(e))
            {
                var boundaryAttribute =
                    GetAttribute(gridView.GetFocusedRow() as ValueSetAttribute, gridView.FocusedColumn) as AttributeArticle;


                if (boundaryAttribute != null)
                {
                    return DragDropArticleHelper.Instance.AcceptsArticle(boundaryAttribute, e);
                }
            }

            var valueSet = valueSetAttribute.ValueSet ?? GetSelectedValueSet();
            return BusinessServices.Linker.Accepts(valueSet, e.XpoSources);
        }

        /// <summary>
        /// True as soon as any dragged item is a value-set attribute, which takes the drop away
        /// from the article-cell path.
        /// </summary>
        private bool IsDraggingValueSetAttributes(AcceptObjectsEventArgs e)
        {
            return e.XpoSources.Any(source => source is ValueSetAttribute);
        }

        /// <summary>
        /// The dragged text is first offered to the focused cell as an article, and if the helper
        /// accepts it nothing else happens.
        /// </summary>
        protected override void OnDoSetLink(object sender, SetLinkEventArgs e)
        {
            var grid = sender as GridControl;
            if (grid != null)
            {
                var gridView = grid.FocusedView as GridView;
                if (gridView != null)
                {
                    var boundaryAttribute = GetAttribute(gridView.GetFocusedRow() as ValueSetAttribute, gridView.FocusedColumn);
                    if (DragDropArticleHelper.Instance.SetArticle(boundaryAttribute, e.DraggedText))
                    {
                        return;
                    }
                }
            }

            var valueSetAttribute = e.Target as ValueSetAttribute;
            if (valueSetAttribute == null)
            {
                return;
            }

            // Linked items go right after the target. For example, a drop on the row with
            // SequenceNumber 3 links at position 4.
            var position = valueSetAttribute.SequenceNumber + 1;

            var valueSet = valueSetAttribute.ValueSet ?? GetSelectedValueSet();

            // The linker's result is stored in the event for the caller.
            e.LinkedItems = BusinessServices.Linker.Link(valueSet, e.XpoSources, position);
        }

        /// <summary>
        /// Imports into the value set that is focused when the import starts.
        /// </summary>
        private void DoValueSetAttributeImport(object sender, EventArgs e)
        {
            var valueSet = GetSelectedValueSet();
            var valueSetImportExport = new ImportValueSetController(this, valueSet);
            // The lambda captures that value set, so the refresh after the import targets it even
            // if focus has moved since.
            valueSetImportExport.OnAfterImport += () => DoAfterImport(valueSet);
            valueSetImportExport.Import();
        }

        private void DoAfterImport(ValueSet valueSet)
        {
            DoOnChanged(fValueSetAttributesValuesView.GridView, valueSet);
        }

        /// <summary>
        /// Returns the left grid's focused record as a ValueSet.
        /// </summary>
        internal ValueSet GetSelectedValueSet()
        {
            return LeftView.GetFocusedRecord<ValueSet>();
        }

        /// <summary>
        /// Only ValueSet objects are added, and always to the current company standard. Other
        /// objects are ignored.
        /// </summary>
        public override void DoAddBase(IFentavexBase fentavexObject)
        {
            if (fentavexObject is ValueSet valueSet)
            {
                fValueSetService.Add(BusinessServices.CompanyStandard.CurrentCompanyStandard, valueSet);
            }
        }

        /// <summary>
        /// Copies by the runtime type of the source. The destination is passed as ICopyable, and
        /// sources of any other type are ignored.
        /// </summary>
        public override void DoCopy(IFentavexBase source, IFentavexBase destination)
        {
            switch (source)
            {
                case ValueSet valueSet:
                    valueSet.Copy(destination as ICopyable);
                    break;
                case ValueSetAttribute valueSetAttribute:
                    valueSetAttribute.Copy(destination as ICopyable);
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the screen around the focused value set. BuildForm recreates the left
        /// maintenance control.
        /// </summary>
        protected internal override void ReloadData()
        {
            SetConfiguration(GetSelectedValueSet());
            BuildForm();
        }

        /// <summary>
        /// Releases the attribute controller and both views that this controller created, before
        /// the base cleanup runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                fAttributeController?.Dispose();
                fValueSetAttributesValuesView?.Dispose();
                DisposeValueSetView();
            }

            base.Dispose(disposing);
        }

        private void DisposeValueSetView()
        {
            fValueSetView?.Dispose();
            // Clearing the field lets a later rebuild or Dispose skip the control that has already
            // been disposed.
            fValueSetView = null;
        }
    }
}
