/*
 * Holds the key/target configuration of one value set: a definition id, a plain back reference to
 * the value set and an aggregated list of configuration attributes. It acts as the owner of those
 * attributes, which return it from GetOwner. On transfer, the id and the back reference are copied
 * as raw fields, and the back reference is then resolved through the transfer lookup.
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
    /// Which attributes of a value set are keys and which take values.
    /// </summary>
    public class ValueSetConfig : FentavexOid, IValueSetConfig, ILinkedOwner
    {
        internal const string TYPE_DISPLAY_STRING = "Value set configuration";
        internal const string TYPE_ID_STRING = "VALSETCONF";

        [Persistent("DefinitionId")]
        private Guid fDefinitionId;
        /// <summary>
        /// There is no Association attribute here: ValueSet.fConfig and this field are two separate
        /// references, and ValueSet.AfterConstruction sets both.
        /// </summary>
        [Persistent("ValueSet")]
        private ValueSet fValueSet;

        public ValueSetConfig(Session session) : base(session) { }

        public ValueSetConfig(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fDefinitionId")]
        public Guid DefinitionId { get => fDefinitionId; set => SetPropertyValue(nameof(DefinitionId), ref fDefinitionId, value); }

        [PersistentAlias("fValueSet")]
        public ValueSet ValueSet { get => fValueSet; set => SetPropertyValue(nameof(ValueSet), ref fValueSet, value); }

        /// <summary>
        /// The attributes are aggregated, so the key and target attributes are deleted with the
        /// configuration.
        /// </summary>
        [Association("ValueSetConfig-ValueSetConfigAttribute"), Aggregated]
        public XPCollection<ValueSetConfigAttribute> ValueSetConfigAttributes => GetCollection<ValueSetConfigAttribute>(nameof(ValueSetConfigAttributes));

        IValueSet IValueSetConfig.ValueSet => ValueSet;
        IEnumerable<IValueSetConfigAttribute> IValueSetConfig.ValueSetConfigAttributes => ValueSetConfigAttributes;

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (ValueSetConfig)source;
            var to = (ValueSetConfig)copy;
            to.fDefinitionId = from.fDefinitionId;
            // The attribute list is not copied here; ValueSet.TransferFields clones it into the
            // copy's own configuration.
            to.fValueSet = from.fValueSet;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // A configuration without a value set keeps null. Otherwise, the setter stores the
            // lookup result and records the change.
            if (fValueSet != null) ValueSet = transferInfo.LookUpItem(fValueSet);
        }
    }
}
