/*
 * Builds the grid column definitions (GridField lists) for a project structure grid, together with
 * the lookup data behind its combo and popup columns. The interface members are implemented
 * explicitly and hand off to private methods, which the structure builder also calls directly. The
 * lookup data is drawn from the panel service, the library product service, the project and a
 * product lookup control supplied by the caller, each time a list is built. The constructor caches
 * the tag code header text once, so the plain and combo forms of the tag code column share one
 * caption.
 */
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Services;
using static Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Builders
{
    public sealed partial class ProjectStructureDisplayFieldsBuilder : IProjectStructureDisplayFieldsBuilder
    {
        /// <summary>
        /// Tag code column caption, read from resources once in the constructor and reused by both
        /// branches of GetTagCodeFormatItemGridField.
        /// </summary>
        private readonly string fGridHeaderProductTagCode;
        private readonly IPanelService fPanelService;

        /// <summary>
        /// Both services are stored for later lookups; the panel service feeds the Panel combo and
        /// the library product service feeds the product name lookup.
        /// </summary>
        public ProjectStructureDisplayFieldsBuilder(IPanelService panelService, ILibraryProductService libraryProductService)
        {
            fGridHeaderProductTagCode = GetResourceText("Gridheader_TagCode");
            panelService.CheckArgumentIsNull(nameof(IPanelService));
            libraryProductService.CheckArgumentIsNull(nameof(ILibraryProductService));

            fPanelService = panelService;
            fLibraryProductService = libraryProductService;
        }


        /// <summary>
        /// Returns a new list on each call, with fields in the order they are added; the caller's
        /// configColumns are spliced in after "Configuration status" and before "StructureId".
        /// </summary>
        List<GridField> IProjectStructureDisplayFieldsBuilder.GetDisplayFieldsProjectStructure(IProject project, IGridLookUpUC productIdGridLookupUC, List<GridField> configColumns)
        {
            // The tag code field gets a null data source, so the project's selected format alone
            // picks its kind: with SelectedTagCodeFormat null it is a plain text column, otherwise
            // it is a combo whose lookup is created with a null data source.
            var displayFields = new List<GridField>
            {
                GetTagCodeFormatItemGridField(null, forceUseLookUp: project.SelectedTagCodeFormat != null),
                new GridField(typeof(string), "TagId", GetResourceText("Gridheader_TagId"), false)
            };
            // The product column opens the caller's lookup control as a popup, reusing that
            // control's grid view and data source, with "Id" passed as the lookup's value column.
            displayFields.Add(new GridField(typeof(string), "Product", GetResourceText("Gridheader_ProductId"), false, DevExpress.Data.ColumnSortOrder.None, GridFieldDisplayFieldType.UcPopUp)
            {
                Lookup = new GridFieldLookupData(
                    productIdGridLookupUC.GridView,
                    productIdGridLookupUC.DataSource,
                    null,
                    "Id")
            });
            displayFields.Add(new GridField(typeof(string), "TagCodeDescription", GetResourceText("Gridheader_TagCodeDescription"), false));
            // Project panels are fetched from the panel service at build time, so later panel
            // changes appear only in lists built afterwards.
            displayFields.Add(new GridField(typeof(string), "Panel", GetResourceText("Gridheader_PanelName"), false, DevExpress.Data.ColumnSortOrder.None, GridFieldDisplayFieldType.Combo)
            {
                Lookup = new GridFieldLookupData(
                    fPanelService.GetProjectPanels(),
                    displayColumnName:"Name",
                    columnsForSearch: new List<string> {"Name"})
            });
            displayFields.Add(new GridField(typeof(string), "ExternalRefId", GetResourceText("GridHeader_ExternalRefId"), false)
            {
                Visible = false
            });
            displayFields.Add(new GridField(typeof(string), "Configuration status", GetResourceText("GridHeaderConfigurationStatus"), readOnly: true));
            // AddRange throws ArgumentNullException if configColumns is null; an empty list adds
            // nothing.
            displayFields.AddRange(configColumns);
            displayFields.Add(new GridField(typeof(string), "StructureId", GetResourceText("Gridheader_StructureId"), readOnly: true) { Visible = false });
            displayFields.Add(new GridField(typeof(string), "RefId", GetResourceText("Gridheader_RefId"), readOnly: true, DevExpress.Data.ColumnSortOrder.None) { Visible = false });
            // Builds a fresh product name lookup here, the same one the interface's
            // GetProductNameLookUpData returns.
            displayFields.Add(new GridField(typeof(string), "ProductName", GetResourceText("Gridheader_ProductName"), false, DevExpress.Data.ColumnSortOrder.None, GridFieldDisplayFieldType.Combo) { Lookup = GetProductNameLookUpData(), Visible = false });
            displayFields.Add(new GridField(typeof(string), "ProductNameExtra", GetResourceText("Gridheader_ProductNameExtra"), false) { Visible = false });
            displayFields.Add(new GridField(typeof(string), "TagCodeDescriptionExtra", GetResourceText("Gridheader_TagCodeDescriptionExtra"), false) { Visible = false });
            // SequenceNumber is the only int column and the only one given ascending sort order.
            displayFields.Add(new GridField(typeof(int), "SequenceNumber", GetResourceText("Gridheader_SequenceNumber"), readOnly: true, DevExpress.Data.ColumnSortOrder.Ascending, false));
            displayFields.Add(new GridField(typeof(string), "StructureCode", GetResourceText("Gridheader_StructureCode"), false) { Visible = false });
            // The tag structure format choices come from the project passed in, so each project
            // gets its own hidden combo.
            displayFields.Add(new GridField(typeof(string), "TagStructureFormat", GetResourceText("GridheaderTagStructureFormat"), false, DevExpress.Data.ColumnSortOrder.None, GridFieldDisplayFieldType.Combo)
            {
                Lookup = new GridFieldLookupData(project.GetPossibleTagStructureFormatsForProject(), displayColumnName: "Name", columnsForSearch: new List<string> { "Name" }),
                Visible = false
            });
            displayFields.Add(new GridField(typeof(string), "ImportDate", GetResourceText("Gridheader_ImportDateTime"), true) { Visible = false });


            return displayFields;
        }

        /// <summary>
        /// Explicit interface members can't be called through this without a cast, so each one
        /// forwards to a private method of the same name that the builder also uses internally.
        /// </summary>
        GridField IProjectStructureDisplayFieldsBuilder.GetTagCodeFormatItemGridField(IEnumerable<TagCodeFormatItem> dataSource, bool forceUseLookUp)
        {
            return GetTagCodeFormatItemGridField(dataSource, forceUseLookUp);
        }

        GridFieldLookupData IProjectStructureDisplayFieldsBuilder.GetProductNameLookUpData()
        {
            return GetProductNameLookUpData();
        }

        /// <summary>
        /// Lookup over the library's product names, showing and searching on LanguageValue, with
        /// search across all fields and across all fields that are not hidden both switched on.
        /// </summary>
        private GridFieldLookupData GetProductNameLookUpData()
        {
            return new GridFieldLookupData(
                fLibraryProductService.GetProductNames(),
                displayColumnName: "LanguageValue",
                columnsForSearch: new List<string> { "LanguageValue" },
                showSearchForAll: true,
                searchOnAllNotHiddenFields: true);
        }

        private GridField GetTagCodeFormatItemGridField(IEnumerable<TagCodeFormatItem> dataSource, bool forceUseLookUp)
        {
            // A plain text column is returned only when no lookup is forced and the data source is
            // null or empty; for example forceUseLookUp true with a null source still yields the
            // combo.
            if (!forceUseLookUp && (dataSource == null || !dataSource.Any()))
            {
                return new GridField(typeof(string), "TagCode", fGridHeaderProductTagCode, false);
            }

            // Columns shown inside the dropdown: the code, sorted ascending, and its description
            // text.
            var columnsForLookUp = new List<GridField>()
            {
                new GridField(typeof(string), "Code", GetResourceText("Gridheader_TagCode")) { SortOrder = DevExpress.Data.ColumnSortOrder.Ascending },
                new GridField(typeof(string), "LanguageValue", GetResourceText("Gridheader_TagCodeDescription"))
            };
            // The combo both stores and displays "Code", so the cell holds the format item's code
            // value.
            var gridField = new GridField(typeof(string), "TagCode", fGridHeaderProductTagCode, false, DevExpress.Data.ColumnSortOrder.None, GridFieldDisplayFieldType.Combo)
            {
                Lookup = new GridFieldLookupData(
                    dataSource,
                    "Code",
                    "Code",
                    columnsForLookUp,
                    showSearchForAll: true)
            };

            return gridField;
        }


    }
}
