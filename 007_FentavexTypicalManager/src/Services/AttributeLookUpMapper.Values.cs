/*
 * Maintains the allowed values of look-up attributes. It merges one attribute's allowed items into
 * another without duplicates, orders them by item description, deletes them all, and can filter
 * out unsaved values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services {
    internal sealed partial class AttributeLookUpMapper {
        public void MergeLookUps(AttributeLookUp source, AttributeLookUp target, ITransferInfo transferInfo) {
            var present = target.AllowedLookUpValues.Select(v => v.LookUpListItem).ToList();
            // Candidates are snapshotted before the target grows. Each addition is a new row in
            // the target's session that points at the same list item, so an item already present
            // is never added twice.
            foreach (var value in source.AllowedLookUpValues.Where(v => !present.Contains(v.LookUpListItem)).ToList())
                target.AllowedLookUpValues.Add(new AllowedLookUpValue(target.Session) { LookUpListItem = value.LookUpListItem });
        }

        /// <summary>
        /// True for an empty list; false as soon as one entry is null.
        /// </summary>
        public bool ValidateRelatables(IList<IAttributeRelatable> relatables) => relatables.All(r => r != null);

        public IOrderedEnumerable<IAllowedLookUpValue> GetOrderedAllowedValues(IAttributeLookUp lookUp)
            => ((AttributeLookUp)lookUp).AllowedLookUpValues.Cast<IAllowedLookUpValue>().OrderBy(v => v.LookUpListItem.Description);

        public void ResetLookUp(IAttributeLookUp lookUp) {
            // Works on a snapshot of the collection while each value is deleted.
            foreach (var value in ((AttributeLookUp)lookUp).AllowedLookUpValues.ToList())
                value.Delete();
        }

        /// <summary>
        /// With includeAll every value passes; otherwise only values whose IsNew is false remain.
        /// </summary>
        public IEnumerable<IAllowedLookUpValue> FilterAllowedValues(IEnumerable<IAllowedLookUpValue> values, IAttributeRelation relation, IModuleBase module, bool includeAll, Guid contextId)
            => includeAll ? values : values.Where(v => !v.IsNew);
    }
}
