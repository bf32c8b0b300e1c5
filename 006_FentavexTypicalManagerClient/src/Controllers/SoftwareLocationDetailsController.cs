/*
 * Builds the detail panes of a software-location screen and connects them: a grid of location
 * levels, a grid of project typicals, a library tab of software templates, a tab view with
 * template attributes, and a file viewer. CreateDetailViews must run first, because it sets
 * FormTag and creates the controls that later calls such as SetTemplateDetails,
 * ReloadProjectTypicals and SetTemplateDataSource read. A change of focused row in the typicals
 * grid or the template grid is routed to DoSetViewers. Dividing selected typicals runs behind a
 * progress dialog and raises TypicalsDivided with the resulting log. On success it then saves,
 * asks listeners to reload the location tree and refills the typicals grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Properties;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Controllers
{
    public abstract partial class SoftwareLocationDetailsController<T> : BaseController, ISoftwareLocationDetailsController
        where T : ISelectionTypicalSoftware
    {
        protected ISoftwareLocationDetailsDisplayFieldsBuilder SoftwareLocationDetailsDisplayFieldsBuilder { get; }
        protected ILocationLevelProvider SoftwareLocationService { get; }
        protected ITemplateProvider SoftwareService { get; }
        protected IFilteredTemplateProvider TemplateService { get; }
        /// <summary>
        /// Stays null until CreateDetailViews assigns it, which is why SetTemplateDetails checks it
        /// before use.
        /// </summary>
        protected ITabViewUC TemplateModulesUC { get; private set; }

        /// <summary>
        /// Raised only through ReloadLocationTree, with EventArgs.Empty; with no subscriber nothing
        /// happens.
        /// </summary>
        public event EventHandler ReloadLocationTreeEventHandler;
        /// <summary>
        /// Raised after every divide that gets as far as producing a log, even one that then ends
        /// with a warning.
        /// </summary>
        public event TypicalsDividedEventHandler TypicalsDivided;

        /// <summary>
        /// Each dependency is rejected through EnsureArgIsNotNull when null, and the base
        /// controller is bound to the Details view.
        /// </summary>
        protected SoftwareLocationDetailsController(
            IAnalyticsManager analyticsManager,
            IAttributeController attributeController,
            ISoftwareLocationDetailsDisplayFieldsBuilder locationLevelDisplayFieldsBuilder,
            ILocationLevelProvider softwareLocationService,
            ITemplateProvider softwareService,
            IFilteredTemplateProvider templateService
        ) : base(GuiView.Details)
        {
            AnalyticsManager = analyticsManager.EnsureArgIsNotNull(nameof(IAnalyticsManager));
            AttributeController = attributeController.EnsureArgIsNotNull(nameof(IAttributeController));
            SoftwareLocationDetailsDisplayFieldsBuilder = locationLevelDisplayFieldsBuilder.EnsureArgIsNotNull(nameof(ISoftwareLocationDetailsDisplayFieldsBuilder));
            SoftwareLocationService = softwareLocationService.EnsureArgIsNotNull(nameof(ILocationLevelProvider));
            SoftwareService = softwareService.EnsureArgIsNotNull(nameof(ITemplateProvider));
            TemplateService = templateService.EnsureArgIsNotNull(nameof(IFilteredTemplateProvider));
        }

        /// <summary>
        /// Order matters: ProjectTypicalsUC and TypicalViewerUC must both exist before DoSetViewers
        /// is first called. The returned array lists location levels, typicals, library, template
        /// modules and viewer in that order.
        /// </summary>
        IBaseUC[] ISoftwareLocationDetailsController.CreateDetailViews(int formTag)
        {
            FormTag = formTag;

            var locationLevelsView = GetLocationLevelsView();
            SetTags(locationLevelsView);

            CreateProjectTypicalsView();

            SetTags(ProjectTypicalsUC);
            // Handlers are attached only after CreateProjectTypicalsView has built the typicals
            // control they belong to.
            ProjectTypicalsUC.TypicalGridUC.FocusedRowChanged += DoSetTypicalViewer;
            ProjectTypicalsUC.TypicalGridUC.OnGetDefaultSorting += DoGetDefaultSorting;
            ProjectTypicalsUC.TypicalGridUC.GridController.DoCustomUnboundColumnData += (sender, args) => ProjectTypicalsUnboundColumnData(args);

            var libraryDataView = GetLibraryDataView();
            SetTags(libraryDataView);

            TemplateModulesUC = GetTemplateDetailsView();
            SetTags(TemplateModulesUC);

            TypicalViewerUC = GetTypicalViewer();
            // Shows the first selected typical, or passes null when nothing is selected.
            DoSetViewers(ProjectTypicalsUC.TypicalGridUC.GetSelectedRecords().FirstOrDefault());
            SetTags(TypicalViewerUC);

            return new IBaseUC[]
            {
                locationLevelsView,
                ProjectTypicalsUC,
                libraryDataView,
                TemplateModulesUC,
                TypicalViewerUC

            };
        }

        /// <summary>
        /// Fills any requested unbound cell of the typicals grid. The value is the ExternalRefId of
        /// the project product reached through ModuleSoftware, Product and ProductStructureBase; if
        /// any link is missing or is not of the expected type, the cell gets null.
        /// </summary>
        private void ProjectTypicalsUnboundColumnData(CustomColumnDataEventArgs args)
        {
            if (!args.IsGetData || !(args.Row is ISelectionTypicalSoftware selectionTypicalSoftware)) return;
            args.Value = (selectionTypicalSoftware.ModuleSoftware as IProductRelatable)?.Product?.ProductStructureBase is IProjectProduct projectProduct
                ? projectProduct.ExternalRefId
                : null;
        }

        private IBaseUC GetLocationLevelsView()
        {
            var locationLevelsUC = UserControlBuilder.BuildBaseGrid(BaseGridUC.GridMode.GridView, GuiView.Details);
            var locationLevels = GetLocationLevels();
            var displayFields = SoftwareLocationDetailsDisplayFieldsBuilder.GetDisplayFieldsLocationLevels();
            locationLevelsUC.GridController.DoCustomUnboundColumnData += GridController_DoCustomUnboundColumnData;
            // The location-level grid is tagged for the top position, unlike the other views,
            // which use the default SetTags.
            SetTags(locationLevelsUC, Position.Top);
            SetDelegates(locationLevelsUC);
            locationLevelsUC.GridController.Configure(locationLevels, displayFields);
            locationLevelsUC.Caption = "Caption_LocationLevels".AsResourceString();
            // Single selection only: one location level is focused at a time.
            locationLevelsUC.MultiSelectMode = false;
            return locationLevelsUC;
        }

        private IBaseUC GetLibraryDataView()
        {
            var tabPages = GetLibraryTabs();
            var tabViewUC = UserControlBuilder.BuildTabViewUC(tabPages);
            tabViewUC.Caption = "Caption_LibraryDetail".AsResourceString();
            SetTags(tabViewUC);
            return tabViewUC;
        }

        private IEnumerable<TabViewUC.TabPage> GetLibraryTabs()
        {
            // Only the software templates tab is added, although the list is sized for two.
            var tabPages = new List<TabViewUC.TabPage>(2);
            var tp1 = GetTabPageSoftwareTemplates();
            SetTags(tp1.Control);
            tabPages.Add(tp1);            
            return tabPages;
        }

        private void CreateProjectTypicalsView()
        {
            // The grid starts empty; rows arrive later through SetProjectTypicalsDataSource or
            // ReloadProjectTypicals.
            var typicals = Enumerable.Empty<T>();
            var displayFields = GetDisplayFieldsProjectTypicals();
            ProjectTypicalsUC = UserControlBuilder.BuildProjectTypicalsUC();
            SetTags(ProjectTypicalsUC.TypicalGridUC);
            SetDelegates(ProjectTypicalsUC.TypicalGridUC);
            ProjectTypicalsUC.Caption = "Caption_ProjectTypicals".AsResourceString();
            ProjectTypicalsUC.Configure(typicals, displayFields);
            ProjectTypicalsUC.OnDivideProjectTypicals += DivideProjectTypicals;
        }

        private void GridController_DoCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Acts only when the grid is reading the "Image" column of a LocationLevelBase row.
            // The level's string form selects the picture, so a level whose ToString gives "X"
            // shows the image registered for the display string "X".
            if (e.Column.FieldName != "Image" || !e.IsGetData || !(e.Row is LocationLevelBase locationLevelDto)) return;
            var levelName = locationLevelDto.Level;
            var image = ImageService.GetImageByTypeDisplayString(levelName.ToString());
            e.Value = image;
        }

        private void DoGetDefaultSorting(object sender, SortingEventArgs e)
        {
            // The sort is applied to the collection as a sequence of T, the same WithSort that
            // ReloadProjectTypicals uses.
            var typicals = e.Collection as IEnumerable<T>;
            e.Collection = typicals.WithSort();
        }

        /// <summary>
        /// Stores the grid in TemplateUC. SetTemplateDataSource reloads that grid, so this method
        /// must have run first.
        /// </summary>
        protected IBaseGridUC GetSoftwareTemplateLibraryView()
        {
            var modules = GetAllSoftwareTemplates();
            var displayFields = SoftwareLocationDetailsDisplayFieldsBuilder.GetDisplayFieldsSoftwareTemplatesLibrary();
            TemplateUC = UserControlBuilder.BuildBaseGrid();
            SetDelegates(TemplateUC);
            TemplateUC.GridController.Configure(modules, displayFields);
            TemplateUC.InitDisplay();
            TemplateUC.FocusedRowChanged += DoSetTypicalViewer;
            return TemplateUC;
        }

        /// <summary>
        /// Returns false, after a warning, when the selection is empty, its first item is not T, no
        /// active project exists or the divide reports an alert; it returns true only after the
        /// full success path. Only the first item is type-checked, so Cast&lt;T&gt; throws if a
        /// later item is not T.
        /// </summary>
        private bool DivideProjectTypicals(List<IFentavexBase> selection)
        {
            if ((selection.Count == 0) || (!(selection[0] is T)))
            {
                FormDialog.ShowWarningDialog(null, NoSelectedTypicalsWarning);
                return false;
            }

            if (!IsActiveProjectPresent)
            {
                FormDialog.ShowWarningDialog(null, "Warning_NoActiveLocationFormat".AsResourceString());
                return false;
            }

            try
            {
                // The operation log is finished only on the success path; an alert return or an
                // exception leaves it started.
                var operationLog = new OperationLog(AnalyticsOperationTag.Async.Divide, "LOG-DIV", null, false);
                operationLog.Start(null, null, false);
                Cursor.Current = Cursors.WaitCursor;
                ShowProgress();

                // ToList runs the divide once, so the event, First() and the analytics below all
                // share one result. Progress is reported through UpdateAutoDivideProgress.
                var log = DivideProjectTypicals(
                        selection.Cast<T>().ToList(),
                        out var alert,
                        UpdateAutoDivideProgress)
                    .ToList();
                // Fired before the alert check, so subscribers receive the log even when a warning
                // follows.
                TypicalsDivided?.Invoke(this, new TypicalsDividedEventArgs(log.OfType<ISelectionTypicalBase>()));
                if (!alert.IsNullOrWhiteSpace())
                {
                    FormDialog.ShowWarningDialog(null, alert);
                    return false;
                }

                DoSaveAll();
                ReloadLocationTree();
                // First() throws on an empty log. The grid is refilled for the plugin module name
                // of the first divided entry.
                ReloadProjectTypicals(log.First().TypicalSoftware.PluginModuleSetting.Name);
                SendAnalyticsEvent(selection.Count);
                operationLog.Finish(null, null);
            }
            finally
            {
                // Runs on every return and on exceptions, so the progress dialog is always closed
                // and the cursor restored.
                FinishProgress();
                Cursor.Current = Cursors.Default;
            }

            return true;
        }

        /// <summary>
        /// Adapts the grid's focused-row signature to DoSetViewers; the GridView argument is
        /// ignored.
        /// </summary>
        private void DoSetTypicalViewer(GridView gridView, IFentavexBase fentavexObject) => DoSetViewers(fentavexObject);

        /// <summary>
        /// Assigns DataSource directly on the grid control, without the WithSort step that
        /// ReloadProjectTypicals applies.
        /// </summary>
        void ISoftwareLocationDetailsController.SetProjectTypicalsDataSource(string manufacturer) => ProjectTypicalsUC.TypicalGridUC.GridControl.DataSource = GetProjectTypicalsDetailDataSource(manufacturer);

        public void SetTemplateDataSource(string manufacturer) => TemplateUC.GridController.Reload(GetLibrarySoftwareTemplateDetailDataSource(manufacturer));

        /// <summary>
        /// Plugin templates come first, then templates without a plugin; a null from either source
        /// counts as empty. For example, three plugin templates and two plugin-less ones give five
        /// rows, the three plugin ones at the top.
        /// </summary>
        private IEnumerable<ITemplateSoftware> GetLibrarySoftwareTemplateDetailDataSource(string manufacturer)
        {
            var librarySoftwareTemplatesOfPlugin = GetLibrarySoftwareTemplatesOfPlugin(manufacturer)?.ToList() ?? new List<ITemplateSoftware>();
            var librarySoftwareTemplatesWithoutPluginTemplates = GetSoftwareTemplatesWithoutPlugin()?.ToList() ?? new List<ITemplateSoftware>();
            return librarySoftwareTemplatesOfPlugin.Concat(librarySoftwareTemplatesWithoutPluginTemplates);
        }

        void ISoftwareLocationDetailsController.SetTemplateDetails(ITemplateSoftware template) => SetTemplateDetails(template);

        /// <summary>
        /// A null template clears the attributes grid and blanks the header. Otherwise, and only
        /// once TemplateModulesUC exists, the grid shows attributes whose Selected flag is true and
        /// the header shows the template name.
        /// </summary>
        protected void SetTemplateDetails(ITemplateSoftware template)
        {
            if (template is null)
            {
                TemplateAttributesUC.GridController.Reload(null);
                TemplateModulesUC.TopText = " ";
                return;
            }

            if (!(TemplateModulesUC is null))
            {
                const bool visibility = true;
                var attributes = template.Attributes.Where(x => x.Selected == visibility);
                TemplateAttributesUC.GridController.Reload(attributes);
                TemplateModulesUC.TopText = template.Name;
            }
        }

        void ISoftwareLocationDetailsController.TreeListNodeChanged(object sender, IType nodeItem) => DoTreeListNodeChanged(sender, nodeItem);

        /// <summary>
        /// After any edit in the tree, the value cells of the attributes grid are refreshed.
        /// </summary>
        void ISoftwareLocationDetailsController.AfterTreeSetCellValue(object sender, AfterTreeSetCellValueEventArgs e) => AttributeController.RefreshAllValueAsObjectCells(TemplateAttributesUC);

        private ITabViewUC GetTemplateDetailsView()
        {
            var tabPages = GetTabPagesPageTemplates();
            var tabViewUC = UserControlBuilder.BuildTabViewUC(tabPages);
            // A single space, the same value SetTemplateDetails uses for the cleared state.
            tabViewUC.TopText = " ";
            tabViewUC.Caption = "Caption_ProjectTemplateDetails".AsResourceString();
            return tabViewUC;
        }

        private IFileViewerUC GetTypicalViewer() => UserControlBuilder.GetFileViewer();

        /// <summary>
        /// Builds one tab, the template attributes grid.
        /// </summary>
        private IEnumerable<TabViewUC.TabPage> GetTabPagesPageTemplates()
        {
            var tabPages = new List<TabViewUC.TabPage>();
            var tp1 = new TabViewUC.TabPage
            {
                Name = "Caption_Attributes".AsResourceString(),
                Control = GetTemplateAttributesView()
            };
            SetTags(tp1.Control);
            tabPages.Add(tp1);
            return tabPages;
        }

        private IBaseUC GetTemplateAttributesView()
        {
            var displayFields = AttributeController.GetDisplayFieldsAttributeDetailTabs();
            // Must be assigned before SetDelegatesTemplate_Attributes, which attaches its handlers
            // through this property rather than its parameter.
            TemplateAttributesUC = UserControlBuilder.BuildBaseGrid(GuiView.Attributes);
            // Copy, create, delete and Excel export buttons are hidden on this grid.
            TemplateAttributesUC.ShowCopyingButton = false;
            TemplateAttributesUC.ShowCreateNewButton = false;
            TemplateAttributesUC.ShowDeletingButton = false;
            TemplateAttributesUC.ShowExportExcelButton = false;
            SetDelegatesTemplate_Attributes(TemplateAttributesUC);
            // Configured with no rows; SetTemplateDetails supplies them later.
            TemplateAttributesUC.GridController.Configure(null, displayFields);
            return TemplateAttributesUC;
        }

        private void SetDelegatesTemplate_Attributes(IBaseGridUC softwareTemplateDetailsUC)
        {
            SetDelegates(softwareTemplateDetailsUC);
            AttributeController.SetAttributeViewDelegates(softwareTemplateDetailsUC);
            TemplateAttributesUC.BeforeShowingGridEditor += DoBeforeShowingGridEditor;
            TemplateAttributesUC.RowCellSetStyleEvent += DoRowSetStyleEvents;
        }

        /// <summary>
        /// Only the ValueAsObject column is styled: its cell gets ItemDisabledColor when the
        /// attribute's owner is a root template. Rows whose attribute or owner cannot be resolved
        /// keep their default look.
        /// </summary>
        private void DoRowSetStyleEvents(object sender, RowCellStyleEventArgs e)
        {
            if (!(sender is GridView gridView)) return;
            switch (e.Column.FieldName)
            {
                case "ValueAsObject":
                    var attribute = gridView.GetRow(e.RowHandle) as IAttributeBase;
                    if (attribute is null) return;
                    var file = (attribute.GetOwner()) as ITemplateSoftware;
                    if (file is null) return;
                    if (file.IsRoot) e.Appearance.BackColor = GuiSupport.Appearance.ItemDisabledColor;
                    return;
            }
        }

        /// <summary>
        /// Makes ValueAsObject and Description read-only for attributes owned by a root template,
        /// matching the grey shown by DoRowSetStyleEvents. The column is taken from the view's
        /// focused column, not from the event.
        /// </summary>
        private void DoBeforeShowingGridEditor(object sender, BeforeShowingGridEditorEventArgs e)
        {
            if (!(sender is GridView gridView)) return;
            var fieldName = gridView.FocusedColumn.FieldName;
            if (fieldName != "ValueAsObject" && fieldName != "Description") return;
            var attribute = gridView.GetRow(e.RowHandle) as IAttributeBase;
            if (attribute is null) return;
            var file = (attribute.GetOwner()) as ITemplateSoftware;
            if (file is null) return;
            if (file.IsRoot) e.ReadOnly = true;
        }

        protected void ReloadLocationTree() => ReloadLocationTreeEventHandler?.Invoke(this, EventArgs.Empty);

        void ISoftwareLocationDetailsController.ReloadProjectTypicals(string manufacturer) => ReloadProjectTypicals(manufacturer);

        protected void ReloadProjectTypicals(string manufacturer)
        {
            // Shows the manufacturer's typicals without an assigned location, in WithSort order.
            var projectTypicalsUnassignedLocation = GetAllTypicalsUnassignedLocation(manufacturer).WithSort();
            ProjectTypicalsUC.Reload(projectTypicalsUnassignedLocation);
        }

        /// <summary>
        /// Called by the divide with progress counts. For current 3 and total 10 it shows the
        /// counting text for 3 of 10; once current reaches 10 it switches to the closing text.
        /// </summary>
        protected void UpdateAutoDivideProgress(int current, int total)
        {
            if (current < total)
                DialogProgress.SetText("Action_Dividing_Typicals_Count".AsResourceString(current, total));
            else
                DialogProgress.SetText(WaitAction.Closing);
        }

        /// <summary>
        /// Paired with FinishProgress in the finally block of DivideProjectTypicals.
        /// </summary>
        protected void ShowProgress() => DialogProgress.ShowForm(WaitAction.Dividing);

        protected void FinishProgress() => DialogProgress.CloseForm();

        /// <summary>
        /// Reports the action "Divide" under AnalyticsCategory, with the number of selected
        /// typicals as the count.
        /// </summary>
        protected void SendAnalyticsEvent(int count) => AnalyticsManager.SendUsageEvent(AnalyticsCategory, "Divide", count);
    }
}
