/*
 * Builds Excel reports from the active project by filling a DataSet with DataTables and handing
 * it, together with the company standard's template file, to ExcelWriter. Each public entry point
 * replaces the shared fReportDataSet, adds one table, fills it, and then writes it, so one
 * instance must not run two reports at once. The project structure report writes one row per
 * structure base followed by a row per selected module IO, plus attribute columns created on
 * demand. The article overview sums counts per article number, the article details report walks
 * each product's module tree, and ExportData writes a table supplied by the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using AppBootstrap;
using DevExpress.Xpo;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.DevExpressComponent.Support;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.DevExpressComponent.Service
{
    /// <summary>
    /// Implements IExcelReportService on top of ReportServiceBase; fInternalService supplies the
    /// project options, and fReportDataSet holds whatever the current call is building.
    /// </summary>
    internal class ExcelReportService : ReportServiceBase, IExcelReportService
    {
        public ExcelReportService()
        {
            fInternalService = new InternalService();
            // Fixed columns of the project structure sheet, 26 in all; the ten additional-value
            // headers are built by appending 1 to 10 to one prefix, and FillRowWithIoData rebuilds
            // the same names in a loop to address them. Attribute columns are added after these,
            // so code that finds or numbers attribute columns uses this array's length as the
            // boundary.
            fProjectStructureDetailReportHeaders = new[]
            {
                STR_STRUCTURE_CODE, STR_SEQUENCE, STR_STRUCTURE_ID, STR_PRODUCT, STR_PANEL, STR_IO_STATION, STR_IO_STATION_POSITION, STR_IO_UNIT, STR_IO_UNIT_POSITION, STR_IO_POSITION,
                STR_IO_TERMINAL, STR_IO_ADDITIONAL_VALUE + 1, STR_IO_ADDITIONAL_VALUE + 2, STR_IO_ADDITIONAL_VALUE + 3, STR_IO_ADDITIONAL_VALUE + 4, STR_IO_ADDITIONAL_VALUE + 5,
                STR_IO_ADDITIONAL_VALUE + 6, STR_IO_ADDITIONAL_VALUE + 7, STR_IO_ADDITIONAL_VALUE + 8, STR_IO_ADDITIONAL_VALUE + 9, STR_IO_ADDITIONAL_VALUE + 10,
                STR_IO_CHANNEL, STR_IO_TYPE, STR_IO_SYMBOLIC, STR_IO_TEXT, STR_IO_FUNCTION
            };
        }

        /// <summary>
        /// Returns the same fileName it was given once the workbook has been saved; a missing
        /// template makes WriteDataSetToExcel throw before anything is saved.
        /// </summary>
        public string GetExcelProjectStructureDetailReport(string fileName)
        {
            fReportDataSet = CreateDataSet();
            ProcessProjectStructure();
            WriteDataSetToExcel(fileName);
            return fileName;
        }

        /// <summary>
        /// Attribute columns are added before any row is filled, because PlaceAttributeValuesInRow
        /// only writes values whose column already exists. Names are gathered from the selected
        /// attributes of every product, so the sheet gets the union of all of them. Product is
        /// dereferenced without a check here, which relies on GetSelectedProductStructureBases
        /// leaving out bases that have no product.
        /// </summary>
        private void ProcessProjectStructure()
        {
            var reportDataTable = CreateReportTable(STR_PROJECT_STRUCTURE_DETAIL_REPORT_NAME, fProjectStructureDetailReportHeaders);
            var productStructureBases = GetSelectedProductStructureBases();
            var foundAttributeNames = productStructureBases.SelectMany(item => item.Product.Attributes.Where(a => a.Selected).Select(a => a.Name)).ToList();
            AddAttributeColumns(foundAttributeNames, reportDataTable);
            foreach (var productStructureBase in productStructureBases) ProcessProjectStructure(productStructureBase, reportDataTable);
        }

        /// <summary>
        /// Sequence numbers are Rows.Count + 1 taken before each Add, so they run from 1 across the
        /// whole sheet and not per structure base. For example, a first base with two selected IOs
        /// gives rows 1, 2, 3, and the next base starts at 4.
        /// </summary>
        private void ProcessProjectStructure(ProductStructureBase productStructureBase, DataTable functionTable)
        {
            var row = functionTable.NewRow();
            FillRowWithAttributeData(productStructureBase, row, functionTable.Rows.Count + 1);
            functionTable.Rows.Add(row);
            // The IO list is copied with ToList before the loop, so the loop works over a fixed
            // snapshot. Only IOs marked Selected produce a row, and the attribute row is written
            // even when a product has no selected IO.
            foreach (IModuleIo moduleIo in productStructureBase.Product.ModuleIos.OfType<IModuleIo>().ToList())
            {
                if (moduleIo.Selected)
                {
                    row = functionTable.NewRow();
                    FillRowWithIoData(productStructureBase, moduleIo, row, functionTable.Rows.Count + 1);
                    functionTable.Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// Sort works on the caller's list itself, which gives the attribute columns alphabetical
        /// order. Duplicate names are skipped because the caption lookup already finds their
        /// column. For example, Voltage, Color, Voltage becomes A1 = Color and A2 = Voltage, and
        /// the second Voltage adds nothing.
        /// </summary>
        private void AddAttributeColumns(List<string> attributeNames, DataTable functionTable)
        {
            attributeNames.Sort();
            foreach (var attributeName in attributeNames)
                if (FindAttributeColumnName(attributeName, functionTable).IsNotNullOrWhiteSpace() == false)
                    CreateAttributeColumn(attributeName, functionTable);
        }

        private void CreateAttributeColumn(string attributeName, DataTable functionTable)
        {
            // The attribute name is stored only as the Caption. The ColumnName is a running
            // counter after the 26 fixed headers, so with 26 columns the first attribute column
            // becomes A1 and the next A2, and attribute names never clash with fixed column names.
            var dataColumn = new DataColumn(string.Empty, typeof(string))
            {
                Caption = attributeName,
                ColumnName = "A" + (functionTable.Columns.Count - fProjectStructureDetailReportHeaders.Length + 1)
            };
            functionTable.Columns.Add(dataColumn);
        }

        /// <summary>
        /// Used for the first row of each structure base. It fills only the identifying columns and
        /// the attribute columns, so the IO columns stay DBNull.
        /// </summary>
        private void FillRowWithAttributeData(ProductStructureBase productStructureBase, DataRow row, int idx)
        {
            row[STR_STRUCTURE_CODE]     = productStructureBase.StructureCode;
            row[STR_SEQUENCE]           = idx.ToString();
            row[STR_STRUCTURE_ID]       = productStructureBase.StructureId;
            row[STR_PRODUCT]            = productStructureBase.Product != null ? productStructureBase.Product.Id : string.Empty;
            row[STR_PANEL]              = productStructureBase.Product?.Panel != null ? productStructureBase.Product.Panel.Name : string.Empty;
            PlaceAttributeValuesInRow(productStructureBase.Product?.Attributes, row);
        }

        /// <summary>
        /// Used for each selected IO row. The panel here comes from the IO itself rather than the
        /// product, and the attribute columns stay empty.
        /// </summary>
        private void FillRowWithIoData(ProductStructureBase productStructureBase, IModuleIo moduleIo, DataRow row, int idx)
        {
            row[STR_STRUCTURE_CODE]     = productStructureBase.StructureCode;
            row[STR_SEQUENCE]           = idx.ToString();
            row[STR_STRUCTURE_ID]       = productStructureBase.StructureId;
            row[STR_PRODUCT]            = productStructureBase.Product != null ? productStructureBase.Product.Id : string.Empty;
            row[STR_PANEL]              = GetModuleIoPanelValue(moduleIo);
            row[STR_IO_STATION]         = GetIoStationPositionValue(moduleIo);
            row[STR_IO_STATION_POSITION]= GetIoStationCodingValue(moduleIo);
            row[STR_IO_UNIT]            = GetIoUnitPositionValue(moduleIo);
            row[STR_IO_UNIT_POSITION]   = GetIoUnitCodingValue(moduleIo);
            row[STR_IO_POSITION]        = GetIoPositionValue(moduleIo);
            row[STR_IO_TERMINAL]        = GetIoTerminalValue(moduleIo);
            // STR_IO_ADDITIONAL_VALUE + i produces the same column names as the constructor's
            // header list, one for each of the ten IoAdditionalValue properties.
            for (var i = 1; i <= 10; i++)
                row[STR_IO_ADDITIONAL_VALUE + i] = GetIoAdditionalValue(moduleIo, i);
            row[STR_IO_CHANNEL]         = GetIoChannelValue(moduleIo);
            row[STR_IO_TYPE]            = GetIoTypeValue(moduleIo);
            row[STR_IO_SYMBOLIC]        = GetIoSymbolicValue(moduleIo);
            row[STR_IO_TEXT]            = GetIoTextValue(moduleIo);
            row[STR_IO_FUNCTION]        = GetIoFunctionValue(moduleIo);
        }

        /// <summary>
        /// Only selected attributes are written, and only into a column whose caption matches the
        /// attribute name. Any other name is silently dropped rather than creating a new column at
        /// this point.
        /// </summary>
        private void PlaceAttributeValuesInRow(IEnumerable<IAttributeBase> attributes, DataRow row)
        {
            foreach (var attribute in attributes)
                if (attribute.Selected)
                {
                    var colName = FindAttributeColumnName(attribute.Name, row.Table);
                    if (colName.IsNotNullOrWhiteSpace()) row[colName] = attribute.ValueAsText;
                }
        }

        /// <summary>
        /// The search starts at the first column after the fixed headers, so a caption equal to a
        /// fixed header name is never returned. It gives the generated column name, such as A3, or
        /// an empty string when no attribute column has that caption.
        /// </summary>
        private string FindAttributeColumnName(string name, DataTable table)
        {
            for (var i = fProjectStructureDetailReportHeaders.Length; i < table.Columns.Count; i++)
                if (table.Columns[i].Caption == name)
                    return table.Columns[i].ColumnName;
            return string.Empty;
        }

        private object GetModuleIoPanelValue(IModuleIo moduleIo)
        {
            return moduleIo.Panel == null ? string.Empty : moduleIo.Panel.Name;
        }

        /// <summary>
        /// These three return null when the linked object is missing, and null is stored in the
        /// cell.
        /// </summary>
        private object GetIoTypeValue(IModuleIo moduleIo)
        {
            return moduleIo.IoType?.Name;
        }

        private object GetIoSymbolicValue(IModuleIo moduleIo)
        {
            return moduleIo.IoSymbolic?.Name;
        }

        private object GetIoTextValue(IModuleIo moduleIo)
        {
            return moduleIo.IoTextItem?.LanguageValue;
        }

        /// <summary>
        /// Any null link from the IO through channel, unit and station makes the whole chain null,
        /// and the ?? turns that into an empty string.
        /// </summary>
        private string GetIoStationPositionValue(IModuleIo moduleIo)
        {
            return moduleIo?.IoChannel?.IoUnit?.IoStation?.Position.ToString() ?? string.Empty;
        }

        private string GetIoStationCodingValue(IModuleIo moduleIo)
        {
            return moduleIo?.IoChannel?.IoUnit?.IoStation?.Coding ?? string.Empty;
        }

        private string GetIoFunctionValue(IModuleIo moduleIo)
        {
            return moduleIo?.Product?.ProductStructureBase?.StructureCode ?? string.Empty;
        }

        /// <summary>
        /// This is the one chain getter without a ?? fallback, so a missing channel or unit gives
        /// null.
        /// </summary>
        private string GetIoUnitPositionValue(IModuleIo moduleIo)
        {
            return moduleIo?.IoChannel?.IoUnit?.Position.ToString();
        }

        private string GetIoUnitCodingValue(IModuleIo moduleIo)
        {
            return moduleIo?.IoChannel?.IoUnit?.Coding ?? string.Empty;
        }

        private string GetIoChannelValue(IModuleIo moduleIo)
        {
            return moduleIo?.IoChannel?.Address ?? string.Empty;
        }

        private string GetIoTerminalValue(IModuleIo moduleIo)
        {
            return moduleIo?.IoChannel?.IoTerminal ?? string.Empty;
        }

        private string GetIoPositionValue(IModuleIo moduleIo)
        {
            return moduleIo?.IoChannel?.Position.ToString() ?? string.Empty;
        }

        /// <summary>
        /// Maps the numbers 1 to 10 onto the ten fixed properties. A missing channel, or any number
        /// outside 1 to 10, gives an empty string.
        /// </summary>
        private string GetIoAdditionalValue(IModuleIo moduleIo, int number)
        {
            if (moduleIo.IoChannel == null) return string.Empty;
            switch (number)
            {
                case 1: return moduleIo.IoChannel.IoAdditionalValue01;
                case 2: return moduleIo.IoChannel.IoAdditionalValue02;
                case 3: return moduleIo.IoChannel.IoAdditionalValue03;
                case 4: return moduleIo.IoChannel.IoAdditionalValue04;
                case 5: return moduleIo.IoChannel.IoAdditionalValue05;
                case 6: return moduleIo.IoChannel.IoAdditionalValue06;
                case 7: return moduleIo.IoChannel.IoAdditionalValue07;
                case 8: return moduleIo.IoChannel.IoAdditionalValue08;
                case 9: return moduleIo.IoChannel.IoAdditionalValue09;
                case 10: return moduleIo.IoChannel.IoAdditionalValue10;
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Checks the selected article setting before it creates the DataSet, so a missing setting
        /// throws a FunctionalException and no workbook is written.
        /// </summary>
        public string GetExcelArticleOverviewReport(string fileName)
        {
            ValidateSelectedArticleSetting();
            fReportDataSet = CreateDataSet();
            ProcessArticleOverviewFunctions();
            WriteDataSetToExcel(fileName);
            return fileName;
        }

        public string GetExcelArticleDetailsReport(string fileName)
        {
            ValidateSelectedArticleSetting();
            fReportDataSet = CreateDataSet();
            ProcessArticleDetailsFunctions();
            WriteDataSetToExcel(fileName);
            return fileName;
        }

        /// <summary>
        /// Both article reports require Option.SelectedArticleSetting. When it is missing, the
        /// translated warning is thrown as a FunctionalException.
        /// </summary>
        private void ValidateSelectedArticleSetting()
        {
            if (fInternalService.Option.SelectedArticleSetting == null)
                throw new FunctionalException(ResourceMessageProvider.Translate("Warning_NoArticleSettings"));
        }

        /// <summary>
        /// Articles are sorted by article number so that equal numbers sit next to each other. Each
        /// run is then collapsed into one row that carries the summed Count, and the row is written
        /// when the number changes. For example, A:2, A:3, B:1 gives a row A with 5 when B is
        /// reached, and a row B with 1 after the loop.
        /// </summary>
        private void ProcessArticleOverviewFunctions()
        {
            var articleOverviewTable = CreateArticleOverviewTable();
            var articlesAttributes = GetAllProjectArticles().OrderBy(element => element.Article.Article_number);
            var previousArticle = string.Empty;
            var count = 0;
            var articlesAttributesList = articlesAttributes.ToList();
            for (var idx = 0; idx < articlesAttributesList.Count; idx++)
            {
                var articlesAttribute = articlesAttributesList[idx];
                if (articlesAttribute.Article.Article_number != previousArticle)
                {
                    if (!string.IsNullOrEmpty(previousArticle))
                    {
                        // When the run ends, its row is built from the entry just before idx,
                        // which is the last member of that run, so the article details come from
                        // that entry.
                        var row = AddArticleAttributeInRow(articleOverviewTable, articlesAttributesList[idx - 1], count);
                        articleOverviewTable.Rows.Add(row);
                    }
                    previousArticle = articlesAttribute.Article.Article_number;
                    count = articlesAttribute.Count;
                }
                else
                {
                    count += articlesAttribute.Count;
                }
            }

            // The last run never meets a change of number inside the loop, so it is written here.
            // With an empty list the method returns and the sheet stays empty, but it is still
            // part of the DataSet.
            if (articlesAttributesList.Count <= 0) return;
            var lastArticle = articlesAttributesList[articlesAttributesList.Count - 1];
            var lastRow = AddArticleAttributeInRow(articleOverviewTable, lastArticle, count);
            articleOverviewTable.Rows.Add(lastRow);
        }

        private void ProcessArticleDetailsFunctions()
        {
            ValidateSelectedArticleSetting();
            var articleDetailsTable = CreateArticleDetailTable();
            var productStructureBases = GetSelectedProductStructureBases();
            foreach (var productStructureBase in productStructureBases)
                GetAllArticleAttributesOfModule(productStructureBase, productStructureBase.Product, articleDetailsTable);
        }

        /// <summary>
        /// Calls itself for every child in BottomAttributeContainers that is an IModuleBase, so
        /// nested modules at any depth add rows under the same structure base. The guard tests the
        /// structure base's product and not the module, so an unselected product stops the whole
        /// subtree.
        /// </summary>
        private void GetAllArticleAttributesOfModule(ProductStructureBase productStructureBase, IModuleBase module, DataTable table)
        {
            if (productStructureBase.Product == null || productStructureBase.Product.Selected == false) return;
            foreach (var attribute in module.Attributes)
                if (attribute is IAttributeArticle articleAttribute && articleAttribute.Article != null)
                    if (attribute.Selected)
                    {
                        var row = AddArticleDetailsInRow(table, productStructureBase, attribute, module);
                        table.Rows.Add(row);
                    }

            foreach (var moduleBase in module.BottomAttributeContainers.OfType<IModuleBase>()) GetAllArticleAttributesOfModule(productStructureBase, moduleBase, table);
        }

        private DataTable CreateArticleOverviewTable()
        {
            var articleOverviewTable = new DataTable(STR_ARTICLE_OVERVIEW_REPORT_NAME);
            articleOverviewTable = AddStandardArticleColumns(articleOverviewTable);
            AddTableToDataSet(articleOverviewTable);
            return articleOverviewTable;
        }

        /// <summary>
        /// Column names come from the enum member names, which AddArticleAttributeInRow addresses
        /// as string keys, and ArticleCount is the only column typed int. The table is changed in
        /// place and then returned, so assigning the result back changes nothing.
        /// </summary>
        private DataTable AddStandardArticleColumns(DataTable table)
        {
            table.Columns.Add(CreateArticleColumn(ArticleSettingFields.Article_number));
            table.Columns.Add(CreateArticleColumn("ArticleCount", ResourceMessageProvider.Translate("ReportExcel_CaptionArticleCount"), typeof(int)));
            table.Columns.Add(CreateArticleColumn(ArticleSettingFields.Type_number));
            table.Columns.Add(CreateArticleColumn(ArticleSettingFields.Description1));
            table.Columns.Add(CreateArticleColumn(ArticleSettingFields.Description2));
            table.Columns.Add(CreateArticleColumn(ArticleSettingFields.EAN_code));
            table.Columns.Add(CreateArticleColumn(ArticleSettingFields.Manufacturer_code));
            table.Columns.Add(CreateArticleColumn(ArticleSettingFields.Manufacturer_name));
            table.Columns.Add(CreateArticleColumn(ArticleSettingFields.Order_number));
            table.Columns.Add(CreateArticleColumn(ArticleSettingFields.Product_group));
            table.Columns.Add(CreateArticleColumn(ArticleSettingFields.Remark1));
            table.Columns.Add(CreateArticleColumn(ArticleSettingFields.Remark2));
            table.Columns.Add(CreateArticleColumn(ArticleSettingFields.Spare_part_factor));
            table.Columns.Add(CreateArticleColumn(ArticleSettingFields.Supplier_code));
            table.Columns.Add(CreateArticleColumn(ArticleSettingFields.Supplier_name));
            table.Columns.Add(CreateArticleColumn(ArticleSettingFields.Description3));
            table.Columns.AddRange(GetUserDefinedArticleFields());
            return table;
        }

        /// <summary>
        /// Six identifying columns come before the shared article columns, and the finished table
        /// is added to the current DataSet.
        /// </summary>
        private DataTable CreateArticleDetailTable()
        {
            var articleDetailTable = new DataTable(STR_ARTICLE_DETAIL_REPORT);
            articleDetailTable.Columns.Add(CreateArticleColumn(STR_STRUCTURE_CODE, ResourceMessageProvider.Translate("Gridheader_StructureCode")));
            articleDetailTable.Columns.Add(CreateArticleColumn("Structure Id", ResourceMessageProvider.Translate("Gridheader_StructureId")));
            articleDetailTable.Columns.Add(CreateArticleColumn(STR_PRODUCT, ResourceMessageProvider.Translate("Gridheader_ProductId")));
            articleDetailTable.Columns.Add(CreateArticleColumn("Module", ResourceMessageProvider.Translate("Gridheader_Module")));
            articleDetailTable.Columns.Add(CreateArticleColumn("ModuleFunction", ResourceMessageProvider.Translate("Gridheader_ModuleFunction")));
            articleDetailTable.Columns.Add(CreateArticleColumn("Attribute", ResourceMessageProvider.Translate("Gridheader_Attribute")));
            articleDetailTable = AddStandardArticleColumns(articleDetailTable);
            AddTableToDataSet(articleDetailTable);
            return articleDetailTable;
        }

        /// <summary>
        /// The column name is the enum member's name, and the caption is the display name from
        /// TypicalManagerReportHelper.
        /// </summary>
        private DataColumn CreateArticleColumn(ArticleSettingFields articleSettingField)
        {
            var displayName = new TypicalManagerReportHelper().GetDisplayName(articleSettingField);
            return CreateArticleColumn(articleSettingField.ToString(), displayName);
        }

        private DataColumn CreateArticleColumn(string fieldName, string displayName)
        {
            return CreateArticleColumn(fieldName, displayName, typeof(string));
        }

        private DataColumn CreateArticleColumn(string fieldName, string displayName, Type dataType)
        {
            return new DataColumn(fieldName, dataType) {Caption = displayName};
        }

        /// <summary>
        /// Takes the enum values at positions 15 to 114 in the order Enum.GetValues returns them,
        /// which is sorted by underlying value, and builds 100 columns from them. The writes to
        /// UserDefined1 to UserDefined100 in AddArticleAttributeInRow only resolve if these columns
        /// carry exactly those names.
        /// </summary>
        private DataColumn[] GetUserDefinedArticleFields()
        {
            var columns = new DataColumn[100];
            var enumValues = Enum.GetValues(typeof(ArticleSettingFields));
            for (var i = 15; i <= 114; i++)
                columns[i - 15] = CreateArticleColumn((ArticleSettingFields) enumValues.GetValue(i));

            return columns;
        }

        /// <summary>
        /// Creates a new row that is not attached to the table; the caller has to add it to Rows.
        /// </summary>
        private DataRow AddArticleAttributeInRow(DataTable table, IAttributeBase attribute, int count)
        {
            return AddArticleAttributeInRow(table, attribute, null, count);
        }

        /// <summary>
        /// Fills the article columns either into the row it is given, as the details report does
        /// after writing its identifying columns, or into a new detached row. The cast throws
        /// InvalidCastException for an attribute that is not an IAttributeArticle, and a null
        /// Article throws when its fields are read.
        /// </summary>
        private DataRow AddArticleAttributeInRow(DataTable table, IAttributeBase attribute, DataRow dataRow, int count)
        {
            var row = dataRow ?? table.NewRow();
            var article = ((IAttributeArticle) attribute).Article;
            row["Article_number"]    = article.Article_number;
            row["ArticleCount"]      = count;
            row["Type_number"]       = article.Type_number;
            row["Description1"]      = article.Description1;
            row["Description2"]      = article.Description2;
            row["Description3"]      = article.Description3;
            row["EAN_code"]          = article.EAN_code;
            row["Manufacturer_code"] = article.Manufacturer_code;
            row["Manufacturer_name"] = article.Manufacturer_name;
            row["Order_number"]      = article.Order_number;
            row["Product_group"]     = article.Product_group;
            row["Remark1"]           = article.Remark1;
            row["Remark2"]           = article.Remark2;
            row["Spare_part_factor"] = article.Spare_part_factor;
            row["Supplier_code"]     = article.Supplier_code;
            row["Supplier_name"]     = article.Supplier_name;
            row["UserDefined1"]  = article.UserDefined1;
            row["UserDefined2"]  = article.UserDefined2;
            row["UserDefined3"]  = article.UserDefined3;
            row["UserDefined4"]  = article.UserDefined4;
            row["UserDefined5"]  = article.UserDefined5;
            row["UserDefined6"]  = article.UserDefined6;
            row["UserDefined7"]  = article.UserDefined7;
            row["UserDefined8"]  = article.UserDefined8;
            row["UserDefined9"]  = article.UserDefined9;
            row["UserDefined10"] = article.UserDefined10;
            row["UserDefined11"] = article.UserDefined11;
            row["UserDefined12"] = article.UserDefined12;
            row["UserDefined13"] = article.UserDefined13;
            row["UserDefined14"] = article.UserDefined14;
            row["UserDefined15"] = article.UserDefined15;
            row["UserDefined16"] = article.UserDefined16;
            row["UserDefined17"] = article.UserDefined17;
            row["UserDefined18"] = article.UserDefined18;
            row["UserDefined19"] = article.UserDefined19;
            row["UserDefined20"] = article.UserDefined20;
            row["UserDefined21"] = article.UserDefined21;
            row["UserDefined22"] = article.UserDefined22;
            row["UserDefined23"] = article.UserDefined23;
            row["UserDefined24"] = article.UserDefined24;
            row["UserDefined25"] = article.UserDefined25;
            row["UserDefined26"] = article.UserDefined26;
            row["UserDefined27"] = article.UserDefined27;
            row["UserDefined28"] = article.UserDefined28;
            row["UserDefined29"] = article.UserDefined29;
            row["UserDefined30"] = article.UserDefined30;
            row["UserDefined31"] = article.UserDefined31;
            row["UserDefined32"] = article.UserDefined32;
            row["UserDefined33"] = article.UserDefined33;
            row["UserDefined34"] = article.UserDefined34;
            row["UserDefined35"] = article.UserDefined35;
            row["UserDefined36"] = article.UserDefined36;
            row["UserDefined37"] = article.UserDefined37;
            row["UserDefined38"] = article.UserDefined38;
            row["UserDefined39"] = article.UserDefined39;
            row["UserDefined40"] = article.UserDefined40;
            row["UserDefined41"] = article.UserDefined41;
            row["UserDefined42"] = article.UserDefined42;
            row["UserDefined43"] = article.UserDefined43;
            row["UserDefined44"] = article.UserDefined44;
            row["UserDefined45"] = article.UserDefined45;
            row["UserDefined46"] = article.UserDefined46;
            row["UserDefined47"] = article.UserDefined47;
            row["UserDefined48"] = article.UserDefined48;
            row["UserDefined49"] = article.UserDefined49;
            row["UserDefined50"] = article.UserDefined50;
            row["UserDefined51"] = article.UserDefined51;
            row["UserDefined52"] = article.UserDefined52;
            row["UserDefined53"] = article.UserDefined53;
            row["UserDefined54"] = article.UserDefined54;
            row["UserDefined55"] = article.UserDefined55;
            row["UserDefined56"] = article.UserDefined56;
            row["UserDefined57"] = article.UserDefined57;
            row["UserDefined58"] = article.UserDefined58;
            row["UserDefined59"] = article.UserDefined59;
            row["UserDefined60"] = article.UserDefined60;
            row["UserDefined61"] = article.UserDefined61;
            row["UserDefined62"] = article.UserDefined62;
            row["UserDefined63"] = article.UserDefined63;
            row["UserDefined64"] = article.UserDefined64;
            row["UserDefined65"] = article.UserDefined65;
            row["UserDefined66"] = article.UserDefined66;
            row["UserDefined67"] = article.UserDefined67;
            row["UserDefined68"] = article.UserDefined68;
            row["UserDefined69"] = article.UserDefined69;
            row["UserDefined70"] = article.UserDefined70;
            row["UserDefined71"] = article.UserDefined71;
            row["UserDefined72"] = article.UserDefined72;
            row["UserDefined73"] = article.UserDefined73;
            row["UserDefined74"] = article.UserDefined74;
            row["UserDefined75"] = article.UserDefined75;
            row["UserDefined76"] = article.UserDefined76;
            row["UserDefined77"] = article.UserDefined77;
            row["UserDefined78"] = article.UserDefined78;
            row["UserDefined79"] = article.UserDefined79;
            row["UserDefined80"] = article.UserDefined80;
            row["UserDefined81"] = article.UserDefined81;
            row["UserDefined82"] = article.UserDefined82;
            row["UserDefined83"] = article.UserDefined83;
            row["UserDefined84"] = article.UserDefined84;
            row["UserDefined85"] = article.UserDefined85;
            row["UserDefined86"] = article.UserDefined86;
            row["UserDefined87"] = article.UserDefined87;
            row["UserDefined88"] = article.UserDefined88;
            row["UserDefined89"] = article.UserDefined89;
            row["UserDefined90"] = article.UserDefined90;
            row["UserDefined91"] = article.UserDefined91;
            row["UserDefined92"] = article.UserDefined92;
            row["UserDefined93"] = article.UserDefined93;
            row["UserDefined94"] = article.UserDefined94;
            row["UserDefined95"] = article.UserDefined95;
            row["UserDefined96"] = article.UserDefined96;
            row["UserDefined97"] = article.UserDefined97;
            row["UserDefined98"] = article.UserDefined98;
            row["UserDefined99"] = article.UserDefined99;
            row["UserDefined100"] = article.UserDefined100;
            return row;
        }

        /// <summary>
        /// When the module is the product itself, Module and ModuleFunction stay DBNull. The count
        /// comes from the attribute's own Count and is not summed, unlike in the overview.
        /// </summary>
        private DataRow AddArticleDetailsInRow(DataTable articleTable, IProductStructureBase function, IAttributeBase attribute, IModuleBase module)
        {
            var row = articleTable.NewRow();
            row[STR_STRUCTURE_CODE] = function.StructureCode;
            row[STR_STRUCTURE_ID] = function.StructureId;
            row["Attribute"] = attribute.Name;
            row[STR_PRODUCT] = function.Product.Id;
            if (module is IProduct == false)
            {
                row["Module"] = module.Name;
                row["ModuleFunction"] = module.Function;
            }

            AddArticleAttributeInRow(articleTable, attribute, row, ((IAttributeArticle) attribute).Count);
            return row;
        }

        /// <summary>
        /// Reads Option.Project, whereas the structure bases come from Option.ActiveProject. A null
        /// project throws a translated FunctionalException.
        /// </summary>
        private Project GetProjectToProcess()
        {
            var project = (Project) fInternalService.Option.Project;
            if (project == null)
                throw new FunctionalException(ResourceMessageProvider.Translate("Error_NoSelectedProject"));
            return project;
        }

        /// <summary>
        /// The cast assumes the option service returns an XPCollection, and any other type throws
        /// InvalidCastException. The result is a new collection in the same Session that holds only
        /// bases with a non-null Product, which the structure report depends on.
        /// </summary>
        private XPCollection<ProductStructureBase> GetSelectedProductStructureBases()
        {
            var productStructureBases = (XPCollection<ProductStructureBase>) fInternalService.Option.GetAllProductStructureBasesFromProject(fInternalService.Option.ActiveProject);
            return new XPCollection<ProductStructureBase>(productStructureBases.Session, productStructureBases.Where(x => x.Product != null));
        }

        /// <summary>
        /// Passes true to FindArticlesOfAttributeContainers, and the list it returns is the input
        /// to the overview grouping.
        /// </summary>
        private List<IAttributeArticle> GetAllProjectArticles()
        {
            return GetProjectToProcess().FindArticlesOfAttributeContainers(true);
        }

        private DataSet CreateDataSet()
        {
            return new DataSet(STR_REPORT_DATA_SET);
        }

        /// <summary>
        /// Creates the table, gives it one string column per header, and registers it with the
        /// current fReportDataSet, so a DataSet must have been created first.
        /// </summary>
        private DataTable CreateReportTable(string sheetName, string[] headers)
        {
            var dataTable = CreateTable(sheetName, headers);
            AddTableToDataSet(dataTable);
            return dataTable;
        }

        private void AddTableToDataSet(DataTable table)
        {
            fReportDataSet.Tables.Add(table);
        }

        private DataTable CreateTable(string sheetName, string[] headers)
        {
            var table = new DataTable(sheetName);
            AddFixedColumns(table, headers);
            return table;
        }

        private void AddFixedColumns(DataTable table, IEnumerable<string> headers)
        {
            headers.ForEach(columnHeader => { table.Columns.Add(new DataColumn(columnHeader, typeof(string))); });
        }

        /// <summary>
        /// A DataTable can belong to only one DataSet, so passing a table that already sits in
        /// another DataSet makes Tables.Add throw ArgumentException.
        /// </summary>
        public void ExportData(DataTable data, string fileName)
        {
            fReportDataSet = CreateDataSet();
            fReportDataSet.Tables.Add(data);
            WriteDataSetToExcel(fileName);
        }

        /// <summary>
        /// The template path comes from the active project's company standard and is checked before
        /// the writer is opened. All tables in fReportDataSet are written against that template,
        /// then saved to fileName, and the writer is disposed at the end of the using block.
        /// </summary>
        private void WriteDataSetToExcel(string fileName)
        {
            var reportFile = fInternalService.Option.ActiveProject?.CompanyStandard?.ReportExcelTemplateFile;
            CheckReportFile(reportFile);
            using (var writer = new ExcelWriter())
            {
                writer.WriteToExcel(fReportDataSet, reportFile);
                writer.SaveToFile(fileName);
            }
        }

        private void CheckReportFile(string reportFile)
        {
            // A null or empty path and a path that does not exist give the same
            // FunctionalException. Its message combines the file-not-found text with directions to
            // the option where the template is set.
            if (string.IsNullOrEmpty(reportFile) || !File.Exists(reportFile))
                throw new FunctionalException(string.Format(ResourceMessageProvider.Translate("Error_File_Not_Found"), "Excel template") +
                                              Environment.NewLine + string.Format(ResourceMessageProvider.Translate("SetSystemOptionSetting"), "Report -> Excel template file"));
        }
    }
}
