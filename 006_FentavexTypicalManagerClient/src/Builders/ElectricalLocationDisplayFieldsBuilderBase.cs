/*
 * Holds the header captions and the column list that electrical location grids share. The
 * constructor resolves every caption once through getTranslatedText and keeps it in a readonly
 * field. Derived builders read the protected captions, while the three private ones are used only
 * by GetBaseDisplayFieldsElectricalLocation. That method returns a new list of 23 GridField
 * entries on each call, which a derived builder can extend by appending.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI;

namespace Fentavex.TypicalManager.Client.Builders
{
    /// <summary>
    /// The class is not abstract, so it can be instantiated for the base list alone. When it serves
    /// as a base, its constructor runs before the derived one, so the protected captions are
    /// already set when a derived constructor or method reads them.
    /// </summary>
    public class ElectricalLocationDisplayFieldsBuilderBase
    {
        public ElectricalLocationDisplayFieldsBuilderBase()
        {
            // Description, Group and SubGroup also head hidden typical columns in the project
            // typicals grid of the derived builder.
            Description = this.getTranslatedText("Gridheader_Description");
            Group = this.getTranslatedText("Gridheader_Group");
            SubGroup = this.getTranslatedText("Gridheader_SubGroup");

            // The tag and product captions here are shared by both grids, paired with different
            // field names in each.
            TagId = this.getTranslatedText("Gridheader_TagId");
            TagCodeDescription = this.getTranslatedText("Gridheader_TagCodeDescription");
            TagCodeDescriptionExtra = this.getTranslatedText("Gridheader_TagCodeDescriptionExtra");
            FullTagCodeDescriptionAsPath = this.getTranslatedText("Gridheader_FullTagCodeDescriptionAsPath");
            StructureId = this.getTranslatedText("Gridheader_StructureId");
            ProductId = this.getTranslatedText("Gridheader_ProductId");
            ProductNameExtra = this.getTranslatedText("Gridheader_ProductNameExtra");
            ProductFullNameAsPath = this.getTranslatedText("Gridheader_ProductFullNameAsPath");

            IoText = this.getTranslatedText("GridheaderText");

            ElectricalModuleName = this.getTranslatedText("Gridheader_ElectricalModule");
            ElectricalModuleFunction = this.getTranslatedText("Gridheader_ModuleFunction");
            IoItemPanelName = this.getTranslatedText("Gridheader_IoPanelName");
            PanelName = this.getTranslatedText("Gridheader_PanelName");
            IoItemIoAddress = this.getTranslatedText("Gridheader_IoAddress");
            IoStationCoding = this.getTranslatedText("Gridheader_IoStationCoding");
            IoUnitCoding = this.getTranslatedText("Gridheader_IoUnitCoding");
            ExternalRefId = this.getTranslatedText("GridHeader_ExternalRefId");

            // These three captions are private because only the base list below uses them.
            this.fName = this.getTranslatedText("Gridheader_Name");
            this.fProductName = this.getTranslatedText("Gridheader_ProductName");
            this.fSequenceNumber = this.getTranslatedText("Gridheader_SequenceNumber");
        }

        /// <summary>
        /// Protected captions hold the headers common to both grids; derived builders pair them
        /// with their own field names.
        /// </summary>
        protected readonly string Description;
        protected readonly string Group;
        protected readonly string SubGroup;

        protected readonly string TagId;
        protected readonly string TagCodeDescription;
        protected readonly string TagCodeDescriptionExtra;
        protected readonly string FullTagCodeDescriptionAsPath;
        protected readonly string StructureId;
        protected readonly string ProductId;
        protected readonly string ProductNameExtra;
        protected readonly string ProductFullNameAsPath;

        protected readonly string IoText;

        protected readonly string ElectricalModuleName;
        protected readonly string ElectricalModuleFunction;
        protected readonly string IoItemPanelName;
        protected readonly string PanelName;
        protected readonly string IoItemIoAddress;
        protected readonly string IoStationCoding;
        protected readonly string IoUnitCoding;
        protected readonly string ExternalRefId;

        private readonly string fName;
        private readonly string fProductName;
        private readonly string fSequenceNumber;

        /// <summary>
        /// Each call allocates a new list, so appending columns to the result, as the derived
        /// builder does, never changes what later calls return.
        /// </summary>
        public List<GridField> GetBaseDisplayFieldsElectricalLocation()
        {
            // Some fields carry captions under other names: Tag shows TagId, HwPanelName shows
            // PanelName, ModuleIoPanelName shows IoItemPanelName and IoAddress shows
            // IoItemIoAddress. SequenceNumber is the only int column and the only one given
            // ColumnSortOrder.Ascending, while Group and SubGroup get None. The first seven
            // columns are visible, and the other sixteen start hidden.
            return new List<GridField>
            {
                new GridField(typeof(string), "Name", this.fName, false),
                new GridField(typeof(string), "Description", this.Description, false),
                new GridField(typeof(string), "Product.Id", this.ProductId),
                new GridField(typeof(string), "Tag", this.TagId),
                new GridField(typeof(string), "TagCodeDescription", this.TagCodeDescription),
                new GridField(typeof(string), "ModuleElectricalName", this.ElectricalModuleName),
                new GridField(typeof(string), "ModuleElectricalFunction", this.ElectricalModuleFunction),
                new GridField(typeof(string), "Group", this.Group,
                    true, DevExpress.Data.ColumnSortOrder.None) { Visible = false },
                new GridField(typeof(string), "SubGroup", this.SubGroup,
                    true, DevExpress.Data.ColumnSortOrder.None) { Visible = false },
                new GridField(typeof(string), "StructureId", this.StructureId) { Visible = false },
                new GridField(typeof(string), "Product.Name", this.fProductName) { Visible = false },
                new GridField(typeof(string), "Product.NameExtra", this.ProductNameExtra) { Visible = false },
                new GridField(typeof(string), "Product.FullNameAsPath", this.ProductFullNameAsPath) { Visible = false },
                new GridField(typeof(string), "TagCodeDescriptionExtra", this.TagCodeDescriptionExtra) { Visible = false },
                new GridField(typeof(string), "FullTagCodeDescriptionAsPath", this.FullTagCodeDescriptionAsPath) { Visible = false },
                new GridField(typeof(string), "IoText", this.IoText) { Visible = false },
                new GridField(typeof(string), "ModuleIoPanelName", this.IoItemPanelName) { Visible = false },
                new GridField(typeof(string), "HwPanelName", this.PanelName) { Visible = false },
                new GridField(typeof(string), "IoStationCoding", this.IoStationCoding) { Visible = false },
                new GridField(typeof(string), "IoUnitCoding", this.IoUnitCoding) { Visible = false },
                new GridField(typeof(string), "IoAddress", this.IoItemIoAddress) { Visible = false },
                new GridField(typeof(int), "SequenceNumber", this.fSequenceNumber,
                    true, DevExpress.Data.ColumnSortOrder.Ascending) { Visible = false },
                new GridField(typeof(string), "ExternalRefId", this.ExternalRefId) { Visible = false },
            };
        }
    }
}
