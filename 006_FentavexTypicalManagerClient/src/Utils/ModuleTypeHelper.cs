namespace Fentavex.TypicalManager.Client.Utils
{
	using System;
	using Interface.BusinessLayer.Enum;
   
    internal static class ModuleTypeHelper
    {
        /// <summary>
        /// Returns the caption for a module type. ProductModule uses the I/O modules caption. Any
        /// type not listed here, including newly added enum members, throws NotSupportedException.
        /// </summary>
        internal static string GetCaption(this ModuleType moduleType)
        {
            switch (moduleType)
            {
                case ModuleType.Product:
                    return T.Caption_Products;

                case ModuleType.ProductModule:
                    return T.Caption_IOModules;

                case ModuleType.DocumentModule:
                    return T.Caption_DocumentModules;

                case ModuleType.DocumentTemplate:
                    return T.Caption_DocumentTemplates;

                case ModuleType.LogicalModule:
                    return T.Caption_LogicalModules;

                case ModuleType.LogicalTemplate:
                    return T.Caption_LogicalTemplates;

                case ModuleType.ScadaModule:
                    return T.Caption_ScadaModules;

                case ModuleType.ScadaTemplate:
                    return T.Caption_ScadaTemplates;

                case ModuleType.ElectricalModule:
                    return T.Caption_ElectricalModules;

                case ModuleType.PageModule:
                    return T.Caption_PageModules;

                default:
                    throw new NotSupportedException($"Module type '{moduleType}' is unknown");
            }
        }
    }
}
