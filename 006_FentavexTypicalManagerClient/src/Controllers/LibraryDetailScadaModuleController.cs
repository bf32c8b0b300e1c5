/*
 * Ties the generic library-detail module controller to SCADA modules by forwarding the SCADA
 * display-fields builder and module provider to the base.
 */
using Fentavex.TypicalManager.Client.Interfaces;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Controllers;

internal class
    LibraryDetailScadaModuleController : LibraryDetailModuleController<IModuleScada>,
        ILibraryDetailScadaModuleController
{
    public LibraryDetailScadaModuleController(IModuleScadaDisplayFieldsBuilder displayFieldsBuilder,
        IModuleProvider<IModuleScada> moduleService) : base(displayFieldsBuilder, moduleService)
    {
    }
}
