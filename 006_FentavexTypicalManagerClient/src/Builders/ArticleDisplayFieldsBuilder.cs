/*
 * Builds the grid column definitions used to show imported articles and to edit article field
 * settings, with column captions looked up through the article service. Every article column
 * caption goes through the private GetArticleFieldDisplayName, which picks the typical-import
 * caption or the ordinary caption depending on the import type. GetArticleDisplayFields lays out a
 * fixed set of standard columns and then appends the user-defined columns produced by
 * GetDisplayFieldsUserDefinedArticleFields. The settings grid has three fixed string columns, plus
 * an optional lookup column whose choices come from the sync service.
 */
using Language = Fentavex.TypicalManager.Client.Properties.Resources;
namespace Fentavex.TypicalManager.Client.Builders
{
    using DevExpress.Data;
    using DevExpress.Utils;
    using Interfaces;
    using Common.UI;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
    using Utils;
    using System.Collections.Generic;
    using System;
    using Interface.BusinessLayer.Service;

    internal partial class ArticleDisplayFieldsBuilder : IArticleDisplayFieldsBuilder
    {
        /// <summary>
        /// Both services are checked with CheckArgumentNull before being stored, so every later
        /// method can call them without its own null check. The name passed is the interface name
        /// rather than the parameter name.
        /// </summary>
        public ArticleDisplayFieldsBuilder(IArticleService articleService, IArticleSyncService articleSyncService)
        {
            // ReSharper disable ArgumentsStyleNamedExpression
            articleService.CheckArgumentNull(nameof(IArticleService));
            articleSyncService.CheckArgumentNull(nameof(IArticleSyncService));
            // ReSharper restore ArgumentsStyleNamedExpression
            fArticleService = articleService;
            fArticleSyncService = articleSyncService;
        }

        /// <summary>
        /// The parameterless overload treats the caller as the typical import, so its captions come
        /// from GetArticleFieldTypicalDisplayName.
        /// </summary>
        List<GridField> IArticleDisplayFieldsBuilder.GetArticleDisplayFields()
        {
            return GetArticleDisplayFields(ArticleImportType.TypicalImport);
        }

        List<GridField> IArticleDisplayFieldsBuilder.GetArticleDisplayFields(ArticleImportType importType)
        {
            return GetArticleDisplayFields(importType);
        }

        string IArticleDisplayFieldsBuilder.GetArticleFieldDisplayName(ArticleSettingFields fieldName, ArticleImportType importType)
        {
            return this.GetArticleFieldDisplayName(fieldName, importType);
        }

        /// <summary>
        /// This string overload repeats the branch of the private enum overload. The only
        /// difference is that the caller supplies the field name text directly instead of an
        /// ArticleSettingFields value.
        /// </summary>
        string IArticleDisplayFieldsBuilder.GetArticleFieldDisplayName(string fieldName, ArticleImportType importType)
        {
            if (importType == ArticleImportType.TypicalImport)
                return fArticleService.GetArticleFieldTypicalDisplayName(fieldName);
            return fArticleService.GetArticleFieldDisplayName(fieldName);
        }

        List<GridField> IArticleDisplayFieldsBuilder.GetDisplayFieldsArticleSettings(bool isSourceBeeFinity)
        {
            // Captions for the settings grid come from the resource file, not from the article
            // service, so they do not change with the import type.
            string fieldName = Language.GetString("Gridheader_FieldName");
            string displayName = Language.GetString("Gridheader_DisplayName");
            string importMappingFieldName = Language.GetString("Gridheader_ImportMappingFieldName");
            string externalFieldName = Language.GetString("ArticleSource_BeeFinity");

            List<GridField> gridFields = new List<GridField>
            {
                new GridField(typeof(string), "FieldName", fieldName, true),
                new GridField(typeof(string), "DisplayName", displayName, false),
                new GridField(typeof(string), "ImportMapFieldName", importMappingFieldName, false)
            };

            // The fourth column is added only when the flag is true. When it is false the grid has
            // exactly the three columns above. The column is a grid lookup editor filled from
            // BeeFinityArticlePropertyDisplayValues, which is called each time this method runs,
            // with PropertyNameTranslated as its display column.
            if(isSourceBeeFinity)
            gridFields.Add(new GridField(typeof(string), "ExternalField", externalFieldName, false, ColumnSortOrder.None, GridFieldDisplayFieldType.GridLookupEdit)
            {
                Lookup = new GridFieldLookupData(
                    fArticleSyncService.BeeFinityArticlePropertyDisplayValues(),
                    string.Empty,
                    "PropertyNameTranslated",
                    new List<string> { "PropertyNameTranslated" },
                    false,
                    false)
            });

            return gridFields;
        }

        private List<GridField> GetArticleDisplayFields(ArticleImportType importType)
        {
            string gridHeaderDisplayName_ImportUserName = Language.GetString("Gridheader_UserName");
            string gridHeaderDisplayName_ImportDateTime = Language.GetString("Gridheader_ImportDateTime");
            // Article_number is the only column given ColumnSortOrder.Ascending, so the grid opens
            // sorted by article number. The UserName and ImportDate captions are resource strings
            // rather than article-service captions, and ImportDate is the only DateTime column.
            List<GridField> columns = new List<GridField>() 
            {
                new GridField(typeof(string), "Article_number", this.GetArticleFieldDisplayName(ArticleSettingFields.Article_number, importType), false, ColumnSortOrder.Ascending, true, false),
                new GridField(typeof(string), "Type_number", this.GetArticleFieldDisplayName(ArticleSettingFields.Type_number, importType), false),
                new GridField(typeof(string), "Description1", this.GetArticleFieldDisplayName(ArticleSettingFields.Description1, importType), false),  
                new GridField(typeof(string), "Description2", this.GetArticleFieldDisplayName(ArticleSettingFields.Description2, importType), false),  
                new GridField(typeof(string), "Description3", this.GetArticleFieldDisplayName(ArticleSettingFields.Description3, importType), false),
                new GridField(typeof(string), "Manufacturer_code", this.GetArticleFieldDisplayName(ArticleSettingFields.Manufacturer_code, importType), false),  
                new GridField(typeof(string), "Manufacturer_name", this.GetArticleFieldDisplayName(ArticleSettingFields.Manufacturer_name, importType), false),  
                new GridField(typeof(string), "Remark1", this.GetArticleFieldDisplayName(ArticleSettingFields.Remark1, importType), false),  
                new GridField(typeof(string), "Remark2", this.GetArticleFieldDisplayName(ArticleSettingFields.Remark2, importType), false),  
                new GridField(typeof(string), "Order_number", this.GetArticleFieldDisplayName(ArticleSettingFields.Order_number, importType), false), 
                new GridField(typeof(string), "Product_group", this.GetArticleFieldDisplayName(ArticleSettingFields.Product_group, importType), false), 
                new GridField(typeof(string), "EAN_code", this.GetArticleFieldDisplayName(ArticleSettingFields.EAN_code, importType), false), 
                new GridField(typeof(string), "Supplier_code", this.GetArticleFieldDisplayName(ArticleSettingFields.Supplier_code, importType), false),
                new GridField(typeof(string), "Supplier_name", this.GetArticleFieldDisplayName(ArticleSettingFields.Supplier_name, importType), false),
                new GridField(typeof(string), "Spare_part_factor", this.GetArticleFieldDisplayName(ArticleSettingFields.Spare_part_factor, importType), false),
                new GridField(typeof(string), "UserName", gridHeaderDisplayName_ImportUserName, true),
                new GridField(typeof(DateTime), "ImportDate", gridHeaderDisplayName_ImportDateTime)
            };
             // User-defined columns always follow the fixed columns, so the standard fields keep
             // their positions whatever the user-defined captions are.
             columns.AddRange(GetDisplayFieldsUserDefinedArticleFields(importType));
             return columns;


        }

        private List<GridField> GetDisplayFieldsUserDefinedArticleFields(ArticleImportType importType)
        {
            var gridFields = new List<GridField>();
            // Enum.GetValues returns the values sorted by their numeric value, so the indexes
            // below refer to positions in that sorted array, not to the enum constants themselves.
            var enumValues = Enum.GetValues(typeof(ArticleSettingFields));

            // Positions 15 through 114 inclusive give 100 columns. The enum must therefore have at
            // least 115 values, or GetValue throws IndexOutOfRangeException.
            for (int enumValueIndex = 15; enumValueIndex <= 114; enumValueIndex++) // Start from index 15 which is enum ArticleSettingFields.UserDefined1
            {
                string enumValue = enumValues.GetValue(enumValueIndex).ToString();
                // The column field name is the enum member's name, for example UserDefined1. The
                // caption for that member is taken from the service according to the import type.
                gridFields.Add(new GridField(typeof(string), enumValue, GetArticleFieldDisplayName((ArticleSettingFields)enumValues.GetValue(enumValueIndex), importType), false, ColumnSortOrder.None, false));
            }

            return gridFields;
        }

        /// <summary>
        /// The enum value is converted with ToString, so the service receives the member name. For
        /// example, Remark1 with TypicalImport calls GetArticleFieldTypicalDisplayName("Remark1").
        /// </summary>
        private string GetArticleFieldDisplayName(ArticleSettingFields fieldName, ArticleImportType importType)
        {
            if (importType == ArticleImportType.TypicalImport)
                return fArticleService.GetArticleFieldTypicalDisplayName(fieldName.ToString());
            return fArticleService.GetArticleFieldDisplayName(fieldName.ToString());
        }

    }
}
