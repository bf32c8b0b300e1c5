/*
 * Builds the reporting screens in one of two modes, chosen by SetConfiguration before BuildForm.
 * Project mode gives two tabs: enabled user report definitions, and a fixed list of Excel exports.
 * Library mode gives a grid of all report definitions, with edit, export, import and print actions
 * wired to handlers here. Any selection, double-click or print request ends in BuildReport.
 * BuildReport dispatches on ReportId either to Excel workbook generation (save dialog, then the
 * Excel service) or to a ReportDesignerForm kept in fPrintPreview. The progress dialog is opened
 * and closed around the long steps, and in the designer case it is closed by the form's Activated
 * handler.
 */
using Castle.Core.Internal;
using DevExpress.Xpo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting.SvgImages;
using DevExpress.XtraSplashScreen;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Helpers;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.DevExpressComponent.Support;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Utils.Exceptions;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using IExcelService = Fentavex.TypicalManager.Services.IExcelReportService;
using IRichEditXMLService = Fentavex.TypicalManager.Services.IReportUpgrader;
using LabelLanguage = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// Runs as a MultipleFormNonSDI controller and resolves its services once, in the constructor.
    /// Every later call uses those same instances.
    /// </summary>
    internal class ReportController : BaseController, MenuControl.IFormPresenter
    {
        /// <summary>
        /// Handles reading, validating, creating, copying and relating report definitions for every
        /// handler in this controller.
        /// </summary>
        private readonly IReportService                          fTmReportService;
        private readonly IAttributeMonitorPresenter              fAttributeMonitorPresenter;
        private readonly IUserControlBuilder                     fUserControlBuilder;
        /// <summary>
        /// Holds the latest user-report preview form. It is disposed before a new one replaces it
        /// and again in Dispose, so at most one is held at a time.
        /// </summary>
        private          ReportDesignerForm fPrintPreview;
        /// <summary>
        /// Assigned only in project mode.
        /// </summary>
        private          TabViewUC          fReportsProjUC;
        /// <summary>
        /// Assigned only in library mode and null in project mode. ReloadReportData relies on this:
        /// it does nothing in project mode.
        /// </summary>
        private          IReportDefinitionsUC fReportDefinitionUC;

        /// <summary>
        /// Defaults to false, so BuildForm without a prior SetConfiguration call builds the library
        /// form.
        /// </summary>
        private bool fIsProjectLevel;

        /// <summary>
        /// These are only the names offered in the save dialog. The user may change both the name
        /// and the extension.
        /// </summary>
        private const string OutputFileNameTagDetail      = "Tag_details.xlsm";
        private const string OutputFileNameArticleOverview = "Article_overview.xlsm";
        private const string OutputFileNameArticleDetails  = "Article_details.xlsm";

        public ReportController()
            :base(GuiView.MultipleFormNonSDI)
        {
            fTmReportService       = ServiceLocator.GetInstance<IReportService>();
            fAttributeMonitorPresenter   = ServiceLocator.GetInstance<IAttributeMonitorPresenter>();
            fUserControlBuilder          = ServiceLocator.GetInstance<IUserControlBuilder>();
        }

        /// <summary>
        /// Must be called before BuildForm, and therefore before ReloadData, for the chosen mode to
        /// take effect.
        /// </summary>
        public void SetConfiguration(bool isProjectLevel)
        {
            this.fIsProjectLevel = isProjectLevel;
        }

        /// <summary>
        /// Creates a new control tree on every call, because ReloadData also calls this method.
        /// </summary>
        public void BuildForm()
        {
            if (fIsProjectLevel)
                BuildProjectForm();
            else
                BuildLibraryReportForm();
        }

        private void BuildProjectForm()
        {
            // The list order gives the tab order: report definitions first, then Excel exports.
            var listOfTabPages           = new List<TabViewUC.TabPage>() { GetTabPageProjectReports(), GetTabPageProjectExcelReports() };
            this.fReportsProjUC          = new TabViewUC(listOfTabPages);
            // Tags are set before the control is handed to DoViewChanged.
            SetTags(fReportsProjUC);
            DoViewChanged(fReportsProjUC);
        }

        private void BuildLibraryReportForm()
        {
            fReportDefinitionUC         = this.GetReportDefinitionsUC();
            SetTags(fReportDefinitionUC);
            DoViewChanged(fReportDefinitionUC);
        }

        /// <summary>
        /// Wraps a library report as a UserReport with export disabled, so BuildReport routes it to
        /// ShowUserReport.
        /// </summary>
        private void ReportDefinitionUCOnOnPrintReport(IReport report)
        {
            var reportInfo = new ReportHelper.ReportInfo(ReportHelper.ReportId.UserReport, report.Name, report.Description, report.ReportDefinition, isExportEnabled: false);
            BuildReport(reportInfo);
        }

        private List<ReportHelper.ReportInfo> GetProjectReportCollection()
        {
            var result = new List<ReportHelper.ReportInfo>();
            // Passing true gives only enabled definitions. AddRange runs the projection inside the
            // using block, so the list is complete before the collection is disposed.
            using (var collection = GetReportDefinitions(true))
            {
                result.AddRange(collection.Select(report => new ReportHelper.ReportInfo(ReportHelper.ReportId.UserReport, report.Name, report.Description, report.ReportDefinition, isExportEnabled: false)));
            }

            return result;
        }

        private static List<ReportHelper.ReportInfo> GetExcelReportCollection()
        {
            // Each entry has an empty layout because the Excel service generates the content. Each
            // ReportId here must also have a case in BuildReport and in CreateExcelWorkBook, or
            // selecting it does nothing.
            return new List<ReportHelper.ReportInfo>()
                   {
                       new ReportHelper.ReportInfo(ReportHelper.ReportId.ReportExcel_FunctionDetails, LabelLanguage.GetTranslation("ReportExcel_ProjectProductDetails_Name"), LabelLanguage.GetTranslation("ReportExcel_ProjectProductDetails_Description"), string.Empty),
                       new ReportHelper.ReportInfo(ReportHelper.ReportId.ReportExcel_ArticleOverview, LabelLanguage.GetTranslation("Report_ArticleOverview_Name"), LabelLanguage.GetTranslation("Report_ArticleOverview_Description"), string.Empty),
                       new ReportHelper.ReportInfo(ReportHelper.ReportId.ReportExcel_ArticleDetails, LabelLanguage.GetTranslation("ReportExcel_ArticleDetails_Name"), LabelLanguage.GetTranslation("ReportExcel_ArticleDetails_Description"), string.Empty)
                   };
        }

        private static List<GridField> GetReportFields()
        {
            var nameCaption        = LabelLanguage.GetTranslation("Gridheader_Name");
            var descriptionCaption = LabelLanguage.GetTranslation("Gridheader_Description");

            // Both project tabs use these columns. The IsSystemReport column is listed first, with
            // an ascending sort order.
            return new List<GridField>()
                   {
                       new GridField(typeof(bool), "IsSystemReport", "System report", true, DevExpress.Data.ColumnSortOrder.Ascending, false),
                       new GridField(typeof(string), "Name", nameCaption, true, DevExpress.Data.ColumnSortOrder.Ascending),
                       new GridField(typeof(string), "Description", descriptionCaption, true)
                   };
        }

        private void DoubleClickRecord(object sender, DoubleClickRecordEventArgs e)
        {
            // Ignores events not raised by a GridView and items that are not ReportInfo, so a
            // double-click on any other kind of row does nothing.
            if (sender is GridView)
            {
                ReportHelper.ReportInfo reportInfo = e.Item as ReportHelper.ReportInfo;
                if (reportInfo != null)
                {
                    BuildReport(reportInfo);
                }
            }
        }

        private void BuildReport(ReportHelper.ReportInfo reportInfo)
        {
            // A ReportId with no case here is silently ignored.
            switch (reportInfo.ReportId)
            {
                case ReportHelper.ReportId.ReportExcel_FunctionDetails:
                case ReportHelper.ReportId.ReportExcel_ArticleOverview:
                case ReportHelper.ReportId.ReportExcel_ArticleDetails:
                    CreateExcelWorkBook(reportInfo.ReportId);
                    break;
                case ReportHelper.ReportId.UserReport:
                    ShowUserReport(reportInfo) ;
                    break;
            }
        }

        private void ShowUserReport(ReportHelper.ReportInfo reportInfo)
        {
            // The finally block closes the progress dialog and shows the attribute monitor form
            // even if the designer constructor throws. The exception still propagates afterwards.
            try
            {
                ShowProgress();
                // Disposing first keeps a single preview form alive when reports are opened one
                // after another.
                this.fPrintPreview?.Dispose();
                this.fPrintPreview = new ReportDesignerForm(reportInfo.Name, reportInfo.ReportLayout);
            }
            finally
            {
                FinishProgress();
                fAttributeMonitorPresenter.ShowForm();
            }
        }

        private void CreateExcelWorkBook(ReportHelper.ReportId reportId)
        {
            // fileName receives the path returned by the service, and selectedFileName the path
            // the user picked. Together they separate three outcomes: generated, picked but
            // nothing generated, and cancelled.
            string fileName = string.Empty;
            string selectedFileName = string.Empty;
            try
            {
                var excelService = ServiceLocator.GetInstance<IExcelService>();

                // The wait cursor and progress dialog are reset in the finally block whether the
                // service succeeds, returns nothing or throws.
                Cursor.Current = Cursors.WaitCursor;
                var filter = "All types (*.xlsx;*.xlsm)|*.xlsx;*.xlsm|Excel (*.xlsx)|*.xlsx;|Excel with macro's (*.xlsm)|*.xlsm";

                switch (reportId)
                {
                    case ReportHelper.ReportId.ReportExcel_FunctionDetails:
                        // An empty return means the dialog was cancelled. In that case no progress
                        // is shown and the service is not called.
                        selectedFileName = RequestFileNameByDialog(filter, OutputFileNameTagDetail);
                        if (!string.IsNullOrEmpty(selectedFileName))
                        {
                            // Progress is shown only after the save dialog closes, so it never
                            // covers the dialog.
                            ShowProgress();
                            fileName = excelService.GetExcelProjectStructureDetailReport(selectedFileName);
                        }

                        break;
                    case ReportHelper.ReportId.ReportExcel_ArticleOverview:
                        selectedFileName = RequestFileNameByDialog(filter, OutputFileNameArticleOverview);
                        if (!string.IsNullOrEmpty(selectedFileName))
                        {
                            ShowProgress();
                            fileName = excelService.GetExcelArticleOverviewReport(selectedFileName);
                        }

                        break;
                    case ReportHelper.ReportId.ReportExcel_ArticleDetails:
                        selectedFileName = RequestFileNameByDialog(filter, OutputFileNameArticleDetails);
                        if (!string.IsNullOrEmpty(selectedFileName))
                        {
                            ShowProgress();
                            fileName = excelService.GetExcelArticleDetailsReport(selectedFileName);
                        }

                        break;
                }
            }
            finally
            {
                // Runs even when the user cancelled and ShowProgress was never called.
                FinishProgress();
                Cursor.Current = Cursors.Default;
            }
            

            // A non-empty path means a file was generated. Any answer other than Yes, including
            // Cancel, returns without opening it.
            if (!string.IsNullOrEmpty(fileName))
            {
                if (FormDialog.ShowQuestionYesNoCancelDialog(LabelLanguage.GetTranslation("Excel_OpenGeneratedFileQuestion")) == DialogResult.Yes)
                {
                    Process.Start(fileName);
                }

                return;
            }

            // Reached only when the user chose a file but the service returned an empty path. A
            // cancelled dialog leaves both strings empty and shows nothing.
            if (!string.IsNullOrEmpty(selectedFileName))
            {
                MessageBox.Show("No file generated !");
            }
        }

        /// <summary>
        /// Returns an empty string when the dialog is not confirmed with OK, and callers treat that
        /// as "skip".
        /// </summary>
        private string RequestFileNameByDialog(string filter, string defaultFileName)
        {
            using (var saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.FileName  = defaultFileName;
                saveFileDialog.Filter    = filter;
                // Appends the selected filter's extension when the typed name has none. For
                // example, "Tags" becomes "Tags.xlsx" under the Excel filter.
                saveFileDialog.AddExtension = true;
                saveFileDialog.Title = LabelLanguage.GetTranslation("ReportExcel_PrintTitle");

                return saveFileDialog.ShowDialog() == DialogResult.OK ? saveFileDialog.FileName : string.Empty;
            }
        }

        private IReportDefinitionsUC GetReportDefinitionsUC()
        {
            // The library grid is loaded with GetReportDefinitions(false), so disabled definitions
            // are listed too and can be switched back on through the Enabled column.
            IReportDefinitionsUC result = fUserControlBuilder.BuildReportDefinitionsUC();
            SetTags(result, Position.CenterFill);
            SetDelegates(result);

            result.GridController.Configure(data: GetReportDefinitions(false), displayFields: GetReportDisplayFields());

            return result;
        }

        private TabViewUC.TabPage GetTabPageProjectReports()
        {
            var result = new TabViewUC.TabPage()
                         {
                             Name = LabelLanguage.GetTranslation("Caption_ReportDefinitions"), 
                             Tag = ReportTabPages.Definitions
                         };

            var projectReportsUC = GetProjectReportUC();
            // Both the select event and a double-click end in BuildReport. For definition rows
            // that means ShowUserReport.
            projectReportsUC.OnReportSelect += BuildReport;
            projectReportsUC.DoubleClickRecord += DoubleClickRecord;

            result.Control = projectReportsUC;

            return result;
        }

        /// <summary>
        /// Used as the tab page Tag to tell the two project tabs apart.
        /// </summary>
        private enum ReportTabPages
        {
            Definitions,
            ExcelExports,
        }

        /// <summary>
        /// Matches GetProjectExcelReportUC except for the data source: this one uses enabled
        /// definitions, the other uses the fixed Excel list.
        /// </summary>
        private ReportsUC GetProjectReportUC()
        {
            var reportCollection = this.GetProjectReportCollection();
            var fields           = GetReportFields();

            var result           = new ReportsUC(GuiView.MultipleFormNonSDI);
            SetTags(result);
            SetDelegates(result);
            result.GridController.Configure(data: reportCollection, displayFields: fields);

            return result;
        }

        private TabViewUC.TabPage GetTabPageProjectExcelReports()
        {
            var result = new TabViewUC.TabPage()
                         {
                             Name = LabelLanguage.GetTranslation("Caption_ReportExcelReports"),
                             Tag = ReportTabPages.ExcelExports
                         };

            var excelReportUC = GetProjectExcelReportUC();
            // The select event goes to BuildReport, which sends these three ReportIds to
            // CreateExcelWorkBook.
            excelReportUC.OnReportSelect += BuildReport;

            result.Control    = excelReportUC;
            excelReportUC.DoubleClickRecord += DoubleClickRecord;

            return result;
        }

        private ReportsUC GetProjectExcelReportUC()
        {
            var reportCollection = GetExcelReportCollection();
            var fields = GetReportFields();

            var result = new ReportsUC(GuiView.MultipleFormNonSDI);
            SetTags(result);
            SetDelegates(result);
            result.GridController.Configure(data: reportCollection, displayFields: fields);

            return result;
        }

        /// <summary>
        /// Called with true for the project tab and false for the library grid and its reloads.
        /// </summary>
        private XPCollection<Report> GetReportDefinitions(bool onlyEnabled)
        {
            return fTmReportService.GetReportDefinitions(onlyEnabled);
        }

        /// <summary>
        /// Whether a cell can actually be edited is decided per row by DoBeforeShowingGridEditor
        /// and shown by ReportDefinitionUC_RowSetStyleEvent.
        /// </summary>
        private List<GridField> GetReportDisplayFields()
        {
            return new List<GridField>()
                   {
                       new GridField(typeof(string), "Name", LabelLanguage.GetTranslation("Gridheader_Name"), editable: false, sortOrder: DevExpress.Data.ColumnSortOrder.Ascending, readOnly: true),
                       new GridField(typeof(string), "Description", LabelLanguage.GetTranslation("Gridheader_Description"), editable: false),
                       new GridField(typeof(string), "UserName", LabelLanguage.GetTranslation("Gridheader_UserUserName"), true),
                       new GridField(typeof(DateTime), "DateModified", LabelLanguage.GetTranslation("Gridheader_DateModified"), true, DevExpress.Data.ColumnSortOrder.None, GridFieldDisplayFieldType.DateTime),
                       new GridField(typeof(bool), "Enabled", LabelLanguage.GetTranslation("Gridheader_Enable"), editable: false)
                   };
        }

        private void SetDelegates(IReportDefinitionsUC control)
        {
            // The cast selects the base-grid overload, so this line wires the common grid
            // delegates instead of recursing into this method.
            SetDelegates((IBaseGridUC)control);

            control.OnEdit += ReportOnEdit;
            control.OnExport += ReportOnExport;
            control.OnImportReport += ReportOnImportReport;
            control.RowCellSetStyleEvent += ReportDefinitionUC_RowSetStyleEvent;
            control.BeforeShowingGridEditor += DoBeforeShowingGridEditor;
            control.OnPrintReport += ReportDefinitionUCOnOnPrintReport;
        }

        /// <summary>
        /// Asks the user for a .repx file and a name and description. It then loads the file into a
        /// TypicalManagerReport and stores the layout as re-saved by that object. Finally it saves
        /// everything and refreshes the grid. Cancelling either dialog stops the import before
        /// anything is read or stored.
        /// </summary>
        private void ReportOnImportReport()
        {
            string               name;
            string               fileName;
            string description = string.Empty;
            using (var openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = "Reports | *.repx";

                if (openFileDialog.ShowDialog() != DialogResult.OK || openFileDialog.SafeFileName == null)
                {
                    return;
                }

                // Uses the file name without its extension as the suggested name, so "Pump.repx"
                // becomes "Pump".
                name     = openFileDialog.SafeFileName.Substring(0, openFileDialog.SafeFileName.LastIndexOf('.'));
                fileName = openFileDialog.FileName;
            }
            
            using (var form = new ChangeNameForm(name, TmForms.ChangeNameReportsForm))
            {
                // The form shows the message that DoOnValidate gets from the report service for
                // the typed name and description.
                form.OnValidateNameDescription += DoOnValidate;

                // Only Cancel aborts; any other dialog result continues with the changed name and
                // description.
                if (form.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }

                name      = form.ChangedName;
                description = form.Description;
            }

            var reportText = File.ReadAllText(fileName);
            using (var typicalManagerReport = fTmReportService.Create<TypicalManagerReport>(reportText))
            using (var memoryStream = new MemoryStream())
            {
                // Saving through the report object normalises the layout text. The stream is
                // rewound so the reader starts at the beginning of what was just written.
                typicalManagerReport.SaveLayout(memoryStream);
                memoryStream.Position = 0;
                using (var streamReader = new StreamReader(memoryStream))
                {
                    var textReport = streamReader.ReadToEnd();
                    fTmReportService.CreateReport(name, description, textReport, BusinessServices.CompanyStandard.Company);
                }
            }

            // The data is saved before the reload so the refreshed grid includes the new report.
            this.DoSaveAll();
            this.ReloadReportData();
        }

        private void ReloadReportData()
        {
            fReportDefinitionUC?.GridController.Reload(data: GetReportDefinitions(false));
        }

        private void DoOnValidate(object sender, ValidateNameDescriptionEventArgs e)
        {
            // Validation is scoped to the company standard, the same company the new report is
            // created under.
            e.Message = fTmReportService.Validate(e.Name, e.Description, BusinessServices.CompanyStandard.Company);
        }

        private void ReportOnExport(GridView sender, List<Report> fentavexObjects)
        {
            // Export and edit act on a single report. An empty selection does nothing, and more
            // than one selection raises a FunctionalException in GetOnlyOneReport.
            Report report = GetOnlyOneReport(fentavexObjects);
            if (report != null)
            {
                ExportReport(report);
            }
        }

        private void ReportOnEdit(GridView sender, List<Report> fentavexObjects)
        {
            Report report = GetOnlyOneReport(fentavexObjects);
            if (report != null)
            {
                EditReport(report);
            }
        }

        private Report GetOnlyOneReport(List<Report> fentavexObjects)
        {
            // Null or empty returns null, and callers treat that as a no-op. Any count other than
            // one throws. Exactly one returns that report.
            if (fentavexObjects.IsNullOrEmpty())
            {
                return null;
            }

            if (fentavexObjects.Count != 1)
            {
                throw new FunctionalException(LabelLanguage.GetTranslation("Error_CannotDesignMultipleReports"));
            }

            return fentavexObjects[0];
        }

        public override void DoAddBase(IFentavexBase fentavexObject)
        {
            // Links a newly added report to the company standard. The as cast passes null for an
            // object that is not a Report.
            fTmReportService.SetRelation(fentavexObject as Report, BusinessServices.CompanyStandard.Company);
        }

        public override void DoCopy(IFentavexBase source, IFentavexBase destination)
        {
            // Both objects are checked as Reports before the service copies source into
            // destination.
            var sourceReport      = source.CheckCast<Report>();
            var destinationReport = destination.CheckCast<Report>();

            fTmReportService.CopyTo(sourceReport, destinationReport);
        }

        protected internal override void ReloadData()
        {
            // Rebuilds the whole form for the current mode instead of only reloading grid data.
            this.BuildForm();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.fPrintPreview?.Dispose();
            }
            
            base.Dispose(disposing);
        }

        private void EditReport(Report report)
        {
            // A fixed report is refused with a warning before any progress dialog is opened.
            if (report.IsFixed)
            {
                FormDialog.ShowWarningDialog(LabelLanguage.GetTranslation("Warning_CannotEditFixedReport"));
                return;
            }

            // This progress dialog is closed by ReportDesignerForm_Activated once the designer
            // appears. No finally block closes it here.
            ShowProgress();
            using (var designer = new ReportDesignerForm(report))
            {
                designer.OnSaveReport += OnSaveReport;
                designer.Activated += ReportDesignerForm_Activated;
                designer.FormClosing += ReportDesignerForm_FormClosing;
                // Parameters are validated before the modal dialog is shown. The using block
                // disposes the designer, and its handlers with it, after it closes.
                designer.ValidateParameters();
                designer.ShowDialog();
            }
        }

        private void ReportDesignerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            ReportDesignerForm designerForm = sender as ReportDesignerForm;
            // Returns when the sender is not a designer form or an earlier handler has already
            // cancelled the close.
            if (designerForm == null || e.Cancel)
            {
                return;
            }

            // The form is hidden before the commit, so it disappears while the pending data is
            // committed.
            designerForm.Visible = false;

            BusinessServices.Data.CommitAll();
        }

        private void ReportDesignerForm_Activated(object sender, EventArgs e)
        {
            DialogProgress.CloseForm();
        }

        /// <summary>
        /// Exports a report as a .repx file. An empty definition is exported as the service's
        /// default report. Attribute definitions are replaced before the layout is written to the
        /// chosen path. Cancelling the dialog exports nothing.
        /// </summary>
        private void ExportReport(Report report)
        {
            string fileName;
            using (var saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.FileName = report.Name;
                saveFileDialog.Filter = "Report Files|*.repx";

                if (saveFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                fileName = saveFileDialog.FileName;
            }

            TypicalManagerReport typicalManagerReport;
            if (string.IsNullOrEmpty(report.ReportDefinition))
            {
                typicalManagerReport = fTmReportService.CreateDefault<TypicalManagerReport>();
            }
            else
            {
                typicalManagerReport = new TypicalManagerReportHelper().CreateTypicalManagerReport(report.ReportDefinition);
            }
            
            ServiceLocator.GetInstance<IRichEditXMLService>().ReplaceInAttributeDefinitions(typicalManagerReport, TypicalManagerReportHelper.AttributeDefinitions);
            typicalManagerReport.SaveLayout(fileName);
        }

        private void OnSaveReport(object sender, SaveReportEventArgs e)
        {
            // Copies the designer's layout onto the report and then saves everything. The
            // FormClosing handler commits again when the designer closes.
            fTmReportService.SetFieldsOfUserCreatedReport(e.Report, e.ReportDefinition);
            DoSaveAll();
        }

        private void ShowProgress()
        {
            DialogProgress.ShowForm(Fentavex.TypicalManager.Interface.Enum.WaitAction.Reporting);
        }

        private void FinishProgress()
        {
            DialogProgress.CloseForm();
        }

        /// <summary>
        /// Decides editability per cell. Enabled is always editable, UserName and DateModified
        /// never are, and every other column is editable only when the report is not fixed. Rows
        /// that are not Report objects are left unchanged.
        /// </summary>
        private void DoBeforeShowingGridEditor(object sender, BeforeShowingGridEditorEventArgs e)
        {
            GridView gridView = sender as GridView;
            if (gridView == null)
            {
                return;
            }

            Report report = gridView.GetRow(e.RowHandle) as Report;
            if (report == null)
            {
                return;
            }

            switch (e.Column.FieldName)
            {
                    case "Enabled":
                        e.ReadOnly = false; 
                        return;
                    case "UserName":
                    case "DateModified":
                    e.ReadOnly = true;
                    return;

                default:
                    e.ReadOnly = report.IsFixed;
                    return;
            }
        }

        /// <summary>
        /// Applies the same rules as DoBeforeShowingGridEditor, here as shading. A cell that cannot
        /// be edited gets the disabled background. Rows that are not Report objects keep canEdit as
        /// true and are not shaded.
        /// </summary>
        private void ReportDefinitionUC_RowSetStyleEvent(object sender, RowCellStyleEventArgs e)
        {
            GridView gridView = sender as GridView;
            if (gridView == null)
            {
                return;
            }

            bool canEdit = true;
            var report = gridView.GetRow(e.RowHandle) as Report;
            if (report != null)
            {
                switch (e.Column.FieldName)
                {
                    case "Enabled":
                        break;

                    case "UserName":
                    case "DateModified":
                        canEdit = false;
                        break;

                    default:
                        canEdit = !report.IsFixed;
                        break;
                }
            }

            if (!canEdit)
            {
                e.Appearance.BackColor = Fentavex.TypicalManager.Common.UI.GuiSupport.Appearance.ItemDisabledColor;
            }
        }
    }
}
