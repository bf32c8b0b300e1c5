/*
 * Shared cache object reached through a lazily created static instance. It keeps a busy flag
 * driven by a counter. It also holds dictionaries of settings and value-set attributes, plus a
 * dictionary of counted lists keyed by CountCacheKey. That key combines filter text, count scope,
 * result type and a scope id, so equal queries land on the same entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Utils.Enums;

namespace Fentavex.TypicalManager.Services
{
    /// <summary />
    public partial class AttributeCountCache
    {
        private static AttributeCountCache fInstance;

        private int _enableScopeCounter = 0;

        private Dictionary<List<Guid>, IValueSetAttribute> fValueSetAttributesIdLists = new();

        private Dictionary<string, object> fAttributeServiceSettings = new Dictionary<string, object>();

        /// <summary />
        public AttributeCountCache()
        {
        }

        /// <summary>
        /// Единственный экземпляр для всего типа
        /// </summary>
        public static AttributeCountCache Instance
        {
            // Created on the first read and returned for every later read.
            get { return fInstance ??= new(); }
        }

        internal bool IsBusy
        {
            get
            {
                // True while the counter is above zero; the counter starts at 0.
                return _enableScopeCounter > 0;
            }
        }

        /// <summary>
        /// Lookups rely on CountCacheKey's Equals and GetHashCode, so keys built from the same
        /// filter text, count scope, result type and scope id share one entry.
        /// </summary>
        private Dictionary<CountCacheKey, IList> mProductStructureElementCounterCache = new Dictionary<CountCacheKey, IList>();

        /// <summary />
        private class ListComparer<T0> : IEqualityComparer<List<T0>>
        {
            /// <summary />
            /// <param name="x"></param>
            /// <param name="y"></param>
            public bool Equals(List<T0> x, List<T0> y)
            {
                // A null on either side, even both null, counts as unequal.
                if (x == null || y == null)
                {
                    return false;
                }

                // Order matters: the lists must hold equal elements in the same positions.
                return x.SequenceEqual(y);
            }

            /// <summary />
            /// <param name="obj"></param>
            public int GetHashCode(List<T0> obj)
            {
                return ((IEnumerable<T0>)obj).GetHashCodeList();
            }
        }

        private partial class CountCacheKey
        {
            private readonly Type mResultType;

            private readonly AttributeCountScope mCountType;


            private readonly string mFilterString;

            private readonly int mFilterStringHashCode;

            private readonly Guid mScopeGlobalId;

            internal CountCacheKey(string filterString, AttributeCountScope countType, Type resultType, IProductStructureBase scopeK)
            {
                mFilterString = filterString;
                // The filter hash is computed once here, and a null filter gets 0.
                mFilterStringHashCode = FilterString?.GetHashCode() ?? 0;
                mCountType = countType;
                mResultType = resultType;
                // The scope id is derived from both the scope object and the count type.
                mScopeGlobalId = GetScopeGlobalId(scopeK, countType);
            }

            private Type ResultType
            {
                get
                {
                    return mResultType;
                }
            }

            private AttributeCountScope CountType
            {
                get
                {
                    return mCountType;
                }
            }

            private string FilterString
            {
                get
                {
                    return mFilterString;
                }
            }

            private int FilterStringHashCode
            {
                get
                {
                    return mFilterStringHashCode;
                }
            }

            private Guid ScopeGlobalId
            {
                get
                {
                    return mScopeGlobalId;
                }
            }

            public override int GetHashCode()
            {
                // Multiplies the four hashes, so any zero factor, such as the 0 for a null filter,
                // makes the whole hash 0.
                return CountType.GetHashCode() * ResultType.GetHashCode() * ScopeGlobalId.GetHashCode() * FilterStringHashCode;
            }

            public override bool Equals(object obj)
            {
                if (obj is not CountCacheKey o)
                {
                    return false;
                }

                if (o.CountType != CountType)
                {
                    return false;
                }

                if (o.ResultType != ResultType)
                {
                    return false;
                }

                if (o.ScopeGlobalId != ScopeGlobalId)
                {
                    return false;
                }

                // string.Equals compares ordinally and treats two null filters as equal.
                if (!string.Equals(o.FilterString, FilterString))
                {
                    return false;
                }

                return true;
            }
        }
    }
}
