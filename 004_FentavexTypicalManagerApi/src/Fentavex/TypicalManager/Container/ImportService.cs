/*
 * Imports CAD variable values in two passes over one filtered row list. The attributes are
 * resolved once up front and indexed in step with the rows. The first pass builds the merge
 * container with a status per cell and hands it to the callback. Only if the callback agrees does
 * the second pass write changed values. fRunning gates each write step: PauseImport resets it, and
 * ContinueImport and CancelImport set it. The progress controller carries the cancel flag that
 * ends the write loop.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using DevExpress.Data.Filtering;
using Fentavex.TypicalManager.Api.Service.Dto;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.Imports;
using Fentavex.TypicalManager.BusinessLayer.Services.ImportService;
using Fentavex.TypicalManager.Common.UI.Controllers;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.ImportExport;

namespace Fentavex.TypicalManager.Container
{
    /// <summary>
    /// Imports the variable values read from the CAD drawings (columns Drawing, TypicalGuid, VariableKey, VariableValue)
    /// into the attributes of the project's placed typicals: validates each row against the stored value, lets the
    /// caller review the result, then writes the changed values; pause, continue and cancel act between rows.
    /// </summary>
    public class ImportService : IImportService
    {
        /// <summary>
        /// Exposed as ProcessingProgress. Its Cancelled flag, set by CancelImport, stops the update
        /// loop.
        /// </summary>
        internal readonly GuiProgressController fGuiProgressController = new GuiProgressController();
        /// <summary>
        /// Starts signalled, so the update pass runs without blocking until PauseImport resets it.
        /// </summary>
        private readonly ManualResetEventSlim fRunning = new ManualResetEventSlim(true);

        public IGuiProgressController ProcessingProgress => fGuiProgressController;

        public void ImportAutoCadDataByTypicalGuid(DataTable autoCadData, bool importEmptyValues, Func<ImportMergeContainerDto, bool> afterValidation, Project project)
        {
            Import(autoCadData, importEmptyValues, new ImportMergeContainerDto(), afterValidation, project);
        }

        public void ImportAutoCadData(DataTable autoCadData, bool importEmptyValues, Func<ContainerAutoCad, bool> afterValidation, Project project)
        {
            // The container built here is always a ContainerAutoCad, so the cast in the wrapper
            // callback always succeeds.
            Import(autoCadData, importEmptyValues, new ContainerAutoCad(), container => afterValidation((ContainerAutoCad)container), project);
        }

        private void Import(DataTable autoCadData, bool importEmptyValues, ImportMergeContainerDto container, Func<ImportMergeContainerDto, bool> afterValidation, Project project)
        {
            fGuiProgressController.Report(this, WaitAction.Processing, nameof(WaitAction.Processing));
            // Without importEmptyValues, rows whose value is null, DBNull or empty text are
            // dropped from both passes. DBNull.ToString() returns an empty string.
            var rows = autoCadData.Rows.Cast<DataRow>().Where(r => importEmptyValues || !string.IsNullOrEmpty(r["VariableValue"]?.ToString())).ToList();
            // Resolved once so both passes use the same attribute per row index.
            var attributes = rows.Select(r => FindAttribute(project, r)).ToList();
            for (int i = 0; i < rows.Count; i++)
            {
                var value = rows[i]["VariableValue"].ToString();
                // Example: stored "10" with row "10" gives UnChangedValue, row "12" gives
                // ChangedValue, and an unresolved attribute gives Unknown.
                var status = attributes[i] == null ? ImportValueStatus.Unknown : attributes[i].ValueAsText == value ? ImportValueStatus.UnChangedValue : ImportValueStatus.ChangedValue;
                container.AddRow(Cell(rows[i], "Drawing", ImportValueStatus.OK), Cell(rows[i], "TypicalGuid", ImportValueStatus.OK),
                                 Cell(rows[i], "VariableKey", attributes[i] == null ? ImportValueStatus.Unknown : ImportValueStatus.OK), Cell(rows[i], "VariableValue", status));
            }

            // A null callback goes straight to updating. A false return leaves every attribute
            // untouched and raises no cancel.
            if (afterValidation != null && !afterValidation(container))
                return;

            fGuiProgressController.Report(this, WaitAction.Updating, nameof(WaitAction.Updating));
            // Cancelled is checked before each row, so a cancel takes effect after the current
            // row.
            for (int i = 0; i < rows.Count && !fGuiProgressController.Cancelled; i++)
            {
                // Blocks while paused and returns at once when signalled.
                fRunning.Wait();
                // Compares again with the current value at write time and writes only differing
                // values, as text.
                if (attributes[i] != null && attributes[i].ValueAsText != rows[i]["VariableValue"].ToString())
                    attributes[i].ValueAsObject = rows[i]["VariableValue"].ToString();
            }

            // A cancelled import ends with an exception, so its caller commits none of the values written before the cancel.
            if (fGuiProgressController.Cancelled)
                throw new OperationCanceledException();
        }

        /// <summary>
        /// The attribute of the placed typical's product that its variable of the row's key (written <c>&lt;%name%&gt;</c> or plain) stands for.
        /// </summary>
        private static Interface.BusinessLayer.Attribute.IAttributeBase FindAttribute(Project project, DataRow row)
        {
            // A missing or malformed GUID resolves to no attribute, so the row shows Unknown and
            // is never written.
            if (!Guid.TryParse(row["TypicalGuid"].ToString(), out var guid))
                return null;
            var typical = project.Session.FindObject<SelectionTypicalElectrical>(CriteriaOperator.Parse("GlobalId = ?", guid));
            // Example: "<%Voltage%>" and "Voltage" both give "Voltage". The trims remove any run
            // of those characters at either end.
            var name = row["VariableKey"].ToString().TrimStart('<', '%').TrimEnd('>', '%');
            var variable = typical?.Typical?.TypicalVariables.FirstOrDefault(v => v.Name == name);
            // Needs both a variable of that name on the typical and an attribute of the same name
            // on its product. Otherwise the result is null.
            return variable == null ? null : typical.Product?.Attributes.FirstOrDefault(a => a.Name == variable.Name);
        }

        private static IImportCellMergeResult Cell(DataRow row, string column, ImportValueStatus status)
        {
            // DisplayField names the source column and Value is its text.
            return new ImportCellMergeResultDto { DisplayField = column, Value = row[column].ToString(), Status = status };
        }

        public void ContinueImport() => fRunning.Set();

        public void PauseImport() => fRunning.Reset();

        public void CancelImport()
        {
            fGuiProgressController.CancelAction();
            // Set after cancelling so a paused loop wakes, sees Cancelled and stops.
            fRunning.Set();
        }
    }
}
