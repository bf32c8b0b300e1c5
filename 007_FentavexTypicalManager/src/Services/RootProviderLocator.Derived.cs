using System.Collections;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    public static partial class RootProviderLocator
    {
        /// <summary>
        /// The products that take over the root's changes: its derived copies.
        /// </summary>
        public static IList GetMasters(IRootDerived root) => GetDerivedCollection(root);

        /// <summary>
        /// The derived items of the root that match the query, read from the store rather than from the cache.
        /// </summary>
        public static IList GetAllDerivedRaw(IRootDerived root, string additionalQuery)
        {
            var provider = RootDerivedProvider;
            var cacheEnabled = provider.IsCacheEnabled;
            provider.IsCacheEnabled = false;
            try
            {
                return provider.GetAllDerived(root, string.IsNullOrEmpty(additionalQuery) ? null : additionalQuery);
            }
            finally
            {
                provider.IsCacheEnabled = cacheEnabled;
            }
        }
    }
}
