/*
 * Holds one free-text value as an attribute, kept in the unlimited-size Value column. Apply turns
 * any incoming object into its string form. TransferFields carries the text into copies after the
 * base fields have been transferred. The value is read back through IAttributeText or the internal
 * PersistentValue property.
 */
using System.Collections.Generic;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public sealed class AttributeText : AttributeBase, IAttributeText
    {
        private const string TYPE_DISPLAY_STRING = @"Text attribute";
        internal const string TYPE_ID_STRING = @"ATTTEXT";
        /// <summary>
        /// The field name is mapped to the Value column, and the column size is unlimited so long
        /// texts are not cut off.
        /// </summary>
        [Persistent(@"Value"), Size(SizeAttribute.Unlimited)] private string fValue;
        internal AttributeText(Session session) : base(session)
        {
        }

        internal AttributeText(Session session, AttributeText source, ITransferInfo transferInfo) : base(session, source, transferInfo)
        {
        }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        protected internal override string ComputeTypeAsString()
        {
            return TYPE_DISPLAY_STRING;
        }

        protected override void Apply(object e)
        {
            // Null clears the value rather than storing text; any other object is kept as its
            // ToString result, so the number 42 is stored as "42".
            if (e == null)
                SetPropertyValue(nameof(fValue), ref fValue, null);
            else
                SetPropertyValue(nameof(fValue), ref fValue, e.ToString());
        }

        public override string ValidateDelete()
        {
            string e = base.ValidateDelete();
            // A message from the base check wins; fixed attributes get the fixed-attribute message
            // only when the base check found nothing.
            if (IsFixed)
                if (string.IsNullOrWhiteSpace(e))
                    e = ResourcesManager.CannotDeleteFixedAttributeMessage;

            return e;
        }

        public override ICopyable Copy()
        {
            return Copy(new AttributeText(Session));
        }

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            // Both objects must be AttributeText, or these casts throw; the base fields are copied
            // first, then the text.
            AttributeText f=(AttributeText) source;   
            AttributeText i=(AttributeText)copy;
            base.TransferFields(f, i, transferInfo);
            i.fValue = f.fValue;
        }
        /// <summary>
        /// The alias lets persistence queries use the interface property as if it were the stored
        /// field.
        /// </summary>
        [PersistentAlias(@"fValue")]
        string IAttributeText.Value => fValue;
        [NonPersistent] internal string PersistentValue => fValue;
        /// <summary>
        /// Returns a new empty list on each call, so changes a caller makes to it are not seen by
        /// anyone else.
        /// </summary>
        public override List<string> ConfigurationProperties { get => new List<string>() ; }
    }
}
