/*
 * Kinds of entity in the business layer, grouped as template types, typicals, templates, modules,
 * products, location formats, definitions, interfaces, locations, I/O items and project parts. No
 * member before the aliases has an explicit value, so each takes the next number, from Unknown = 0
 * up to TypicalHMI = 44. The closing block maps many tree view names onto those members, so
 * several names share one value.
 */
using System;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Enum
{
    public enum EntityType
    {
        /// <summary>
        /// Values follow declaration order: TypicalElectrical is 4, ModuleElectrical 12, Product 17
        /// and Attribute 30. Inserting or reordering a member above shifts every later number,
        /// which changes the meaning of any value already stored as an integer.
        /// </summary>
        Unknown,

        TemplateTypeElectrical,
        TemplateTypeLogical,
        TemplateTypeScada,

        TypicalElectrical,
        TypicalLogical,
        TypicalScada,
        TypicalDocument,

        TemplateElectrical,
        TemplateDocument,
        TemplateLogical,
        TemplateScada,

        ModuleElectrical,
        ModuleDocument,
        ModuleLogical,
        ModuleScada,
        ModuleIO,

        Product,
        ProductConfiguration,
        Document,
        ValueSet,

        LocationFormatElectrical,
        LocationFormatScada,
        LocationFormatDocument,
        LocationFormatLogical,

        ProjectDefinition,
        PanelDefinition,

        AttributeFilter,

        ProductInterface,
        ProductInterfaceAttribute,

        Attribute,

         ProjectProduct,
         HardwareProduct,

         DocumentType,

         LocationElectrical,
         LocationScada,
         LocationLogical,

         IoUnit,
        IoType,
        IoStation,

        Project,
        Panel,
        TypicalVariable,
        TypicalAuto,
        TypicalHMI,

        /// <summary>
        /// The tree views' names for the same entity (their folders are created under one name and
        /// read under another): aliases of the members above.
        /// </summary>
        FolderProductInterface = ProductInterface,
        /// <summary>
        /// Aliases take the value of their target, so SelectionProductInterface,
        /// SELECTION_PRODUCT_INTERFACE and InterfaceSelection are all 28 and equal to
        /// ProductInterface.
        /// </summary>
        SelectionProductInterface = ProductInterface,
        SELECTION_PRODUCT_INTERFACE = ProductInterface,
        InterfaceSelection = ProductInterface,
        FolderProductInterfaceAttribute = ProductInterfaceAttribute,
        SelectionProductInterfaceAttribute = ProductInterfaceAttribute,
        ProductInterfaceFieldSelection = ProductInterfaceAttribute,
        ATTRIBUTE = Attribute,
        ProductAttribute = Attribute,
        FolderProductAttribute = Attribute,
        ModuleAttribute = Attribute,
        /// <summary>
        /// ModuleBase and AttributeBase are aliases of Attribute (30), not of any module member.
        /// </summary>
        ModuleBase = Attribute,
        AttributeBase = Attribute,
        ModuleIo = ModuleIO,
        IO_MODULE = ModuleIO,
        Iomodule = ModuleIO,
        FolderProductModuleIoList = ModuleIO,
        FolderProductValueSetList = ValueSet,
        ProductAttributeValueList = ValueSet,
        DocumentModule = ModuleDocument,
        DOCUMENT_MODULE = ModuleDocument,
        FolderProductModuleDocumentList = ModuleDocument,
        LogicalModule = ModuleLogical,
        LOGICAL_MODULE = ModuleLogical,
        FolderProductModuleLogicalList = ModuleLogical,
        ScadaModule = ModuleScada,
        SCADA_MODULE = ModuleScada,
        FolderProductModuleScadaList = ModuleScada,
        ElectricalModule = ModuleElectrical,
        ELECTRICAL_MODULE = ModuleElectrical,
        FolderProductModuleElectricalList = ModuleElectrical,
        FolderDocument = TypicalDocument,
        DocumentTypical = TypicalDocument,
        SelectionTypicalDocument = TypicalDocument,
        FolderProductElectrical = TypicalElectrical,
        ElectricalTypical = TypicalElectrical,
        SelectionTypicalElectrical = TypicalElectrical,
        FolderProductLogical = TypicalLogical,
        LogicalTypical = TypicalLogical,
        SelectionTypicalLogical = TypicalLogical,
        FolderProductScada = TypicalScada,
        /// <summary>
        /// Typical is the value 6, the same as TypicalScada.
        /// </summary>
        Typical = TypicalScada,
        SelectionTypicalScada = TypicalScada,
        FolderVariables = TypicalVariable
    }
}
