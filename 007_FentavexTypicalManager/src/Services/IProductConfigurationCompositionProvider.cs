using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// The compositions of a product configuration as tokens (key and display name), and the
    /// compositions that select a product item.
    /// </summary>
    public interface IProductConfigurationCompositionProvider
    {
        Dictionary<string, string> GetConfigurations(IProductConfiguration productConfiguration);

        Dictionary<string, string> GetConfigurationsPerProductDictionary(IProductConfiguration productConfiguration);

        IDictionary<string, string> GetAllCompositionNames(IProductConfiguration productConfiguration);

        string GetConfiguration(IProductConfiguration productConfiguration, IFentavexBase productItem);

        string GetConfigurationsPerProduct(IProductConfiguration productConfiguration, IFentavexBase productItem);
    }
}
