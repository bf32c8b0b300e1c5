/*
 * Builds the column definitions for the hardware structure tree grid. GetMainDisplayFields puts
 * together a fixed set of structure, tag, product and panel columns and then appends the caller's
 * configuration columns. The product-name lookup is filled from the library product service
 * through the product-detail builder. The product-name column is also kept in
 * GridFieldProductName, so callers can reach the same instance that was placed in the list.
 */
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;
namespace Fentavex.TypicalManager.Client.Builders
{
    using System.Collections.Generic;

    using DevExpress.Data;

    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.Client.Interfaces;
    using Fentavex.TypicalManager.Client.TreeView;
    using Fentavex.TypicalManager.Common.UI;
    using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
    using Fentavex.TypicalManager.Services;

    public partial class HardwareStructureDisplayFieldsBuilder : IHardwareStructureDisplayFieldsBuilder
    {
        /// <summary>
        /// Supplies the product names that feed the product-name lookup, read again on every build.
        /// </summary>
        private readonly ILibraryProductService fLibraryProductService;
        private readonly IProductDetailDisplayFieldsBuilder fProductDetailDisplayFieldsBuilder;

        public HardwareStructureDisplayFieldsBuilder(
            IProductDetailDisplayFieldsBuilder productDetailDisplayFieldsBuilder,
            ILibraryProductService libraryProductService)
        {
            productDetailDisplayFieldsBuilder.AssertNotNull(nameof(IProductDetailDisplayFieldsBuilder));
            libraryProductService.AssertNotNull(nameof(ILibraryProductService));

            fProductDetailDisplayFieldsBuilder = productDetailDisplayFieldsBuilder;
            fLibraryProductService = libraryProductService;
        }

        /// <summary>
        /// Null until GetMainDisplayFields first runs. Each call replaces it with a new column, and
        /// that same object is the fifth entry of the returned list.
        /// </summary>
        public GridField GridFieldProductName { get; private set; }

        public List<GridField> GetMainDisplayFields(
            List<GridField> configColumns,
            IGridLookUpUC productIdGridLookupUC)
        {
            // The lookup data is rebuilt from GetProductNames on every call, so it reflects the
            // service at build time. The column starts hidden.
            GridFieldProductName = new GridField(
                typeof(string),
                TreeViewHardwareStructure.Field_ProductName,
                Resources.Gridheader_ProductName,
                false,
                ColumnSortOrder.None,
                GridFieldDisplayFieldType.LookUp)
            {
                Lookup = fProductDetailDisplayFieldsBuilder.GetProductNameLookUpData(
                    fLibraryProductService.GetProductNames()),
                Visible = false
            };
            // Structure ID comes first and is the only column here given an ascending sort, so
            // rows start out ordered by structure.
            List<GridField> result = new List<GridField>
            {
                new GridField(
                    typeof(string),
                    TreeViewHardwareStructure.Field_StructureId,
                    Resources.Gridheader_StructureId,
                    true, ColumnSortOrder.Ascending),
                new GridField(typeof(string), TreeViewHardwareStructure.Field_TagId, Resources.Gridheader_TagId, false)
            };

            // Reuses the GridView and DataSource of the caller's look-up control, so
            // productIdGridLookupUC must be non-null by this point.
            result.Add(new GridField(
                typeof(string),
                TreeViewHardwareStructure.Field_ProductId,
                Resources.Gridheader_ProductId,
                false,
                ColumnSortOrder.None,
                GridFieldDisplayFieldType.GridLookUp)
            {
                Lookup = new GridFieldLookupData(
                productIdGridLookupUC.GridView,
                productIdGridLookupUC.DataSource,
                valueSetter: "Id")
            });
            result.Add(new GridField(typeof(string), TreeViewHardwareStructure.Field_Panel, Resources.Gridheader_PanelName));
            result.Add(GridFieldProductName);
            result.Add(new GridField(typeof(string), TreeViewHardwareStructure.Field_ProductNameExtra, Resources.Gridheader_ProductNameExtra, false) { Visible = false });
            // A field name containing a space cannot be a property name, so this column is not
            // one of the tree's named fields.
            result.Add(new GridField(typeof(string), "Configuration status", Resources.GridHeaderConfigurationStatus, true));
            // Configuration columns go last, in the order given. A null list makes AddRange throw
            // ArgumentNullException, and an empty one leaves only the seven fixed columns.
            result.AddRange(configColumns);
            return result;
        }
    }
}
