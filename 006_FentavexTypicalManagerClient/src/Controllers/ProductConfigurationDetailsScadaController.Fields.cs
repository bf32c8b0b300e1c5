/*
 * Adds the typical SCADA properties controller field, which only construction can assign.
 */
using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal partial class ProductConfigurationDetailsScadaController
    {
        private readonly ITypicalScadaPropertiesController fTypicalScadaPropertiesController;
    }
}
