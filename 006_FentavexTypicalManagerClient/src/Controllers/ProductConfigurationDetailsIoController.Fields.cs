/*
 * Keeps the module I/O properties, attribute properties and library detail I/O controllers, plus
 * the I/O provider. All are readonly, so construction sets them and they stay fixed afterwards.
 */
using Fentavex.TypicalManager.Client.Controllers.LibraryDetails;
using Fentavex.TypicalManager.Client.Controllers.ModulesIO;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal partial class ProductConfigurationDetailsIoController
    {
        private readonly IModuleIoPropertiesController fModuleIoPropertiesController;
        private readonly IAttributePropertiesController fAttributePropertiesController;
        private readonly IModuleIoProvider fIoService;
        private readonly ILibraryDetailIoModuleController fLibraryDetailIoController;
    }
}
