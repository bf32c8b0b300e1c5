/*
 * Adds the typical logical properties controller field, which only construction can assign.
 */
using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal partial class ProductConfigurationDetailsLogicalController
    {
        private readonly ITypicalLogicalPropertiesController fTypicalLogicalPropertiesController;
    }
}
