using System;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Enum
{
    /// <summary>
    /// No member has an explicit number, so inserting or reordering entries shifts every later
    /// value.
    /// </summary>
    public enum EntityType
    {
        /// <summary>
        /// Unknown comes first and gets 0, so a default-initialised value means Unknown.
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

         /// <summary>
         /// These members continue the implicit numbering; any insertion above them renumbers them.
         /// </summary>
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
        TypicalHMI
    }
}
