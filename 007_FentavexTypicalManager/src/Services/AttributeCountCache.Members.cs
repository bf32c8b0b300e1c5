/*
 * Memoizes the value-set row found for a list of key attributes, with keys compared through
 * ListComparer. It works only while IsBusy is true; outside that, lookups miss and stores are
 * ignored.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    public partial class AttributeCountCache
    {
        /// <summary>
        /// Value-set rows found for a list of key attributes; kept only while a scope is open.
        /// </summary>
        private readonly Dictionary<List<IAttributeBase>, IValueSetAttribute> fValueSetAttributes = new(new ListComparer<IAttributeBase>());

        public bool TryGet(List<IAttributeBase> attributes, out IValueSetAttribute valueSetAttribute)
        {
            valueSetAttribute = null;
            // The out value is reset to null first, so a caller always sees null when the cache is
            // idle or has no entry.
            return IsBusy && fValueSetAttributes.TryGetValue(attributes, out valueSetAttribute);
        }

        public void Set(List<IAttributeBase> attributes, IValueSetAttribute valueSetAttribute)
        {
            // Stores a copy of the list, so later edits to the caller's list cannot change a key
            // already in the dictionary.
            if (IsBusy) fValueSetAttributes[new List<IAttributeBase>(attributes)] = valueSetAttribute;
        }
    }
}
