/*
 * Exports the page numbers of a project's electrical templates to a table and imports edited page
 * numbers back, limited to the locations of one plugin module setting. Export walks each matching
 * electrical location and its sublocations, writing one row per template: six location levels, the
 * current page number, the template type and an empty new-page-number column. On import,
 * CreateImportContainer resolves each row's six levels plus current page number to a stored
 * template and marks the status of each cell. For every location with a matched row, it merges the
 * file's new page numbers with the stored ones to flag invalid or duplicate values, clearing
 * EnableOkButton while any remain. SetRowValue then writes each accepted new page number to its
 * matched template.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.Xpo;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.ImportExport;
using Fentavex.TypicalManager.Utils.Exceptions;
using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers.ImportExportOld
{
    internal partial class ImportElectricalLocationController : ImportExportOldBaseController<ImportCellContainer>
    {
        /// <summary>
        /// Header of the column where the user enters the replacement page number; the file and the
        /// merged checks both find that column by this header.
        /// </summary>
        private readonly string fNewPageNumberHeader;
        /// <summary>
        /// Header of the column holding the page number written at export time; it is compared with
        /// the new value to detect an entry that changes nothing.
        /// </summary>
        private readonly string fPageNumberHeader;
        private readonly Project fSelectedProject;
        /// <summary>
        /// Selects which plugin's locations are exported and resolved on import, compared by
        /// GlobalId, and chooses the suffix of the export file name.
        /// </summary>
        private readonly IPluginModuleSetting fPluginModuleSetting;

        public ImportElectricalLocationController(IProject project, IPluginModuleSetting pluginModuleSetting) :
            base(TmForms.ImportElectricalLocationForm)
        {
            fNewPageNumberHeader = Resources.Gridheader_NewPageNumber;
            fPageNumberHeader = Resources.Gridheader_PageNumber;
            AllowExportExcel = true;
            AllowImportExcel = true;
            AllowExportToExcelTemplate = true;

            fSelectedProject = project.EnsureNotNullAndIs<Project>("IProject");
            fPluginModuleSetting = pluginModuleSetting;
        }

        public override bool Import()
        {
            // The current project rows are built first, so ImportData receives the existing data
            // in the same nine-column layout that the import file uses.
            DataTable dataTableFromProject = GetDataTableFromProject(fSelectedProject, GetDisplayFields());
            return ImportData(dataTableFromProject, GetDisplayFields(),
                Resources.Caption_ImportElectricalLocation, false, GetFileNameForExport());
        }

        private string GetFileNameForExport()
        {
            string fileName = Resources.Menu_ProjectElectricalLocation;
            // Any other plugin name throws TechnicalException, so Import fails after the project
            // table is built but before ImportData is called.
            switch (fPluginModuleSetting.Name)
            {
                case "SEE Electrical":
                    return fileName + " - SEE Electrical";
                case "AutoCAD":
                    return fileName + " - AutoCAD";
                case "Eplan P8 - EEC-One":
                    return fileName + " - Eplan P8 - EEC-One";
                case "Eplan Cogineer/eBuild":
                    // The slash becomes a hyphen, giving the menu text followed by " - Eplan
                    // Cogineer-eBuild", which keeps a path separator out of the file name.
                    return fileName + " - " + "Eplan Cogineer/eBuild".Replace('/', '-');
                default:
                    throw new TechnicalException("");
            }
        }

        /// <summary>
        /// This column order is the row layout. AddRowsToDataTable adds values by position in
        /// exactly this order, so adding or moving a field needs the same change there. The new
        /// page number is the only field built with false as its last argument.
        /// </summary>
        private List<GridField> GetDisplayFields()
        {
            var lst = new List<GridField>();
            string electricalLocationLevel1 = Resources.Gridheader_ElectricalLocationLevel1;
            string electricalLocationLevel2 = Resources.Gridheader_ElectricalLocationLevel2;
            string electricalLocationLevel3 = Resources.Gridheader_ElectricalLocationLevel3;
            string electricalLocationLevel4 = Resources.Gridheader_ElectricalLocationLevel4;
            string electricalLocationLevel5 = Resources.Gridheader_ElectricalLocationLevel5;
            string electricalLocationLevel6 = Resources.Gridheader_ElectricalLocationLevel6;
            string pageNumberColumn = Resources.Gridheader_PageNumber;
            string templateType = Resources.Gridheader_TemplateType;

            lst.Add(new GridField(typeof(string), electricalLocationLevel1, electricalLocationLevel1, true));
            lst.Add(new GridField(typeof(string), electricalLocationLevel2, electricalLocationLevel2, true));
            lst.Add(new GridField(typeof(string), electricalLocationLevel3, electricalLocationLevel3, true));
            lst.Add(new GridField(typeof(string), electricalLocationLevel4, electricalLocationLevel4, true));
            lst.Add(new GridField(typeof(string), electricalLocationLevel5, electricalLocationLevel5, true));
            lst.Add(new GridField(typeof(string), electricalLocationLevel6, electricalLocationLevel6, true));
            lst.Add(new GridField(typeof(string), pageNumberColumn, pageNumberColumn, true));
            lst.Add(new GridField(typeof(string), templateType, templateType, true));
            lst.Add(new GridField(typeof(string), fNewPageNumberHeader, fNewPageNumberHeader, false));
            return lst;
        }

        /// <summary>
        /// Only rows whose key cell in the Level1 column is UnChanged are written, meaning their
        /// six levels and page number matched a stored template. Of those, only a new-page-number
        /// cell with status Changed or Keep sets template.PageNumber; cells marked Duplicate,
        /// Incorrect or invalid carry New or UnChanged and are skipped.
        /// </summary>
        internal override void SetRowValue(NestedUnitOfWork isolatedUnitOfWork, DataRow row, int rowPos, ImportCellContainer container)
        {
            IImportCellMergeResult keyCell = container.GetCell(rowPos,
                GetColumnPositionInDataRow(row,
                    Resources.Gridheader_ElectricalLocationLevel1));
            if (keyCell.Status != ImportValueStatus.UnChanged) return;

            // keyCell.Oid was taken from the matched template in GetKeyValueStatus, so this loads
            // that same template by its Oid.
            TemplateElectrical template = GetEntityByOid<TemplateElectrical>(Convert.ToInt32(keyCell.Oid));
            if (template != null)
            {
                int pageNumberColumn = GetColumnPositionInDataRow(row, fNewPageNumberHeader);
                IImportCellMergeResult pageNumberCell = container.GetCell(rowPos, pageNumberColumn);

                if (pageNumberCell != null)
                    if ((pageNumberCell.Status == ImportValueStatus.Changed) ||
                        (pageNumberCell.Status == ImportValueStatus.Keep))
                    {
                        template.PageNumber = pageNumberCell.Value;
                    }
            }
        }

        public override ImportCellContainer CreateImportContainer(NestedUnitOfWork isolatedUnitOfWork,
            bool importEmptyValues, params DataTable[] tables)
        {
            // The OK button starts enabled; CheckMergedPageNumbers clears it whenever a cell ends
            // with status New.
            EnableOkButton = true;

            DataTable importedValuesTable = tables[0];
            ImportCellMergeResultDto keyCellValue = null;

            // The container has one slot per table cell, and its row and column positions are the
            // DataTable indices used below.
            ImportCellContainer container = new ImportCellContainer(importedValuesTable.Rows.Count,
                importedValuesTable.Columns.Count);

            // ColumnsNotToHide is rebuilt from scratch on each import. A column joins it when any
            // row has a non-empty value in that column.
            ColumnsNotToHide.Clear();
            List<string> requiredFields = GetRequiredColumnFields();
            List<string> optionalFields = GetOptionalColumnFields();

            // Location keys already validated, so each location group is checked once even though
            // many rows share it.
            List<string> locationsChecked = new List<string>();

            PluginModuleSettingBusinessServices.GetAllPluginModuleSettings(isolatedUnitOfWork);

            for (int rowPosition = 0; rowPosition < importedValuesTable.Rows.Count; rowPosition++)
            {
                DataRow row = importedValuesTable.Rows[rowPosition];
                // The status is New with a null Oid, unless the row's levels and page number match
                // a stored template; then it is UnChanged with that template's Oid.
                ImportCellMergeResultDto locationKeyStatus = GetKeyValueStatus(row, true);

                TemplateElectrical template = GetEntityByOid<TemplateElectrical>(Convert.ToInt32(locationKeyStatus.Oid));

                for (int colPosition = 0; colPosition < importedValuesTable.Columns.Count; colPosition++)
                {
                    if (IsSystemColumn(importedValuesTable.Columns[colPosition].ColumnName)) continue;

                    string value = row[colPosition].ToString();
                    string nameColumn = importedValuesTable.Columns[colPosition].ToString();

                    // The seven required columns share the row's key status, so a whole key shows
                    // New when it matched no template. The template type, and every other column
                    // on unmatched rows, shows UnChanged. On matched rows the new-page-number
                    // column gets no cell here; CheckMergedPageNumbers adds it.
                    if (ColumnNameExists(nameColumn, requiredFields))
                    {
                        keyCellValue = locationKeyStatus;
                        container.AddCell(rowPosition, colPosition, keyCellValue);
                    }
                    else if (template == null || ColumnNameExists(nameColumn, optionalFields))
                    {
                        keyCellValue = GetUnChangedStatus();
                        container.AddCell(rowPosition, colPosition, keyCellValue);
                    }

                    // keyCellValue is declared outside the loop, so for a column that got no cell
                    // in this pass, the test reads the status of the last column that did.
                    if (!ColumnsNotToHide.Contains(colPosition))
                    {
                        if (!value.IsNullOrEmpty() || value.IsNullOrEmpty() &&
                            keyCellValue != null &&
                            keyCellValue.Status == ImportValueStatus.Changed)
                        {
                            ColumnsNotToHide.Add(colPosition);
                        }
                    }
                }

                // Only matched rows start the check, but the group found for them also includes
                // unmatched rows that have the same six levels.
                if (locationKeyStatus.Status == ImportValueStatus.UnChanged && !locationsChecked.Contains(locationKeyStatus.Value))
                {
                    locationsChecked.Add(locationKeyStatus.Value);
                    List<DataRow> dataRowsSameLocation = GetLocationDataRows(locationKeyStatus.Value, importedValuesTable);
                    CheckImportValuesForLocation(container, importedValuesTable, dataRowsSameLocation);
                }
            }

            return container;
        }

        /// <summary>
        /// Returns an empty string when every required column is present, otherwise the error text
        /// for the first missing one.
        /// </summary>
        public override string CheckMainValuesTable(DataTable importedValuesTable)
        {
            return ValidateMainValuesTable(importedValuesTable);
        }

        private DataTable GetDataTableFromProject(Project project, List<GridField> displayFields)
        {
            DataTable exportTable = CreateTableFromDisplayFields(displayFields);
            // A null project yields the column layout with no rows.
            if (project == null) return exportTable;

            project.ElectricalLocations.EnsureLoaded();

            // Only locations of the selected plugin are exported here; AddRowsToDataTable then
            // adds their sublocations without this filter.
            foreach (var location in project.ElectricalLocations.Where(location =>
                location.PluginModuleSetting.GlobalId == fPluginModuleSetting.GlobalId))
            {
                AddRowsToDataTable(location, exportTable);
            }

            return exportTable;
        }

        /// <summary>
        /// Works depth-first: a location's templates are written before its sublocations, so a
        /// parent's rows come before its children's.
        /// </summary>
        private void AddRowsToDataTable(ElectricalLocation location, DataTable table)
        {
            location.TemplateElectricals.EnsureLoaded();
            foreach (TemplateElectrical template in location.TemplateElectricals)
            {
                if (template != null)
                {
                    string parentTemplateType = string.Empty;
                    // A template without a type exports an empty string.
                    if (template.TemplateTypeElectrical != null)
                    {
                        parentTemplateType = template.TemplateTypeElectrical.Name;
                    }

                    // Values are placed by position and must follow the order of GetDisplayFields.
                    // The levels come from the template's own location, and the last value, the
                    // new page number, is left empty for the user to fill.
                    table.Rows.Add(
                        template.ElectricalLocation.Level1,
                        template.ElectricalLocation.Level2,
                        template.ElectricalLocation.Level3,
                        template.ElectricalLocation.Level4,
                        template.ElectricalLocation.Level5,
                        template.ElectricalLocation.Level6,
                        template.PageNumber,
                        parentTemplateType,
                        "");
                }
            }

            location.SubLocations.EnsureLoaded();
            foreach (ElectricalLocation electricalLocation in location.SubLocations)
            {
                AddRowsToDataTable(electricalLocation, table);
            }
        }

        /// <summary>
        /// Each field becomes a column named field.Name with field.ColumnHeader as its caption, in
        /// list order. ValidateMainValuesTable checks captions, while CreateImportContainer matches
        /// column names.
        /// </summary>
        private DataTable CreateTableFromDisplayFields(List<GridField> displayFields)
        {
            DataTable table = new DataTable(Resources.Gridheader_Position);
            foreach (GridField field in displayFields)
            {
                table.Columns.Add(new DataColumn(field.Name, field.FieldType)
                    {Caption = field.ColumnHeader});
            }

            return table;
        }

        /// <summary>
        /// Value always joins the six levels with underscores; for example, Level1 "A", Level2 "B"
        /// and the rest empty give "A_B____". With getTemplate, a non-empty page number is looked
        /// up among the templates of the location found for those levels and the selected plugin. A
        /// hit sets status UnChanged and the template's Oid. Without getTemplate, the status stays
        /// New and only Value is used.
        /// </summary>
        private ImportCellMergeResultDto GetKeyValueStatus(DataRow row, bool getTemplate)
        {
            ImportCellMergeResultDto importCellMergeResult = new ImportCellMergeResultDto
            {
                Oid = null,
                Status = ImportValueStatus.New,
                Value = string.Empty
            };

            string key1 = GetCelValueDataRow(row, Resources.Gridheader_ElectricalLocationLevel1);
            string key2 = GetCelValueDataRow(row, Resources.Gridheader_ElectricalLocationLevel2);
            string key3 = GetCelValueDataRow(row, Resources.Gridheader_ElectricalLocationLevel3);
            string key4 = GetCelValueDataRow(row, Resources.Gridheader_ElectricalLocationLevel4);
            string key5 = GetCelValueDataRow(row, Resources.Gridheader_ElectricalLocationLevel5);
            string key6 = GetCelValueDataRow(row, Resources.Gridheader_ElectricalLocationLevel6);
            string key7 = GetCelValueDataRow(row, Resources.Gridheader_PageNumber);

            ElectricalLocation location =
                ElectricalLocationBusinessServices.GetElectricalLocationByLevelNumbers(key1, key2, key3, key4, key5,
                    key6, fPluginModuleSetting.GlobalId);

            if (getTemplate)
            {
                TemplateElectrical template = key7.IsNotNullOrEmpty()
                    ? TemplateElectricalBusinessServices.GetTemplateElectricalByPageNumber(location, key7)
                    : null;
                if (template != null)
                {
                    importCellMergeResult.Oid = template.Oid;
                    importCellMergeResult.Status = ImportValueStatus.UnChanged;
                }  
            }

            importCellMergeResult.Value = key1 + "_" + key2 + "_" + key3 + "_" + key4 + "_" + key5 + "_" + key6;
            return importCellMergeResult;
        }

        /// <summary>
        /// Returns every key whose merged page number equals the given one, including the key being
        /// checked. For example, {3:"12", 5:"12", -2:"11"} with "12" gives [3, 5].
        /// </summary>
        private List<int> GetKeysWrongValue(string wrongPageNumber,
            Dictionary<int, string> mergedPageNumbers)
        {
            List<int> keysWrongValue = new List<int>();
            foreach (int key in mergedPageNumbers.Keys)
            {
                if (mergedPageNumbers[key] == wrongPageNumber)
                {
                    keysWrongValue.Add(key);
                }
            }

            return keysWrongValue;
        }

        /// <summary>
        /// Groups rows by the underscore-joined levels string, whatever their page number and
        /// whether or not they resolved to a template. Every row's location is looked up again for
        /// each group.
        /// </summary>
        private List<DataRow> GetLocationDataRows(string location, DataTable importedValuesTable)
        {
            List<DataRow> dataRowsSameLocation = new List<DataRow>();
            foreach (DataRow row in importedValuesTable.Rows)
            {
                ImportCellMergeResultDto status = GetKeyValueStatus(row, false);
                if (location == status.Value)
                {
                    dataRowsSameLocation.Add(row);
                }
            }

            return dataRowsSameLocation;
        }

        private void CheckImportValuesForLocation(ImportCellContainer container, DataTable importedValuesTable,
            List<DataRow> dataRowsSameLocation)
        {
            // DataColumnCollection.IndexOf returns -1 when the table has no new-page-number
            // column.
            int colIdxNewPageNumber = importedValuesTable.Columns.IndexOf(fNewPageNumberHeader);
            Dictionary<int, string> mergedPageNumbers = MergePageNumbers(dataRowsSameLocation, importedValuesTable);

            CheckMergedPageNumbers(container, mergedPageNumbers, colIdxNewPageNumber, importedValuesTable);
        }

        /// <summary>
        /// Builds the page numbers the location would have after import. Keys of 0 or more are row
        /// indices in importedValuesTable for rows matched to a stored template; each holds the
        /// row's new page number or, if that is blank, the template's current one. Negative keys
        /// stand for stored templates that no row matches and hold their current page number. Rows
        /// of the group that matched no template get no entry.
        /// </summary>
        private Dictionary<int, string> MergePageNumbers(List<DataRow> dataRowsSameLocation, DataTable importedValuesTable)
        {
            Dictionary<int, string> mergedPageNumbers = new Dictionary<int, string>();

            TemplateElectrical template = null;
            ElectricalLocation location = null;
            int pos = 0;

            ImportCellMergeResultDto locationStatus = GetStatusFromDataRowUnchangedKey(dataRowsSameLocation);
            if (locationStatus != null)
            {
                template = GetEntityByOid<TemplateElectrical>(Convert.ToInt32(locationStatus.Oid));
            }

            if (template != null)
            {
                location = template.ElectricalLocation;
            }

            // With no matched row there is no stored location to compare against, so the result is
            // empty and no page-number cells are checked.
            if (location == null) return mergedPageNumbers;

            foreach (TemplateElectrical templateInImportedWords in location.TemplateElectricals)
            {
                // pos drops once for every stored template, matched or not, so the negative keys
                // are unique but not consecutive. Example: templates T1 (page "10") and T2 (page
                // "11"); row 3 matches T1 with new value "12" and no row matches T2, giving
                // {3:"12", -2:"11"}.
                pos--;
                bool keyLabelIsEqual = false;

                foreach (DataRow rowWords in dataRowsSameLocation)
                {
                    ImportCellMergeResultDto keyStatusWords = GetKeyValueStatus(rowWords, true);
                    if (keyStatusWords.Oid == templateInImportedWords.Oid)
                    {
                        keyLabelIsEqual = true;
                        string wrongPageNumber = rowWords[fNewPageNumberHeader].ToString();

                        int posWords = importedValuesTable.Rows.IndexOf(rowWords);
                        // Each row index is added at most once, because a row's key resolves to a
                        // single template Oid; Dictionary.Add throws on a repeated key.
                        mergedPageNumbers.Add(posWords, wrongPageNumber.IsNotNullOrWhiteSpace()
                            ? rowWords[fNewPageNumberHeader].ToString()
                            : templateInImportedWords.PageNumber);
                    }
                }

                if (!keyLabelIsEqual)
                {
                    mergedPageNumbers.Add(pos, templateInImportedWords.PageNumber);
                }
            }

            return mergedPageNumbers;
        }

        /// <summary>
        /// Returns the first row of the group whose key matched a template, or null when none did.
        /// </summary>
        private ImportCellMergeResultDto GetStatusFromDataRowUnchangedKey(List<DataRow> dataRowsSameLocation)
        {
            return dataRowsSameLocation.Select(row => GetKeyValueStatus(row, true))
                .FirstOrDefault(status => status.Status == ImportValueStatus.UnChanged);
        }

        /// <summary>
        /// Gives each row entry (key 0 or more) a status for its new-page-number cell. An invalid
        /// value per IsCorrectPageNumber gets New with that message, and a duplicate gets New with
        /// "Duplicate:". Otherwise the cell is Changed with the value, or UnChanged when the value
        /// equals the exported page number or the cell was blank. Negative keys are only compared
        /// against and are never added to the container.
        /// </summary>
        private void CheckMergedPageNumbers(ImportCellContainer container, Dictionary<int, string> mergedPageNumbers,
            int colIdxNewPageNumber, DataTable importedValueTable)
        {
            List<string> correctValues = new List<string>();
            foreach (int key in mergedPageNumbers.Keys)
            {
                ImportCellMergeResultDto cellResult = new ImportCellMergeResultDto
                {
                    Status = ImportValueStatus.Default,
                    DisplayField = fNewPageNumberHeader
                };

                string message;
                if (IsCorrectPageNumber(mergedPageNumbers[key],
                    out message))
                {
                    // Whichever key is enumerated first keeps a value, but stored templates absent
                    // from the file always keep theirs. Any other key with the same value is
                    // flagged as a duplicate.
                    if (correctValues.Contains(mergedPageNumbers[key]) ||
                        (key >= 0 && GetKeysWrongValue(mergedPageNumbers[key], mergedPageNumbers)
                            .Any(otherKey => otherKey < 0)))
                    {
                        cellResult.Status = ImportValueStatus.New;
                        cellResult.StatusMessage = "Duplicate: "
                                                   + Resources.Gridheader_PageNumber;
                    }
                    else
                    {
                        cellResult.Status = ImportValueStatus.Changed;
                        cellResult.Value = mergedPageNumbers[key];
                        correctValues.Add(mergedPageNumbers[key]);
                    }

                    // A blank new page number means the row keeps its template's current value.
                    // That cell is forced to UnChanged, and any row with the same value that
                    // already has a cell is re-marked Incorrect. Example: row 5 enters "10" and is
                    // processed first as Changed; row 3 is blank with stored page "10", so row 5's
                    // cell becomes New "Incorrect:". Had row 3 come first, correctValues would
                    // catch row 5 as a duplicate.
                    if (key >= 0 && importedValueTable.Rows[key][fNewPageNumberHeader].ToString().IsNullOrEmpty())
                    {
                        cellResult.Status = ImportValueStatus.UnChanged;
                        container.AddCell(key, colIdxNewPageNumber, cellResult);

                        IEnumerable<int> wrongKeys = GetKeysWrongValue(mergedPageNumbers[key],
                            mergedPageNumbers).Where(wrongKey => wrongKey != key);
                        foreach (int wrongKey in wrongKeys)
                        {
                            var cellModel = container.GetCell(wrongKey, colIdxNewPageNumber);
                            if (cellModel != null)
                            {
                                cellModel.Status = ImportValueStatus.New;
                                cellModel.StatusMessage = "Incorrect: "
                                                          + Resources.Gridheader_PageNumber;
                                EnableOkButton = false;
                            }
                        }

                        // The cell was already added above, so the general add at the end is
                        // skipped.
                        continue;
                    }

                    // A new value equal to the exported page number changes nothing, and as an
                    // UnChanged cell SetRowValue will not write it.
                    if (key >= 0 && importedValueTable.Rows[key][fNewPageNumberHeader].ToString() ==
                        importedValueTable.Rows[key][fPageNumberHeader].ToString())
                    {
                        cellResult.Status = ImportValueStatus.UnChanged;
                    }
                }
                else
                {
                    cellResult.Status = ImportValueStatus.New;
                    cellResult.StatusMessage = message;
                }

                // Negative keys have no row, so only real rows receive a cell, and any New status
                // among them disables OK.
                if (key >= 0)
                {
                    container.AddCell(key, colIdxNewPageNumber, cellResult);
                    if (cellResult.Status == ImportValueStatus.New) EnableOkButton = false;
                }
            }
        }

        /// <summary>
        /// Returns a new instance on each call, so a later status change on one cell does not
        /// affect the others.
        /// </summary>
        private ImportCellMergeResultDto GetUnChangedStatus()
        {
            return new ImportCellMergeResultDto
                {Status = ImportValueStatus.UnChanged};
        }

        /// <summary>
        /// Compares captions case-insensitively under the current culture and reports only the
        /// first missing required column. The template type and new page number are not required.
        /// </summary>
        private string ValidateMainValuesTable(DataTable values)
        {
            foreach (var requiredField in GetRequiredColumnFields())
            {
                if (!values.Columns.Cast<DataColumn>().Any(
                    column => string.Equals(column.Caption, requiredField, StringComparison.CurrentCultureIgnoreCase)))
                {
                    return string.Format(Resources.Error_ImportFile_DoesntHaveColumn, requiredField);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// These are the seven key columns: the six levels identify the location, and the page
        /// number identifies the template within it.
        /// </summary>
        private List<string> GetRequiredColumnFields()
        {
            string electricalLocationLevel1 = Resources.Gridheader_ElectricalLocationLevel1;
            string electricalLocationLevel2 = Resources.Gridheader_ElectricalLocationLevel2;
            string electricalLocationLevel3 = Resources.Gridheader_ElectricalLocationLevel3;
            string electricalLocationLevel4 = Resources.Gridheader_ElectricalLocationLevel4;
            string electricalLocationLevel5 = Resources.Gridheader_ElectricalLocationLevel5;
            string electricalLocationLevel6 = Resources.Gridheader_ElectricalLocationLevel6;
            string pageNumberColumn = Resources.Gridheader_PageNumber;
            return new List<string>
            {
                electricalLocationLevel1, electricalLocationLevel2, electricalLocationLevel3, electricalLocationLevel4,
                electricalLocationLevel5, electricalLocationLevel6, pageNumberColumn
            };
        }

        private List<string> GetOptionalColumnFields()
        {
            string templateType = Resources.Gridheader_TemplateType;
            return new List<string> {templateType};
        }

        /// <summary>
        /// Uses an exact, case-sensitive match on the column name, unlike the case-insensitive
        /// caption check in ValidateMainValuesTable.
        /// </summary>
        private bool ColumnNameExists(string columnName, ICollection<string> requiredColumns)
        {
            return requiredColumns.Contains(columnName);
        }

        protected override string EventName()
        {
            return "Electrical Location";
        }
    }
}
