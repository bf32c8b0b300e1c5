using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager.Common.UI.Interfaces.TreeView
{
    /// <summary>
    /// Reads the compositions of a product configuration as tokens: the key joins the ids of the
    /// composition's values, the value is its display name.
    /// </summary>
    public interface IProductConfigurationCompositionProvider
    {
        Dictionary<string, string> GetConfigurations(IProductConfiguration productConfiguration);

        Dictionary<string, string> GetConfigurationsPerProductDictionary(IProductConfiguration productConfiguration);

        IDictionary<string, string> GetAllCompositionNames(IProductConfiguration productConfiguration);

        /// <summary>
        /// The token keys of the compositions that hold the item, as a token edit value.
        /// </summary>
        string GetConfiguration(IProductConfiguration productConfiguration, IFentavexBase productItem);

        string GetConfigurationsPerProduct(IProductConfiguration productConfiguration, IFentavexBase productItem);
    }
}
