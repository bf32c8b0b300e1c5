/*
 * Resolves the attribute repository from the service locator on first use and caches it. Translate
 * reads strings from the resources by key.
 */
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Builders
{
    internal partial class EngineeringDisplayFieldsBuilder
    {
        private IAttributeRepository fAttributeService;

        private IAttributeRepository AttributeService => fAttributeService ?? (fAttributeService = ServiceLocator.GetService<IAttributeRepository>());

        private static string Translate(string key) => Properties.Resources.GetString(key);
    }
}
