/*
 * Persists one link between an attribute and an attribute filter. It is the element type of the
 * filter's aggregated AttributeFilterLinks collection, and both references are declared as
 * associations. Link objects are created through the linker service when a filter is copied, and
 * deleting a link unlinks it from its owning filter. The owning filter's DefinitionId is exposed
 * as OwnerDefinitionId.
 */
using DevExpress.Xpo;
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public class AttributeFilterLink : FentavexOid, IAttributeFilterLink, ILinked
    {
        #region [Constants]

        private const string TYPE_DISPLAY_STRING = "Attribute Filter Link";
        internal const String TYPE_ID_STRING = "ATTFLTLN";

        #endregion
        private AttributeBase fAttribute;
        private AttributeFilter fAttributeFilter;

        internal AttributeFilterLink(Session session) : base(session)
        {
        }

        internal AttributeFilterLink(Session session, FentavexBase sourceItem, ITransferInfo transferInfo) : base(session, sourceItem, transferInfo)
        {
        }

        public override string TypeDisp

        {
            get { return TYPE_DISPLAY_STRING; }
        }

        public override string TypeId
        {
            get { return TYPE_ID_STRING; }
        }

        #region [Interface conform members]

        IAttributeBase IAttributeFilterLink.Attribute => Attribute;
        /// <summary>
        /// Belongs to the association that lets an attribute reach the links that refer to it.
        /// </summary>
        [Persistent("Attribute")]
        [Association("AttributeBase-AttributeFilterLink")]
        public AttributeBase Attribute
        {
            get
            {
                return fAttribute;
            }
            set
            {
                // Assigning the same reference does nothing and raises no change notification.
                if (fAttribute == value)
                {
                    return;
                }

                fAttribute = value;
                OnChanged("Attribute");
            }
        }
        IAttributeFilter IAttributeFilterLink.AttributeFilter => AttributeFilter;
        /// <summary>
        /// The owning side of the link; the filter marks this association as Aggregated, so the
        /// link belongs to exactly that filter.
        /// </summary>
        [Persistent("AttributeFilter")]
        [Association("AttributeFilter-AttributeFilterLink")]
        public AttributeFilter AttributeFilter
        {
            get
            {
                return fAttributeFilter;
            }

            set
            {
                // An unchanged filter reference is ignored, the same as for Attribute.
                if (fAttributeFilter == value)
                {
                    return;
                }

                fAttributeFilter = value;
                OnChanged("AttributeFilter");
            }
        }
        #endregion
        #region [Copying]
        public void Remove()
        {
            // The exception is thrown only when validation returns error text.
            // ValidateDelete always returns an empty string here, so with the code shown Remove
            // always deletes.
            if (StringChecks.IsBlank(ValidateRemove()))
            {
                throw new Utils.Exceptions.TechnicalException(ValidateRemove());
            }
            PerformDelete();
        }
        public string ValidateRemove() => ValidateDelete();
        #endregion

        #region [Property accessors]
        public override string ValidateDelete() => string.Empty;

        /// <summary>
        /// After the base deleting logic, the link removes itself from its owning filter through
        /// the linker service.
        /// </summary>
        protected override void OnDeleting()
        {
            base.OnDeleting();
            this.UnlinkFromOwner();
        }

        /// <summary>
        /// Only the base fields are transferred; Attribute and AttributeFilter are not copied here.
        /// When a filter is copied, new links come from the linker service in AttributeFilter's
        /// copy logic instead.
        /// </summary>
        protected override void TransferFields(FentavexBase sourceItem, FentavexBase destinationItem, ITransferInfo transferInfo)
        {
            AttributeFilterLink sourceItemCopy = ArgumentGuard.CastAs<AttributeFilterLink>(sourceItem, false);
            AttributeFilterLink destinationItemCopy = ArgumentGuard.CastAs<AttributeFilterLink>(destinationItem, false);

            base.TransferFields(sourceItemCopy, destinationItemCopy, transferInfo);
        }

        [Persistent("OwnerDefinitionId")]
        public Guid OwnerDefinitionId => GetOwner() == null ? Guid.Empty : GetOwner().DefinitionId;

        /// <summary>
        /// The owner of a link is always its AttributeFilter, which may be null.
        /// </summary>
        public ILinkedOwner GetOwner() => AttributeFilter;

        public void UnlinkFromOwner()
        {
            ContextAccessor<ServiceHub>.Instance.LinkerService.InternalUnLink(AttributeFilter, this);
        }

        #endregion

        public override List<String> ConfigurationProperties
        {
            get { return new List<string>(); }
        }

        /// <summary>
        /// Link changes are always reported as no configuration change.
        /// </summary>
        public override bool RegisterConfigurationChange(IConfigurationChangeRegisterService registerService) => registerService.NeverChanged();
    }
}
