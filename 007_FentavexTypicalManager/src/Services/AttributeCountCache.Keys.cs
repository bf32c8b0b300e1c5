using System;
using System.Collections.Generic;
using System.Linq;
using App;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Utils.Enums;

namespace Fentavex.TypicalManager.Services
{
    public partial class AttributeCountCache
    {
        private partial class CountCacheKey
        {
            /// <summary>
            /// A total count is the same for every scope; other counts belong to their scope object.
            /// </summary>
            private static Guid GetScopeGlobalId(IProductStructureBase scope, AttributeCountScope countType)
                => countType == AttributeCountScope.Total || scope == null ? Guid.Empty : scope.GetGlobalId();
        }
    }

    internal static class HashCodeListExtensions
    {
        /// <summary>
        /// One hash of the items in their order.
        /// </summary>
        internal static int GetHashCodeList<T>(this IEnumerable<T> items)
            => HashCodeHelper.Combine(items.Cast<object>().ToArray());
    }
}
