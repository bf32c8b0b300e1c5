using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Implementation.Extensions;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Selection list attribute whose entries are text values, kept as an aggregated collection so
    /// entries are owned by the list and go with it.
    /// </summary>
    public sealed class AttributeLookUpItemListText : AttributeLookUpItemList, IAttributeLookUpItemListText, ILinkedTextOwner
    {
        internal const string TYPE_DISPLAY_STRING = "Selection list";

        internal const string TYPE_ID_STRING = "ATLKUPLSST";

        internal AttributeLookUpItemListText(Session session)
            : base(session)
        { }

        internal AttributeLookUpItemListText(Session session, FentavexBase source, ITransferInfo transferObject)
            : base(session, source, transferObject)
        { }

        #region IType
        public override string TypeDisp => TYPE_DISPLAY_STRING;
        public override string TypeId => TYPE_ID_STRING;
        #endregion

        #region IEntity
        public override string TypeAsString => ConfigurationManager.GetAttributeName(typeof(AttributeLookUpItemListText));
        #endregion

        #region Text
        public override string UnitAsString => string.Empty;
        #endregion

        #region IAttributeLookUpList
        IEnumerable<ITextAttributeLookUpItemValue> IAttributeLookUpItemListText.TextAttributeLookUpItemValues
            => TextAttributeLookUpItemValues;

        /// <summary>
        /// Goes through the explicit interface member, so it yields the same collection as
        /// TextAttributeLookUpItemValues.
        /// </summary>
        public IEnumerable<ITextAttributeLookUpItemValue> ItemValues => ((IAttributeLookUpItemListText)this).TextAttributeLookUpItemValues;

        /// <summary>
        /// Aggregated means the values belong to this list; the association name must match the one
        /// on AttributeLookUpItemValueText or XPO cannot pair the two ends.
        /// </summary>
        [Aggregated]
        [Association("AttributeLookUpItemListString-TextAttributeLookUpItemValue")]
        public XPCollection<AttributeLookUpItemValueText> TextAttributeLookUpItemValues
            => GetCollection<AttributeLookUpItemValueText>(nameof(TextAttributeLookUpItemValues));

        IEnumerable<ITextItem> ILinkedTextOwner.GetTextItems() =>
            TextAttributeLookUpItemValues.Select(_ => _.AttributeLookUpTextItem);
        #endregion

        #region ICopyable
        public override ICopyable Copy()
        {
            var repository = ServiceLocator.Resolve<IAttributeLookUpItemListRepository>();
            var ret = (AttributeLookUpItemListText)Copy(new AttributeLookUpItemListText(Session));

            // The copy keeps the source name, so it is renamed against every existing item list
            // name to avoid a duplicate.
            ret.Name = SequenceFilters.UniqueName(ret.Name, repository.GetItemLists().Select(i => i.Name));

            return ret;
        }
        #endregion

        #region etc.
        public override List<string> GetItemTexts()
        {
            var items = GetListItems();
            return items.Select(i => i.Text).ToList();
        }

        public override List<ILookUpListItem> GetListItems()
        {
            // Entries are ordered by sequence, so callers get the display order and not the
            // storage order.
            return new List<ILookUpListItem>(SequenceNumbers.OrderBySequence(TextAttributeLookUpItemValues));
        }

        public override ILookUpListItem ListItemById(Guid id)
        {
            // Returns null when no entry has the id; if several match, the first in collection
            // order wins.
            return TextAttributeLookUpItemValues.FirstOrDefault(_ => _.DefinitionId == id);
        }

        public override ILookUpListItem ListItemByValue(string value)
        {
            // Exact, case-sensitive text match; returns null when nothing matches.
            return TextAttributeLookUpItemValues.FirstOrDefault(_ => _.Text == value);
        }

        protected override void TransferFields(FentavexBase source, FentavexBase target, ITransferInfo transferObject)
        {
            var s = source.AsMe<AttributeLookUpItemListText>();
            var d = target.AsMe<AttributeLookUpItemListText>();
            base.TransferFields(s, d, transferObject);

            // Each entry is rebuilt in the target's session, so the copy owns new objects and
            // shares none with the source.
            foreach (var item in s.TextAttributeLookUpItemValues)
            {
                var newItem = new AttributeLookUpItemValueText(d.Session, item, transferObject);
                d.TextAttributeLookUpItemValues.Add(newItem);
            }
        }
        #endregion
    }
}
