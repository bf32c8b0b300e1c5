/*
 * Exports and imports the hardware structure of the project given to the constructor. The table
 * has six fixed columns followed by configuration columns supplied by the project configuration
 * helper. Export writes one row per hardware product and fills each column whose name starts with
 * "Configuration::" from that product's attributes. Import requires a Structure ID column and
 * hands the whole table to the import service. The product list is filtered and copied once in the
 * constructor, so later changes to the source are not exported. The grid field list is built on
 * first use and reused after that.
 */
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;
namespace Fentavex.TypicalManager.Client.Controllers.ImportExportOld
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraEditors.DXErrorProvider;
    using System.Linq;
    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.Client.Controllers.ImportExportOld;
    using Fentavex.TypicalManager.Client.Interfaces;
    using Fentavex.TypicalManager.Client.Properties;
    using Fentavex.TypicalManager.Client.Utils;
    using Fentavex.TypicalManager.Common.UI;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
    using Fentavex.TypicalManager.Interface.ImportExport;
    using Fentavex.TypicalManager.Interface.PresentationLayer.Controllers;
    using Fentavex.TypicalManager.Interface.Utils.Dto;
    using Fentavex.TypicalManager.Interface.Enum;
    using Fentavex.TypicalManager.Interface.PresentationLayer;

    internal class ImportExportHardwareStructureController : ImportExportController
    {
        private List<GridField> fGridFields;
        private readonly string fColumnNameStructureId;
        private readonly string fColumnNameTagId;
        private readonly string fColumnNameProductId;
        private readonly string fColumnNameProductName;
        private readonly string fColumnNameProductNameExtra;
        private readonly string fColumnNamePanel;
        private readonly IProjectConfigurationHelper fProjectConfigurationHelper;
        private readonly IEnumerable<TreeListColumn> fConfigurationColumns;
        private readonly List<IHardwareProduct> fHardwareProducts;
        private readonly IProject fProject;

        public ImportExportHardwareStructureController(IProject project, IEnumerable<IHardwareProduct> hardwareProducts, IEnumerable<TreeListColumn> configurationColumns) : base(TmForms.ImportHardwareStructureForm, true)
        {
            fColumnNameStructureId = Resources.Gridheader_StructureId;
            fColumnNameTagId = Resources.Gridheader_TagId;
            fColumnNameProductId = Resources.Gridheader_ProductId;
            fColumnNameProductName = Resources.Gridheader_ProductName;
            fColumnNameProductNameExtra = Resources.Gridheader_ProductNameExtra;
            fColumnNamePanel = Resources.Gridheader_PanelName;
            fProjectConfigurationHelper = ServiceLocator.Resolve<IProjectConfigurationHelper>();
            // Only products that pass HardwareWithoutPanels are kept, and ToList fixes that set
            // for the controller's lifetime.
            fHardwareProducts = hardwareProducts.HardwareWithoutPanels().ToList();
            fProject = project;
            fConfigurationColumns = configurationColumns;

            CustomSortModePlaceNullValuesAtBottom = true;
            FormTitle = Resources.Caption_ImportHardwareStructure;
        }

        protected override ValidationResultDto ValidateMandatoryKeys(DataTable data)
        {
            // Header names are compared ignoring case, so "structure id" matches as well. Other
            // columns are not checked here.
            if (!data.Columns.OfType<DataColumn>().Select(x => x.ColumnName).Contains(fColumnNameStructureId, StringComparer.InvariantCultureIgnoreCase))
            {
                return new ValidationResultDto(string.Format(Resources.Error_ImportFile_DoesntHaveColumn, fColumnNameStructureId));
            }

            // Null tells the base class that no mandatory-key error was found.
            return null;
        }

        protected override ImportMandatoryRulesDto GetMandatoryRules()
        {
            var set = new MandatoryColumnSetDto();
            set.ColumnsNames.Add(fColumnNameStructureId);

            return new ImportMandatoryRulesDto
            {
                Sets = { set }
            };
        }

        /// <summary>
        /// Built once; configuration columns are taken from the columns passed in at construction,
        /// on first access.
        /// </summary>
        protected override List<GridField> GridFields => fGridFields ?? (fGridFields = GetDisplayFields());

        private List<GridField> GetDisplayFields()
        {
            // The order of these six fields must match the positional values passed to Rows.Add in
            // AddHardwareStructureToDataTable, or cells land in the wrong columns.
            var result = new List<GridField>
            {
                new GridField(typeof(string), fColumnNameStructureId, fColumnNameStructureId, true),
                new GridField(typeof(string), fColumnNameTagId, fColumnNameTagId, false),
                new GridField(typeof(string), fColumnNameProductId, fColumnNameProductId, false),
                new GridField(typeof(string), fColumnNameProductName, fColumnNameProductName, false),
                new GridField(typeof(string), fColumnNameProductNameExtra, fColumnNameProductNameExtra, false),
                new GridField(typeof(string), fColumnNamePanel, fColumnNamePanel, true),
            };

            // Configuration fields come after the fixed ones, so Rows.Add leaves them unset until
            // AddConfigurationValuesToDataTable fills them.
            result.AddRange(fProjectConfigurationHelper.GetConfigurationGridFieldsForExport(fConfigurationColumns));
            return result;
        }

        protected override bool AllowImportEmptyValues => true;

        protected override object GetDataObjectForExport()
        {
            // The base class builds the table columns from GridFields, in the order described
            // above.
            var table = CreateTableFromGridFields();
            AddHardwareStructureToDataTable(fHardwareProducts, table);
            return table;
        }

        protected override bool CancelBeforeExport()
        {
            return !IsAllowedToContinueWithProjectViewStatus();
        }

        protected override bool CancelBeforeImport()
        {
            return !IsAllowedToContinueWithProjectViewStatus();
        }

        private bool IsAllowedToContinueWithProjectViewStatus()
        {
            return ServiceLocator.Resolve<IProcessController>().IsAllowedToContinue(Processes.View);
        }

        private void AddHardwareStructureToDataTable(List<IHardwareProduct> hardwareProducts, DataTable table)
        {
            foreach (var projectProduct in hardwareProducts)
            {
                var structureId = projectProduct.StructureId;
                var tagId = projectProduct.Tag.Id;
                // Product id, product name and panel become null when the product, name or panel
                // is missing. The structure id, tag id and name extra are read directly.
                var productId = projectProduct.Product?.Id;
                var productName = projectProduct.ProductName?.LanguageValue;
                var productNameExtra = projectProduct.ProductNameExtra;
                var panel = projectProduct.Product?.Panel?.Name;
                // Rows.Add returns the new row, so the configuration values can be written into
                // that same row.
                var dataRow = table.Rows.Add(structureId, tagId, productId, productName, productNameExtra, panel);
                AddConfigurationValuesToDataTable(table, dataRow, projectProduct);
            }
        }

        private void AddConfigurationValuesToDataTable(DataTable table, DataRow dataRow, IHardwareProduct projectProduct)
        {
            // Only columns whose names start with "Configuration::", compared by case, are filled.
            // The six fixed columns are skipped.
            foreach (var column in table.Columns.OfType<DataColumn>().Where(x => x.ColumnName.StartsWith("Configuration::")))
            {
                var columnName = column.ColumnName;
                // The helper finds the product's attribute for this column. When there is none,
                // null text is passed to the display-string call.
                var attribute = fProjectConfigurationHelper.GetAttributeByConfigurationColumn(projectProduct, columnName);
                var value = fProjectConfigurationHelper.GetCustomDisplayStringForConfigurationColumn(projectProduct, columnName, attribute?.ValueAsText, false);
                dataRow[column] = value;
            }
        }

        protected override void DoImport(DataTable table, bool importEmptyValues)
        {
            // The project captured at construction is the import target, not the currently active
            // project.
            ImportService.HardwareStructureImport(table, fProject, importEmptyValues, ShowStatusOverviewBeforeImport);
        }

        protected override string EventName()
        {
            // Fixed label returned to the base class for this import/export kind.
            return "Hardware structure";
        }
    }
}
