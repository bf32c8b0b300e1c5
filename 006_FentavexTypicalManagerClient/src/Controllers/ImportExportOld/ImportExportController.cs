/*
 * Runs an Excel import/export dialog over a grid of data supplied by a derived class.
 * ShowImportExportForm loads the data under a progress dialog, opens ImportExportOldForm modally
 * and wires the form's export, import, cancel and grid events back to this controller; the grid
 * events are passed on through this class's own events. Export writes the form's grid to an .xlsx
 * or .xlsm file picked in a save dialog. Import reads a workbook through ExcelImporter, lets the
 * user pick worksheets when there are several, checks mandatory keys and hands the table to
 * DoImport; unless IsCanceled was set along the way, it raises OnAfterImport and closes the form.
 * ImportForm is set only while ShowImportExportForm runs, so the handlers that use it only work
 * while the dialog is open.
 */
namespace Fentavex.TypicalManager.Client.Controllers.ImportExportOld
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Data;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using Fentavex.TypicalManager.BusinessLayer.ImportExport;
    using Fentavex.TypicalManager.Client.Business;
    using Fentavex.TypicalManager.Client.Forms;
    using Fentavex.TypicalManager.Client.Interfaces;
    using Fentavex.TypicalManager.Client.UserControls;
    using Fentavex.TypicalManager.Client.UserControls.Base;
    using Fentavex.TypicalManager.Client.Utils;
    using Fentavex.TypicalManager.Common.UI;
    using Fentavex.TypicalManager.Common.UI.Enums;
    using Fentavex.TypicalManager.Common.UI.Events;
    using Fentavex.TypicalManager.Interface;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Dto;
    using Fentavex.TypicalManager.Interface.Enum;
    using Fentavex.TypicalManager.Interface.ImportExport;
    using Fentavex.TypicalManager.Interface.PresentationLayer;
    using Fentavex.TypicalManager.Interface.Utils.Dto;
    using Fentavex.TypicalManager.Utils;
    using Fentavex.TypicalManager.Utils.Exceptions;
    using Fentavex.TypicalManager.Utils.Extensions;
    using LabelTranslation = Fentavex.TypicalManager.Client.Properties.Resources;

    /// <summary>
    /// Derived classes supply the grid fields, the data to show, key validation, the import itself
    /// and the checks that can stop an export or import before any file dialog opens.
    /// </summary>
    public abstract class ImportExportController : ClientControllerContext, IImportExportController
    {
        /// <summary>
        /// Takes no arguments; it is raised after an import that was not canceled, just before the
        /// form closes.
        /// </summary>
        public delegate void AfterSaveImportEventHandler();

        /// <summary>
        /// When this is non-null and non-empty, it is applied after the grid restores its saved
        /// layout, so it takes priority over any stored sorting.
        /// </summary>
        private Dictionary<string, ColumnSortOrder> fColumnSortDictionary;
        /// <summary>
        /// Passed to the merge dialog in ShowExcelToApplicationDialog to decide whether its OK
        /// button is enabled; it is true unless a derived class changes it.
        /// </summary>
        private bool enableOkButton = true;
        private bool isProcessing = true;
        private string eventLabel;

        /// <summary>
        /// Subscribes to the import service's progress updates, so the titles of running actions
        /// appear in the progress dialog. Template export is off and import is allowed until
        /// changed.
        /// </summary>
        protected ImportExportController(TmForms tmForm, bool saveRestoreUserSettings = true)
        {
            this.ImportService = ServiceLocator.Get<IImportService>();
            this.ImportService.OnProgressUpdate.OnUpdate += OnProgressUpdate;
            this.SaveRestoreUserSettingsBaseUC = saveRestoreUserSettings;
            this.AllowExportToExcelTemplate = false;
            this.AllowImportExport = true;
            this.TmForm = tmForm;
        }

        public event AfterSaveImportEventHandler OnAfterImport;

        public event CustomColumnDataEventHandler OnGetCustomColumnData;

        public event GetDtoCellValueType OnGetDtoCellValueType;

        public event SortingEventHandler OnGetDefaultSorting;

        public event RowCellStyleEventHandler OnGetRowCellStyle;

        protected TmForms TmForm { get; }

        protected IImportService ImportService { get; }

        /// <summary>
        /// Set by CancelButtonClicked and ShowStatusOverviewBeforeImport while DoImport runs.
        /// HandleImport reads it afterwards to decide whether to save and log the import.
        /// </summary>
        protected bool IsCanceled { get; set; }

        /// <summary>
        /// Holds the table read by HandleImport before DoImport runs, so
        /// ShowStatusOverviewBeforeImport can pass it on to the merge dialog.
        /// </summary>
        protected DataTable DataTable { get; private set; }

        protected bool IsProcessing
        {
            get { return this.isProcessing; }
            set { this.isProcessing = value; }
        }

        protected bool EnableOkButton
        {
            get { return this.enableOkButton; }
            set { this.enableOkButton = value; }
        }

        protected bool SaveRestoreUserSettingsBaseUC { get; }

        protected string UserSettingsSuffixName { get; set; }

        /// <summary>
        /// False whenever no form is open, because ImportForm is null outside ShowImportExportForm.
        /// </summary>
        protected bool ImportEmptyValues => this.ImportForm != null && this.ImportForm.ImportEmptyValues;

        protected bool AllowExportToExcelTemplate { get; set; }

        protected bool IncludeObsoleteValues { get; set; }

        protected bool AllowImportExport { get; private set; }

        /// <summary>
        /// Defines the grid columns passed to the form and the columns built by
        /// CreateTableFromGridFields.
        /// </summary>
        protected abstract List<GridField> GridFields { get; }

        protected abstract bool AllowImportEmptyValues { get; }

        protected ImportExportOldForm ImportForm { get; private set; }

        protected string FormTitle { get; set; }

        protected bool CustomSortModePlaceNullValuesAtBottom { get; set; }

        /// <summary>
        /// Only affects the form if it is called before ShowImportExportForm, which reads the flag
        /// when it builds the form. HandleImport also checks it.
        /// </summary>
        public void DisableImport()
        {
            this.AllowImportExport = false;
        }

        protected abstract object GetDataObjectForExport();

        protected abstract ValidationResultDto ValidateMandatoryKeys(DataTable data);

        protected virtual string EventLabel
        {
            get => this.eventLabel;
            set { this.eventLabel = value; }
        }

        protected abstract string EventName();

        /// <summary>
        /// Picks which worksheets to import. With no matching sheets, WorksheetsToImport is left
        /// empty; with one sheet, that sheet is used; with several, the user chooses. For example,
        /// sheets "A" and "B" open the picker. The finally block closes the progress dialog on
        /// every path, including exceptions.
        /// </summary>
        private ExcelImportOptions GetExcelImportOptions(string fileName)
        {
            try
            {
                DialogProgress.ShowForm(WaitAction.StartingImport);

                var excelImportOptions = ExcelImportOptions.All(this.IncludeObsoleteValues);
                var worksheetNames = new ExcelImporter(excelImportOptions).GetWorksheetNames(fileName, this.GetMandatoryRules());
                if (!worksheetNames.Any())
                {
                    return excelImportOptions;
                }

                if (worksheetNames.Count == 1)
                {
                    excelImportOptions.WorksheetsToImport.Add(worksheetNames.First());
                    return excelImportOptions;
                }

                excelImportOptions.WorksheetsToImport.AddRange(this.UserSelectedSheets(worksheetNames));
                return excelImportOptions;
            }
            finally
            {
                DialogProgress.CloseForm();
            }
        }

        /// <summary>
        /// Builds a fixed 500 by 200 dialog holding a label and a checklist of sheet names.
        /// ShowDialog's result is not inspected: whatever is checked when the dialog closes is
        /// returned.
        /// </summary>
        private List<string> UserSelectedSheets(List<string> workSheets)
        {
            const int formWidth = 500;
            const int labelHeight = 30;
            const int spacing = 5;
            using BaseOKForm form = new BaseOKForm(TmForms.None) { Owner = this.ImportForm };
            form.Caption = "Select worksheet";
            const int formHeight = 200;
            form.Padding = new Padding(spacing);
            form.MinimumSize = new System.Drawing.Size(formWidth, formHeight);
            form.MaximumSize = new System.Drawing.Size(formWidth, formHeight);

            var mainLabel = new LabelControl
            {
                Text = LabelTranslation.GetTranslation("ExcelImportSelectWorksheet"),
                Margin = new Padding(spacing),
                Location = new System.Drawing.Point(2, labelHeight / 2),
            };

            const int comboBoxWidth = 40;
            var comboControl = new ComboBoxCheckListUC();
            comboControl.SetItems(workSheets);
            comboControl.ShowSelectAllOption = false;
            comboControl.Margin = new Padding(spacing);
            // comboBoxWidth (40) is used both as the vertical offset below the label and as the
            // amount taken off the form width, giving a 460-pixel-wide list.
            comboControl.Location = new System.Drawing.Point(0, comboBoxWidth);
            comboControl.Size = new System.Drawing.Size(formWidth - comboBoxWidth, 23);
            // Closes the progress dialog before the modal picker opens, so the two do not overlap.
            DialogProgress.CloseForm();
            form.AddControl(mainLabel);
            form.AddControl(comboControl);
            form.ShowDialog();
            return comboControl.SelectedItems;
        }

        protected abstract void DoImport(DataTable table, bool importEmptyValues);

        protected abstract bool CancelBeforeExport();

        protected abstract bool CancelBeforeImport();

        protected abstract ImportMandatoryRulesDto GetMandatoryRules();

        protected virtual void SetColumnOrder()
        {
        }

        /// <summary>
        /// Virtual so derived controllers can add handlers. An override has to call the base
        /// version, or export, import and cancel stop responding.
        /// </summary>
        protected virtual void SetEvents(ImportExportOldForm importForm)
        {
            importForm.OnExport += this.HandleExport;
            importForm.OnImport += this.HandleImport;
            importForm.OnCancel += this.OnCancel;
            importForm.OnDoCustomUnboundColumnData += this.ManageCustomUnBoundColumnData;
            importForm.OnGetDtoCellValueType += this.ImportForm_OnGetDtoCellValueType;
            importForm.OnDoManageRowCellSetStyleEvent += this.ManageRowCellSetStyleEvent;
            importForm.ImportGrid.OnGetDefaultSorting += this.ImportGrid_OnGetDefaultSorting;
        }

        internal virtual void ImportGrid_OnGetDefaultSorting(object sender, SortingEventArgs e)
        {
            this.OnGetDefaultSorting?.Invoke(sender, e);
        }

        /// <summary>
        /// By default the suggested export file name is the caption of the main form's active page.
        /// </summary>
        protected internal virtual string GetExportFileName()
        {
            return TmClientApplication.FormController.MainForm.ActivePageCaption;
        }

        public void SetColumnsSortOrderDictionary(Dictionary<string, ColumnSortOrder> order)
        {
            this.fColumnSortDictionary = order;
        }

        /// <summary>
        /// Order matters here. The data is loaded first, the form is built and stored in
        /// ImportForm, import is disabled if needed, the layout hook and events are wired, and only
        /// then does ShowDialog block until the form closes. The using block disposes the form, and
        /// the finally block clears ImportForm even if something throws.
        /// </summary>
        public void ShowImportExportForm()
        {
            try
            {
                var dataObject = this.GetDataObjectWithProgress();

                var tmpForm = this.ImportForm = new ImportExportOldForm(dataObject, this.GridFields, this.AllowImportEmptyValues, this.TmForm, this.SaveRestoreUserSettingsBaseUC, this.CustomSortModePlaceNullValuesAtBottom);
                using (tmpForm)
                {
                    ImportForm.Text = this.FormTitle;
                    if (!this.AllowImportExport)
                    {
                        this.ImportForm.DisableImport();
                    }

                    this.ImportForm.UserSettingsSuffixName = this.UserSettingsSuffixName;
                    // Runs after the grid restores its saved layout, so both the explicit sort
                    // order and SetColumnOrder override the stored settings.
                    this.ImportForm.ImportGrid.AfterRestoreLayoutSettings += (sender, e) =>
                    {
                        if (this.fColumnSortDictionary != null && this.fColumnSortDictionary.Any())
                        {
                            this.ImportForm.ImportGrid.GridView.SetGridViewSortOrder(this.fColumnSortDictionary);
                        }

                        this.SetColumnOrder();
                    };

                    this.SetEvents(this.ImportForm);

                    TmClientApplication.Timer.Snapshot("Show Import/Export Grid");
                    this.ImportForm.ShowDialog();
                }
            }
            finally
            {
                this.ImportForm = null;
            }
        }

        /// <summary>
        /// Maps the cancel dialog's status to the import service: Cancel stops the import and sets
        /// IsCanceled, Continue resumes, and Default pauses without counting as canceled. Event
        /// arguments of any other type are ignored.
        /// </summary>
        protected void CancelButtonClicked(object sender, EventArgs eventArgs)
        {
            if (eventArgs is not CancelStatusEventArgs args)
            {
                return;
            }

            switch (args.Status)
            {
                case CancelStatus.Cancel:
                    this.ImportService.CancelImport();
                    this.IsCanceled = true;
                    break;

                case CancelStatus.Continue:
                    this.ImportService.ContinueImport();
                    this.IsCanceled = false;
                    break;

                case CancelStatus.Default:
                    this.ImportService.PauseImport();
                    this.IsCanceled = false;
                    break;
            }
        }

        /// <summary>
        /// Closes the progress dialog so the merge dialog is visible. If the user confirms, it
        /// reopens the progress dialog with a cancel button wired to CancelButtonClicked. It uses
        /// this.DataTable, so it only makes sense while HandleImport is running DoImport. Returns
        /// true when the import should go on.
        /// </summary>
        protected bool ShowStatusOverviewBeforeImport(IImportMergeGuiPresentation container)
        {
            DialogProgress.CloseForm();

            if (this.ShowExcelToApplicationDialog(container, this.DataTable))
            {
                DialogProgress.ShowFormWithCancel(WaitAction.StartingImport, this.CancelButtonClicked);
                this.IsCanceled = false;
            }
            else
            {
                this.IsCanceled = true;
            }

            return !this.IsCanceled;
        }

        /// <summary>
        /// Builds an empty table with one column per grid field, using the field's name and type
        /// and its header as the caption.
        /// </summary>
        protected DataTable CreateTableFromGridFields()
        {
            var table = new DataTable();
            foreach (var gridField in this.GridFields)
            {
                table.Columns.Add(new DataColumn(gridField.Name, gridField.FieldType)
                {
                    Caption = gridField.ColumnHeader
                });
            }

            return table;
        }

        protected void OnProgressUpdate(object sender, GuiActionProgress e)
        {
            DialogProgress.SetText(e.RunningActionTitle);
        }

        /// <summary>
        /// Sheet selection runs first because it may open the picker dialog. Only after that are
        /// the wait cursor and progress dialog shown for the actual read. The finally block
        /// restores the cursor and closes the progress dialog even when validation throws.
        /// </summary>
        private DataTable ReadExcelFileData(string filename)
        {
            try
            {
                var importOptions = this.GetExcelImportOptions(filename);

                Cursor.Current = Cursors.WaitCursor;
                DialogProgress.ShowForm(WaitAction.StartingImport);

                var result = new ExcelImporter(importOptions).GetImportTable(filename, importOptions.WorksheetsToImport);

                if (result.Columns.Count < 0)
                {
                    throw new FunctionalException(LabelTranslation.GetTranslation("Error_ImportExcelSheet"), LabelTranslation.GetTranslation("Error_ImportFileHasNoColumns"));
                }

                // A null result means the keys are valid; any other result is raised as a
                // FunctionalException carrying its message.
                var validationResult = this.ValidateMandatoryKeys(result);
                if (validationResult != null)
                {
                    throw new FunctionalException(LabelTranslation.GetTranslation("Error_ImportExcelSheet"), validationResult.Message);
                }

                return result;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                DialogProgress.CloseForm();
            }
        }

        /// <summary>
        /// Wraps the derived class's data loading in a progress dialog that closes even if loading
        /// throws.
        /// </summary>
        private object GetDataObjectWithProgress()
        {
            DialogProgress.ShowForm(WaitAction.StartingImport);
            try
            {
                return this.GetDataObjectForExport();
            }
            finally
            {
                DialogProgress.CloseForm();
            }
        }

        private GridField ImportForm_OnGetDtoCellValueType(IDtoDataSource dto, CustomRowCellEditEventArgs e)
        {
            return this.OnGetDtoCellValueType?.Invoke(dto, e);
        }

        private void ManageCustomUnBoundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            this.OnGetCustomColumnData?.Invoke(sender, e);
        }

        private void ManageRowCellSetStyleEvent(object sender, RowCellStyleEventArgs e)
        {
            this.OnGetRowCellStyle?.Invoke(sender, e);
        }

        /// <summary>
        /// A derived class can stop the export through CancelBeforeExport. The file is written only
        /// if the chosen name ends in .xlsx or .xlsm, in any letter case: "Report.XLSX" becomes
        /// ".xlsx" and is exported, while any other extension returns without writing anything.
        /// </summary>
        private void HandleExport(object sender, EventArgs e, BaseGridUC baseGridUC)
        {
            if (this.CancelBeforeExport())
            {
                return;
            }

            var excelFileExtension = this.GetFileExtension();

            using SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = this.ExportFileFilter(excelFileExtension);
            saveFileDialog.DefaultExt = excelFileExtension;
            saveFileDialog.AddExtension = true;
            saveFileDialog.Title = "Select location to save export file";
            saveFileDialog.FileName = this.GetExportFileName();

            // Show save file dialog box
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Save file
            var filename = saveFileDialog.FileName;
            var extension = System.IO.Path.HasExtension(filename) ? System.IO.Path.GetExtension(filename).ToLower() : string.Empty;

            if (extension is ".xlsx" or ".xlsm")
            {
                baseGridUC.GridView.ExportToExcel(filename, this.AllowExportToExcelTemplate);
            }
        }

        /// <summary>
        /// The company's template extension is used only when template export is allowed and the
        /// template path has an extension. For example, "T.xlsm" gives ".xlsm"; otherwise the
        /// result is ".xlsx".
        /// </summary>
        private string GetFileExtension()
        {
            var templateFile = BusinessServices.CompanyStandard.ActiveCompany.ReportExcelTemplateFile;
            var templateExtension = System.IO.Path.HasExtension(templateFile) ? System.IO.Path.GetExtension(templateFile).ToLower() : string.Empty;

            string excelFileExtension;
            if (templateExtension.IsNotEmpty() && this.AllowExportToExcelTemplate)
            {
                excelFileExtension = templateExtension;
            }
            else
            {
                excelFileExtension = ".xlsx";
            }

            return excelFileExtension;
        }

        /// <summary>
        /// Returns true only when DoImport finished without IsCanceled being set. In that case
        /// OnAfterImport is raised and the form closes. If a handler sets IsCanceled during
        /// ManageSaveImport, the usage event is not logged, but the method still returns true.
        /// </summary>
        private bool HandleImport()
        {
            if (!this.AllowImportExport)
            {
                throw new FunctionalException("Import is disabled", (string)null);
            }

            if (this.CancelBeforeImport())
            {
                return false;
            }

            // Show open file dialog box
            using OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = this.GetImportFileDialogFilterString();
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            TmClientApplication.Timer.Snapshot("Validate Import File", null, false);

            // Read file
            var filename = openFileDialog.FileName;
            var extension = System.IO.Path.HasExtension(filename) ? System.IO.Path.GetExtension(filename).ToLower() : string.Empty;

            // A name typed with another extension gets past the dialog filter, so it is rejected
            // here without any message.
            if (extension is not ".xlsx" and not ".xlsm")
            {
                return false;
            }

            // Called outside the try block because ReadExcelFileData manages its own progress
            // dialog and cursor; its exceptions propagate from here.
            this.DataTable = this.ReadExcelFileData(filename);
            try
            {
                DialogProgress.ShowForm(WaitAction.StartingImport);

                // Reads the checkbox straight from ImportForm, which is safe to use only because
                // this runs from the open form's import event.
                this.DoImport(this.DataTable, this.ImportForm.ImportEmptyValues);

                if (!this.IsCanceled)
                {
                    this.ManageSaveImport();

                    if (!this.IsCanceled)
                    {
                        TmClientApplication.EventsTracker.AddEvent(this.EventName(), "Import", this.EventLabel);
                    }

                    return true;
                }
            }
            finally
            {
                DialogProgress.CloseForm();
            }

            return false;
        }

        private string GetImportFileDialogFilterString()
        {
            return "All types (*.xlsx;*.xlsm)|*.xlsx;*.xlsm|Excel (*.xlsx)|*.xlsx;|Excel with macro's (*.xlsm)|*.xlsm";
        }

        /// <summary>
        /// Narrows the save dialog filter to the chosen extension. Any other extension, such as a
        /// template ending in ".xls", falls back to the combined Excel filter.
        /// </summary>
        private string ExportFileFilter(string extension)
        {
            return extension switch
            {
                ".xlsx" => "Excel (*.xlsx)|*.xlsx;",
                ".xlsm" => "Excel with macro's (*.xlsm)|*.xlsm",
                _ => "All types (*.xlsx;*.xlsm)|*.xlsx;*.xlsm|Excel (*.xlsx)|*.xlsx;|Excel with macro's (*.xlsm)|*.xlsm",
            };
        }

        /// <summary>
        /// OnAfterImport is raised before Close, so subscribers still see the open form. Close ends
        /// the ShowDialog call in ShowImportExportForm.
        /// </summary>
        private void ManageSaveImport()
        {
            this.OnAfterImport?.Invoke();

            this.ImportForm.Close();
        }

        /// <summary>
        /// Closes the dialog without calling the import service.
        /// </summary>
        private void OnCancel(object sender, EventArgs e)
        {
            this.ImportForm.Close();
        }

        /// <summary>
        /// Creates a new merge presentation controller on each call and gives it the form type, the
        /// container and the imported rows. Its result, the user's confirmation, decides whether
        /// the import continues.
        /// </summary>
        private bool ShowExcelToApplicationDialog(IImportMergeGuiPresentation container, DataTable importValues)
        {
            ImportMergePresentationController importMergePresentationController = new ImportMergePresentationController();
            importMergePresentationController.SetContext(this.TmForm, container, importValues);

            return importMergePresentationController.ShowExcelToApplicationDialog(this.EnableOkButton);
        }
    }
}
