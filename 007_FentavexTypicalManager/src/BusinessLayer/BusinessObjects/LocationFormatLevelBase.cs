/*
 * Describes one level of a location format as a persistent object with a name, a description and
 * an aggregated attribute whose value supplies the level's text. Subclasses supply the template
 * type and level document, and GetOwner chooses between those two. Copy(ICopyable) runs
 * TransferFields inside a TransferSession: it copies the name and description, then clones the
 * attribute into the destination's session. Removal asks ValidateDelete first, so fixed levels
 * cannot be removed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Beschreibt eine Ebene in einer Ortsvorgabe.
    /// </summary>
    public abstract class LocationFormatLevelBase : FentavexOid, ILocationFormatLevelBase, ICopyable, ILinkedOwner
    {
        #region Contructor

        /// <summary>
        /// Konstruktor für das Framework
        /// </summary>
        /// <param name="session"></param>
        protected LocationFormatLevelBase(Session session)
            : base(session)
        {
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="session"></param>
        /// <param name="sequenceNumber"></param>
        protected LocationFormatLevelBase(string name, int sequenceNumber, Session session)
            : base(session)
        {
            // SetName goes through SetPropertyValue, so the initial name is stored as a tracked
            // property change.
            SetName(name);
            SetSequenceNumber(sequenceNumber);
        }

        /// <summary>
        /// Konstruktor für copy
        /// </summary>
        /// <param name="session"></param>
        /// <param name="source"></param>
        /// <param name="transferInfo"></param>
        protected LocationFormatLevelBase(Session session, FentavexBase source, ITransferInfo transferInfo)
            : base(session, source, transferInfo)
        {
        }
        #endregion

        #region Properties

        #region Name

        /// <summary>
        /// Name exposes only a getter, so this field is written only by SetName and by
        /// TransferFields, which assigns it directly.
        /// </summary>
        [Persistent("Name")]
        private string fName;

        /// <summary>
        /// Name
        /// </summary>
        [PersistentAlias("fName")]
        public string Name => fName;

        [NonPersistent]
        public int? NameAsNumeric
        {
            get
            {
                int result;
                // TryParse fails on null or non-numeric text: a name "12" gives 12, while "A1" or
                // a missing name gives null.
                if (!int.TryParse(Name, out result))
                {
                    return null;
                }

                return result;
            }
        }

        /// <summary>
        /// A subclass without a template type returns null here, which makes TemplateTypeName null
        /// and makes GetOwner fall back to the level document.
        /// </summary>
        protected abstract TemplateTypeBase GetTemplateType();

        [NonPersistent]
        public string TemplateTypeName => GetTemplateType()?.Name;

        /// <summary>
        /// Setzt name
        /// </summary>
        /// <param name="name">Name</param>
        internal void SetName(string name)
        {
            bool changed = SetPropertyValue(nameof(Name), ref fName, name);
        }

        #endregion Name

        #region Description

        private string fDescription;

        /// <summary>
        /// Description
        /// </summary>
        public string Description
        {
            get => fDescription;
            set => SetPropertyValue(nameof(Description), ref fDescription, value);
        }
        #endregion

        #region Attribute

        private AttributeBase fAttribute;

        /// <summary>
        /// Wert für Attribut
        /// </summary>
        /// <value>Attribut</value>
        [Aggregated]
        [Persistent]
        public AttributeBase Attribute
        {
            get { return fAttribute; }
            set
            {
                // Reassigning the same attribute returns early, so no back-reference is touched
                // and no change is raised.
                if (fAttribute == value)
                    return;
                AttributeBase oldAttribute = fAttribute;
                fAttribute = value;
                // The old attribute's back-reference is cleared only while it still points here,
                // so an attribute already moved to another level is not detached from that level.
                if (oldAttribute != null)
                {
                    if (oldAttribute.LocationFormatLevelBase == this)
                        oldAttribute.LocationFormatLevelBase  = null;
                }
                if (fAttribute != null)
                {
                    // Sets the back-reference on the new attribute so both sides of the one-to-one
                    // link agree.
                    fAttribute.LocationFormatLevelBase = this;
                }
                OnChanged(nameof(Attribute));
            }
        }

        IAttributeBase ILocationFormatLevelBase.Attribute => Attribute;

        [NonPersistent]
        public object AttributeValue
        {
            get
            {
                var valueOwner = Attribute;
                return valueOwner?.ValueAsObject;
            }
            set
            {
                // Without an attribute, a value that is set is dropped, and the getter above
                // returns null.
                if (Attribute != null)
                {
                    Attribute.ValueAsObject = value;
                }
            }
        }

        /// <summary>
        /// An empty string here makes GetLocationLevelName fall back to the typical's name.
        /// </summary>
        [NonPersistent]
        public string AttributeValueAsText => Attribute == null ? string.Empty : Attribute.ValueOriginal;

        #endregion Attribute
        #endregion Properties

        #region Validation
        /// <summary>
        /// Validates the business object.
        /// </summary>
        /// <param name="propertyName">The validated property name.</param>
        /// <returns>the gathered error message</returns>
        public override ValidationResultDto GetValidation(string propertyName)
        {
            // Only Name and Description are checked; any other property name yields null.
            switch (propertyName)
            {
                case nameof(Name):
                    return ValidationResultDto.Create(ValidationMessages.ValidateName(this));
                case nameof(Description):
                    return ValidationResultDto.Create(ValidationMessages.ValidateDescription(this));
                default:
                    return null;
            }
        }

        #endregion


        #region Copy
        protected override void TransferFields(FentavexBase sourceObject, FentavexBase destinationObject, ITransferInfo transferInfo)
        {
            LocationFormatLevelBase source = ArgumentGuard.CastAs<LocationFormatLevelBase>(sourceObject, false);
            LocationFormatLevelBase destination = ArgumentGuard.CastAs<LocationFormatLevelBase>(destinationObject, false);
            // The base fields come first; the name and description are then written straight into
            // the fields, bypassing SetPropertyValue, before the attribute is cloned.
            base.TransferFields(source, destination, transferInfo);
            destination.fName = source.Name;
            destination.fDescription = source.fDescription;
            // This calls the static helper below, not the public Copy overloads.
            Copy(source, destination, transferInfo);
        }

        public ICopyable Copy(ICopyable destination)
        {
            LocationFormatLevelBase dest = ArgumentGuard.CastAs<LocationFormatLevelBase>(destination, false);
            // The using block disposes the transfer session when TransferFields finishes, even if
            // it throws.
            using (TransferSession ti = new TransferSession(ToggleState.Full, this))
            {
                TransferFields(this, dest, ti);
            }

            return dest;
        }

        private static void Copy(LocationFormatLevelBase source, LocationFormatLevelBase destination, ITransferInfo ti)
        {
            // A source without an attribute leaves the destination's attribute as it was, instead
            // of clearing it.
            if (source.Attribute == null)
                return;

            // The attribute is cloned into the destination's session, so the copy never shares the
            // source's aggregated attribute. Assigning it through the Attribute setter also links
            // the clone back to the destination.
            AttributeBase newAttribute = AttributeCopier.CopyAttribute(destination.Session, source.Attribute, ti);
            destination.Attribute = newAttribute;
        }

        /// <summary>The text this level gives the location of a document typical: its attribute value, else the typical's name.</summary>
        public string GetLocationLevelName(ISelectionTypicalDocument typical) => string.IsNullOrEmpty(AttributeValueAsText) ? typical?.Name : AttributeValueAsText;

        /// <summary>
        /// Subclasses return a new, empty instance in the same session; Copy(ICopyable) can then
        /// fill it.
        /// </summary>
        public abstract ICopyable Copy();
        #endregion

        #region Remove

        public string ValidateRemove()
        {
            return ValidateDelete();
        }

        public virtual void Remove()
        {
            // Any non-empty validation message aborts the removal with a TechnicalException that
            // carries the message; otherwise the object is deleted.
            if (ValidateRemove().IsNotNullOrEmpty())
            {
                throw new TechnicalException(ValidateRemove());
            }

            PerformDelete();
        }
        public override string ValidateDelete()
        {
            // A level that is not fixed can always be deleted; a fixed level gets a localized
            // refusal message.
            if (!IsFixed)
            {
                return string.Empty;
            }

            return "MSG_NO_FIXED_DELETE".GetLocalizedString();
        }
        #endregion

        #region Owner information

        /// <summary>
        /// The definition id is the object's own GlobalId.
        /// </summary>
        [Persistent("DefinitionId")]
        public Guid DefinitionId => GlobalId;

        [PersistentAlias("fOwnerDefinitionId")]
        public Guid OwnerDefinitionId => GetOwner()?.DefinitionId ?? Guid.Empty;

        protected abstract LocationFormatLevelDocument GetLocationFormatLevelDocument();

        public ILinkedOwner GetOwner()
        {
            ILinkedOwner localOwner = GetTemplateType();
            // The template type wins when it is set; the level document is used only otherwise,
            // and null results when both are missing.
            return localOwner!=null? localOwner: GetLocationFormatLevelDocument();
        }
        #endregion
        #region Course of Action

        public override string GetValidationTextOnSave()
        {
            PredicateCaches.Trace("Validation textes: LFLevel gets Location format at point: {0}", this.DefinitionId);
            return base.GetValidationTextOnSave();
        }
        public override List<string> ConfigurationProperties
        {
            get
            {
                // A new empty list is returned on each read, so this level reports no
                // configuration properties.
                List<string> localResult = new List<string>();

                return localResult;
            }
        }

        public override bool RegisterConfigurationChange(IConfigurationChangeRegisterService the_changes)
        {
            FentavexBase owner = GetOwner() as FentavexBase;
            // If the owner is new or deleted, the change counts as never made. If the owner is
            // missing or is not a FentavexBase, it always counts as changed.
            if (owner != null && (owner.IsNew || owner.IsDeleted))
            {
                //Skip validation in case of new owner or owner has been deleted.
                return the_changes.NeverChanged();
            }

            return the_changes.AlwaysChanged();
        }
        #endregion
    }
}
