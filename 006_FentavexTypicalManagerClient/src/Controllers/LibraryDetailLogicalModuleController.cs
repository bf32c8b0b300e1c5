/*
 * Ties the generic library-detail module controller to logical modules by handing the logical
 * display-fields builder and module provider to the base, which builds the library grid.
 */
using Fentavex.TypicalManager.Client.Interfaces;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Controllers;

internal class
    LibraryDetailLogicalModuleController : LibraryDetailModuleController<IModuleLogical>,
        ILibraryDetailLogicalModuleController
{
    public LibraryDetailLogicalModuleController(IModuleLogicalDisplayFieldsBuilder displayFieldsBuilder,
        IModuleProvider<IModuleLogical> moduleService) : base(displayFieldsBuilder, moduleService)
    {
    }
}
