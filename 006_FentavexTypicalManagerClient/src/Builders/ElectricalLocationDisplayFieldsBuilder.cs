/*
 * Builds the column definitions for two grids as lists of GridField, each pairing a value type, a
 * field name and a header caption. The constructor resolves its captions once through
 * getTranslatedText, after the base constructor has filled the shared protected captions.
 * GetDisplayFieldsElectricalLocation extends the base list with location columns named by literal
 * strings. GetDisplayFieldsProjectTypicals builds a separate list whose field names mostly come
 * from property paths of ISelectionTypicalElectrical. Each call returns a newly built list, so a
 * caller may change the result without affecting later calls.
 */
using DevExpress.Data;
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Builders
{
    /// <summary>
    /// Both interface methods are implemented explicitly, so they can only be called through an
    /// IElectricalLocationDisplayFieldsBuilder reference, not through a variable typed as this
    /// class.
    /// </summary>
    public sealed class ElectricalLocationDisplayFieldsBuilder : ElectricalLocationDisplayFieldsBuilderBase, IElectricalLocationDisplayFieldsBuilder
    {
        /// <summary>
        /// Captions are stored in readonly fields here, so every list built by one instance carries
        /// the captions resolved when that instance was constructed.
        /// </summary>
        public ElectricalLocationDisplayFieldsBuilder()
        {
            this.fManufacturer = this.getTranslatedText("Gridheader_TypicalManufacturer");
            // fTypical and fElectricalTypicalName come from the same key, so the hidden Typical
            // column of the location grid and the typical-name column of the project grid show the
            // same header.
            this.fTypical = this.getTranslatedText("Gridheader_ElectricalTypicalName");
            this.fLockHeader = this.getTranslatedText("Gridheader_Lock");
            this.fNewTemplate = this.getTranslatedText("Gridheader_NewTemplate");
            this.fOffsetY = this.getTranslatedText("Gridheader_ElectricalTypicalYPosition");
            this.fOffsetX = this.getTranslatedText("Gridheader_ElectricalTypicalXPosition");
            this.fPlacement = this.getTranslatedText("Gridheader_ElectricalTypicalPlacementDirection");
            this.fIoStationPosition = this.getTranslatedText("Gridheader_IoStationPosition");
            this.fIoUnitPosition = this.getTranslatedText("Gridheader_IoUnitPosition");
            this.fIoPosition = this.getTranslatedText("Gridheader_IoPosition");
            this.fTemplateTypeName = this.getTranslatedText("Gridheader_TemplateType");
            this.fElectricalTypicalName = this.getTranslatedText("Gridheader_ElectricalTypicalName");
        }

        /// <summary>
        /// fManufacturer heads two columns: TypicalManufacturer in the location grid, and the
        /// plugin module setting name in the project grid.
        /// </summary>
        private readonly string fManufacturer;
        private readonly string fTypical;
        private readonly string fLockHeader;
        private readonly string fNewTemplate;
        private readonly string fOffsetY;
        private readonly string fOffsetX;
        private readonly string fPlacement;
        private readonly string fIoStationPosition;
        private readonly string fIoUnitPosition;
        private readonly string fIoPosition;       
        private readonly string fTemplateTypeName;
        private readonly string fElectricalTypicalName;

        /// <summary>
        /// Starts from the 23 base columns, ending with ExternalRefId, and appends seven more, so
        /// the result holds 30 fields with these columns after the shared ones.
        /// </summary>
        List<GridField> IElectricalLocationDisplayFieldsBuilder.GetDisplayFieldsElectricalLocation()
        {
            var gridFields = this.GetBaseDisplayFieldsElectricalLocation();

            // TypicalManufacturer and Direction get true and ColumnSortOrder.None, the same
            // arguments the base list passes for Group and SubGroup; both start hidden, as does
            // Typical.
            gridFields.Add(new GridField(typeof(string), "TypicalManufacturer", this.fManufacturer,
            true, ColumnSortOrder.None) { Visible = false });
            // Lock and NewTemplate are the boolean columns and, like Name and Description in the
            // base list, take false as the fourth argument.
            gridFields.Add(new GridField(typeof(bool), "Lock", this.fLockHeader, false));
            gridFields.Add(new GridField(typeof(bool), "NewTemplate", this.fNewTemplate, false));
            // The offsets are declared as strings and stay visible; their names contain a hyphen,
            // which no C# property name can contain, so they are plain keys, not property paths.
            gridFields.Add(new GridField(typeof(string), "X-Position", this.fOffsetX));
            gridFields.Add(new GridField(typeof(string), "Y-Position", this.fOffsetY));
            gridFields.Add(new GridField(typeof(string), "Typical", this.fTypical) { Visible = false });
            gridFields.Add(new GridField(typeof(string), "Direction", this.fPlacement,
              true, ColumnSortOrder.None) { Visible = false });

            return gridFields;
        }

        /// <summary>
        /// Builds a new list of 27 columns for rows typed as ISelectionTypicalElectrical. Most
        /// field names come from GetPropertyName with a lambda, so renaming or removing a property
        /// on that interface breaks compilation here instead of leaving a stale string name.
        /// </summary>
        List<GridField> IElectricalLocationDisplayFieldsBuilder.GetDisplayFieldsProjectTypicals()
        {
            var gridFields = new List<GridField>();
            // The first nine columns, up to the template type, stay visible, and every later one
            // starts hidden; only this typical-name column takes true, false after its caption.
            gridFields.Add(new GridField(typeof(string), this.GetPropertyName<ISelectionTypicalElectrical>(x => x.TypicalElectrical.Name), this.fElectricalTypicalName, true, false));
            gridFields.Add(new GridField(typeof(string), this.GetPropertyName<ISelectionTypicalElectrical>(x => x.ModuleElectrical.Product.Id), this.ProductId));
            gridFields.Add(new GridField(typeof(string), this.GetPropertyName<ISelectionTypicalElectrical>(x => x.ModuleElectrical.Product.ProductStructureBase.Tag.Id), this.TagId));
            gridFields.Add(new GridField(typeof(string), this.GetPropertyName<ISelectionTypicalElectrical>(x => x.ModuleElectrical.Product.ProductStructureBase.Tag.CodeDescription), this.TagCodeDescription));
            gridFields.Add(new GridField(typeof(string), this.GetPropertyName<ISelectionTypicalElectrical>(x => x.ModuleElectrical.Name), this.ElectricalModuleName));
            gridFields.Add(new GridField(typeof(string), this.GetPropertyName<ISelectionTypicalElectrical>(x => x.ModuleElectrical.Function), this.ElectricalModuleFunction));
            gridFields.Add(new GridField(typeof(string), this.GetPropertyName<ISelectionTypicalElectrical>(x => x.ModuleElectrical.Product.Panel.Name), this.PanelName));
            gridFields.Add(new GridField(typeof(bool), this.GetPropertyName<ISelectionTypicalElectrical>(x => x.NewTemplate), this.fNewTemplate, false));
            gridFields.Add(new GridField(typeof(string), this.GetPropertyName<ISelectionTypicalElectrical>(x => x.TemplateTypeElectrical.Name), this.fTemplateTypeName));
            gridFields.Add(new GridField(typeof(string), this.GetPropertyName<ISelectionTypicalElectrical>(x => x.TypicalElectrical.Description), this.Description) { Visible = false });
            // Group, SubGroup and the manufacturer column take ColumnSortOrder.None, like their
            // counterparts in the location grid.
            gridFields.Add(new GridField(typeof(string), this.GetPropertyName<ISelectionTypicalElectrical>(x => x.TypicalElectrical.Group), this.Group, true, ColumnSortOrder.None) { Visible = false });
            gridFields.Add(new GridField(typeof(string), this.GetPropertyName<ISelectionTypicalElectrical>(x => x.TypicalElectrical.SubGroup), this.SubGroup, true, ColumnSortOrder.None) { Visible = false });
            gridFields.Add(new GridField(typeof(string), this.GetPropertyName<ISelectionTypicalElectrical>(x => x.TypicalElectrical.PluginModuleSetting.Name), this.fManufacturer, true, ColumnSortOrder.None) { Visible = false });
            gridFields.Add(new GridField(typeof(string), this.GetPropertyName<ISelectionTypicalElectrical>(x => x.ModuleElectrical.Product.ProductStructureBase.StructureId), this.StructureId) { Visible = false });
            gridFields.Add(new GridField(typeof(string), this.GetPropertyName<ISelectionTypicalElectrical>(x => x.ModuleElectrical.Product.ProductStructureBase.ProductNameExtra), this.ProductNameExtra) { Visible = false });
            gridFields.Add(new GridField(typeof(string), this.GetPropertyName<ISelectionTypicalElectrical>(x => x.ModuleElectrical.Product.ProductStructureBase.ProductFullNameAsPath), this.ProductFullNameAsPath) { Visible = false });
            gridFields.Add(new GridField(typeof(string), this.GetPropertyName<ISelectionTypicalElectrical>(x => x.ModuleElectrical.Product.ProductStructureBase.Tag.CodeDescriptionExtra), this.TagCodeDescriptionExtra) { Visible = false });
            gridFields.Add(new GridField(typeof(string), this.GetPropertyName<ISelectionTypicalElectrical>(x => x.ModuleElectrical.Product.ProductStructureBase.Tag.FullCodeDescriptionAsPath), this.FullTagCodeDescriptionAsPath) { Visible = false });
            gridFields.Add(new GridField(typeof(string), this.GetPropertyName<ISelectionTypicalElectrical>(x => x.ModuleElectrical.ModuleIo.IoTextItem.LanguageValue), this.IoText) { Visible = false });
            gridFields.Add(new GridField(typeof(string), this.GetPropertyName<ISelectionTypicalElectrical>(x => x.ModuleElectrical.ModuleIo.Panel.Name), this.IoItemPanelName) { Visible = false });
            // The five columns from here to ExternalRefId use a caption string as their field name
            // too, so they are not tied to a property path, and a change to the resource text also
            // renames the field; the two position columns use the DrawBar display type.
            gridFields.Add(new GridField(UnboundColumnType.Integer.GetType(), this.fIoStationPosition, this.fIoStationPosition) { DisplayType = GridFieldDisplayFieldType.DrawBar, Visible = false });
            gridFields.Add(new GridField(UnboundColumnType.Integer.GetType(), this.fIoUnitPosition, this.fIoUnitPosition) { DisplayType = GridFieldDisplayFieldType.DrawBar, Visible = false });
            gridFields.Add(new GridField(UnboundColumnType.String.GetType(), this.IoStationCoding, this.IoStationCoding) { Visible = false });
            gridFields.Add(new GridField(UnboundColumnType.String.GetType(), this.IoUnitCoding, this.IoUnitCoding) { Visible = false });
            gridFields.Add(new GridField(UnboundColumnType.String.GetType(), this.ExternalRefId, this.ExternalRefId) { Visible = false });
            // The channel position is the only column in this list declared with typeof(int); the
            // I/O address next to it stays a string.
            gridFields.Add(new GridField(typeof(int), this.GetPropertyName<ISelectionTypicalElectrical>(x => x.ModuleElectrical.ModuleIo.IoChannel.Position), this.fIoPosition) { Visible = false });
            gridFields.Add(new GridField(typeof(string), this.GetPropertyName<ISelectionTypicalElectrical>(x => x.ModuleElectrical.ModuleIo.IoChannel.Address), this.IoItemIoAddress) { Visible = false });
            return gridFields;
        }
    }
}
