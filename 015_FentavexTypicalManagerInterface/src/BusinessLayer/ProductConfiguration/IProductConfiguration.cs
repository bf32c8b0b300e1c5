/*
 * A product configuration identified by Guid, tied to one library product. It holds elements (all
 * of them and the roots), compositions, attributes and settings. Elements form a tree that
 * GetParent and GetChildren walk, and the Refresh methods reload the whole configuration or only
 * its elements or compositions.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration
{
    public interface IProductConfiguration : IFentavexGuid
    {
      
        ILibraryProduct LibraryProduct { get; }
        IEnumerable<IProductConfigurationElement> ProductConfigurationElements { get; }

        IEnumerable<IProductConfigurationElement> RootProductConfigurationElements
        { get; }

        IEnumerable<IProductConfigurationComposition> ProductConfigurationCompositions { get; }

        IEnumerable<IProductConfigurationAttributeBase> ProductConfigurationAttributes { get; }

        IEnumerable<IProductConfigurationSetting> ProductConfigurationSettings { get; }

        /// <summary>
        /// Takes a nullable Guid, so an element without a parent id can be passed as null.
        /// </summary>
        IProductConfigurationElement GetParent(System.Guid? parentGlobalId);
        IList<IProductConfigurationElement> GetChildren(IProductConfigurationElement element);

        IFentavexBase GetCorrectProductItem(IFentavexBase currentProductItem);

        void RefreshProductConfiguration();
        void RefreshProductConfigurationElements();
        void RefreshProductConfigurationCompositions();
        void SetConfigurationCompositionsAsChanged();
    }
}
