/*
 * Provides the shared controller logic for module-template screens. It wires the module grid's
 * events (unbound "in use" and "derived" cells, tooltips, lookup ellipsis, button edits,
 * selection), handles drag-and-drop linking of attributes and value sets onto modules, applies
 * delete rules, builds the library tab view, and refreshes the grids and the variable attribute
 * status. Derived classes supply the module type, whether allowed values exist, and the
 * typical-related hooks and detail-grid data sources. They also set the UC properties such as
 * ModuleBaseUC, which most handlers read. SubscribeToEvents must run after ModuleBaseUC is
 * assigned and after the constructor has created the attribute controller.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Client.Components.GridControl;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Interfaces.TypicalConfiguration;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.UserControls.CopyPaste;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Client.Controllers.TypicalConfiguration;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls.TypicalConfigurationUC;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using System.Windows.Forms;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Fentavex.TypicalManager.Client.Controllers.LibraryDetails;
using Language = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// Both constructors build the attribute and value set controllers, so handlers can rely on
    /// them. Everything that depends on the UI is reached through the UC properties that derived
    /// classes fill in.
    /// </summary>
    public abstract class ModuleTemplateBaseController : BaseController
    {
        #region fields

        /// <summary>
        /// Resolved through ServiceLocator the first time TypicalConfigurationController is read,
        /// then reused.
        /// </summary>
        private ITypicalElectricalConfigurationLibraryController fTypicalConfigurationController;
        /// <summary>
        /// Assigned a GuiView-aware instance in InitializeControllers. The parameterless instance
        /// in AttributesController is only created if this field has been set back to null.
        /// </summary>
        private IAttributeController fAttributeController;
        /// <summary>
        /// Resolved the first time LibraryViewController is read, then cached for later calls.
        /// </summary>
        private ILibraryDetailAttributesController fLibraryDetailAttributesController;
        /// <summary>
        /// Owned by this controller and disposed in Dispose(bool); the other controllers are not
        /// disposed here.
        /// </summary>
        private ValueSetController fValueSetController;

        #endregion

        #region abstract

        /// <summary>
        /// Passed to CreateAttributeDataViewLibrary so that the attribute library tab lists
        /// attributes for this module type.
        /// </summary>
        protected abstract Type GetModuleType();
        /// <summary>
        /// Read each time the attribute controller asks whether the lookup ellipsis button should
        /// be enabled.
        /// </summary>
        protected abstract bool HasAllowedValues { get; }

        #endregion

        #region ctor

        /// <summary>
        /// Only the Lazy wrappers are asserted; their Value is not evaluated here, so the services
        /// are resolved on first use.
        /// </summary>
        protected ModuleTemplateBaseController(GuiView view, Lazy<ITypicalVariableAttributeStatusController> typicalVariableAttributeStatusController, Lazy<IGridColumnRefreshInUseExtender> gridColumnHeaderRefreshExtender) :
            base(view)
        {
            TypicalVariableAttributeStatusController = typicalVariableAttributeStatusController.AssertNotNull(nameof(ITypicalVariableAttributeStatusController));
            GridColumnHeaderRefreshExtender = gridColumnHeaderRefreshExtender.AssertNotNull(nameof(IGridColumnRefreshInUseExtender));
            // The same extender instance is stored in the property and handed to the value set
            // controller, so both update the same in-use state.
            InitializeControllers(gridColumnHeaderRefreshExtender);
        }

        /// <summary>
        /// Same setup as the other constructor, but bound to GuiView.None instead of a supplied
        /// view.
        /// </summary>
        protected ModuleTemplateBaseController(Lazy<ITypicalVariableAttributeStatusController> typicalVariableAttributeStatusController, Lazy<IGridColumnRefreshInUseExtender> gridColumnHeaderRefreshExtender) : 
            base(GuiView.None)
        {
            TypicalVariableAttributeStatusController = typicalVariableAttributeStatusController.AssertNotNull(nameof(ITypicalVariableAttributeStatusController));
            GridColumnHeaderRefreshExtender = gridColumnHeaderRefreshExtender.AssertNotNull(nameof(IGridColumnRefreshInUseExtender));
            InitializeControllers(gridColumnHeaderRefreshExtender);
        }

        #endregion

        #region properties

        /// <summary>
        /// Has a setter, so the wrapper can be replaced or cleared; RefreshViews checks it for
        /// null, while DoAfterDeleteRecord does not.
        /// </summary>
        protected Lazy<ITypicalVariableAttributeStatusController> TypicalVariableAttributeStatusController { get; set; }
        
        protected Lazy<IGridColumnRefreshInUseExtender> GridColumnHeaderRefreshExtender { get; }

        /// <summary>
        /// The fallback getter creates an AttributeController without a GuiView, unlike the one
        /// built in InitializeControllers.
        /// </summary>
        internal IAttributeController AttributesController
        {
            get { return fAttributeController ?? (fAttributeController = new AttributeController()); }
            set { fAttributeController = value; }
        }

        protected ILibraryDetailAttributesController LibraryViewController => fLibraryDetailAttributesController ?? (fLibraryDetailAttributesController = ServiceLocator.Get<ILibraryDetailAttributesController>());

        internal IValueSetViewerController ValueSetValueController { get; private set; }

        internal IValueSetAttributeValuesUC ValueSetAttributeValuesUC { get; set; }

        internal ModuleBaseUC ModuleBaseUC { get; set; }

        internal BaseUC DetailsUC { get; set; }

        internal InformationDetailViewUC InformationUC { get; set; }

        internal ITypicalElectricalConfigurationUC TypicalElectricalConfigurationUC { get; set; }

        internal IFileViewerUC TypicalViewerUC { get; set; }

        internal ITypicalVariableAttributeStatusUC TypicalVariableAttributeStatusUC { get; set; }

        /// <summary>
        /// Not cached: each read goes back to BusinessServices.CompanyStandard.
        /// </summary>
        internal CompanyStandard ActiveCompanyStandard => BusinessServices.CompanyStandard.Get;

        /// <summary>
        /// Cached after the first service lookup; GetElectricalTypicalConfiguration creates its UCs
        /// through this controller.
        /// </summary>
        internal ITypicalElectricalConfigurationLibraryController TypicalConfigurationController => fTypicalConfigurationController ?? (fTypicalConfigurationController = ServiceLocator.Get<ITypicalElectricalConfigurationLibraryController>());

        #endregion

        /// <summary>
        /// The controller or service of that kind the kernel gives.
        /// </summary>
        internal static T CreateUsinfController<T>() => ServiceLocator.Get<T>();

        /// <summary>
        /// No-op by default; subscribed to the grid's lookup-before-popup event in
        /// SubscribeToEvents so derived classes can adjust lookups.
        /// </summary>
        protected virtual void GridController_OnLookUpBeforePopup(object sender, EventArgs e) { }

        /// <summary>
        /// Fills only the two unbound columns by field name; any other column falls through and
        /// keeps the grid's own value.
        /// </summary>
        protected void DoCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            switch (e.Column.FieldName)
            {
                case GridConstants.UNBOUND_IN_USE:
                    CustomUnboundInUseData(e);
                    break;
                case GridConstants.UNBOUND_DERIVED:
                    CustomUnboundDerivedData(e);
                    break;
            }
        }

        private void CustomUnboundInUseData(CustomColumnDataEventArgs e)
        {
            // Set-data requests are ignored, so edits to this unbound cell are not written
            // anywhere.
            if (!e.IsGetData)
            {
                return;
            }

            GridColumnHeaderRefreshExtender.Value.UpdateInUseState(e);
        }

        private void CustomUnboundDerivedData(CustomColumnDataEventArgs e)
        {
            // Only get-data requests for rows that are attributes are answered; other rows keep an
            // empty cell.
            if (!e.IsGetData || e.Row is not IAttributeBase attribute)
            {
                return;
            }

            // If the owner is not a ModuleBase, IsImplicit receives null.
            e.Value = attribute.IsImplicit(attribute.GetOwner() as ModuleBase);
        }

        /// <summary>
        /// Resolves a tooltip by hit-testing the mouse position, getting the row under it and
        /// asking GetToolTipMessage for text.
        /// </summary>
        private void GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl is not GridControl gridControl)
            {
                return;
            }

            if (gridControl.GetViewAt(e.ControlMousePosition) is not GridView view)
            {
                return;
            }

            GridHitInfo info = view.CalcHitInfo(e.ControlMousePosition);
            // The direct cast requires every row object in these grids to implement IFentavexBase.
            // An invalid row handle yields a null row.
            IFentavexBase rowItem = (IFentavexBase)view.GetRow(info.RowHandle);
            // When the mouse is not over a column, the field name is null and the base message is
            // empty, so no tooltip appears.
            string message = GetToolTipMessage(rowItem, info.Column?.FieldName);

            // GetToolTipMessage runs before the null check on rowItem, so overrides must cope with
            // a null row.
            if (string.IsNullOrEmpty(message) || rowItem == null)
            {
                return;
            }

            // The row's global id identifies the tooltip target, so the tooltip is tied to the
            // hovered row.
            e.Info = new ToolTipControlInfo(rowItem.GetGlobalId(), message);
        }

        /// <summary>
        /// The base returns text only for the derived column and an empty string otherwise; an
        /// empty string suppresses the tooltip.
        /// </summary>
        protected virtual string GetToolTipMessage(IFentavexBase rowItem, string columnFieldName)
        {
            if (columnFieldName == GridConstants.UNBOUND_DERIVED)
            {
                return Language.GetString("ToolTip_ModuleAttributeIsDerivedFromTypical");
            }

            return string.Empty;
        }

        private void InitializeControllers(Lazy<IGridColumnRefreshInUseExtender> gridColumnHeaderRefreshExtender)
        {
            // This overwrites any attribute controller created earlier, so the controller used by
            // handlers is always bound to this GuiView.
            fAttributeController = new AttributeController(GuiView);
            ValueSetValueController = ServiceLocator.Get<IValueSetViewerController>();
            fValueSetController = new ValueSetController(GuiView, gridColumnHeaderRefreshExtender);
        }

        /// <summary>
        /// Article drops are checked first. If the helper accepts an article, or errors were
        /// already recorded, the answer is simply whether the error list is empty. For example, an
        /// accepted article with no errors returns true, while earlier errors return false.
        /// </summary>
        public override bool DoAcceptsObjects(object sender, AcceptObjectsEventArgs e)
        {
            if (DragDropArticleHelper.Instance.AcceptsArticle(e)
                || e.ErrorMessages.HasItems())
            {
                return e.ErrorMessages.IsEmpty();
            }

            try
            {
                // Only the first source's type chooses the branch; the whole source list is still
                // passed to the linker.
                IFentavexBase source = e.XpoSources.FirstOrDefault();
                switch (source)
                {
                    case AttributeBase attrib:
                    {
                        switch (e.Target)
                        {
                            case AttributeBase targetAttrib:
                                // Dropping onto an attribute row is treated as dropping onto that
                                // attribute's module.
                                return BusinessServices.Linker.Accepts(targetAttrib.Module, e.XpoSources);
                            case ModuleBase module:
                                return BusinessServices.Linker.Accepts(module, e.XpoSources);
                            default:
                                return false;
                        }
                    }
                    case ValueSet valueSet:
                        // A value set can only be dropped onto a module; any other target rejects
                        // it.
                        return e.Target is ModuleBase targetModule && BusinessServices.Linker.Accepts(valueSet, targetModule);
                }

                return false;
            }
            catch (InvalidOperationException iop)
            {
                return false;
            }
        }

        /// <summary>
        /// Collects the names of DTO typicals that already exist as new module names, using exact
        /// case-sensitive string equality. For example, DTO typicals A and B with new modules B and
        /// C give the list [B]. If the DTO holds the same name twice, it is listed twice.
        /// </summary>
        protected void ShowIgnoredTypicals(IEnumerable<IModuleBase> newModules, ModuleBaseDto moduleBaseDto)
        {
            List<string> ignoredTypicals = moduleBaseDto.Typicals.Where(typical => newModules.Any(m => m.Name == typical.Name))
                                                                 .Select(typ => typ.Name)
                                                                 .ToList();

            if (ignoredTypicals.IsEmpty())
            {
                return;
            }

            // The using declaration disposes the form once the modal dialog returns.
            using var ignoredTypicalsForm = FormBuilder.BuildGeneralListForm(Language.GetString("Caption_IgnoredModules"), Language.GetString("Warning_ModulesAlreadyExist"), ignoredTypicals);
            ignoredTypicalsForm.ShowDialog();
        }

        /// <summary>
        /// Article drops are handled first. When the helper takes the article, the sender must be a
        /// FentavexGridControl so its focused view can be refreshed.
        /// </summary>
        protected override void OnDoSetLink(object sender, SetLinkEventArgs e)
        {
            if (DragDropArticleHelper.Instance.SetArticle(e.Target as IAttributeBase, e.DraggedText))
            {
                sender.AssertIsAssignableForm(out FentavexGridControl gridControl);

                gridControl.FocusedView.RefreshData();
                return;
            }

            // As in DoAcceptsObjects, only the first dragged source's type selects the linking
            // path.
            switch (e.XpoSources.FirstOrDefault())
            {
                case AttributeBase _:
                    switch (e.Target)
                    {
                        case AttributeBase targetAttrib:
                            // The links are inserted right after the target attribute. For
                            // example, a target with sequence number 3 links the new items
                            // starting at 4.
                            e.LinkedItems = BusinessServices.Linker.Link(targetAttrib.Module, e.XpoSources, (e.Target as IFentavexOid).SequenceNumber + 1);
                            break;
                        case ModuleBase module:
                            // Dropping onto the module itself links the items at position 0.
                            e.LinkedItems = BusinessServices.Linker.Link(module, e.XpoSources, 0);
                            break;
                    }
                    // Runs whenever the first source is an attribute, even if the target matched
                    // neither case and nothing was linked.
                    RefreshViews();
                    break;
                case ValueSet valueSet when e.Target is ModuleBase module:
                    // Linking a value set yields a single link, which is wrapped in a list to fill
                    // LinkedItems.
                    e.LinkedItems = BusinessServices.Linker.Link(valueSet, module).AsList();
                    RefreshValueSetAttributeValuesView(module);
                    // Redraws the focused module row so that its value set cells show the new
                    // link.
                    ModuleBaseUC.GridView.UpdateCurrentRow();
                    break;
            }
        }

        /// <summary>
        /// Links at position 0 unless the caller supplies a sequence number.
        /// </summary>
        internal IList<ILinked> LinkTypicalToModule(ICollection<IFentavexBase> source, ModuleBase module, int sequenceNumber = 0)
        {
            return BusinessServices.Linker.Link(module, source, sequenceNumber);
        }

        /// <summary>
        /// Cases are tested in order, so an entity that matches SelectionTypicalBase never reaches
        /// the TypicalBase case. A null entity clears the memo and the file viewer instead of
        /// calling any hook.
        /// </summary>
        public override void DoOnChanged(GridView gridView, IFentavexBase entity)
        {
            if (gridView == null)
            {
                return;
            }

            switch (entity)
            {
                case null:
                    SetMemoDescription(null);
                    ClearTypicalViewerData();
                    break;
                case ModuleBase moduleBase:
                    RefreshValueSetAttributeValuesView(moduleBase);
                    OnModuleBaseChanged(moduleBase);
                    break;
                case SelectionTypicalBase selectionTypicalBase:
                    OnSelectionTypicalChanged(selectionTypicalBase);
                    break;
                case TypicalBase typicalBase:
                    OnTypicalChanged(typicalBase);    
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Null-conditional, in case disposal happens before the value set controller
                // exists.
                fValueSetController?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Empty hooks that derived classes override to react to focus changes (from DoOnChanged)
        /// or to selection changes (from SelectionChanged).
        /// </summary>
        protected virtual void OnSelectionTypicalChanged(SelectionTypicalBase typical)
        {

        }

        protected virtual void OnTypicalChanged(TypicalBase typical)
        {

        }

        protected virtual void OnModuleBaseChanged(ModuleBase moduleBase)
        {
            
        }

        protected virtual void OnSelectedSelectionTypicalsChanged(List<ISelectionTypicalBase> typicals)
        {
        }

        protected void ClearTypicalViewerData()
        {
            // Without a viewer assigned, clearing and setting data are no-ops.
            TypicalViewerUC?.ClearData();
        }

        protected void SetTypicalViewerData(string typicalFileName, string typicalName, DataType dataType, string filePath)
        {
            TypicalViewerUC?.SetData(typicalFileName, typicalName, dataType, filePath);
        }

        /// <summary>
        /// Saving the memo saves all data through DoSaveAll. The memo starts with the focused
        /// module, or null if ModuleBaseUC is not set yet.
        /// </summary>
        protected void CreateInformationUC()
        {
            InformationUC = new InformationDetailViewUC(false);
            InformationUC.OnSaveChanges += Memo_Save;
            SetMemoDescription(GetSelectedModule());
        }

        protected void SetMemoDescription(IFentavexBase fentavexObject)
        {
            InformationUC?.SetMemoData(fentavexObject);
        }

        private void Memo_Save()
        {
            DoSaveAll();
        }

        /// <summary>
        /// Asks the file viewer service for a viewer UC on each call; the caller is expected to
        /// store it in TypicalViewerUC.
        /// </summary>
        protected IFileViewerUC GetTypicalViewer()
        {
            return ServiceLocator.Get<IFileViewerService>().GetFileViewerUC();
        }

        protected ITypicalElectricalConfigurationUC GetElectricalTypicalConfiguration()
        {
            return TypicalConfigurationController.CreateUC();
        }

        internal IValueSetAttributeValuesUC GetValueSetAttributeValuesView() => ValueSetValueController.GetValueSetAttributeValuesView();

        /// <summary>
        /// The overload without a module refreshes the value set view without passing a module. It
        /// is used after an unlink, where the module row stays focused.
        /// </summary>
        private void RefreshValueSetAttributeValuesView() => ValueSetValueController.RefreshValueSetAttributeValuesView(ValueSetAttributeValuesUC);

        private void RefreshValueSetAttributeValuesView(ModuleBase fentavexObject) => ValueSetValueController.RefreshValueSetAttributeValuesView(ValueSetAttributeValuesUC, fentavexObject);

        /// <summary>
        /// Recomputes the variable attribute status after a record is deleted. Unlike RefreshViews,
        /// this does not check TypicalVariableAttributeStatusController for null.
        /// </summary>
        protected override void DoAfterDeleteRecord(object sender, AfterDeleteRecoredEventArgs e)
        {
            TypicalVariableAttributeStatusController.Value.RefreshVariableAttributeStatus();
        }

        /// <summary>
        /// Returns null when ModuleBaseUC is not assigned or no module row is focused.
        /// </summary>
        internal ModuleBase GetSelectedModule() => ModuleBaseUC?.GetFocusedRecord<ModuleBase>();

        /// <summary>
        /// Data cannot be reloaded through this controller; every call throws
        /// NotSupportedException.
        /// </summary>
        protected internal override void ReloadData() => throw new NotSupportedException();

        /// <summary>
        /// Every call adds the handlers again, so calling this twice for one UC doubles them. The
        /// copy-paste extender uses the ModuleBaseUC property rather than contentUC, so that
        /// property must already be set.
        /// </summary>
        protected virtual void SubscribeToEvents(ModuleBaseUC contentUC)
        {
            fAttributeController.SetAttributeViewDelegates(contentUC);
            fAttributeController.EnableLookUpEllipsisEventHandler += AttributeControllerEnableLookUpEllipsisEventHandler;

            contentUC.GridController.DoButtonEditOnClickEvent += ExecuteLink;
            contentUC.GridController.DoCustomUnboundColumnData += DoCustomUnboundColumnData;
            contentUC.OnFindReferences += ReferenceController.Instance.DoOnFindReferences;
            contentUC.OnSelectionChanged += SelectionChanged;
            contentUC.GridControl.ToolTipController.GetActiveObjectInfo += GetActiveObjectInfo;
            contentUC.GridController.OnLookUpBeforePopup += GridController_OnLookUpBeforePopup;
            CopyPasteAttributeExpressionExtender.ExtendUC(ModuleBaseUC);
        }

        private void AttributeControllerEnableLookUpEllipsisEventHandler(object sender, EnableLookUpEllipsisEventArgs e)
        {
            // For example, when HasAllowedValues is false, the lookup's ellipsis button stays
            // disabled.
            e.IsEllipsisEnabled = HasAllowedValues;
        }

        /// <summary>
        /// Escape held down, or a sender that is not a FentavexGridView, ends the handler before
        /// anything changes.
        /// </summary>
        private void SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender is not FentavexGridView selectedGridView || Keyboard.IsKeyDown(Key.Escape))
            {
                return;
            }

            // Without Shift or Ctrl, the selection collapses to the focused row. The handler is
            // detached from ModuleBaseUC while clearing and reselecting so that those changes do
            // not re-enter it. After that, the selected typicals are gathered and passed to the
            // hook.
            if (!IsSelectionExtended())
            {
                ModuleBaseUC.OnSelectionChanged -= SelectionChanged;
                ClearAllViewsSelection(selectedGridView);
                selectedGridView.SelectRow(selectedGridView.FocusedRowHandle);
                ModuleBaseUC.OnSelectionChanged += SelectionChanged;
            }

            List<ISelectionTypicalBase> selectedTypicalBases = GetSelectedTypicals(selectedGridView).ToList();

            OnSelectedSelectionTypicalsChanged(selectedTypicalBases);
        }

        private bool IsSelectionExtended()
        {
            return Keyboard.IsKeyDown(Key.LeftShift) ||
                   Keyboard.IsKeyDown(Key.RightShift) ||
                   Keyboard.IsKeyDown(Key.LeftCtrl) ||
                   Keyboard.IsKeyDown(Key.RightCtrl);
        }

        private void ClearAllViewsSelection(FentavexGridView gridView)
        {
            // A detail view is replaced by its parent, so clearing always starts from the master
            // view. A parent that is not a FentavexGridView ends the method.
            if ((gridView.IsDetailView ? gridView.ParentView : gridView) is not FentavexGridView mainGridView)
            {
                return;
            }

            // Clears the master view first, then each visible detail view, so no rows anywhere
            // remain selected.
            mainGridView.ClearSelection();

            DoForAllDetailViews(mainGridView, ClearSelection);
        }

        /// <summary>
        /// Walks every master row. A selected row contributes all of its module's typicals through
        /// the virtual overload. An unselected but expanded row contributes the selected rows of
        /// its visible detail view when IsTypicalDetailViewVisible is true, and otherwise the
        /// module's typicals. Rows that are neither selected nor expanded are skipped.
        /// </summary>
        protected IEnumerable<ISelectionTypicalBase> GetSelectedTypicals(FentavexGridView gridView)
        {
            if ((gridView.IsDetailView ? gridView.ParentView : gridView) is not FentavexGridView mainGridView)
            {
                return Enumerable.Empty<ISelectionTypicalBase>();
            }

            List<ISelectionTypicalBase> result = new List<ISelectionTypicalBase>();

            for (var rowIndex = 0; rowIndex < mainGridView.RowCount; rowIndex++)
            {
                if (!mainGridView.IsRowSelected(rowIndex) && !mainGridView.GetMasterRowExpanded(rowIndex))
                {
                    continue;
                }

                if (mainGridView.IsRowSelected(rowIndex))
                {
                    result.AddRange(GetAllSelectedTypicals(mainGridView.GetRow(rowIndex) as IModuleBase));
                }
                else
                {
                    var detailGridView = mainGridView.GetVisibleDetailView(rowIndex) as IFentavexGridView;
                    result.AddRange(IsTypicalDetailViewVisible(detailGridView)
                        ? GetAllSelectedTypicals(detailGridView)
                        : GetAllSelectedTypicals(mainGridView.GetRow(rowIndex) as IModuleBase));
                }
            }

            return result;
        }

        /// <summary>
        /// With this default of false, expanded rows always fall back to the module overload.
        /// </summary>
        protected virtual bool IsTypicalDetailViewVisible(IFentavexGridView visibleDetailView)
        {
            return false;
        }

        private void DoForAllDetailViews(IFentavexGridView mainGridView, Action<IFentavexGridView> action)
        {
            // Only a master view may be walked; a detail view fails this check.
            mainGridView.ThrowIf(view => view.IsDetailView, "Detail view is not allowed");

            for (int i = 0; i < mainGridView.RowCount; i++)
            {
                // Rows without a relation, or without a visible detail view, are skipped, so only
                // views that are currently open are affected.
                if (mainGridView.GetRelationCount(i) < 1)
                {
                    continue;
                }

                if (mainGridView.GetVisibleDetailView(i) is not IFentavexGridView subGridView)
                {
                    continue;
                }

                action(subGridView);
            }
        }

        private void ClearSelection(IFentavexGridView gridView)
        {
            gridView.ClearSelection();
        }

        /// <summary>
        /// Returns nothing in the base class; derived classes override it to supply a module's
        /// typicals.
        /// </summary>
        protected virtual IEnumerable<ISelectionTypicalBase> GetAllSelectedTypicals(IModuleBase moduleBase)
        {
            return Enumerable.Empty<ISelectionTypicalBase>();
        }

        /// <summary>
        /// Returns the objects of the selected rows that are ISelectionTypicalBase and skips the
        /// others. A null view or an empty selection gives an empty result.
        /// </summary>
        private IEnumerable<ISelectionTypicalBase> GetAllSelectedTypicals(IFentavexGridView gridView)
        {
            if (gridView == null)
            {
                return Enumerable.Empty<ISelectionTypicalBase>();
            }

            List<ISelectionTypicalBase> result = new List<ISelectionTypicalBase>();
            var rowSelection = gridView.GetSelectedRows();

            if (rowSelection == null || rowSelection.Length == 0)
            {
                return new List<ISelectionTypicalBase>();
            }

            foreach (var rowIndex in rowSelection)
            {
                if (gridView.GetRow(rowIndex) is ISelectionTypicalBase typical)
                {
                    result.Add(typical);
                }
            }

            return result;
        }

        /// <summary>
        /// The first entity decides the rule. If it is an attribute, only the attribute entities
        /// are passed on. If it is a selection typical whose module is in use, a yes/no warning
        /// replaces the usual delete question. Everything else, including a null list, goes to the
        /// base class.
        /// </summary>
        public override bool DoAllowDelete(List<IFentavexBase> entities, out bool showDeleteQuestion)
        {
            if (entities?.FirstOrDefault() is IAttributeBase)
            {
                return fAttributeController.DoAllowDelete(entities.OfType<IAttributeBase>().ToList(), false, out showDeleteQuestion);
            }

            // The property pattern fails when Module is null, so such typicals fall through to the
            // base rule.
            if (entities?.FirstOrDefault() is SelectionTypicalBase { Module.InUse: true })
            {
                showDeleteQuestion = false;

                return FormDialog.ShowWarningYesNoDialog(Language.GetString("Question_DeleteUsedTypical")) == DialogResult.Yes;
            }

            return base.DoAllowDelete(entities, out showDeleteQuestion);
        }

        /// <summary>
        /// Runs the base delete handling before refreshing, so the views reflect the deletion.
        /// </summary>
        protected override void AfterDelete(object sender, AfterDeleteRecoredEventArgs e)
        {
            base.AfterDelete(sender, e);
            RefreshViews();
        }

        /// <summary>
        /// Acts only when the Delete button is pressed, a module is focused, and unlinking its
        /// value set succeeds. Then it saves all data, refreshes the value set view and redraws the
        /// row, in that order.
        /// </summary>
        internal void ExecuteLink(object sender, ButtonPressedEventArgs e)
        {
            if (ModuleBaseUC.GetFocusedRecord<ModuleBase>() is not { } selectedModule 
                || e.Button.Kind != ButtonPredefines.Delete 
                || !ValueSetHelper.Instance.UnlinkValueSetFromModule(selectedModule))
            {
                return;
            }

            DoSaveAll();
            RefreshValueSetAttributeValuesView();
            ModuleBaseUC.GridView.UpdateCurrentRow();
        }

        protected BaseUC GetLibraryDataView()
        {
            // The tab view is built from the pages that are not null, under the library detail
            // caption.
            return new TabViewUC(GetTabPagesLibrary()) { Caption = Language.GetString("Caption_LibraryDetail") };
        }

        /// <summary>
        /// Page order is attributes, custom detail, value sets. The base custom page is null, so
        /// derived classes that add none show only the other two.
        /// </summary>
        private List<TabViewUC.TabPage> GetTabPagesLibrary()
        {
            var tabPages = new List<TabViewUC.TabPage>();

            tabPages.Add(CreateTabPageAttribute());
            tabPages.Add(CreateTabPageCustomDetail());
            tabPages.Add(CreateTabPageValueSets());
            tabPages.RemoveAll(page => page == null);

            return tabPages;
        }

        private TabViewUC.TabPage CreateTabPageAttribute()
        {
            TabViewUC.TabPage tabPage = new TabViewUC.TabPage();
            tabPage.Name = Language.GetString("Caption_Attributes");
            // The attribute list is built for the module type supplied by the derived class.
            tabPage.Control = LibraryViewController.CreateAttributeDataViewLibrary(GetModuleType());
            // A new handler is added on every call, so building the library tabs twice makes each
            // change commit and refresh twice.
            LibraryViewController.OnAttributeInCollectionChanged += (sender, e) => OnAttributeInCollectionChanged();

            LibraryViewController.ShowButtons(true);

            SetTags(tabPage.Control, Position.Second);

            return tabPage;
        }

        private TabViewUC.TabPage CreateTabPageValueSets()
        {
            TabViewUC.TabPage tabPage = new TabViewUC.TabPage()
            {
                Name = Language.GetString("Caption_ValueSets"),
                Control = fValueSetController.GetValueSetsLibraryData(GuiView, DragDropMode.DropModule)
            };
            SetTags(tabPage.Control, Position.Second);

            return tabPage;
        }

        /// <summary>
        /// Returns null here, so GetTabPagesLibrary leaves the page out; derived classes may return
        /// their own page.
        /// </summary>
        protected virtual TabViewUC.TabPage CreateTabPageCustomDetail()
        {
            return null;
        }

        private void OnAttributeInCollectionChanged()
        {
            // Commits all pending data before refreshing, so the grids reload with the changed
            // attribute collection.
            BusinessServices.Data.CommitAll();
            RefreshViews();
        }

        /// <summary>
        /// Refreshes the master grid, rebuilds the variable status from the currently selected
        /// typicals, and then rebinds the detail grids. The master grid view must be a
        /// FentavexGridView.
        /// </summary>
        protected virtual void RefreshViews()
        {
            ModuleBaseUC.GridView.RefreshData();
            if (TypicalVariableAttributeStatusController != null)
            {
                ModuleBaseUC.GridView.AssertIsAssignableForm(out FentavexGridView fentavexGridView);
                // The status is cleared before the new selection is applied, so typicals that are
                // no longer selected lose their status.
                TypicalVariableAttributeStatusController.Value.ClearVariableStatus();
                var selectedModuleBase = GetSelectedTypicals(fentavexGridView).ToList();
                TypicalVariableAttributeStatusController.Value.SetVariableStatus(selectedModuleBase);
            }

            RefreshDetailGrids();
        }

        /// <summary>
        /// For each master row, relation indexes 0 and 1 are rebound from the two hooks. Detail
        /// views that were never created come back as something other than a FentavexGridView and
        /// are skipped.
        /// </summary>
        protected virtual void RefreshDetailGrids()
        {
            for (int rowHandle = 0; rowHandle < ModuleBaseUC.GridView.RowCount; rowHandle++)
            {
                if (ModuleBaseUC.GridView.GetDetailView(rowHandle, 0) is FentavexGridView detailViewOne)
                {
                    detailViewOne.DataController.DataSource = GetDataSourceDetailViewOne(detailViewOne);
                }

                if (ModuleBaseUC.GridView.GetDetailView(rowHandle, 1) is FentavexGridView detailViewTwo)
                {
                    detailViewTwo.DataController.DataSource = GetDataSourceDetailViewTwo(detailViewTwo);
                }
            }
        }

        /// <summary>
        /// The base hooks return null, so without an override every existing detail view is bound
        /// to a null data source.
        /// </summary>
        protected virtual object GetDataSourceDetailViewOne(FentavexGridView subGrid)
        {
            return null;
        }

        protected virtual object GetDataSourceDetailViewTwo(FentavexGridView subGrid)
        {
            return null;
        }
    }
}
