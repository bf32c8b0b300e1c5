using System;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Enum
{
    /// <summary>
    /// Numbers 1 to 8 match ModuleBaseChildType; Product and ModuleIo are only here.
    /// </summary>
    public enum ModuleType
    {
        Unknown = 0,
        ModuleLogical = 1,
        ModuleScada = 2,
        ModuleElectrical = 3,
        TemplateElectrical = 4,
        ModuleDocument = 5,
        TemplateLogical = 6,
        TemplateScada = 7,
        TemplateDocument = 8,
        Product = 9,
        ModuleIo = 10,
        TNC = 11,
        // The names the engineering screens use for the same module kinds.
        Logical = ModuleLogical,
        Scada = ModuleScada,
        Electrical = ModuleElectrical,
        Io = ModuleIo,
        Document = ModuleDocument,
        LibraryElectrical = TemplateElectrical,
        LibraryLogical = TemplateLogical,
        LibrarySCADA = TemplateScada,
        LibraryDocument = TemplateDocument
    }
}
