/*
 * Returns the configurator configurations from the configuration provider that have at least one
 * typical instance whose electrical typical is among the given typicals. The result keeps the
 * provider's order and is empty when nothing matches.
 */
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects.FentavexCogineer;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// Finds the configurator configurations that the given typicals are instances of.
    /// </summary>
    internal class CogineerGeneratorHelper
    {
        public List<Configuration> GetSelectedConfigurations(IEnumerable<ISelectionTypicalElectrical> typicals)
        {
            // Copied into a list once, so the input is enumerated a single time however many
            // instances are tested against it.
            var selected = typicals.ToList();
            return ServiceLocator.Get<IConfigurationProvider>().GetCogineerConfigurations()
                .Where(configuration => configuration.ConfigurationTypicals.SelectMany(typical => typical.TypicalInstances)
                    .Any(instance => selected.Contains(instance.TypicalElectrical)))
                .ToList();
        }
    }
}
