/*
 * Numeric entry of a numeric look-up list: a nullable number whose invariant-culture string is the
 * entry's Text. It is tied to its list through a two-sided XPO association. Copying transfers the
 * number and the list reference, then ResolveReferences maps the list to the one transferInfo
 * returns.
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
    /// A number of a numeric look-up list.
    /// </summary>
    public class AttributeLookUpItemValueNumeric : AttributeLookUpItemValueBase, INumericAttributeLookUpItemValue
    {
        internal const string TYPE_DISPLAY_STRING = "Numeric look-up value";
        internal const string TYPE_ID_STRING = "LKUPVALNUM";

        [Persistent("Value")]
        private double? fValue;
        /// <summary>
        /// One end of the association whose other end is the list's aggregated value collection;
        /// the association names on both sides must match.
        /// </summary>
        [Persistent("AttributeLookUpItemListNumeric"), Association("AttributeLookUpItemListNumeric-AttributeLookUpItemValueNumeric")]
        private AttributeLookUpItemListNumeric fAttributeLookUpItemListNumeric;

        public AttributeLookUpItemValueNumeric(Session session) : base(session) { }

        public AttributeLookUpItemValueNumeric(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fValue")]
        public double? Value { get => fValue; set => SetPropertyValue(nameof(Value), ref fValue, value); }

        [PersistentAlias("fAttributeLookUpItemListNumeric")]
        public AttributeLookUpItemListNumeric AttributeLookUpItemListNumeric { get => fAttributeLookUpItemListNumeric; internal set => SetPropertyValue(nameof(AttributeLookUpItemListNumeric), ref fAttributeLookUpItemListNumeric, value); }

        /// <summary>
        /// Invariant culture keeps the decimal point fixed: 2.5 gives "2.5" under any user locale.
        /// ListItemByValue and GetValueAsNumber both compare or parse this form.
        /// </summary>
        public override string Text => Value?.ToString(System.Globalization.CultureInfo.InvariantCulture);
        /// <summary>
        /// Gives the base class its list, from which the owner, the standard and OwnerDefinitionId
        /// are found.
        /// </summary>
        public override AttributeLookUpItemList List => AttributeLookUpItemListNumeric;

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (AttributeLookUpItemValueNumeric)source;
            var to = (AttributeLookUpItemValueNumeric)copy;
            to.fValue = from.fValue;
            // Still the source's list at this point; ResolveReferences replaces it.
            to.fAttributeLookUpItemListNumeric = from.fAttributeLookUpItemListNumeric;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // Unlike TransferFields, this goes through the property setter, so the change passes
            // through SetPropertyValue.
            if (fAttributeLookUpItemListNumeric != null) AttributeLookUpItemListNumeric = transferInfo.LookUpItem(fAttributeLookUpItemListNumeric);
        }
    }
}
