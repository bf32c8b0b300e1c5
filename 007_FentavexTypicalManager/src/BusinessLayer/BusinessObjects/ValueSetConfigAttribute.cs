/*
 * Describes one attribute slot of a value set configuration: whether it is a key or a target,
 * which AttributeBase it uses, an optional manufacturer group and an owner definition id. IsKey
 * and AttributeName feed ValueSet's key and target lists, and GetOwner hands back the
 * configuration as the link owner. On transfer, its references are copied raw and then resolved
 * one by one.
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
    /// An attribute of a value set configuration: a key or a target.
    /// </summary>
    public class ValueSetConfigAttribute : FentavexOid, IValueSetConfigAttribute, ILinked, IRemovable
    {
        internal const string TYPE_DISPLAY_STRING = "Value set configuration attribute";
        internal const string TYPE_ID_STRING = "VALSETCATT";

        [Persistent("OwnerDefinitionId")]
        private Guid fOwnerDefinitionId;
        /// <summary>
        /// Only ValueSetConfigType.Key counts as a key. Every other value makes the attribute a
        /// target, and ValueSet.TargetNames lists it.
        /// </summary>
        [Persistent("ConfigType")]
        private ValueSetConfigType fConfigType;
        [Persistent("ValueSetConfig"), Association("ValueSetConfig-ValueSetConfigAttribute")]
        private ValueSetConfig fValueSetConfig;
        [Persistent("Attribute"), Association("AttributeBase-ValueSetConfigAttribute")]
        private AttributeBase fAttribute;
        [Persistent("ManufacturerGroup"), Association("ManufacturerGroup-ValueSetConfigAttribute")]
        private ManufacturerGroup fManufacturerGroup;

        public ValueSetConfigAttribute(Session session) : base(session) { }

        public ValueSetConfigAttribute(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        /// <summary>
        /// Returns the inherited delete rule. Remove below calls Delete without consulting this
        /// message.
        /// </summary>
        public string ValidateRemove() => ValidateDelete();

        public void Remove() => Delete();

        [PersistentAlias("fOwnerDefinitionId")]
        public Guid OwnerDefinitionId { get => fOwnerDefinitionId; internal set => SetPropertyValue(nameof(OwnerDefinitionId), ref fOwnerDefinitionId, value); }

        [PersistentAlias("fConfigType")]
        public ValueSetConfigType ConfigType { get => fConfigType; set => SetPropertyValue(nameof(ConfigType), ref fConfigType, value); }

        [PersistentAlias("fValueSetConfig")]
        public ValueSetConfig ValueSetConfig { get => fValueSetConfig; internal set => SetPropertyValue(nameof(ValueSetConfig), ref fValueSetConfig, value); }

        [PersistentAlias("fAttribute")]
        public AttributeBase Attribute { get => fAttribute; set => SetPropertyValue(nameof(Attribute), ref fAttribute, value); }

        [PersistentAlias("fManufacturerGroup")]
        public ManufacturerGroup ManufacturerGroup { get => fManufacturerGroup; set => SetPropertyValue(nameof(ManufacturerGroup), ref fManufacturerGroup, value); }

        public bool IsKey => ConfigType == ValueSetConfigType.Key;
        /// <summary>
        /// Null when no attribute is set; string.Join in ValueSet then shows it as an empty entry.
        /// </summary>
        public string AttributeName => Attribute?.Name;

        /// <summary>
        /// The configuration is the ILinkedOwner of this ILinked item; this returns null when the
        /// attribute is not attached.
        /// </summary>
        public ILinkedOwner GetOwner() => ValueSetConfig;

        IValueSetConfig IValueSetConfigAttribute.ValueSetConfig => ValueSetConfig;
        IAttributeBase IValueSetConfigAttribute.Attribute => Attribute;
        IManufacturerGroup IValueSetConfigAttribute.ManufacturerGroup => ManufacturerGroup;

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (ValueSetConfigAttribute)source;
            var to = (ValueSetConfigAttribute)copy;
            to.fOwnerDefinitionId = from.fOwnerDefinitionId;
            to.fConfigType = from.fConfigType;
            // All three references still point at the source's objects here; ResolveReferences
            // replaces them later.
            to.fValueSetConfig = from.fValueSetConfig;
            to.fAttribute = from.fAttribute;
            to.fManufacturerGroup = from.fManufacturerGroup;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // Each reference is looked up on its own, and a null one stays null; for example, an
            // attribute with no manufacturer group keeps none.
            if (fValueSetConfig != null) ValueSetConfig = transferInfo.LookUpItem(fValueSetConfig);
            if (fAttribute != null) Attribute = transferInfo.LookUpItem(fAttribute);
            if (fManufacturerGroup != null) ManufacturerGroup = transferInfo.LookUpItem(fManufacturerGroup);
        }
    }
}
