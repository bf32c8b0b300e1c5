/*
 * Adds the readonly ITypicalElectricalConfigurationController field, so only construction can
 * assign it.
 */
using Fentavex.TypicalManager.Client.Interfaces.Controllers.Properties.TypicalConfiguration;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal partial class ProductConfigurationDetailsElectricalController
    {
        private readonly ITypicalElectricalConfigurationController fTypicalConfigurationController;
    }
}
