/*
 * Supplies the library grid columns for SCADA modules by passing the localized SCADA header text
 * to the inherited GetLibraryDisplayFieldsModules. The interface method is implemented explicitly,
 * so it is reached only through the interface.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Client.Controllers.Modules;
using Lang = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Builders
{
    internal class ModuleScadaDisplayFieldsBuilder : ModuleDisplayFieldsBuilder, Interfaces.IModuleScadaDisplayFieldsBuilder
    {
        public ModuleScadaDisplayFieldsBuilder() : base()
        {
            
        }

        List<Common.UI.GridField> IModuleDisplayFieldsBuilder.GetLibraryDisplayFieldsModules()
        {
            return GetLibraryDisplayFieldsModules(Lang.GetString("Gridheader_Scada"));
        }
    }
}
