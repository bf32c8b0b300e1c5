/*
 * A base for services that holds a node resolver, passed through ArgumentGuard.CastAs at
 * construction, and a locker shared by every instance. CachedResult pairs a copied collection with
 * a flag that tells a valid result, even an empty one, apart from a missing one.
 */
using System.Collections.Generic;
using System.Linq;

namespace Fentavex.TypicalManager.Services
{
    internal partial class ServiceContextBase : IAttributeCountFormatter
    {
        protected const string DashText = "-";
        protected const string NotAvailableText = "n/a";
        private readonly INodeResolver _nodeResolver;
        private IFilterFormatter _filterFormatter;


        public ServiceContextBase(INodeResolver nodeResolver)
        {
            ArgumentGuard.CastAs<INodeResolver>(nodeResolver, ResourceStrings.GetMessage(13170));
            _nodeResolver = nodeResolver;
        }

        /// <summary>
        /// Because the field is static, one lock set serves every instance of this class and its
        /// subclasses.
        /// </summary>
        protected static readonly FentavexBaseLocker BaseLocker = new FentavexBaseLocker();

        protected class CachedResult<T0>
        {
            private readonly bool _valid;
            /// <summary>
            /// Starts as an empty list so Collection is never null, even after the bool
            /// constructor.
            /// </summary>
            private readonly IReadOnlyCollection<T0> _collection = new List<T0>();

            internal CachedResult(bool valid)
            {
                _valid = valid;
            }

            internal CachedResult(IEnumerable<T0> collection)
            {
                if (collection != null)
                {
                    _collection = collection.ToList();
                    _valid = true;
                    return;
                }

                _valid = false;
            }

            internal IReadOnlyCollection<T0> Collection => _collection;
            internal bool                    IsValidResult => _valid;
        }
    }
}
