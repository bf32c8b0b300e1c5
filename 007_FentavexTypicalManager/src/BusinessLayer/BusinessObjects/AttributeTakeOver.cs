/*
 * Stores a take-over attribute, an attribute whose value comes from somewhere else rather than
 * being typed in. The base keeps four persisted fields (definition id, reference type, additional
 * type, value) and exposes them through properties and explicit interface members. Subclasses
 * supply the original value through GetOriginalTakeOverValue, and callers reach it through
 * IAttributeTakeOver. Editing and Apply both depend on whether the first attribute of
 * ValueSetAttribute is owned by a ValueSetAttribute. ReferenceType may only be set on a root
 * attribute, and AdditionalType forces a root commit before its normal property update.
 */
using DevExpress.Xpo;
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils.Enums;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public abstract class AttributeTakeOver : AttributeBase, IAttributeTakeOver, IAttributeTakeOverLibrary {
        #region NotPersistantAttributes

        [PersistentAlias(nameof(fValue))]
        string IAttributeTakeOver.Value => fValue;

        protected string Value => fValue;

        int IAttributeTakeOverLibrary.ReferenceType {
            get => ReferenceType;
            set => ReferenceType = value;
        }

        [PersistentAlias(nameof(fReferenceType))]
        public int ReferenceType {
            get => fReferenceType;
            // Non-root attributes throw here; on a root the new value goes only through
            // RootProviderLocator.ForceCommit with the field name, without a SetPropertyValue
            // call.
            set {
                if (!IsRoot)
                    throw new TechnicalException("Attribute is invalid as owned.");
                RootProviderLocator.ForceCommit(this, nameof(fReferenceType), value);
            }
        }

        /// <summary>
        /// False when ValueSetAttribute is null, when it has no attributes, or when the first
        /// attribute's owner is of another type; only the first attribute is checked.
        /// </summary>
        private bool OwnerIsValueSetAttribute =>
            ValueSetAttribute?.Attributes.FirstOrDefault()?.GetOwner() is ValueSetAttribute;


        /// <summary>The definition ID for the current attribute</summary>
        [PersistentAlias(nameof(fAttributeDefinitionId))]
        public Guid AttributeDefinitionId {
            get => fAttributeDefinitionId;
            internal set => SetPropertyValue(nameof(AttributeDefinitionId), ref fAttributeDefinitionId, value);
        }

        /// <summary>
        /// For example: used for takover I/O. Represents the channel number.
        /// </summary>
        [PersistentAlias(nameof(fAdditionalType))]
        public int? AdditionalType {
            get => fAdditionalType;
            // On a root the value is force-committed first, and SetPropertyValue then runs in
            // every case, so non-root attributes still update normally.
            internal set {
                if (IsRoot) RootProviderLocator.ForceCommit(this, nameof(fAdditionalType), value);
                SetPropertyValue(nameof(AdditionalType), ref fAdditionalType, value);
            }
        }

        [NonPersistent]
        string IAttributeTakeOver.PreviousValue {
            get => PreviousValue;
            set => PreviousValue = value;
        }

        [NonPersistent]
        bool IAttributeTakeOver.ValueInitialized {
            get => ValueInitialized;
            set => ValueInitialized = value;
        }

        /// <summary>
        /// Transient flag, not stored in the database; exposed to callers only through the explicit
        /// IAttributeTakeOver member.
        /// </summary>
        [NonPersistent]
        protected bool ValueInitialized { get; set; }

        [NonPersistent]
        protected string PreviousValue { get; set; }

        #endregion NotPersistantAttributes

        #region Constructors
        protected AttributeTakeOver(Session session) : base(session) { }

        protected AttributeTakeOver(Session session, AttributeTakeOver source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }
        #endregion Constructors

        /// <summary>
        /// Both arguments must be AttributeTakeOver instances, because the as-casts give null
        /// otherwise and the field copies then fail. Private fields are assigned directly, which
        /// skips the root check and ForceCommit in the property setters.
        /// </summary>
        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo) {
            var attribute = source as AttributeTakeOver;
            var takeOver = copy as AttributeTakeOver;
            base.TransferFields(attribute, takeOver, transferInfo);
            takeOver.fAttributeDefinitionId = attribute.fAttributeDefinitionId;
            takeOver.fReferenceType = attribute.fReferenceType;
            takeOver.fValue = attribute.fValue;
            takeOver.fAdditionalType = attribute.fAdditionalType;
        }

        /// <summary>
        /// Takes a value only when the owner is a ValueSetAttribute; otherwise the call is ignored.
        /// The stored string is whatever StringChecks.IsBlank returns for the incoming object.
        /// </summary>
        protected override void Apply(object e) {
            if (OwnerIsValueSetAttribute)
                SetPropertyValue(nameof(Value), ref fValue, StringChecks.IsBlank(e));
        }

        object IAttributeTakeOver.GetOriginalTakeOverValue(IAttributeContainer e) => GetOriginalTakeOverValue(e);

        /// <summary>
        /// Each subclass decides where its original value comes from; some ignore the owner
        /// entirely.
        /// </summary>
        protected abstract object GetOriginalTakeOverValue(IAttributeContainer owner);

        /// <summary>
        /// Once the base has handled the tracked-flag change, attributes with a relation also call
        /// SetRefreshFlag through the interface.
        /// </summary>
        protected override void OnTrackedFlagChanged(bool? e) {
            base.OnTrackedFlagChanged(e);
            if (HasRelation)
                ((IAttributeTakeOver)this).SetRefreshFlag(false, true);
        }

        /// <summary>
        /// tests if the attribute can be edited. AttributeTakeOver are readonly, depending on where the take over comes from.
        /// </summary>
        public override bool IsEditable => OwnerIsValueSetAttribute;

        #region abstract/override

        [PersistentAttribute("ReferenceType")]
        /// <summary>Technical attribute to specify the value type behind this attribute. For example: for take over I/O it defines which value type is present.</summary>
        [Indexed]
        private int fReferenceType;

        [PersistentAttribute("AdditionalType")]
        /// <summary>
        /// For example: used for takover I/O. Represents the channel number.
        /// </summary>
        private int? fAdditionalType;

        /// <summary>
        /// The value of the take over attribute
        /// </summary>
        [PersistentAttribute("Value")]
        [Size(SizeAttribute.Unlimited)]
        private string fValue;

        [PersistentAttribute("AttributeDefinitionId")]
        private Guid fAttributeDefinitionId;

        #endregion abstract/override

        /// <summary>
        /// A new empty list is built on every read, so changes made by callers are never kept.
        /// </summary>
        public override List<string> ConfigurationProperties => new List<string>();
    }
}
