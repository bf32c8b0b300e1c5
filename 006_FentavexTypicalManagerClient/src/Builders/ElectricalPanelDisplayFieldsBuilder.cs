/*
 * Supplies the column definitions for two grids: a main view of typical items and a list of
 * project panels. Each method builds and returns a new list of GridField entries, with header text
 * taken from the localized Resources strings. The builder keeps no state, so calls can come in any
 * order and callers may change a returned list without affecting later calls.
 */
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;
namespace Fentavex.TypicalManager.Client.Builders {
    #region using directives

    using System.Collections.Generic;

    using Fentavex.TypicalManager.Client.Interfaces;
    using Fentavex.TypicalManager.Common.UI;

    #endregion //using directives

    /// <summary>
    /// Implements IElectricalPanelDisplayFieldsBuilder, so code that needs grid column definitions
    /// can depend on the interface instead of this class.
    /// </summary>
    public class ElectricalPanelDisplayFieldsBuilder : IElectricalPanelDisplayFieldsBuilder {

        /// <summary>
        /// Has nothing to set up, because both methods use only constant field names and resource
        /// strings.
        /// </summary>
        public ElectricalPanelDisplayFieldsBuilder() {

        }
        /// <summary>
        /// Returns eighteen columns in display order, so inserting or moving an entry also changes
        /// where its column appears.
        /// </summary>
        public List<GridField> GetDisplayFieldsMainView() {
            // Some field names are dotted paths such as Tag.Id and Product.Name. SequenceNumber is
            // the only int column and the only one given Ascending order. Panel is the only column
            // given GridFieldDisplayFieldType.Panel.
            return new List<GridField> {new GridField( typeof(string), "Name",   Resources.Gridheader_Name ),
                                        new GridField( typeof(string), "Description",   Resources.Gridheader_Description ),
                                        new GridField( typeof(string), "Tag.Id",  Resources.Gridheader_TagId   ),
                                        new GridField( typeof(string), "Tag.CodeDescription",   Resources.Gridheader_TagCodeDescription ),
                                        new GridField( typeof(string), "Tag.CodeDescriptionExtra", Resources.Gridheader_TagCodeDescriptionExtra ),
                                        new GridField( typeof(string), "Product.Id", Resources.Gridheader_ProductId   ),
                                        new GridField( typeof(string), "Product.Name", Resources.Gridheader_ProductName ),
                                        new GridField( typeof(string), "Product.NameExtra", Resources.Gridheader_ProductNameExtra ),
                                        new GridField( typeof(string), "Group",   Resources.Gridheader_Group, true, DevExpress.Data.ColumnSortOrder.None , false  ),
                                        new GridField( typeof(string), "SubGroup",   Resources.Gridheader_SubGroup, true, DevExpress.Data.ColumnSortOrder.None , false  ),
                                        new GridField( typeof(string), "TypicalManufacturer",   Resources.Gridheader_TypicalManufacturer, true, DevExpress.Data.ColumnSortOrder.None , false  ),
                                        new GridField( typeof(string), "ModuleFunction",   Resources.Gridheader_ModuleFunction      ),
                                        new GridField( typeof(string), "IoLinkModule",   Resources.GridheaderIoLinkModule, true  ),
                                        new GridField( typeof(string), "IoLinkSymbolic",   Resources.GridheaderIoLinkSymbolic, true  ),
                                        new GridField( typeof(string), "IoLinkFunction",   Resources.GridheaderIoLinkFunction, true  ),
                                        new GridField( typeof(string), "Panel",   Resources.Gridheader_PanelName, false, DevExpress.Data.ColumnSortOrder.None, GridFieldDisplayFieldType.Panel     ),
                                        new GridField( typeof( int ),  "SequenceNumber",   Resources.Gridheader_SequenceNumber, true, DevExpress.Data.ColumnSortOrder.Ascending   ),
                                        new GridField( typeof(string), "ExternalRefId",   Resources.GridHeader_ExternalRefId,  true, DevExpress.Data.ColumnSortOrder.None, false   )};
        }


        /// <summary>
        /// Returns a new two-column list for the project panel grid.
        /// </summary>
        public List<GridField> GetDisplayFieldsProjectPanels() {
            // Uses the panel-specific header resources rather than the generic name and
            // description headers, and gives Name a Descending sort order.
            return new List<GridField> {new GridField( typeof(string), "Name",   Resources.Gridheader_PanelName, true,    DevExpress.Data.ColumnSortOrder.Descending ),
                                        new GridField( typeof(string), "Description",   Resources.Gridheader_PanelDescription )};
        }
    }
}
