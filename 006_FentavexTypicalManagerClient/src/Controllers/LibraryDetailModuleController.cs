/*
 * Shared base for the per-module-type controllers that fill the library detail view with a grid of
 * modules. The constructor checks and stores a display-fields builder and a module provider.
 * GetModuleDataViewLibrary gets the field list and the modules, builds a drag-source grid and
 * configures it with both. It then attaches the base delegates and leaves the grid with no active
 * row.
 */
using System.Collections.Generic;

using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Client.Controllers.LibraryDetails;
using Fentavex.TypicalManager.Client.Controllers.ModulesIO;
using Fentavex.TypicalManager.Client.Controllers.Modules;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Controllers;

internal abstract partial class LibraryDetailModuleController<TModule> : BaseController, ILibraryDetailModuleController
    where TModule : IModuleBase
{
    protected IModuleDisplayFieldsBuilder DisplayFieldsBuilder { get; }
    protected IModuleProvider<TModule> ModuleService { get; }

    protected LibraryDetailModuleController(IModuleDisplayFieldsBuilder displayFieldsBuilder,
        IModuleProvider<TModule> moduleService)
        : base(GuiView.LibraryDetail)
    {
        // The names passed are the interface type names, not the parameter names, so that is what
        // any error message shows.
        displayFieldsBuilder.RequireNotNull(nameof(IModuleDisplayFieldsBuilder));
        moduleService.RequireNotNull(nameof(IModuleProvider<TModule>));

        DisplayFieldsBuilder = displayFieldsBuilder;
        ModuleService = moduleService;
    }

    #region ILibraryDetailModuleController Members

    /// <summary>
    /// Explicit interface implementation: it can only be called through an
    /// ILibraryDetailModuleController reference.
    /// </summary>
    IBaseGridUC ILibraryDetailModuleController.GetModuleDataViewLibrary(IContextSession contextSession)
    {
        List<GridField> displayFieldsData = DisplayFieldsBuilder.GetLibraryDisplayFieldsModules();
        var modulesList = ModuleService.GetModules(contextSession, true);
        var baseGridUC = UserControlBuilder.BuildBaseGrid(GuiView.LibraryDetail, DragDropMode.DataSource);
        baseGridUC.GridController.Configure(modulesList, displayFieldsData);

        SetBaseDelegates(baseGridUC);

        // Passing null leaves the freshly built grid with no row selected.
        baseGridUC.SetActiveRow(null);

        return baseGridUC;
    }

    #endregion ILibraryDetailModuleController Members
}
