/*
 * Builds and applies an article import from a spreadsheet table for one ArticleImportType.
 * CreateImportContainer runs first: it gives every cell a status (error, unchanged, editable, or
 * write-empty) by comparing the row with the stored article found by its article number. It also
 * fills fCompanyStandard and fExistingColumnNames. SetRowValue later reads those two fields and
 * the container, writes only the cells marked Ok or OkEmpty, and saves the article. The fields are
 * shared between the two phases, so SetRowValue depends on CreateImportContainer having run on the
 * same table first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Ninject;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.ImportExport;
using Fentavex.TypicalManager.Utils;
using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;
using MsgResourceManager = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers.ImportExportOld
{
    internal class ImportArticleController : ImportExportOldBaseController<ImportValuesContainer>
    {
        /// <summary>
        /// Selects which display names the builder returns for field lookups and the article number
        /// column, and is also reported as the event label.
        /// </summary>
        private ArticleImportType fImportType;
        /// <summary>
        /// Active company inside the isolated unit of work; set during container creation and
        /// reused (or fetched lazily) when rows are written.
        /// </summary>
        private CompanyStandard fCompanyStandard;
        /// <summary>
        /// Maps each importable column's display name to its article field name; filled in
        /// CreateImportContainer and indexed without a check in SetRowValue.
        /// </summary>
        private Dictionary<string, string> fExistingColumnNames;
        private readonly CriteriaOperator fFilter;
        private IArticleDisplayFieldsBuilder fArticleDisplayFieldsBuilder;
        private readonly IArticleService fArticleService;

        public ImportArticleController(ArticleImportType importType, CriteriaOperator filter) : base(TmForms.ImportArticleForm)
        {
            fArticleService = ServiceLocator.Get<IArticleService>();
            InitArticleImportController(importType);
            fFilter = filter;
        }

        /// <summary>
        /// Resolved from the service locator on first use and cached for later calls.
        /// </summary>
        private IArticleDisplayFieldsBuilder ArticleDisplayFieldsBuilder => fArticleDisplayFieldsBuilder 
                                                                            ?? (fArticleDisplayFieldsBuilder = ServiceLocator.Get<IArticleDisplayFieldsBuilder>());

        private void InitArticleImportController(ArticleImportType importType)
        {
            fImportType = importType;
            AllowExportExcel = true;
            AllowImportExcel = true;
        }
        protected override string EventLabel => fImportType.ToString();

        public override bool Import()
        {
            var articles = GetArticles();
            // UserName and ImportDate are dropped from the builder's list, so they are not offered
            // as import or display fields.
            var articleDisplayFields = GetDisplayFields();
            SaveRestoreUserSettingsBaseUC = false;
            return ImportData(articles, articleDisplayFields, MsgResourceManager.GetString("Caption_ImportArticleValues"), true, MsgResourceManager.GetString("Menu_ProjectArticle"));
        }

        private List<GridField> GetDisplayFields()
        {
            var articleDisplayFields = ArticleDisplayFieldsBuilder.GetArticleDisplayFields(fImportType);
            // RemoveAll removes every entry with that name, so duplicates are removed too.
            articleDisplayFields.RemoveAll(t => t.Name == "UserName");
            articleDisplayFields.RemoveAll(t => t.Name == "ImportDate");
            return articleDisplayFields;
        }

        public override ImportValuesContainer CreateImportContainer(NestedUnitOfWork isolatedUnitOfWork, bool importEmptyValues, params DataTable[] tables)
        {
            // Only the first table is read; any further tables are ignored.
            var dataTable = tables[0];
            // Cleared so that columns kept visible by a previous import do not carry over into
            // this one.
            ColumnsNotToHide.Clear();
            var container = new ImportValuesContainer(dataTable.Rows.Count, dataTable.Columns.Count);
            // GetNestedObject gives the active company as an object of the isolated unit of work,
            // so article lookups and new articles use that session.
            fCompanyStandard = isolatedUnitOfWork.GetNestedObject((CompanyStandard)BusinessServices.CompanyStandard.ActiveCompany);
            fExistingColumnNames = GetAllExistingColumns(dataTable);
            var articleNumberDisplayName = GetArticleImportFieldName(ArticleSettingFields.Article_number);
            var articleNumberIdx = GetArticleNumberColumnIdx(dataTable);
            for (int r = 0; r < dataTable.Rows.Count; r++)
            {
                var row = dataTable.Rows[r];
                var articleNumber = GetArticleNumber(row, articleNumberDisplayName);
                // The key is validated before anything else; a row with an invalid number gets
                // only its article number cell set, and every other cell of that row stays unset.
                ImportCellMergeResultDto cellValidationResult = GetKeyStatus(articleNumber);
                if (cellValidationResult.Status == ImportValueStatus.Error)
                {
                    container.SetCell(r, articleNumberIdx, cellValidationResult);
                    continue;
                }
                // Only earlier rows are checked, so the first occurrence of a number is processed
                // normally and later repeats are flagged.
                var articleNumberAlreadyInList = ArticleNumberValueAlreadyExistsInImportList(articleNumber, dataTable, r);
                var article = fArticleService.GetArticle(isolatedUnitOfWork, articleNumber, fCompanyStandard);
                
                for (int c = 0; c < dataTable.Columns.Count; c++)
                {
                    if (IsSystemColumn(dataTable.Columns[c].ColumnName)) continue;
                    var articleFieldDisplayName = dataTable.Columns[c].ColumnName;
                    var value = row[c].ToString();
                    // Any article is looked up once per row, and the per-column status then
                    // depends on that article, the value and the duplicate flag.
                    cellValidationResult = GetArticleStatus(article, articleFieldDisplayName, value, fExistingColumnNames, articleNumberAlreadyInList, importEmptyValues, articleNumberDisplayName);
                    container.SetCell(r, c, cellValidationResult);
                    SetColumnNotToHide(c, value, cellValidationResult);
                }
            }
            return container;
        }
        
        /// <summary>
        /// Adds a column index at most once. It is added when the cell has text, or when the cell
        /// is empty but marked OkEmpty and will clear the stored value.
        /// </summary>
        private void SetColumnNotToHide(int colPos, string value, ImportCellMergeResultDto status)
        {
            if (!ColumnsNotToHide.Contains(colPos))
            {
                if (!value.IsNullOrEmpty() || (value.IsNullOrEmpty() && status.Status == ImportValueStatus.OkEmpty))
                {
                    ColumnsNotToHide.Add(colPos);
                }
            }
        }

        private int GetArticleNumberColumnIdx(DataTable importedValuesTable)
        {
            var articleNumberDisplayName = GetArticleImportFieldName(ArticleSettingFields.Article_number);
            return importedValuesTable.Columns.IndexOf(articleNumberDisplayName);
        }

        /// <summary>
        /// A null result from ValidateArticleNumber means the number is valid, and the key cell
        /// then reports OkNoChange with the number as its value.
        /// </summary>
        private ImportCellMergeResultDto GetKeyStatus(string articleNumber)
        {
            var result = new ImportCellMergeResultDto {Oid = null, Status = ImportValueStatus.OkNoChange, Value = articleNumber };
            var validationResult = fArticleService.ValidateArticleNumber(articleNumber);
            if (validationResult == null)
            {
                return result;
            }
            result.Status = ImportValueStatus.Error;
            result.StatusMessage = validationResult.Message;
            return result;
        }

        /// <summary>
        /// Writes one row using statuses computed earlier by CreateImportContainer; it relies on
        /// fExistingColumnNames having been filled there.
        /// </summary>
        internal override void SetRowValue(NestedUnitOfWork isolatedUnitOfWork, DataRow row, int rowPos, ImportValuesContainer container)
        {
            
            var articleNumberIndex = GetArticleNumberColumnIdx(row.Table);
            var artnumCell = container.GetCell(rowPos, articleNumberIndex);
            
            // A failed key means the row's other cells were never set, so the row is skipped
            // before they are read.
            if (artnumCell != null && artnumCell.Status == ImportValueStatus.Error)
            {
                return;
            }

            if (fCompanyStandard == null)
            {
                fCompanyStandard = isolatedUnitOfWork.GetNestedObject((CompanyStandard)BusinessServices.CompanyStandard.ActiveCompany);
            }
            var articleNumber = GetArticleNumber(row);
            var article = fArticleService.GetArticle(isolatedUnitOfWork, articleNumber, fCompanyStandard);
            var valueUpdated = false;
            // article may start as null; the first writable cell creates a new article, and later
            // cells in the row reuse that instance.
            for (int c = 0; c < row.Table.Columns.Count; c++)
            {
                if (IsSystemColumn(row.Table.Columns[c].ColumnName)) continue;
                var cell = container.GetCell(rowPos, c);
                // NotEditable, Error and OkNoChange cells are left untouched; only Ok and OkEmpty
                // values are written.
                if (cell.Status != ImportValueStatus.Ok && cell.Status != ImportValueStatus.OkEmpty)
                {
                    continue;
                }
                article = SetArticleValue(article, cell.DisplayField, row[c].ToString(), fExistingColumnNames, fCompanyStandard);
                valueUpdated = true;
            }
            // Nothing is saved when no cell in the row was writable.
            if (valueUpdated)
            {
                fArticleService.Save(article);
            }
        }

        /// <summary>
        /// Returns an empty string when the article number column exists. Otherwise it returns the
        /// localized missing-column message, because IndexOf yields -1 for an absent column.
        /// </summary>
        public override string CheckMainValuesTable(DataTable importedValuesTable)
        {
            var articleNumberDisplayName =
                GetArticleImportFieldName(ArticleSettingFields.Article_number);
            return importedValuesTable.Columns.IndexOf(articleNumberDisplayName) <= -1
                ? MsgResourceManager.GetString("Error_ImportFile_DoesntHaveColumn", articleNumberDisplayName)
                : string.Empty;
        }

        private string GetArticleImportFieldName(ArticleSettingFields fieldName)
        {
            return ArticleDisplayFieldsBuilder.GetArticleFieldDisplayName(fieldName, fImportType);
        }
        private string GetArticleImportFieldName(string fieldName)
        {
            return ArticleDisplayFieldsBuilder.GetArticleFieldDisplayName(fieldName, fImportType);
        }

        


        /// <summary>
        /// A column is kept only if its display name resolves to a non-empty field name for the
        /// current import type. Unknown columns are therefore left out and later get NotEditable.
        /// </summary>
        private Dictionary<string, string> GetAllExistingColumns(DataTable importedValuesTable)
        {
            var result = new Dictionary<string, string>();
            for (var c = 0; c < importedValuesTable.Columns.Count; c++)
            {
                if (IsSystemColumn(importedValuesTable.Columns[c].ColumnName)) continue;
                var articleFieldDisplayName = importedValuesTable.Columns[c].ColumnName;
                var articleFieldName = GetArticleImportFieldName(articleFieldDisplayName);
                if (articleFieldName.IsNotNullOrEmpty())
                {
                    result.Add(articleFieldDisplayName, articleFieldName);
                }
            }
            return result;
        }

        /// <summary>
        /// Depends on the specification of the type of ArticleImport that is receiving the controller
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private string GetArticleNumber(DataRow row)
        {
            
            return row[GetArticleImportFieldName(ArticleSettingFields.Article_number)].ToString();
        }

        /// <summary>
        /// Same lookup as the overload above, but with the display name resolved once by the
        /// caller, which avoids a builder call per row.
        /// </summary>
        private string GetArticleNumber(DataRow row, string articleNumberDisplayName)
        {
            return row[articleNumberDisplayName].ToString();
        }

        /// <summary>
        /// An empty number counts as already present. For example, with numbers "X", "Y", "X" in
        /// rows 0 to 2, rows 0 and 1 return false and row 2 returns true.
        /// </summary>
        private bool ArticleNumberValueAlreadyExistsInImportList(string articleNumber, DataTable importedValuesTable, int rowIdx)
        {
            var articleNumberDisplayName = GetArticleImportFieldName(ArticleSettingFields.Article_number);
            if (articleNumber.IsNullOrEmpty())
            {
                return true;
            }
            for (var r = 0; r < rowIdx; r++)
            {
                if (articleNumber.IsNotNullOrEmpty() && importedValuesTable.Rows[r][articleNumberDisplayName].ToString() == articleNumber)
                {
                    return true;
                }
            }
            return false;
        }

        

        /// <summary>
        /// The checks run in a fixed order, and the first match decides. An article with an
        /// external reference is never editable. Unmapped columns come next, then the length check,
        /// then duplicates. On a duplicate, only the article number cell becomes an Error and the
        /// rest are NotEditable. A missing or new article makes every remaining cell Ok.
        /// </summary>
        private ImportCellMergeResultDto GetArticleStatus(Article article, string articleFieldDisplayName, string value, IReadOnlyDictionary<string, string> existingColumnNames, bool articleNumberAlreadyInList, bool importEmptyValues, string articleNumberDisplayName)
        {
            var result = new ImportCellMergeResultDto {DisplayField = articleFieldDisplayName};

            if (article != null && article.ExternalRefId.IsNotNullOrEmpty())
            {
                result.Status = ImportValueStatus.NotEditable;
                return result;
            }

            if (!existingColumnNames.ContainsKey(articleFieldDisplayName))
            {
                result.Status = ImportValueStatus.NotEditable;
                return result;
            }
            if(value.IsValueMax255())
            {
                result.Status = ImportValueStatus.Error;
                result.StatusMessage = MsgResourceManager.GetString("Input_StringTooLong");
                return result;
            }
            if (articleNumberAlreadyInList)
            {
                result.Status = articleFieldDisplayName == articleNumberDisplayName ? ImportValueStatus.Error : ImportValueStatus.NotEditable;
                result.StatusMessage = MsgResourceManager.GetString("DuplicateValue");
                return result;
            }
            if (article == null)
            {
                result.Status = ImportValueStatus.Ok;
                return result;
            }
            if (article.IsNew)
            {
                result.Status = ImportValueStatus.Ok;
                return result;
            }

            return GetArticleFieldStatus(article, articleFieldDisplayName, value, existingColumnNames, importEmptyValues, result);
        }
        
        /// <summary>
        /// Compares the stored value with the imported one. Equal values give NotEditable. An empty
        /// import gives OkEmpty when importEmptyValues is set and NotEditable otherwise. An empty
        /// stored value gives Ok. For example, stored "A" with imported "B" reaches the final
        /// branch and gives OkEmpty.
        /// </summary>
        private static ImportCellMergeResultDto GetArticleFieldStatus(Article article, string articleFieldDisplayName,
            string value, IReadOnlyDictionary<string, string> existingColumnNames, bool importEmptyValues,
            ImportCellMergeResultDto status)
        {
            var articleFieldName = existingColumnNames[articleFieldDisplayName];
            if (article.GetArticleValue(articleFieldName) == value)
            {
                status.Status = ImportValueStatus.NotEditable;
                return status;
            }
            else if (importEmptyValues && value.IsNullOrEmpty())
            {
                status.Status = ImportValueStatus.OkEmpty;
            }
            else if (article.GetArticleValue(articleFieldName).IsNullOrEmpty())
            {
                status.Status = ImportValueStatus.Ok;
            }
            else if (!importEmptyValues && value.IsNullOrEmpty())
            {
                status.Status = ImportValueStatus.NotEditable;
            }
            else
            {
                status.Status = ImportValueStatus.OkEmpty;
            }

            return status;
        }

        /// <summary>
        /// Creates the article only when none was found or created earlier for the row, then sets
        /// the field mapped from the column's display name.
        /// </summary>
        private Article SetArticleValue(Article article, string articleFieldDisplayName, string value, Dictionary<string, string> existingColumnNames, CompanyStandard companyStandard)
        {
            if (article == null)
            {
                article = fArticleService.GetNewArticle(companyStandard);
            }
            article.SetArticleValue(existingColumnNames[articleFieldDisplayName], value);
            return article;
        }

        /// <summary>
        /// When applying the filter throws a CriteriaCompilerException, the exception is caught and
        /// the full article collection is returned without the filter.
        /// </summary>
        private XPCollection<Article> GetArticles()
        {
            var articles = fArticleService.GetArticles();
            try
            {
                if (fFilter != null)
                {
                    articles.Filter = fFilter;
                }
            }
            catch (CriteriaCompilerException)
            {
            }
            return articles;
        }

        protected override string EventName()
        {
            return "Articles";
        }
    }
}
