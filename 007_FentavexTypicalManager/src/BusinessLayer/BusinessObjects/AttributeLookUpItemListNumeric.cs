/*
 * Numeric look-up list: a set of numbers with an optional unit, held as an aggregated collection
 * of AttributeLookUpItemValueNumeric entries. Every query reads that collection. GetListItems
 * sorts it by SequenceNumber, and GetItemTexts takes its texts from that sorted result. The
 * lookups by id and by value search the collection in stored order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// A list of numbers numeric look-up attributes choose from.
    /// </summary>
    public class AttributeLookUpItemListNumeric : AttributeLookUpItemList, IAttributeLookUpItemListNumeric
    {
        internal const string TYPE_DISPLAY_STRING = "Numeric look-up list";
        internal const string TYPE_ID_STRING = "LKUPLSTNUM";

        [Persistent("Unit")]
        private string fUnit;

        public AttributeLookUpItemListNumeric(Session session) : base(session) { }

        public AttributeLookUpItemListNumeric(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fUnit")]
        public string Unit { get => fUnit; set => SetPropertyValue(nameof(Unit), ref fUnit, value); }

        /// <summary>
        /// Aggregated, so XPO deletes the values together with the list. The association name must
        /// match the one on the value's list reference.
        /// </summary>
        [Association("AttributeLookUpItemListNumeric-AttributeLookUpItemValueNumeric"), Aggregated]
        public XPCollection<AttributeLookUpItemValueNumeric> NumericAttributeLookUpItemValues => GetCollection<AttributeLookUpItemValueNumeric>(nameof(NumericAttributeLookUpItemValues));

        public override string TypeAsString => TYPE_DISPLAY_STRING;
        public override string UnitAsString => Unit ?? string.Empty;
        /// <summary>
        /// A value with no number gives a null text in this list.
        /// </summary>
        public override List<string> GetItemTexts() => GetListItems().Select(i => i.Text).ToList();
        public override List<ILookUpListItem> GetListItems() => NumericAttributeLookUpItemValues.OrderBy(v => v.SequenceNumber).Cast<ILookUpListItem>().ToList();
        /// <summary>
        /// Matches on DefinitionId, not GlobalId, and the first match wins.
        /// </summary>
        public override ILookUpListItem ListItemById(Guid id) => NumericAttributeLookUpItemValues.FirstOrDefault(v => v.DefinitionId == id);
        /// <summary>
        /// Exact string comparison against the invariant-culture text: for a value of 2.5, "2.5"
        /// matches but "2.50" or "2,5" does not.
        /// </summary>
        public override ILookUpListItem ListItemByValue(string value) => NumericAttributeLookUpItemValues.FirstOrDefault(v => v.Text == value);
        /// <summary>
        /// The new list is given the same standard before the inherited Copy overload copies the
        /// name, the standard and, through this class's override, the unit.
        /// </summary>
        public override ICopyable Copy() => Copy(new AttributeLookUpItemListNumeric(Session) { CompanyStandard = CompanyStandard });

        IEnumerable<INumericAttributeLookUpItemValue> IAttributeLookUpItemListNumeric.NumericAttributeLookUpItemValues => NumericAttributeLookUpItemValues;

        /// <summary>
        /// Runs the base copy of name and standard first, then the unit.
        /// </summary>
        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (AttributeLookUpItemListNumeric)source;
            var to = (AttributeLookUpItemListNumeric)copy;
            to.fUnit = from.fUnit;
        }
    }
}
