/*
 * Supplies the library grid columns for logical modules by passing the localized logical header
 * text to the inherited GetLibraryDisplayFieldsModules. The interface method is implemented
 * explicitly, so callers reach it only through an interface reference.
 */
using Fentavex.TypicalManager.Client.Controllers.Modules;
using Lang = Fentavex.TypicalManager.Client.Properties.Resources;
namespace Fentavex.TypicalManager.Client.Builders
{
    internal class ModuleLogicalDisplayFieldsBuilder : ModuleDisplayFieldsBuilder, Interfaces.IModuleLogicalDisplayFieldsBuilder
    {
        public ModuleLogicalDisplayFieldsBuilder() : base()
        {
            
        }

        System.Collections.Generic.List<Common.UI.GridField> IModuleDisplayFieldsBuilder.GetLibraryDisplayFieldsModules()
        {
            return GetLibraryDisplayFieldsModules(Lang.GetString("Gridheader_Logical"));
        }
    }
}
