/*
 * Drives the dashboard definition grid. It supplies all dashboards as the grid source, wires the
 * control's edit, export, import, styling, editor-gating and tooltip events, and handles each one.
 * Editing opens a modal designer form whose load, closing, data-source editing, save and
 * data-request events route back to this class, with layout settings read on load and written on
 * close before pending data is committed. Data queries go through DashboardService using the
 * OnlyActiveProjectData setting, which the data-source editor can change. Import stores a chosen
 * XML file as a new dashboard, and export writes a stored definition back to XML.
 */
using Castle.Core.Internal;
using DevExpress.DashboardCommon;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Components.GridControl;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.PresentationLayer.Controllers;
using Fentavex.TypicalManager.Utils.Exceptions;
using Fentavex.TypicalManager.Services;
using Dashboard = Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Dashboard;
using Fentavex.TypicalManager.Client.Business;
using BSTranslate = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal sealed class DashboardDefinitionController : DashboardControllerBase<DashboardDefinitionUC>, MenuControl.IFormPresenter
    {
        /// <summary>
        /// Cached tooltip builder; stays null until the first tooltip is requested.
        /// </summary>
        private ITooltipBuilder fToolTipBuilder;

        public DashboardDefinitionController()
        {
        }

        /// <summary>
        /// Resolves ITooltipBuilder from the service locator on first access and keeps it in
        /// fToolTipBuilder, so every later tooltip reuses that instance.
        /// </summary>
        private ITooltipBuilder ToolTipBuilder => fToolTipBuilder ?? (fToolTipBuilder = ServiceLocator.Resolve<ITooltipBuilder>());

        protected override DevExpress.Xpo.XPCollection<Dashboard> GetDataSource()
        {
            return DashboardService.GetAllDashboards();
        }

        protected override List<GridField> GetDisplayFields()
        {
            return DisplayFieldsBuilder.GetDashboardDefinitionDisplayFields();
        }

        /// <summary>
        /// The tooltip handler is attached to the grid control's ToolTipController, so it runs for
        /// any hovered point; CreateToolTip filters down to the one relevant column.
        /// </summary>
        protected override void SetDelegates(DashboardDefinitionUC control)
        {
            control.OnEdit += OnEdit;
            control.OnExport += OnExport;
            control.OnImportDashboard += OnImportDashboard;
            control.RowCellSetStyleEvent += RowSetStyleEvent;
            control.BeforeShowingGridEditor += DoBeforeShowingGridEditor;
            control.GridControl.ToolTipController.GetActiveObjectInfo += CreateToolTip;
        }

        /// <summary>
        /// Sets e.Info only when the mouse is over the IgnoreProjectView column of a GridView
        /// inside a FentavexGridControl; in every other case e.Info is left unset and no tooltip
        /// appears.
        /// </summary>
        private void CreateToolTip(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (!(e.SelectedControl is FentavexGridControl fentavexGridControl))
                return;
            if (!(fentavexGridControl.FocusedView is GridView gridView))
                return;

            GridHitInfo gridHitInfo = gridView.CalcHitInfo(e.ControlMousePosition);
            if (gridHitInfo.Column?.FieldName != "IgnoreProjectView") return;

            // The Object key joins the hit-test kind and the row handle, e.g. "RowCell" plus 3
            // gives "RowCell3", so each row's cell counts as a distinct tooltip object.
            e.Info = new ToolTipControlInfo
            {
                Object = gridHitInfo.HitTest + gridHitInfo.RowHandle.ToString(),
                ToolTipType = ToolTipType.SuperTip,
                SuperTip = ToolTipBuilder.Default()
                    .WithContent("Enabling access to the Dashboard regardless of the validity of the Project view."
                               , ""
                               , "In such cases, please be sure that the Dashboard will not include the following data:"
                               , ""
                               , "- Attributes or Attribute values"
                               , "- Typicals, Modules"
                               , "- I/O modules"
                               , "- Interfaces")
                    .Build()
            };
        }

        /// <summary>
        /// A null or empty selection does nothing; more than one selected dashboard raises a
        /// FunctionalException, so the designer only ever opens for exactly one dashboard.
        /// </summary>
        private void OnEdit(GridView sender, List<Dashboard> fentavexObjects)
        {
            if (fentavexObjects.IsNullOrEmpty())
            {
                return;
            }

            if (fentavexObjects.Count > 1)
            {
                throw new FunctionalException(BSTranslate._w("Error_CannotDesignMultipleDashboards"));
            }

            EditDashboard(fentavexObjects[0]);
        }

        private void EditDashboard(Dashboard dashboard)
        {
            // Fixed dashboards get a warning and never reach the designer.
            if (dashboard.IsFixed)
            {
                FormDialog.ShowWarningDialog(BSTranslate._w("Warning_CannotEditFixedDashboard"));
                return;
            }

            using (DashboardDesignerForm dashboardDesignerForm = new DashboardDesignerForm(dashboard))
            {
                // All designer events are wired before ShowDialog, because they fire while the
                // modal dialog is running.
                dashboardDesignerForm.Load += Load;
                dashboardDesignerForm.Activated += Form_Activated;
                dashboardDesignerForm.FormClosing += FormClosing;

                dashboardDesignerForm.OnEditDataSources += OnEditDataSources;
                dashboardDesignerForm.OnSaveDashBoard += OnSaveDashBoard;
                dashboardDesignerForm.OnGetDataSource += OnGetDataSource;

                ActiveDashboard = dashboard;

                // When the dashboard has no stored choice, the user decides. Yes stores true and
                // No stores false. Cancel leaves the value null and returns before the designer is
                // shown, and the using block still disposes the form.
                if (!dashboard.OnlyActiveProjectData.HasValue)
                {
                    DialogResult dialogResult = FormDialog.ShowQuestionDialog(BSTranslate._w("Question_LoadOnlyFormActiveProject"));
                    if (dialogResult == DialogResult.Cancel)
                    {
                        return;
                    }

                    bool onlyActiveProjectData = dialogResult == DialogResult.Yes;
                    dashboard.OnlyActiveProjectData = onlyActiveProjectData;
                }

                DialogProgress.ShowForm(WaitAction.PrepareQuery);

                // The dashboard is loaded and the layout restored before ShowDialog. ShowDialog
                // blocks until the designer closes, and the Load handler below runs during it.
                dashboardDesignerForm.LoadDashboard();
                dashboardDesignerForm.RestoreLayoutSettings();

                dashboardDesignerForm.ShowDialog();
            }
        }

        private void OnSaveDashBoard(object sender, SaveDashboardEventArgs e)
        {
            // A save event without a dashboard is ignored; otherwise the dashboard and its layout
            // are passed to RenameDashboard.
            if (e.Dashboard == null) return;

            DashboardService.RenameDashboard(e.Dashboard, e.DashboardLayout);
        }

        private void OnEditDataSources(object sender, EditDashboardDataSourceEventArgs e)
        {
            if (e.DashboardDesignerForm == null)
            {
                return;
            }

            DevExpress.DashboardCommon.Dashboard dashboard = e.DashboardDesignerForm.DashBoard;
            Dictionary<ConfigurationScope, DataSourceReference> allDataSources = DashboardService.GetConfigurationScopeMap();

            // The editor is seeded with the names of the dashboard's current data sources, the
            // full scope-to-source map and the current OnlyActiveProjectData value; anything but
            // OK leaves the dashboard untouched.
            using (DashboardDataSourceEditor dashboardDataSourceEditor = new DashboardDataSourceEditor(
                       dashboard.DataSources.Select(x => x.Name).ToList(),
                       allDataSources,
                       OnlyActiveProjectData))
            {
                if (dashboardDataSourceEditor.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                DialogProgress.ShowForm(WaitAction.PrepareQuery);

                // When the user toggles the project-data flag, every source must be requeried
                // under the new setting, so the whole designer is reloaded and the editor's
                // selection is not applied here. Otherwise only the selection changes are applied.
                if (OnlyActiveProjectData != dashboardDataSourceEditor.OnlyActiveProjectData)
                {
                    OnlyActiveProjectData = dashboardDataSourceEditor.OnlyActiveProjectData;
                    e.DashboardDesignerForm.ReloadDashboard();
                }
                else
                {
                    UpdateDataSourceInDashboard(dashboard, dashboardDataSourceEditor.GetSelectedDataSources(), allDataSources);
                }

                // The progress dialog is closed only on the OK path, after either branch finishes.
                DialogProgress.CloseForm();
            }
        }

        /// <summary>
        /// Works in two passes. First it removes each data source whose Name matches none of the
        /// selected scopes' DataSourceName. Then it adds the selected scopes that are missing.
        /// Example: sources A and B present with a selection mapping to B and C leaves B, removes A
        /// and adds C. A selected scope absent from allDataSources throws KeyNotFoundException from
        /// the dictionary lookup.
        /// </summary>
        private void UpdateDataSourceInDashboard(DevExpress.DashboardCommon.Dashboard dashBoard, List<ConfigurationScope> dataSourceList, Dictionary<ConfigurationScope, DataSourceReference> allDataSources)
        {
            // ToList materialises the sources to remove before Remove is called, so the
            // DataSources collection is not changed while it is being enumerated.
            foreach (IDashboardDataSource dataSource in dashBoard.DataSources.Where(dataSource => dataSourceList.All(ds => dataSource.Name != allDataSources[ds].DataSourceName)).ToList())
            {
                dashBoard.DataSources.Remove(dataSource);
            }

            int count = 0;

            foreach (ConfigurationScope dataSource in dataSourceList)
            {
                count++;
                // The progress text shows the position and total, e.g. 2 of 3 for the second of
                // three selected scopes.
                DialogProgress.SetText(BSTranslate._w("Action_Loading_Dashboard_DataSources", count, dataSourceList.Count));

                // Only scopes not already present by name are added. The new source takes the
                // map's DataSourceName as its name and the scope's enum text as ComponentName, and
                // its data is fetched at once through GetDashboardDataSource.
                if (!dashBoard.DataSources.ContainsName(dataSource.ToString()))
                {
                    string dataSourceName = allDataSources[dataSource].DataSourceName;

                    DashboardObjectDataSource dashboardObjectDataSource = new DashboardObjectDataSource(dataSourceName, GetDashboardDataSource(dataSourceName))
                    {
                        ComponentName = dataSource.ToString()
                    };

                    dashBoard.DataSources.Add(dashboardObjectDataSource);
                }
            }
        }

        /// <summary>
        /// Shared by data-source adding and the designer's data requests, so both use the same
        /// OnlyActiveProjectData setting.
        /// </summary>
        private object GetDashboardDataSource(string dataSourceName)
        {
            return DashboardService.GetDashboardDataSource(dataSourceName, OnlyActiveProjectData);
        }

        private void Load(object sender, EventArgs e)
        {
            // Reads the saved layout keyed by the form type name and the form's Name, which is the
            // same key FormClosing writes. This runs when the dialog first shows, after the
            // parameterless RestoreLayoutSettings call in EditDashboard.
            if (sender is DashboardDesignerForm dashboardDesignerForm)
                dashboardDesignerForm.RestoreLayoutSettings(BusinessServices.UserSetting.GetLayoutString(nameof(DashboardDesignerForm), dashboardDesignerForm.Name));
        }

        private void FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!(sender is DashboardDesignerForm dashboardDesignerForm))
            {
                return;
            }

            // The layout is saved before CommitAll, and CommitAll persists all pending data
            // changes made while the designer was open.
            var layoutSettings = dashboardDesignerForm.GetLayoutSettings();
            BusinessServices.UserSetting.SaveLayoutString(nameof(DashboardDesignerForm), dashboardDesignerForm.Name, layoutSettings);

            BusinessServices.Data.CommitAll();
        }

        private void OnGetDataSource(object sender, GetDashboardDataSourceEventArgs e)
        {
            // The designer asks for data by source name, and this reply uses the same lookup as
            // newly added sources.
            e.DataSource = GetDashboardDataSource(e.DataSourceName);
        }

        private void OnExport(GridView sender, List<Dashboard> fentavexObjects)
        {
            // Same single-selection rule as OnEdit: empty does nothing, and more than one throws.
            if (fentavexObjects.IsNullOrEmpty())
            {
                return;
            }

            if (fentavexObjects.Count > 1)
            {
                throw new FunctionalException(BSTranslate._w("Error_CannotExportMultipleDashboards"));
            }

            ExportDashboard(fentavexObjects[0]);
        }

        private void ExportDashboard(IDashboard dashboard)
        {
            // A dashboard without a stored definition cannot be exported; this check runs before
            // any dialog opens.
            if (dashboard.DashboardDefinition == null)
            {
                throw new FunctionalException(BSTranslate._w("Error_CanNotExportEmptyDashboard"));
            }

            string saveFilePath;

            using (SaveFileDialog saveDiag = new SaveFileDialog())
            {
                saveDiag.FileName = dashboard.Name;
                saveDiag.Filter = "XML File (*.xml)|*.xml";

                // Cancelling the save dialog returns before anything is converted or written.
                if (saveDiag.ShowDialog() != DialogResult.OK) return;

                saveFilePath = saveDiag.FileName;
            }

            // The stored XML string is encoded as UTF-8 and loaded into a DevExpress Dashboard,
            // which then writes the file itself, so the output is the library's serialisation
            // rather than the raw stored text.
            using (DevExpress.DashboardCommon.Dashboard dashboardDesigner = new DevExpress.DashboardCommon.Dashboard())
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    byte[] byteArray = Encoding.UTF8.GetBytes(dashboard.DashboardDefinition);
                    ms.Write(byteArray, 0, byteArray.Length);
                    // Write leaves the stream position at the end, so it is rewound before
                    // LoadFromXml reads it.
                    ms.Seek(0, SeekOrigin.Begin);
                    dashboardDesigner.LoadFromXml(ms);
                }

                dashboardDesigner.SaveToXml(saveFilePath);
            }
        }

        /// <summary>
        /// Import flow: pick a file, then confirm a name defaulting to the file name without
        /// extension (e.g. "Sales.xml" gives "Sales"). Either dialog's cancel aborts before the
        /// file is read or anything is stored.
        /// </summary>
        private void OnImportDashboard()
        {
            string openFilePath;

            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = "XML File (*.xml)|*.xml";

                if (openFileDialog.ShowDialog() != DialogResult.OK) return;

                openFilePath = openFileDialog.FileName;
            }

            string name = Path.GetFileNameWithoutExtension(openFilePath);
            string description;

            using (ChangeNameForm form = new ChangeNameForm(name, TmForms.ChangeNameDashboardForm))
            {
                // Name validation in the rename form is delegated to DashboardService through
                // DoOnValidate.
                form.OnValidateNameDescription += DoOnValidate;
                if (form.ShowDialog() == DialogResult.Cancel) return;

                name = form.ChangedName;
                description = form.Description;
            }

            //Load the xml
            string xmlContent;
            using (StreamReader sr = new StreamReader(openFilePath))
            {
                xmlContent = sr.ReadToEnd();
            }

            // The dashboard is added, everything is saved, and then the grid is refetched so the
            // new row appears.
            DashboardService.AddDashboard(name, description, xmlContent);
            DoSaveAll();
            ReloadDashboards();
        }

        private void ReloadDashboards()
        {
            // Does nothing when DashboardUC is null; otherwise the grid gets a freshly fetched
            // collection.
            DashboardUC?.GridController.Reload(GetDataSource());
        }

        private void DoOnValidate(object sender, ValidateNameDescriptionEventArgs e)
        {
            // Only the name is validated; the description is not passed to the service.
            e.Message = DashboardService.ValidateNameDescription(e.Name);
        }

        /// <summary>
        /// Creation is delegated to DashboardService with null as the first argument.
        /// </summary>
        public override void DoAddBase(Dashboard fentavexObject)
        {
            DashboardService.CreateDashboard(null, fentavexObject);
        }

        public override void DoCopy(Dashboard source, Dashboard destination)
        {
            // Both dashboards are reloaded from the unit of work before copying, so the copy works
            // on instances from that unit.
            Dashboard dashboard = BusinessServices.Data.ReloadFromUnitOfWork(source);
            Dashboard dashboard1 = BusinessServices.Data.ReloadFromUnitOfWork(destination);

            DashboardService.CopyDashboard(dashboard, dashboard1);
        }

        /// <summary>
        /// Grays out cells that cannot be edited. Enabled and IgnoreProjectView stay editable,
        /// UserName and DateModified never are, and other columns are editable unless the dashboard
        /// is fixed. Rows that are not Dashboard objects keep their default look.
        /// </summary>
        private void RowSetStyleEvent(object sender, RowCellStyleEventArgs e)
        {
            if (!(sender is GridView sender1))
            {
                return;
            }

            bool isEditable = true;
            if (sender1.GetRow(e.RowHandle) is Dashboard dashboard)
            {
                switch (e.Column.FieldName)
                {
                    case "Enabled":
                    case "IgnoreProjectView":
                        break;
                    case "UserName":
                    case "DateModified":
                        isEditable = false;
                        break;
                    default:
                        isEditable = !dashboard.IsFixed;
                        break;
                }
            }

            if (!isEditable)
            {
                e.Appearance.BackColor = Fentavex.TypicalManager.Common.UI.GuiSupport.Appearance.ItemDisabledColor;
            }
        }

        /// <summary>
        /// Applies the same per-column rules as RowSetStyleEvent, so the gray cells and read-only
        /// editors match; changing one switch means changing the other. Rows that are not
        /// dashboards leave e.ReadOnly as it was.
        /// </summary>
        private void DoBeforeShowingGridEditor(object sender, BeforeShowingGridEditorEventArgs e)
        {
            if (!(sender is GridView sender1))
            {
                return;
            }
            if (!(sender1.GetRow(e.RowHandle) is Dashboard dashboard))
            {
                return;
            }

            switch (e.Column.FieldName)
            {
                case "Enabled":
                case "IgnoreProjectView":
                    e.ReadOnly = false;
                    break;
                case "UserName":
                case "DateModified":
                    e.ReadOnly = true;
                    break;
                default:
                    e.ReadOnly = dashboard.IsFixed;
                    break;
            }
        }
    }
}
