/*
 * Keeps six separate in-memory caches for the engineering views and offers a typed get/set pair
 * for each. The pairs are only reachable through the explicit IEngineeringCacheManager
 * implementations, so callers must hold the interface type. Every TryGet reports whether the key
 * was found, and every Set writes under a string key. No cache is emptied in place: clearing
 * replaces the field with a new, empty DataSourceMemoryCache and drops the old one. ClearAllCache
 * resets all six caches, while ClearCacheForTabPageChange resets only the attribute, attribute
 * value and repository item caches.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors.Repository;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Interfaces.Engineering;
using Fentavex.TypicalManager.Client.TreeView.DataSource;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Instances;

namespace Fentavex.TypicalManager.Client.Cache
{
    /// <summary>
    /// Caches engineering data sources, attribute values, instance products,
    /// attributes, IO modules and repository items.
    /// </summary>
    internal class EngineeringCacheManager : IEngineeringCacheManager
    {
        /// <summary>
        /// Each field holds its own instance, labelled with the field's name. The matching private
        /// Clear method rebuilds it with the same label, so the label stays stable across resets.
        /// </summary>
        private DataSourceMemoryCache fDataSourcesCache = new DataSourceMemoryCache($"{nameof(fDataSourcesCache)}");
        private DataSourceMemoryCache fAttributeValueCache = new DataSourceMemoryCache($"{nameof(fAttributeValueCache)}");
        private DataSourceMemoryCache fInstanceProductCache = new DataSourceMemoryCache($"{nameof(fInstanceProductCache)}");
        private DataSourceMemoryCache fModuleIoCache = new DataSourceMemoryCache($"{nameof(fModuleIoCache)}");
        private DataSourceMemoryCache fAttributesCache = new DataSourceMemoryCache($"{nameof(fAttributesCache)}");
        private DataSourceMemoryCache fRepositoryItemsCache = new DataSourceMemoryCache($"{nameof(fRepositoryItemsCache)}");

        bool IEngineeringCacheManager.TryGetDataSource(string key, out IList<EngineeringWrapper> dataSource)
        {
            return fDataSourcesCache.TryGet(key, out dataSource);
        }

        void IEngineeringCacheManager.SetDataSource(string key, IList<EngineeringWrapper> dataSource)
        {
            fDataSourcesCache.Set(key, dataSource);
        }

        bool IEngineeringCacheManager.TryGetAttributeValue(string key, out object attributeValue)
        {
            return fAttributeValueCache.TryGet(key, out attributeValue);
        }

        void IEngineeringCacheManager.SetAttributeValue(string key, object value)
        {
            // A null value is stored as an empty string, so the key still gets an entry and
            // callers reading it back receive an empty string rather than null.
            fAttributeValueCache.Set(key, value ?? string.Empty);
        }

        bool IEngineeringCacheManager.TryGetInstanceProduct(Guid key, out IInstanceProduct product)
        {
            // The Guid is turned into its string form because the cache takes string keys. This
            // matches the key SetInstanceProduct derives from GlobalId, so looking up the same
            // Guid finds the product.
            return fInstanceProductCache.TryGet(key.ToString(), out product);
        }

        void IEngineeringCacheManager.SetInstanceProduct(IInstanceProduct product)
        {
            // The key comes from the product itself, so a null product throws
            // NullReferenceException here. A second product with the same GlobalId is written
            // under the same key.
            fInstanceProductCache.Set(product.GlobalId.ToString(), product);
        }

        bool IEngineeringCacheManager.TryGetAttribute(
            string key,
            out Dictionary<string, IAttributeBase> attributes)
        {
            return fAttributesCache.TryGet(key, out attributes);
        }

        void IEngineeringCacheManager.SetAttribute(string key, Dictionary<string, IAttributeBase> attributes)
        {
            fAttributesCache.Set(key, attributes);
        }

        bool IEngineeringCacheManager.TryGetModuleIo(string key, out IModuleIo moduleIo)
        {
            return fModuleIoCache.TryGet(key, out moduleIo);
        }

        void IEngineeringCacheManager.SetModuleIo(string key, IModuleIo moduleIo)
        {
            fModuleIoCache.Set(key, moduleIo);
        }

        bool IEngineeringCacheManager.TryGetRepositoryItem(string key, out RepositoryItem repositoryItem)
        {
            return fRepositoryItemsCache.TryGet(key, out repositoryItem);
        }

        void IEngineeringCacheManager.SetRepositoryItem(string key, RepositoryItem repositoryItem)
        {
            fRepositoryItemsCache.Set(key, repositoryItem);
        }

        void IEngineeringCacheManager.ClearAttributeValueCache()
        {
            ClearAttributeValueCache();
        }

        /// <summary>
        /// Resets every cache, including data sources, instance products and IO modules, which a
        /// tab page change leaves in place.
        /// </summary>
        void IEngineeringCacheManager.ClearAllCache()
        {
            ClearDataSourcesCache();
            ClearAttributeValueCache();
            ClearInstanceProductCache();
            ClearAttributeCache();
            ClearIoModuleCache();
            ClearRepositoryItemsCache();
        }

        void IEngineeringCacheManager.ClearCacheForTabPageChange()
        {
            // Only attribute-related and repository item entries are dropped here. Cached data
            // sources, instance products and IO modules survive the tab change.
            ClearAttributeCache();
            ClearAttributeValueCache();
            ClearRepositoryItemsCache();
        }

        private void ClearAttributeValueCache()
        {
            // Assigning a new instance is how clearing works in this class. Any entries in the
            // previous instance are no longer reachable through this manager.
            fAttributeValueCache = new DataSourceMemoryCache($"{nameof(fAttributeValueCache)}");
        }

        private void ClearDataSourcesCache()
        {
            fDataSourcesCache = new DataSourceMemoryCache($"{nameof(fDataSourcesCache)}");
        }

        private void ClearInstanceProductCache()
        {
            fInstanceProductCache = new DataSourceMemoryCache($"{nameof(fInstanceProductCache)}");
        }

        private void ClearAttributeCache()
        {
            fAttributesCache = new DataSourceMemoryCache($"{nameof(fAttributesCache)}");
        }

        private void ClearIoModuleCache()
        {
            fModuleIoCache = new DataSourceMemoryCache($"{nameof(fModuleIoCache)}");
        }

        private void ClearRepositoryItemsCache()
        {
            fRepositoryItemsCache = new DataSourceMemoryCache($"{nameof(fRepositoryItemsCache)}");
        }
    }
}
