using DevExpress.Xpo;
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Implementation.Extensions;
using Fentavex.TypicalManager.Utils;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Attribute holding an optional number; null means no value has been given.
    /// </summary>
    public sealed class AttributeNumeric : AttributeBase, IAttributeNumeric
    {
        private const string TYPE_DISPLAY_STRING = "Numeric attribute";
        internal const string TYPE_ID_STRING = "ATTNUM";

        [Persistent("Value")]
        private double? fValue;

        internal AttributeNumeric(Session session)
            : base(session)
        { }

        internal AttributeNumeric(Session session, AttributeNumeric source, ITransferInfo transferObject)
            : base(session, source, transferObject)
        { }

        #region IType
        public override string TypeDisp => TYPE_DISPLAY_STRING;
        public override string TypeId => TYPE_ID_STRING;
        #endregion

        #region IEntity
        protected internal override string ComputeTypeAsString()
        {
            return ConfigurationManager.GetAttributeName(typeof(AttributeNumeric));
        }
        #endregion

        /// <summary>
        /// Blank or whitespace input clears the value. Text that does not parse as a double is
        /// ignored, and the old value stays.
        /// </summary>
        protected override void Apply(object value)
        {
            if (value == null || value.ToString().Trim().Length == 0)
            {
                SetPropertyValue(nameof(fValue), ref fValue, default(double?));
                return;
            }

            // Parsing uses the current culture, so "1,5" gives 1.5 where comma is the decimal
            // separator and 15 where it is a group separator.
            if (double.TryParse(value.ToString(), out double r))
            {
                SetPropertyValue(nameof(fValue), ref fValue, r);
            }
        }

        #region ICopyable
        public override ICopyable Copy()
        {
            return this.Copy(new AttributeNumeric(Session));
        }

        protected override void TransferFields(FentavexBase source, FentavexBase target, ITransferInfo transferObject)
        {
            var s = source.AsMe<AttributeNumeric>();
            var d = target.AsMe<AttributeNumeric>();
            base.TransferFields(s, d, transferObject);
            // The field is assigned directly, not through SetPropertyValue, so no change
            // notification is raised on the target.
            d.fValue = s.fValue;
        }
        #endregion

        #region IAttributeNumeric
        /// <summary>
        /// The alias lets queries on the interface property reach the stored field.
        /// </summary>
        [PersistentAlias(nameof(fValue))]
        double? IAttributeNumeric.Value => fValue;
        #endregion

        [NonPersistent]
        internal double? PersistentValue => fValue;

        public override List<string> ConfigurationProperties => new List<string>();
    }
}
