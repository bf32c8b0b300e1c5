/*
 * Represents one row of a value set: a definition id, the owning ValueSet and an aggregated list
 * of attribute objects that hold the row's values. Through the interface, only the attributes that
 * implement IValueSetAttributeValue are exposed. Copy fills a given row through TransferFields,
 * which also passes every attribute of the source through AttributeCopier.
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
    /// A row of a value set: the attribute values of one key.
    /// </summary>
    public class ValueSetAttribute : FentavexOid, IValueSetAttribute, ILinkedOwner, ICopyable
    {
        internal const string TYPE_DISPLAY_STRING = "Value set row";
        internal const string TYPE_ID_STRING = "VALSETATTR";

        [Persistent("DefinitionId")]
        private Guid fDefinitionId;
        [Persistent("ValueSet"), Association("ValueSet-ValueSetAttribute")]
        private ValueSet fValueSet;

        public ValueSetAttribute(Session session) : base(session) { }

        public ValueSetAttribute(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fDefinitionId")]
        public Guid DefinitionId { get => fDefinitionId; set => SetPropertyValue(nameof(DefinitionId), ref fDefinitionId, value); }

        [PersistentAlias("fValueSet")]
        public ValueSet ValueSet { get => fValueSet; internal set => SetPropertyValue(nameof(ValueSet), ref fValueSet, value); }

        /// <summary>
        /// The attributes are aggregated, so the row's values are deleted together with the row.
        /// </summary>
        [Association("ValueSetAttribute-AttributeBase"), Aggregated]
        public XPCollection<AttributeBase> Attributes => GetCollection<AttributeBase>(nameof(Attributes));

        /// <summary>
        /// OfType drops any attribute that is not an IValueSetAttributeValue, so the interface view
        /// can hold fewer items than Attributes.
        /// </summary>
        IEnumerable<IValueSetAttributeValue> IValueSetAttribute.Attributes => Attributes.OfType<IValueSetAttributeValue>();

        IValueSet IValueSetAttribute.ValueSet => ValueSet;

        public ICopyable Copy() => Copy(new ValueSetAttribute(Session));

        /// <summary>Copies the fields of this value set row into destination, another one.</summary>
        public ICopyable Copy(ICopyable destination)
        {
            using (var info = new TransferSession(ToggleState.Copy, this))
                TransferFields(this, (ValueSetAttribute)destination, info);
            return destination;
        }

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (ValueSetAttribute)source;
            var to = (ValueSetAttribute)copy;
            to.fDefinitionId = from.fDefinitionId;
            // For now this points at the source's value set. ResolveReferences, or adding the row
            // to another set's collection, replaces it.
            to.fValueSet = from.fValueSet;
            // The loop walks a list taken from the source's attributes and adds whatever
            // AttributeCopier.Copy returns for each one to the copy's own list.
            foreach (var attribute in from.Attributes.ToList())
                to.Attributes.Add(AttributeCopier.Copy(to.Session, attribute, transferInfo));
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            if (fValueSet != null) ValueSet = transferInfo.LookUpItem(fValueSet);
        }
    }
}
