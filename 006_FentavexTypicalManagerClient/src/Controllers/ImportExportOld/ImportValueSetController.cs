/*
 * Lets the user export the selected value set's attribute data to Excel and import it back,
 * merging the file into stored value set attributes. Import builds a DataTable with one row per
 * value set attribute and hands it, with grid fields, to the base controller. CheckMainValuesTable
 * then checks that the file has every key column and fills fKeysValueSet. CreateImportContainer
 * uses that list to give each cell a status by comparing it with the stored attribute found by its
 * key values. SetRowValue then writes only OK or Dirty cells into a nested unit of work, adding a
 * new value set attribute when no existing one matches the row's keys.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.Data;
using DevExpress.Xpo;
using DevExpress.Xpo.Helpers;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Client.ClientEntity;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.ImportExport;
using Fentavex.TypicalManager.Client.Properties;
using Fentavex.TypicalManager.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;

namespace Fentavex.TypicalManager.Client.Controllers.ImportExportOld
{
    /// <summary>
    /// Keeps the selected value set and the key column names between the check, merge and write
    /// steps, so those steps depend on being called in that order.
    /// </summary>
    class ImportValueSetController : ImportExportOldBaseController<ImportCellMergeResultContainer>
    {
        #region Fields

        private readonly ValueSetController fValueSetController;
        private readonly IValueSetService fValueSetService;
        private readonly IArticleService fArticleService;
        private readonly IValueSetDataSourceProvider fValueSetDataSourceProvider;
        /// <summary>
        /// Starts as the value set chosen by the caller. SetRowValue replaces it with the
        /// controller's current selection, loaded into the isolated unit of work, whenever its
        /// session differs from that unit.
        /// </summary>
        private ValueSet fValueSet;
        /// <summary>
        /// Filled by SetRowValue only while null, so every later row reuses the list loaded for the
        /// first written row.
        /// </summary>
        private IEnumerable<IValueSetAttribute> fValueSetAttributes;
        /// <summary>
        /// Names of the value set's key attributes, rebuilt on each KeyIdExists call.
        /// CreateImportContainer maps each name to a file column index, so it must not run before
        /// CheckMainValuesTable has filled this list.
        /// </summary>
        private List<string> fKeysValueSet;

        #endregion

        #region Constructor

        /// <summary>
        /// Takes the services from ServiceLocator and switches on both Excel import and Excel
        /// export. selectedValueSet may be null, in which case Import does nothing.
        /// </summary>
        public ImportValueSetController(ValueSetController valueSetController, ValueSet selectedValueSet)
            : base(TmForms.ImportValueSetForm)
        {
            fValueSetService = ServiceLocator.Get<IValueSetService>();
            fValueSetDataSourceProvider = ServiceLocator.Resolve<IValueSetDataSourceProvider>();
            fArticleService = ServiceLocator.Get<IArticleService>();

            fValueSetController = valueSetController;
            fValueSet = selectedValueSet;

            AllowImportExcel = true;
            AllowExportExcel = true;

            SaveRestoreUserSettingsBaseUC = false;

        }

        #endregion

        #region Import

        /// <summary>
        /// Returns false without a value set. Otherwise it returns whatever ImportData reports for
        /// the filled table.
        /// </summary>
        public override bool Import()
        {
            if (fValueSet != null)
            {                
                var attributeDataTable = fValueSetDataSourceProvider.GetAttributeDataOfValueSet(fValueSet);
                var attributeCollection = fValueSet.ValueSetAttributes;
                // The display fields are built before SequenceNumber is added. The loop in
                // CreateDisplayFieldsForImport reads column information from every column, and
                // SequenceNumber has none. The field for it is added there explicitly instead.
                var columnCollection = CreateDisplayFieldsForImport(attributeDataTable.Columns);
                // PutCollectionIntoTable fills this column from each attribute's own
                // SequenceNumber, matching the column by name.
                attributeDataTable.Columns.Add("SequenceNumber", typeof(Int32));

                return ImportData(PutCollectionIntoTable(attributeCollection, attributeDataTable), columnCollection, Resources.Caption_ImportValueSet, true, Resources.Menu_Library_ValueSet);
            }

            return false;
        }

        /// <summary>
        /// Handles the grid's unbound columns, using the column's field name to find the attribute
        /// on a row that is expected to be a ValueSetAttribute. Writes go to ValueAsObject. Reads
        /// return ValueAsObject for lookups and ValueOriginal for every other attribute type. A
        /// missing attribute ignores writes and reads as null.
        /// </summary>
        protected override void ManageCustomUnBoundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            var fieldName = e.Column.FieldName;
            var attribute = (e.Row as ValueSetAttribute).GetAttributeBase(fieldName);

            if (e.IsSetData)
            {
                if (attribute == null)
                {
                    return;
                }

                attribute.ValueAsObject = e.Value;
                return;
            }

            if (e.IsGetData)
            {
                if (attribute == null)
                {
                    e.Value = null;
                    return;
                }

                e.Value = attribute is AttributeLookUp
                    ? attribute.ValueAsObject
                    : attribute.ValueOriginal;
            }
        }

        /// <summary>
        /// Returns an empty list, without even the SequenceNumber field, when there are no columns.
        /// Each column carries its ValueSetAttributeColumnInformation in ExtendedProperties under
        /// its own column name.
        /// </summary>
        private List<GridField> CreateDisplayFieldsForImport(DataColumnCollection columns)
        {
            var fields = new List<GridField>();

            if (columns == null || columns.Count <= 0) return fields;

            fields.Add(new GridField(typeof(Int32), "SequenceNumber", Resources.Gridheader_SequenceNumber, true, ColumnSortOrder.Ascending));
            foreach (DataColumn column in columns)
            {
                var extendedProperties = (ValueSetAttributeColumnInformation)column.ExtendedProperties[column.ColumnName];
                var attribute = extendedProperties.ValueSetAttribute;
                var type = extendedProperties.ValueSetType;

                var helper = new AttributeGridFieldHelper(attribute);
                // The helper may return a type-specific field. When it returns nothing, a plain
                // unbound memo field is created instead.
                var gridField = helper.GetGridFieldForAttribute() ?? new GridField(typeof(UnboundColumnType), column.ColumnName, column.Caption, false, ColumnSortOrder.None, GridFieldDisplayFieldType.MemoToGridLookupRepository);

                // The steps from here on overwrite the field, whatever the helper produced. Each
                // field becomes an editable, visible, unsorted, unbound memo column, grouped in a
                // band that depends on its config type.
                gridField.Band = GetBand(type, extendedProperties.ManufacturerGroupName);
                gridField.ColumnHeader = column.Caption;
                gridField.Name = column.ColumnName;
                gridField.DisplayType = GridFieldDisplayFieldType.MemoToGridLookupRepository;
                gridField.SortOrder = ColumnSortOrder.None;
                gridField.FieldType = typeof(UnboundColumnType);
                gridField.ReadOnly = false;
                gridField.Visible = true;
                fields.Add(gridField);
            }

            return fields;
        }

        /// <summary>
        /// Key attributes share the "Key" band, company attributes are grouped by manufacturer
        /// group name, and every other type falls into "None".
        /// </summary>
        private static string GetBand(ValueSetConfigType type, string manufacturerGroupName)
        {
            switch (type)
            {
                case ValueSetConfigType.None:
                    return "None";
                case ValueSetConfigType.Key:
                    return "Key";
                case ValueSetConfigType.CompanyAttribute:
                    return manufacturerGroupName;
                default:
                    return "None";
            }
        }

        /// <summary>
        /// Returns false when the value set has no key attributes. Otherwise it returns true only
        /// when each key attribute name matches some column caption of the file. For example, keys
        /// A and B against captions A and C give a count of 1, not 2, so the result is false.
        /// </summary>
        private bool KeyIdExists(DataTable importedValuesTable)
        {
            var keyAttributeList = fValueSet.KeyAttributes.ToList();
            fKeysValueSet = new List<string>();
            if (keyAttributeList.IsNullOrEmpty()) return false;

            foreach (var valueSetAttribute in keyAttributeList)
            {
                fKeysValueSet.Add(valueSetAttribute.Attribute.Name);
            }

            var validationCounter = 0;
            foreach (var key in fKeysValueSet)
            {
                foreach (var dataColumn in importedValuesTable.Columns)
                {
                    if (((DataColumn)dataColumn).Caption != key) continue;

                    validationCounter++;
                    break;
                }
            }

            //Validacion que exista cada columna de la key dentro del archivo importado.
            return validationCounter == fKeysValueSet.Count;
        }

        private List<string> GetColumns()
        {
            return fValueSetDataSourceProvider.GetValueSetViewerColumns(fValueSet);
        }

        /// <summary>
        /// Checks whether an earlier row (index below rowIdx) has exactly the same text in every
        /// key column. The first occurrence therefore passes and only later copies are flagged. For
        /// example, with keys {A:0, B:1}, if row 2 is ("x","1") and row 0 is ("x","1"), the count
        /// reaches 2 and the result is true. An empty key map never matches.
        /// </summary>
        private static bool KeyAlreadyExistsInImportList(DataTable importedValuesTable, int rowIdx, Dictionary<string, int> idxKeyColumns)
        {
            for (int i = 0; i < rowIdx; i++)
            {
                var validationCounter = 0;

                foreach (var keyColumnItem in idxKeyColumns)
                {
                    var keyColumnName = keyColumnItem.Key;

                    if (importedValuesTable.Rows[rowIdx][idxKeyColumns[keyColumnName]].ToString() ==
                        importedValuesTable.Rows[i][idxKeyColumns[keyColumnName]].ToString())
                    {
                        validationCounter++;
                    }

                    // Returns as soon as every key column of this earlier row has matched.
                    if (validationCounter > 0 && validationCounter == idxKeyColumns.Count)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Starts from an OK result that carries the file value and the column name. That column
        /// name is what SetRowValue later uses to find the attribute. The remaining checks run in
        /// order: unknown column, format against the configured attribute, unchanged value, changed
        /// value. If none of them applies, OK is kept, as happens for a row with no stored
        /// attribute.
        /// </summary>
        private ImportCellMergeResultDto GetAttributeStatus(string attributeValue, string attributeName, IAttributeBase attribute, List<string> columns, bool allowImportEmptyValues)
        {
            var attributeStatus = new ImportCellMergeResultDto
            {
                Status = ImportValueStatus.OK,
                Oid = null,
                Value = attributeValue,
                DisplayField = attributeName
            };

            if (!ColumnExists(attributeName, columns))
            {
                attributeStatus.Status = ImportValueStatus.InFile;
                return attributeStatus;
            }

            var valueSetAttribute = fValueSetService.GetValueSetAttribute(attributeName, fValueSet);

            // Validation uses the configured attribute of the value set, so it also applies to
            // rows that are new.
            if (valueSetAttribute != null && !IsValidAttributeValue(valueSetAttribute.Attribute, attributeValue, BusinessServices.CompanyStandard.Instance, out string messageValidValue))
            {
                attributeStatus.Status = ImportValueStatus.WrongFormat;
                attributeStatus.StatusMessage = messageValidValue;
                return attributeStatus;
            }

            if (IsValueUnchanged(attribute, attributeValue, attributeStatus, out ImportCellMergeResultDto unchangedAttributeStatus))
            {
                return unchangedAttributeStatus;
            }

            if (IsValueChanged(attribute, attributeValue, attributeStatus, allowImportEmptyValues, out ImportCellMergeResultDto changedAttributeStatus))
            {
                return changedAttributeStatus;
            }

            return attributeStatus;
        }

        /// <summary>
        /// Reports a cell whose file value equals the stored original, or a null file value where
        /// the stored text is null. Such a cell becomes InFile, and SetRowValue skips it because it
        /// writes only OK and Dirty cells. A null attribute (new row) is never unchanged.
        /// </summary>
        private bool IsValueUnchanged(IAttributeBase attribute, string attributeValue, ImportCellMergeResultDto attributeStatus, out ImportCellMergeResultDto unchangedAttributeStatus)
        {
            unchangedAttributeStatus = attributeStatus;

            if (attribute == null) return false;

            if (attributeValue != null)
            {
                var originalValue = attribute.ValueOriginal;
                if (originalValue == null || !originalValue.Equals(attributeValue)) return false;

                unchangedAttributeStatus.Status = ImportValueStatus.InFile;
                return true;
            }

            var attributeNullOrEmpty = attribute.ValueAsText;
            if (attributeNullOrEmpty != null) return false;

            unchangedAttributeStatus.Status = ImportValueStatus.InFile;
            return true;
        }

        /// <summary>
        /// Handles a file value that differs from the stored original, first marking the cell
        /// Dirty. An empty value, when empty imports are off, becomes InFile so the stored value
        /// stays. For example, stored "10" with file "" gives InFile. An invalid value becomes
        /// WrongFormat. Filling a previously empty attribute is reported as OK rather than Dirty.
        /// </summary>
        private bool IsValueChanged(IAttributeBase attribute, string attributeValue, ImportCellMergeResultDto attributeStatus, bool allowImportEmptyValues, out ImportCellMergeResultDto changedAttributeStatus)
        {
            changedAttributeStatus = attributeStatus;

            if (attribute == null || attributeValue.Equals(attribute.ValueOriginal))  return false;

            attributeStatus.Status = ImportValueStatus.Dirty;

            if (!allowImportEmptyValues && attributeValue.IsNullOrEmpty())
            {
                changedAttributeStatus.Status = ImportValueStatus.InFile;
                return true;
            }

            if (!IsValidAttributeValue(attribute, attributeValue, BusinessServices.CompanyStandard.Instance, out string messageValidValue))
            {
                changedAttributeStatus.Status = ImportValueStatus.WrongFormat;
                changedAttributeStatus.StatusMessage = messageValidValue;
                return true;
            }

            if (attribute.ValueOriginal.IsNullOrEmpty() && !attributeValue.IsNullOrEmpty())
            {
                changedAttributeStatus.Status = ImportValueStatus.OK;
            }

            return true;
        }

        /// <summary>
        /// Empty values always pass. A null attribute fails with an empty message. Lookups pass
        /// only when the value is one of the list values. Article attributes pass only when
        /// GetByField finds an article, and then no message is set. Any other attribute type is
        /// valid when it reports no reason for rejecting the value.
        /// </summary>
        internal bool IsValidAttributeValue(IAttributeBase attribute, string attributeValue, CompanyStandard cs, out string message)
        {
            message = string.Empty;

            if (attribute == null) return false;

            if (attributeValue.IsNullOrEmpty()) return true;

            if (attribute is AttributeLookUp attributeLookUp)
            {
                if (attributeLookUp.LookUpList.GetListValues().IndexOf(attributeValue) != -1)
                {
                    return true;
                }
                else
                {
                    message = Resources.ExistingItemNotFound;
                    return false;
                }
            }

            if (attribute is AttributeArticle)
            {
                var article = fArticleService.GetByField(attributeValue, cs);
                return article != null;
                
            }            
            
            message = attribute.GetReasonInvalidValue(attributeValue);
            var isValid = message.IsNullOrEmpty();
            message += attributeValue == null ? Environment.NewLine + " " + Resources.ExistingItemNotFound : string.Empty;

            return attributeValue != null && isValid;
        }

        /// <summary>
        /// The match is exact, as List.Contains compares whole strings with case.
        /// </summary>
        private bool ColumnExists(string attributeName, List<string> columns)
        {
            return columns.Contains(attributeName);
        }

        /// <summary>
        /// Adds one row per value set attribute, with cells in column order. Columns with column
        /// information find the attribute by attribute name and manufacturer name, and other
        /// columns find it by column name alone. A missing attribute gives a null cell. A null
        /// table gives null.
        /// </summary>
        private DataTable PutCollectionIntoTable(IEnumerable<ValueSetAttribute> collection, DataTable dataTable)
        {
            if (dataTable == null) return null;
            foreach (var item in collection)
            {
                var thisRow = new List<object>(dataTable.Columns.Count);
                foreach (DataColumn column in dataTable.Columns)
                {
                    if (column.ColumnName == "SequenceNumber")
                    {
                        thisRow.Add(item.SequenceNumber);
                        continue;
                    }

                    var valueSetAttributeColumnInfo = column.ExtendedProperties[column.ColumnName] as ValueSetAttributeColumnInformation;

                    var attribute = valueSetAttributeColumnInfo != null
                        ? item.GetAttributeBase(valueSetAttributeColumnInfo.ValueSetAttribute.Name, valueSetAttributeColumnInfo.ManufacturerName)
                        : item.GetAttributeBase(column.ColumnName);

                    thisRow.Add(attribute?.ValueOriginal);
                }

                dataTable.Rows.Add(thisRow.ToArray());
            }

            return dataTable;
        }

        #endregion

        #region CreateImportContainer

        /// <summary>
        /// tables[0] holds the imported values. The container has one cell per file row and column.
        /// A cell that receives no status stays empty, which SetRowValue and AllowRowImport then
        /// skip.
        /// </summary>
        public override ImportCellMergeResultContainer CreateImportContainer(NestedUnitOfWork isolatedUnitOfWork, bool importEmptyValues, params DataTable[] tables)
        {
            // Rebuilt for each import: a column stays visible once any row has a non-empty value
            // in it, or has a Dirty cell whose file value is empty.
            ColumnsNotToHide.Clear();
            var importedValuesTable = tables[0];
            // The value set is read through its nested copy in the isolated unit of work, so the
            // stored attributes compared below come from that unit.
            var valueSet = isolatedUnitOfWork.GetNestedObject<ValueSet>(fValueSet);
            
            var valueSetAttributes = fValueSetService.GetValueSetAttributesForValueSet(valueSet).ToList();
            
            var columns = GetColumns();
            var container = new ImportCellMergeResultContainer(importedValuesTable.Rows.Count, importedValuesTable.Columns.Count);

            // Maps each key name to its file column index via IndexOf. It throws when
            // fKeysValueSet is still null, that is, when CheckMainValuesTable was not called
            // first.
            var idxKeyColumns = fKeysValueSet.ToDictionary(item => item, item => importedValuesTable.Columns.IndexOf(item));

            for (int rowPos = 0; rowPos < importedValuesTable.Rows.Count; rowPos++)
            {
                var row = importedValuesTable.Rows[rowPos];

                // A duplicate or invalid key marks only the key cells as WrongFormat. The other
                // cells of that row get no status at all.
                if (!IsValidKey(idxKeyColumns, row, rowPos, out string statusMessage))
                {
                    SetInvalidKeys(idxKeyColumns, rowPos, container, statusMessage);
                    continue;
                }

                // Null here means no stored attribute has these key values. The row is then
                // compared as new, with a null attribute for each cell.
                var valueSetAttribute = GetValueSetAttribute(valueSetAttributes, row, idxKeyColumns);
                for (int colIdx = 0; colIdx < importedValuesTable.Columns.Count; colIdx++)
                {
                    // System columns are skipped, so their cells get no status.
                    if (IsSystemColumn(importedValuesTable.Columns[colIdx].ColumnName)) continue;                    

                    var attributeName = importedValuesTable.Columns[colIdx].ColumnName;
                    var attributeValue = row[colIdx].ToString();
                    ImportCellMergeResultDto attributeStatus;
                    if (ColumnExists(attributeName, columns))
                    {
                        
                        IAttributeBase attribute = null;
                        if (valueSetAttribute != null)
                        {
                            attribute = valueSetAttribute.GetAttributeBase(attributeName);
                        }                        

                        attributeStatus = GetAttributeStatus(attributeValue, attributeName,
                            attribute, columns, importEmptyValues);
                    }
                    else
                    {
                        // Columns the value set viewer does not know become NotInDB.
                        // AllowRowImport ignores them and SetRowValue never writes them.
                        attributeStatus = new ImportCellMergeResultDto
                        {
                            Status = ImportValueStatus.NotInDB
                        };                        
                    }

                    container.SetStatus(rowPos, colIdx, attributeStatus);
                    if (!ColumnsNotToHide.Contains(colIdx) && (!attributeValue.IsNullOrEmpty() || attributeStatus.Status == ImportValueStatus.Dirty && attributeValue.IsNullOrEmpty()))
                    {
                        ColumnsNotToHide.Add(colIdx);
                    }
                }                
            }

            return container;
        }

        /// <summary>
        /// Returns the first stored attribute whose every key attribute matches the row's key
        /// cells, or null. A key matches when the stored original equals the cell text, or when
        /// both are empty. A key attribute missing on the stored entry adds nothing to the count,
        /// so that entry cannot match. With no keys, nothing matches.
        /// </summary>
        private IValueSetAttribute GetValueSetAttribute(IEnumerable<IValueSetAttribute> valueSetAttributes, DataRow row, Dictionary<string, int> idxKeyColumns)
        {
            foreach (var valueSetAttribute in valueSetAttributes)
            {
                var validationCounter = 0;
                foreach (var dataColumn in idxKeyColumns)
                {
                    var attribute = valueSetAttribute.GetAttributeBase(dataColumn.Key);

                    if (attribute == null)
                    {
                        continue;
                    }

                    var value = row[dataColumn.Value].ToString();
                    if (attribute.ValueOriginal != null && attribute.ValueOriginal.Equals(value) ||
                        attribute.ValueAsText.IsNullOrEmpty() && value.IsNullOrEmpty())
                    {
                        validationCounter++;
                    }
                }

                if (validationCounter <= 0 || validationCounter != idxKeyColumns.Count) continue;

                return valueSetAttribute;
            }

            return null;
        }

        /// <summary>
        /// Same matching as the overload above, but the key cells are read by attribute name.
        /// SetRowValue uses it with key attributes taken from the value set rather than from the
        /// index map.
        /// </summary>
        private IValueSetAttribute GetValueSetAttribute(IEnumerable<IValueSetAttribute> valueSetAttributes, DataRow row, IList<IValueSetConfigAttribute> keyAttributeList)
        {
            foreach (var valueSetAttribute in valueSetAttributes)
            {
                var validationCounter = 0;
                foreach (var dataColumn in keyAttributeList)
                {
                    var attribute = valueSetAttribute.GetAttributeBase(dataColumn.Attribute.Name);

                    if (attribute == null)
                    {
                        continue;
                    }

                    var value = row[dataColumn.Attribute.Name].ToString();                    
                    if (attribute.ValueOriginal != null && attribute.ValueOriginal.Equals(value) ||
                        attribute.ValueAsText.IsNullOrEmpty() && value.IsNullOrEmpty())
                    {
                        validationCounter++;
                    }
                }

                if (validationCounter <= 0 || validationCounter != keyAttributeList.Count) continue;

                return valueSetAttribute;
            }

            return null;
        }

        /// <summary>
        /// Duplicates are checked first, so a repeated row reports DuplicateValue even if its key
        /// values are also invalid.
        /// </summary>
        private bool IsValidKey(Dictionary<string, int> idxKeyColumns, DataRow row, int rowPos, out string statusMessage)
        {
            if (KeyAlreadyExistsInImportList(row.Table, rowPos, idxKeyColumns))
            {
                statusMessage = Resources.DuplicateValue;
                return false;
            }

            return ValidKeyValues(row, idxKeyColumns, out statusMessage);
        }

        /// <summary>
        /// Stops at the first failing key column and returns that column's message. A key name
        /// unknown to the value set fails with ExistingItemNotFound. Empty key values pass, because
        /// IsValidAttributeValue accepts them.
        /// </summary>
        private bool ValidKeyValues(DataRow row, Dictionary<string, int> idxKeyColumns, out string statusMessage)
        {
            foreach (var keyColumn in idxKeyColumns)
            {
                var keyColumnName = keyColumn.Key;
                var value = row[keyColumn.Value].ToString();

                var valueSetConfigAttribute = fValueSetService.GetValueSetAttribute(keyColumnName, fValueSet);

                if (valueSetConfigAttribute == null)
                {
                    statusMessage = Resources.ExistingItemNotFound;
                    return false;
                }

                if (!IsValidAttributeValue(valueSetConfigAttribute.Attribute, value, BusinessServices.CompanyStandard.Instance, out statusMessage))
                {
                    return false;
                }
            }

            statusMessage = string.Empty;
            return true;
        }

        /// <summary>
        /// A single result object is shared by every key cell of the row.
        /// </summary>
        private void SetInvalidKeys(Dictionary<string, int> idxKeyColumns, int rowPos, ImportCellMergeResultContainer container, string statusMessage)
            {
                var attributeStatus = new ImportCellMergeResultDto
                {
                    Status = ImportValueStatus.WrongFormat,
                    StatusMessage = statusMessage
                };

                foreach (var keyColumn in idxKeyColumns)
                {
                    container.SetStatus(rowPos, keyColumn.Value, attributeStatus);
                }
            }

        #endregion

        #region SetRowValue        

        /// <summary>
        /// Writes one row into the isolated unit of work. The value set is moved into that unit
        /// first, and rows refused by AllowRowImport are left out. A row with no matching stored
        /// attribute gets a new one from AddValueSetAttributeToValueSet. Only OK and Dirty cells
        /// are written.
        /// </summary>
        internal override void SetRowValue(NestedUnitOfWork isolatedUnitOfWork, DataRow row, int rowPos, ImportCellMergeResultContainer container)
        {
            if (fValueSet == null || !fValueSet.Session.Equals(isolatedUnitOfWork))
            {
                fValueSet = isolatedUnitOfWork.GetNestedObject<ValueSet>(fValueSetController.GetSelectedValueSet());
            }

            if (fValueSetAttributes == null)
            {
                fValueSetAttributes = fValueSetService.GetValueSetAttributesForValueSet(fValueSet);
            }

            var keyAttributeList = fValueSet.KeyAttributes.ToList<IValueSetConfigAttribute>();

            if (!AllowRowImport(container, rowPos)) return;

            var valueSetAttribute = GetValueSetAttribute(fValueSetAttributes, row, keyAttributeList) ?? fValueSetService.AddValueSetAttributeToValueSet(fValueSet);

            for (int colIdx = 0; colIdx < container.Columns; colIdx++)
            {                
                var importCellMergeResult = container.GetCell(rowPos, colIdx);                
                if (importCellMergeResult == null) continue;
                if (importCellMergeResult.Status != ImportValueStatus.OK &&
                    importCellMergeResult.Status != ImportValueStatus.Dirty) continue;

                var attribute = valueSetAttribute.GetAttributeBase(importCellMergeResult.DisplayField);

                // An attribute that belongs to another session is replaced by its nested copy, so
                // the changes land in the isolated unit.
                if (attribute != null && !((ISessionProvider)attribute).Session.Equals(isolatedUnitOfWork))
                {
                    attribute = isolatedUnitOfWork.GetNestedObject<IAttributeBase>(attribute);
                }

                // Article cells are handled apart from the rest. A found article from another
                // session is brought into the unit and linked. When no article is found, any
                // current link is removed. In both cases nothing is assigned as a plain value.
                if (attribute is AttributeArticle attributeArticle)
                {
                    var value = fArticleService.GetByField(importCellMergeResult.Value, BusinessServices.CompanyStandard.Instance);
                    if (value != null && !value.Session.Equals(isolatedUnitOfWork))
                    {                                                                   
                        value = isolatedUnitOfWork.GetNestedObject<Article>(value);
                        BusinessServices.Linker.Link(value, attributeArticle);
                    }
                    else if (value == null && attributeArticle.Article != null)
                    {
                        BusinessServices.Linker.UnLink(attributeArticle.Article, attributeArticle);
                    }
                    continue;
                }

                var valueToSet = importCellMergeResult.Value;
                // The lookup value is found by its position among the list values, and the list
                // item at that same position is assigned. A value not in the list clears the
                // lookup to null.
                if (attribute is AttributeLookUp attributeLookUp)
                {
                    var lookUpList = attributeLookUp.LookUpList.GetListItems();
                    var index = attributeLookUp.LookUpList.GetListValues().IndexOf(valueToSet as string);
                    attributeLookUp.ValueAsObject = index > -1 ? lookUpList[index] : null;
                }
                else
                if (attribute != null)
                {
                    attribute.ValueAsObject = valueToSet;
                }
            }
        }

        /// <summary>
        /// Refuses the row when any cell with a status names a field unknown to the value set, or
        /// when a key cell is WrongFormat. NotInDB and empty cells are ignored. For example, a row
        /// whose key cell is WrongFormat but whose other cells are OK is skipped entirely.
        /// </summary>
        private bool AllowRowImport(ImportCellMergeResultContainer container, int rowPos)
        {
            for (int colIdx = 0; colIdx < container.Columns; colIdx++)
            {
                var importCellMergeResult = container.GetCell(rowPos, colIdx);

                if (importCellMergeResult == null) continue;
                if (importCellMergeResult.Status == ImportValueStatus.NotInDB) continue;

                var valueSetConfigAttribute = fValueSetService.GetValueSetAttribute(importCellMergeResult.DisplayField, fValueSet);

                if (valueSetConfigAttribute == null)
                {
                    return false;
                }

                if (valueSetConfigAttribute.IsKey && importCellMergeResult.Status == ImportValueStatus.WrongFormat)
                {
                    return false;
                }
            }

            return true;
        }

        #endregion

        #region CheckMainValuesTable

        /// <summary>
        /// An empty string means the file passed. As a side effect, KeyIdExists fills
        /// fKeysValueSet, which the later merge step needs.
        /// </summary>
        public override string CheckMainValuesTable(DataTable importedValuesTable)
        {
            return KeyIdExists(importedValuesTable) ? string.Empty : Resources.Error_ImportFile_HasNoKeyValue;
        } 

        #endregion

        /// <summary>
        /// Returns the fixed name "Value Set" for this controller.
        /// </summary>
        protected override string EventName()
        {
            return "Value Set";
        }       
    }
}
