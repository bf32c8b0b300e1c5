/*
 * Ties the generic library-detail module controller to document modules by passing the document
 * display-fields builder and the document module provider to the base, which builds the library
 * grid.
 */
using Fentavex.TypicalManager.Client.Interfaces;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Controllers;

internal class
    LibraryDetailDocumentModuleController : LibraryDetailModuleController<IModuleDocument>,
        ILibraryDetailDocumentModuleController
{
    public LibraryDetailDocumentModuleController(
        IModuleDocumentDisplayFieldsBuilder displayFieldsBuilder,
        IModuleProvider<IModuleDocument> moduleService) : base(displayFieldsBuilder, moduleService)
    {
    }
}
