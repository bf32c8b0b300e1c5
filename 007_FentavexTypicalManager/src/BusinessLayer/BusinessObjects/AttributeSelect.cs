/*
 * On/off attribute holding a single bool, with its type string, value parsing and copy built on
 * AttributeBase.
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
    /// An attribute that is on or off.
    /// </summary>
    public class AttributeSelect : AttributeBase, IAttributeSelect
    {
        internal const string TYPE_DISPLAY_STRING = "Select attribute";
        internal const string TYPE_ID_STRING = "ATTSELECT";

        [Persistent("Value")]
        private bool fValue;

        public AttributeSelect(Session session) : base(session) { }

        public AttributeSelect(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fValue")]
        public bool Value { get => fValue; set => SetPropertyValue(nameof(Value), ref fValue, value); }

        /// <summary>
        /// The type text is the same fixed string for every select attribute.
        /// </summary>
        protected internal override string ComputeTypeAsString() => TYPE_DISPLAY_STRING;
        /// <summary>
        /// A bool is taken directly. Anything else is parsed from its string, ignoring case, and
        /// falls back to false: "True" gives true, while "1", "yes" or null give false.
        /// </summary>
        protected override void Apply(object value) => Value = value is bool b ? b : bool.TryParse(value?.ToString(), out var parsed) && parsed;
        /// <summary>
        /// Passes a new select attribute as the destination to the inherited Copy overload.
        /// </summary>
        public override ICopyable Copy() => Copy(new AttributeSelect(Session));

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (AttributeSelect)source;
            var to = (AttributeSelect)copy;
            // Runs after the base transfer, so the value is copied along with the inherited
            // fields.
            to.fValue = from.fValue;
        }
    }
}
