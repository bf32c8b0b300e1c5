/*
 * Contract for assembling product configurations. CreateConfiguration builds a compositions object
 * from attribute bases and items, and AddComposition or AddCompositions attaches one or several
 * compositions to a product configuration.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager.Services
{
    internal interface IProductConfigurationBuilder
    {
        IProductConfigurationCompositions CreateConfiguration(IEnumerable<IProductConfigurationAttributeBase> attributeBases, IEnumerable<IFentavexBase> items);
        void AddComposition(IProductConfiguration productConfiguration, IProductConfigurationComposition composition);
        void AddCompositions(IProductConfiguration productConfiguration, IEnumerable<IProductConfigurationComposition> compositions);
    }
}
