/*
 * Defines the columns of a grid of logical typical selections, one GridField per shown property.
 * Each field name is a dotted property path, built with nameof, that starts at one of the
 * selection's TypicalLogical, ModuleLogical or TemplateTypeLogical members and walks down to the
 * value to show. Because the paths come from nameof, renaming an interface member changes the path
 * with it instead of leaving a string that no longer matches. The class keeps no state, so every
 * call returns a new list in the same order.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using static Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Builders
{

    public class ProjectTypicalsLogicalDisplayFieldsBuilder : IProjectTypicalsLogicalDisplayFieldsBuilder
    {
        /// <summary>
        /// Fields are added in display list order: typical data first, then product, tag, IO and
        /// panel data of the logical module, then the template type and a hidden reference column.
        /// </summary>
        List<GridField> IProjectTypicalsLogicalDisplayFieldsBuilder.GetDisplayFieldsProjectTypicals()
        {
            var displayFields = new List<GridField>();

            // Yields the path "TypicalLogical.Name"; unlike the typical fields after it, this one
            // uses the overload with two trailing booleans and no sort order argument.
            displayFields.Add(new GridField(typeof(string),
                nameof(ISelectionTypicalLogical.TypicalLogical) + "." + nameof(ITypicalLogical.Name),
                GetResourceText("Gridheader_LogicalTypical"), true, false));
            // Group, SubGroup, Description and the manufacturer column share one set of flags and
            // differ only in their paths and captions.
            displayFields.Add(new GridField(typeof(string),
                nameof(ISelectionTypicalLogical.TypicalLogical) + "." + nameof(ITypicalLogical.Group),
                GetResourceText("Gridheader_Group"), true, DevExpress.Data.ColumnSortOrder.None, false, true));
            displayFields.Add(new GridField(typeof(string),
                nameof(ISelectionTypicalLogical.TypicalLogical) + "." + nameof(ITypicalLogical.SubGroup),
                GetResourceText("Gridheader_SubGroup"), true, DevExpress.Data.ColumnSortOrder.None, false, true));
            displayFields.Add(new GridField(typeof(string),
                nameof(ISelectionTypicalLogical.TypicalLogical) + "." + nameof(ITypicalLogical.Description),
                GetResourceText("Gridheader_TypicalDescription"), true, DevExpress.Data.ColumnSortOrder.None, false, true));
            // Three-level path "TypicalLogical.PluginModuleSetting.Name", shown under the
            // manufacturer caption.
            displayFields.Add(new GridField(typeof(string),
                nameof(ISelectionTypicalLogical.TypicalLogical) + "."
                + nameof(ITypicalLogical.PluginModuleSetting) + "."
                + nameof(IPluginModuleSetting.Name),
                GetResourceText("Gridheader_TypicalManufacturer"), true, DevExpress.Data.ColumnSortOrder.None, false, true));
            
            // Module columns from here on use the three-argument constructor, with no flags
            // passed; the path here is "ModuleLogical.Product.ProductStructureBase.StructureId".
            displayFields.Add(new GridField(typeof(string),
                nameof(ISelectionTypicalLogical.ModuleLogical)+"."+nameof(IModuleLogical.Product)+"."+nameof(IProduct.ProductStructureBase)+"."+nameof(IProductStructureBase.StructureId),
                GetResourceText("Gridheader_StructureId")));
            
            displayFields.Add(new GridField(typeof(string),
                nameof(ISelectionTypicalLogical.ModuleLogical) + "." + nameof(IModuleLogical.Product) + "." + nameof(IProduct.Id),
                GetResourceText("Gridheader_ProductId")));
            
            displayFields.Add(new GridField(typeof(string),
                nameof(ISelectionTypicalLogical.ModuleLogical) + "." +nameof(IModuleLogical.Product)+ "." + nameof(IProduct.ProductStructureBase) + "." +nameof(IProductStructureBase.ProductNameExtra),
                GetResourceText("Gridheader_ProductNameExtra")));
            
            // The full product name path is defined but hidden, kept next to the short name-extra
            // column.
            displayFields.Add(new GridField(typeof(string),
                nameof(ISelectionTypicalLogical.ModuleLogical) + "." + nameof(IModuleLogical.Product) + "." + nameof(IProduct.ProductStructureBase) + "." + nameof(IProductStructureBase.ProductFullNameAsPath),
                GetResourceText("Gridheader_ProductFullNameAsPath"))
            { Visible = false });

            // Tag columns go one level deeper through the structure's Tag, for example
            // "ModuleLogical.Product.ProductStructureBase.Tag.Id".
            displayFields.Add(new GridField(typeof(string),
                nameof(ISelectionTypicalLogical.ModuleLogical) + "." + nameof(IModuleLogical.Product) + "." +nameof(IProduct.ProductStructureBase) + "." + nameof(IProductStructureBase.Tag)+"."+nameof(ITag.Id),
                GetResourceText("Gridheader_TagId")));

            displayFields.Add(new GridField(typeof(string),
                nameof(ISelectionTypicalLogical.ModuleLogical) + "." + nameof(IModuleLogical.Product) + "." + nameof(IProduct.ProductStructureBase) + "." + nameof(IProductStructureBase.Tag)+"."+ nameof(ITag.CodeDescription),
                GetResourceText("Gridheader_TagCodeDescription")));
            
            displayFields.Add(new GridField(typeof(string),
                nameof(ISelectionTypicalLogical.ModuleLogical) + "." + nameof(IModuleLogical.Product) + "." + nameof(IProduct.ProductStructureBase) + "." + nameof(IProductStructureBase.Tag) + "." + nameof(ITag.CodeDescriptionExtra),
                GetResourceText("Gridheader_TagCodeDescriptionExtra")));

            // Hidden, like the product full-path column, while the short tag descriptions stay
            // visible.
            displayFields.Add(new GridField(typeof(string),
                nameof(ISelectionTypicalLogical.ModuleLogical) + "." + nameof(IModuleLogical.Product) + "." + nameof(IProduct.ProductStructureBase) + "." + nameof(IProductStructureBase.Tag) + "." + nameof(ITag.FullCodeDescriptionAsPath),
                GetResourceText("Gridheader_FullTagCodeDescriptionAsPath"))
            { Visible = false });

            
            // The IO text is read from the module IO's text item language value, not from the
            // product.
            displayFields.Add(new GridField(typeof(string),
                nameof(ISelectionTypicalLogical.ModuleLogical) + "." + nameof(IModuleLogical.ModuleIo) + "." + nameof(IModuleIo.IoTextItem) + "." + nameof(ITextItem.LanguageValue),
                GetResourceText("GridheaderText")));

            displayFields.Add(new GridField(typeof(string),
                nameof(ISelectionTypicalLogical.ModuleLogical) + "." + nameof(IModuleLogical.Function),
                GetResourceText("Gridheader_LogicalModuleFunction")));
            
            // Two panel columns are kept apart: this one follows the module IO's panel, and the
            // next follows the product's panel, so the two can show different names.
            displayFields.Add(new GridField(typeof(string),
                nameof(ISelectionTypicalLogical.ModuleLogical) + "." + nameof(IModuleLogical.ModuleIo) + "." + nameof(IModuleIo.Panel) + "." + nameof(IPanel.Name),
                GetResourceText("Gridheader_IoPanelName")));
            
            displayFields.Add(new GridField(typeof(string),
                nameof(ISelectionTypicalLogical.ModuleLogical) + "." + nameof(IModuleLogical.Product) + "." + nameof(IProduct.Panel) + "." + nameof(IPanel.Name),
                GetResourceText("Gridheader_PanelName")));
            
            // The three int position columns go from coarsest to finest: IO station (through
            // channel and unit), IO unit, then the channel itself, with the station path being
            // "ModuleLogical.ModuleIo.IoChannel.IoUnit.IoStation.Position".
            displayFields.Add(new GridField(typeof(int),
                nameof(ISelectionTypicalLogical.ModuleLogical) + "." + nameof(IModuleLogical.ModuleIo) + "."+nameof(IModuleIo.IoChannel) + "."+ nameof(IIoChannel.IoUnit)+"."+nameof(IIoUnit.IoStation)+"."+nameof(IIoStation.Position),
                GetResourceText("Gridheader_IoStationPosition")));

            displayFields.Add(new GridField(typeof(int),
                nameof(ISelectionTypicalLogical.ModuleLogical) + "." + nameof(IModuleLogical.ModuleIo) + "." + nameof(IModuleIo.IoChannel) + "." + nameof(IIoChannel.IoUnit) + "." + nameof(IIoUnit.Position),
                GetResourceText("Gridheader_IoUnitPosition")));
            
            displayFields.Add(new GridField(typeof(int),
                nameof(ISelectionTypicalLogical.ModuleLogical) + "." + nameof(IModuleLogical.ModuleIo) + "." + nameof(IModuleIo.IoChannel) + "." + nameof(IIoChannel.Position),
                GetResourceText("Gridheader_IoPosition")));
            
            // Coding of station and unit, then the channel address, are string columns that follow
            // the same channel, unit and station chain as the positions.
            displayFields.Add(new GridField(typeof(string),
                nameof(ISelectionTypicalLogical.ModuleLogical) + "." + nameof(IModuleLogical.ModuleIo) + "." + nameof(IModuleIo.IoChannel) + "." + nameof(IIoChannel.IoUnit) + "." + nameof(IIoUnit.IoStation)+ "." + nameof(IIoStation.Coding),
                GetResourceText("Gridheader_IoStationCoding")));
            
            displayFields.Add(new GridField(typeof(string),
                nameof(ISelectionTypicalLogical.ModuleLogical) + "." + nameof(IModuleLogical.ModuleIo) + "." + nameof(IModuleIo.IoChannel) + "." + nameof(IIoChannel.IoUnit) +"."+ nameof(IIoUnit.Coding),
                GetResourceText("Gridheader_IoUnitCoding")));
            
            displayFields.Add(new GridField(typeof(string),
                nameof(ISelectionTypicalLogical.ModuleLogical) + "." + nameof(IModuleLogical.ModuleIo) + "." + nameof(IModuleIo.IoChannel) + "." + nameof(IIoChannel.Address),
                GetResourceText("Gridheader_IoAddress")));

            // Only template type value, taken from the selection's TemplateTypeLogical name.
            displayFields.Add(new GridField(typeof(string),
                nameof(ISelectionTypicalLogical.TemplateTypeLogical) + "." + nameof(ITemplateTypeLogical.Name),
                GetResourceText("Gridheader_TemplateType")));
            
            // Calling GetType on the enum value String passes the type UnboundColumnType, not
            // string, as the field type; field name and caption are the same resource text, so the
            // name follows the resource value.
            displayFields.Add(new GridField(DevExpress.Data.UnboundColumnType.String.GetType(), 
                GetResourceText("GridHeader_ExternalRefId"),
                GetResourceText("GridHeader_ExternalRefId"))
            {
                Visible = false
            });

            // Returns the list unshared; callers may change it without affecting later calls.
            return displayFields;
        }
    }
}
