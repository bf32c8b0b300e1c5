namespace Fentavex.TypicalManager.Client.Utils
{
	using System;
	using Interface.BusinessLayer.Enum;
	using T = Properties.Resources;
   
    internal static class ModuleTypeHelper
    {
        /// <summary>
        /// Returns the caption for a module type. The I/O module type uses the I/O modules caption, the electrical template type the page modules caption. Any
        /// type not listed here, including newly added enum members, throws NotSupportedException.
        /// </summary>
        internal static string GetCaption(this ModuleType moduleType)
        {
            switch (moduleType)
            {
                case ModuleType.Product:
                    return T.Caption_Products;

                case ModuleType.ModuleIo:
                    return T.Caption_IOModules;

                case ModuleType.ModuleDocument:
                    return T.Caption_DocumentModules;

                case ModuleType.TemplateDocument:
                    return T.Caption_DocumentTemplates;

                case ModuleType.ModuleLogical:
                    return T.Caption_LogicalModules;

                case ModuleType.TemplateLogical:
                    return T.Caption_LogicalTemplates;

                case ModuleType.ModuleScada:
                    return T.Caption_ScadaModules;

                case ModuleType.TemplateScada:
                    return T.Caption_ScadaTemplates;

                case ModuleType.ModuleElectrical:
                    return T.Caption_ElectricalModules;

                case ModuleType.TemplateElectrical:
                    return T.Caption_PageModules;

                // The engineering pages' cubicle kind, whose caption no file names.
                case ModuleType.TNC:
                    return T.GetString("Caption_Cubicles");

                default:
                    throw new NotSupportedException($"Module type '{moduleType}' is unknown");
            }
        }
    }
}
