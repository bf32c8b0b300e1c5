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
        TNC = 12,
        // The document typicals' templates (the engineering images' name), the page modules (the electrical templates'
        // caption) and the library data import's root product kind.
        DocumentTypeModule = TemplateDocument,
        Page = TemplateElectrical,
        UserModule = Product,

        ProductModule = Product,
        IoModule = ModuleIo,
        DocumentModule = ModuleDocument,
        Logical = ModuleLogical,
        Scada = ModuleScada,
        Electrical = ModuleElectrical,

        // The engineering data source's names for the same kinds (software templates are served
        // by the electrical ones there).
        Products = Product, ModuleIos = ModuleIo,
        ModuleLogicals = ModuleLogical, ModuleScadas = ModuleScada, ModuleElectricals = ModuleElectrical, ModuleDocuments = ModuleDocument,
        TemplateSoftwares = TemplateElectrical, TemplateSoftwareLogicals = TemplateLogical, TemplateSoftwareScadas = TemplateScada, TemplateSoftwareDocuments = TemplateDocument,
        // The names the engineering screens use for the same module kinds.
        Io = ModuleIo,
        Document = ModuleDocument,
        LibraryElectrical = TemplateElectrical,
        LibraryLogical = TemplateLogical,
        LibrarySCADA = TemplateScada,
        LibraryDocument = TemplateDocument,
        // The engineering tab page's names: its I/O kind, its four template kinds, and a kind without module rows.
        IO = ModuleIo,
        CircuitsTemplate = TemplateElectrical, ModulesTemplate = TemplateLogical, PanelTemplate = TemplateScada, StationTemplate = TemplateDocument,
        Cubicle = TNC,
        // The library data screen's names for the template kinds and for no kind.
        LogicalTemplate = TemplateLogical, ScadaTemplate = TemplateScada, ElectricalTemplate = TemplateElectrical, DocumentTemplate = TemplateDocument,
        None = Unknown
    }
}
