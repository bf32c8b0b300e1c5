/*
 * Ties the generic library-detail module controller to electrical modules. Its constructor only
 * forwards the electrical display-fields builder and the electrical module provider to the base,
 * which builds the library grid from them.
 */
using Fentavex.TypicalManager.Client.Interfaces;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Client.Controllers.Modules;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Controllers;

internal class
    LibraryDetailElectricalModuleController : LibraryDetailModuleController<IModuleElectrical>,
        ILibraryDetailElectricalModuleController
{
    public LibraryDetailElectricalModuleController(
        IModuleElectricalDisplayFieldsBuilder displayFieldsBuilder,
        IModuleProvider<IModuleElectrical> moduleService) : base(displayFieldsBuilder, moduleService)
    {
    }
}
