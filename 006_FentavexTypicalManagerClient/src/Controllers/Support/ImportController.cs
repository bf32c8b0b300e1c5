/*
 * Runs the shared dialog flow for spreadsheet imports. ShowDialogIsOk creates an import form,
 * attaches ReadExcelSheetNames, ReadFileAndValidate and ImportFile as its callbacks, shows it and
 * disposes it afterwards. Reading a file loads the selected worksheets and checks their headers
 * against MandatoryRules. The table is then passed to the subclass's ValidateReadData, which may
 * call PresentResult to fill the merge grid. The current form is kept in fImportForm, and the
 * members that read it assume a dialog has been created.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Castle.Core.Internal;
using Fentavex.TypicalManager.Client.Business;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.ImportExport;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using Fentavex.TypicalManager.Utils;
using Fentavex.TypicalManager.Client.Controllers.Import;
using static Fentavex.TypicalManager.Client.Properties.Resources;
using ExcelImportSettings = Fentavex.TypicalManager.Utils.ExcelImportOptions;

namespace Fentavex.TypicalManager.Client.Controllers.Support
{
    public abstract class ImportController : ClientControllerContext
    {
        /// <summary>
        /// One presenter serves the controller for its whole lifetime, across dialogs;
        /// EnsureEventsAreSet attaches its control events.
        /// </summary>
        private readonly ImportMergePresentationController fMergePresentationController =
            new ImportMergePresentationController();

        private IImportForm fImportForm;
        /// <summary>
        /// Reset in ShowDialogIsOk's finally block so that the next form gets its validation events
        /// attached.
        /// </summary>
        private bool fAreControlEventsSet;

        protected ImportController(TmForms tmForm)
        {
            TmForm = tmForm;
        }

        protected abstract string AnalyticsEventCategoryName { get; }
        protected abstract string AnalyticsEventLabel { get; }
        protected abstract ImportMandatoryRulesDto MandatoryRules { get; }
        private TmForms TmForm { get; }
        protected abstract string ImportName { get; }

        /// <summary>
        /// Subclasses call this from ValidateReadData. The grid callback is taken from the current
        /// form's validation control.
        /// </summary>
        protected void PresentResult(IImportMergeGuiPresentation validationContainer, DataTable dataSource)
        {
            fMergePresentationController.SetContext(TmForm, validationContainer, dataSource);
            fMergePresentationController.FillGrid(ValidateImportControl);
        }

        protected bool IncludeObsoleteValues { get; set; }

        /// <summary>
        /// ImportBy and ImportFileName dereference fImportForm directly and fail if no dialog has
        /// been created yet; ImportEmptyValues instead falls back to false.
        /// </summary>
        protected string ImportBy => fImportForm.ImportBy;

        protected string ImportFileName => fImportForm.FileName;

        protected bool ImportEmptyValues => fImportForm?.OptionImportEmptyValue ?? false;

        protected abstract bool ImportFile();

        protected abstract bool ValidateReadData(DataTable dataSource);

        private IValidateImportUC ValidateImportControl => fImportForm.ValidateImportControl;

        protected abstract List<GuiEnumItem<ImportKeyMatchBy>> ImportByItems { get; }

        public bool ShowDialogIsOk(UserImportOption[] options = null)
        {
            // The form is stored in the field for the callbacks, and in a local for disposal in
            // the finally block.
            IImportForm importForm = fImportForm =
                Resolve<IFormBuilder>()
                    .CreateImportForm(TmForm);

            try
            {
                // Must run after fImportForm is assigned, because it reads the form's validation
                // control. The handlers are attached to a fresh form on every call, so they do not
                // accumulate.
                EnsureEventsAreSet();
                fImportForm.ImportFile += ImportFile;
                fImportForm.ReadFileAndValidate += ReadFileAndValidate;
                fImportForm.ReadExcelSheetNames += ReadExcelSheetNames;
                fImportForm.SetupImportBy(ImportByItems);
                fImportForm.AddOptions(options);
                fImportForm.SelectFile();
                return fImportForm.ShowDialogIsOk();
            }
            finally
            {
                importForm?.Dispose();
                fAreControlEventsSet = false;
            }
        }

        public bool IsValidFile { get; private set; }

        private bool ReadFileAndValidate()
        {
            // Reset first, so it stays false if the file cannot be read.
            IsValidFile = false;
            DataTable data = ReadExcelFile();
            if (data == null)
            {
                return false;
            }

            IsValidFile = ValidateReadData(data);
            return IsValidFile;
        }

        /// <summary>
        /// A missing file clears the sheet list, shows the rules and returns false. An existing
        /// file with no matching sheets shows the same message but still returns true.
        /// </summary>
        private bool ReadExcelSheetNames()
        {
            if (!File.Exists(fImportForm.FileName))
            {
                fImportForm.SetSheetNames(null);
                ShowNoSheetMatchFound();
                return false;
            }

            var excelImporter = new ExcelImporter();
            var sheetNames = excelImporter.ExcelWorkbookSheetNames(fImportForm.FileName, MandatoryRules);

            fImportForm.SetSheetNames(sheetNames);

            if (sheetNames.Count == 0)
            {
                ShowNoSheetMatchFound();
            }

            return true;
        }

        private void ShowNoSheetMatchFound()
        {
            fImportForm.ShowErrorDialog("No valid worksheets found to import " + ImportName + "." +
                                        Environment.NewLine + Environment.NewLine +
                                        GetMandatoryRulesText());
        }

        /// <summary>
        /// The text depends on the number of sets: empty for none, a plain list for one, and
        /// numbered entries separated by blank lines for several. With three sets, it starts "There
        /// are 3 possible import sets:", then "1: 'By TagId' with mandatory column names:" and a "-
        /// " line of headers.
        /// </summary>
        private string GetMandatoryRulesText()
        {
            if (MandatoryRules.Sets.Count == 0)
            {
                return string.Empty;
            }

            var result = new StringBuilder();

            if (MandatoryRules.Sets.Count == 1)
            {
                result.AppendLine("Mandatory column names are:");
                AppendColumnNames(result, MandatoryRules.Sets.First());
            }
            else
            {
                result.AppendLine(string.Format("There are {0} possible import sets:", MandatoryRules.Sets.Count));
                for (int i = 0; i < MandatoryRules.Sets.Count; i++)
                {
                    MandatoryColumnSetDto setDto = MandatoryRules.Sets[i];
                    result.AppendLine(string.Format("{0}: '{1}' with mandatory column names:", i + 1, setDto.Name));
                    AppendColumnNames(result, setDto);
                    if (i < MandatoryRules.Sets.Count - 1)
                    {
                        result.AppendLine();
                    }
                }
            }

            return result.ToString();
        }

        private void AppendColumnNames(StringBuilder result, MandatoryColumnSetDto setDto)
        {
            result.AppendLine("- " + string.Join(", ", setDto.ColumnsNames));
        }

        /// <summary>
        /// Runs at most once per form. The flag prevents the validation events from
        /// being attached repeatedly.
        /// </summary>
        private void EnsureEventsAreSet()
        {
            if (fAreControlEventsSet)
            {
                return;
            }

            fMergePresentationController.SetControlValidateEvents(ValidateImportControl);
            fAreControlEventsSet = true;
        }

        private DataTable ReadExcelFile()
        {
            // The data is read first, under its own progress dialog. The analytics event is
            // recorded afterwards even when reading failed and the result is null.
            DataTable result = ReadExcelFileData();
            try
            {
                DialogProgress.ShowForm(WaitAction.Import);
                TmClientApplication.EventsTracker
                    .AddEvent(AnalyticsEventCategoryName, "Import", AnalyticsEventLabel);
            }
            finally
            {
                DialogProgress.CloseForm();
            }

            return result;
        }

        private DataTable ReadExcelFileData()
        {
            Cursor.Current = Cursors.WaitCursor;
            DialogProgress.ShowForm(WaitAction.Import);
            try
            {
                // IncludeObsoleteValues is passed to the reader settings.
                var importer = new ExcelImporter(ExcelImportSettings.Create(IncludeObsoleteValues));
                var dataTable = importer.ReadData(ImportFileName, fImportForm.WorksheetsToImport);
                ValidationResultDto status = ValidateColumns(dataTable);
                // A non-null status means no mandatory set is complete; the error is shown and
                // null is returned to stop validation.
                if (status != null)
                {
                    ServiceLocator.Get<IFormDialogController>()
                        .ShowErrorDialog(Translate("Error_ImportExcelSheet") + Environment.NewLine +
                                         Environment.NewLine +
                                         status.Message);
                    return null;
                }

                return dataTable;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                DialogProgress.CloseForm();
            }
        }

        /// <summary>
        /// Returns null as soon as one mandatory set is fully present, or when there are no sets.
        /// Otherwise it reports the missing names of the set that lacks the fewest columns. For
        /// example, if set A lacks 2 columns and set B lacks 1, B's single missing name is
        /// reported; on a tie, the earlier set wins because the count must be strictly lower.
        /// Despite their names, the two lists hold missing columns, which are matched by Caption,
        /// ignoring case.
        /// </summary>
        private ValidationResultDto ValidateColumns(DataTable data)
        {
            if (data.Columns.IsNullOrEmpty())
            {
                return new ValidationResultDto(Translate("Error_ImportFileHasNoColumns"));
            }

            List<string> maximumFileColumnNamesFound = null;
            foreach (MandatoryColumnSetDto mandatoryRule in MandatoryRules.Sets)
            {
                var fileColumnNamesFound = mandatoryRule.ColumnsNames
                    .Where(name => !data.Columns.Cast<DataColumn>().Any(dataColumn =>
                        dataColumn.Caption.EqualsIgnoreCase(name)))
                    .ToList();
                if (fileColumnNamesFound.Count == 0)
                {
                    return null;
                }

                if (maximumFileColumnNamesFound == null || maximumFileColumnNamesFound.Count > fileColumnNamesFound.Count)
                {
                    maximumFileColumnNamesFound = fileColumnNamesFound;
                }
            }

            return maximumFileColumnNamesFound == null
                ? null
                : new ValidationResultDto(Translate("Error_ImportFile_DoesntHaveColumn",
                    string.Join(", ", maximumFileColumnNamesFound)));
        }
    }
}
