/*
 * Builds and queries selection lists for the repository. It reads all lists and numeric values in
 * sequence order, creates new text or numeric lists tied to the current company standard, and
 * appends numeric values. Deletability is judged item by item through ValidateDelete: a non-empty
 * message marks the item as in use.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Utils.Enums;

namespace Fentavex.TypicalManager.Services {
    internal sealed partial class AttributeLookUpItemListRepository {
        /// <summary>
        /// A null criterion loads every list in the internal unit of work, not only those of the
        /// current standard.
        /// </summary>
        public IEnumerable<IAttributeLookUpItemList> GetItemLists()
            => new XPCollection<AttributeLookUpItemList>(DataServiceInternal.UnitOfWork, (CriteriaOperator)null);

        public CanDelete CheckDeletable(IEnumerable<ILookUpListItem> items, out Dictionary<string, int> usages) {
            // Blocked items with the same text share one count; for example, two blocked items
            // labelled "M8" give {"M8": 2}. A null text is keyed as empty text, because
            // ToDictionary rejects null keys.
            usages = items.Where(i => !string.IsNullOrEmpty(i.ValidateDelete())).GroupBy(i => i.Text).ToDictionary(g => g.Key ?? string.Empty, g => g.Count());
            return usages.Count == 0 ? CanDelete.Yes : CanDelete.No;
        }

        public IEnumerable<INumericAttributeLookUpItemValue> GetNumericValues(IAttributeLookUpItemListNumeric itemList)
        {
            var values = ((AttributeLookUpItemListNumeric)itemList).NumericAttributeLookUpItemValues;
            // The ascending sequence-number sort applies to this new collection only.
            return new XPCollection<AttributeLookUpItemValueNumeric>(values.Session, values) { Sorting = { new SortProperty(nameof(FentavexOid.SequenceNumber), DevExpress.Xpo.DB.SortingDirection.Ascending) } };
        }

        public AttributeLookUpItemList CreateItemList(string name, string description, AttributeLookUpItemListType type)
            => CreateItemList(name, description, type, DataServiceInternal.UnitOfWork);

        public AttributeLookUpItemList CreateItemList(string name, string description, AttributeLookUpItemListType type, IContextSession session)
            => CreateItemList(name, description, type, DataServiceInternal.GetUnitOfWork(session));

        public AttributeLookUpItemList CreateItemList(string name, string description, AttributeLookUpItemListType type, Session session) {
            // Only numeric lists keep the description, which becomes their Unit; text lists drop
            // it.
            AttributeLookUpItemList list = type == AttributeLookUpItemListType.Numeric
                ? new AttributeLookUpItemListNumeric(session) { Unit = description }
                : new AttributeLookUpItemListText(session);
            list.Name = name;
            // The standard is fetched by key into the target session, so the list references an
            // object of that same session.
            list.CompanyStandard = session.GetObjectByKey<CompanyStandard>(ApplicationContext.Current.CompanyStandard?.Oid);
            return list;
        }

        public INumericAttributeLookUpItemValue AddNumericValue(IAttributeLookUpItemListNumeric itemList, INumericAttributeLookUpItemValue value) {
            var list = (AttributeLookUpItemListNumeric)itemList;
            var item = (AttributeLookUpItemValueNumeric)value;
            // Numbers the value after the others, leaving itself out of the count so it is never
            // counted twice: with three other values it gets 4.
            item.SetSequenceNumber(list.NumericAttributeLookUpItemValues.Count(v => v != item) + 1);
            list.NumericAttributeLookUpItemValues.Add(item);
            return item;
        }

        public INumericAttributeLookUpItemValue CreateNumericValue(IContextSession session)
            => new AttributeLookUpItemValueNumeric(DataServiceInternal.GetUnitOfWork(session));
    }
}
