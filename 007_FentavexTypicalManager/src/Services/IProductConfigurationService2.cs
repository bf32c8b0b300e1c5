/*
 * Declares operations that tie a product configuration to its elements, compositions and
 * attributes, and to items typed as IFentavexBase. Callers can apply elements to items, get the
 * Guid ids of elements, and get compositions for either an element or an item. They can also test
 * whether an item matches a configuration for a set of elements, and add or apply configuration
 * attributes.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager.Services
{
    public interface IProductConfigurationService2
    {
        void ApplyConfigurationElements(
            IProductConfiguration configuration,
            IEnumerable<IProductConfigurationElement> elements,
            IEnumerable<IFentavexBase> items);

        IEnumerable<System.Guid> GetConfigurationElementIds(IProductConfiguration configuration,
            IEnumerable<IProductConfigurationElement> elements);

        IEnumerable<IProductConfigurationComposition> GetCompositions(IProductConfiguration configuration,
            IProductConfigurationElement element);

        /// <summary>
        /// This GetCompositions overload is keyed by an item instead of a configuration element.
        /// </summary>
        IEnumerable<IProductConfigurationComposition> GetCompositions(IProductConfiguration configuration,
            IFentavexBase item);
        
        bool MatchesConfiguration(IProductConfiguration configuration,
            IFentavexBase item, IEnumerable<IProductConfigurationElement> elements);


        void AddConfigurationAttribute(
            IProductConfiguration configuration,
            IProductConfigurationAttributeBase attribute);

        void ApplyConfigurationAttributes(
            IProductConfiguration configuration,
            IFentavexBase item,
            IEnumerable<IProductConfigurationAttributeBase> attributes);

        /// <summary>
        /// This overload takes no attribute list, while the three-argument form above passes the
        /// attributes explicitly.
        /// </summary>
        void ApplyConfigurationAttributes(
            IProductConfiguration configuration,
            IFentavexBase item);
    }
}
