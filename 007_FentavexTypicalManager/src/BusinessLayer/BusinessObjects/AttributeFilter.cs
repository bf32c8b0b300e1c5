/*
 * Persists a named attribute filter that belongs to a company standard. It stores a name,
 * description, group and subgroup, a JSON-serialized selection of module types, library and
 * project enable flags, and an aggregated collection of links to attributes. A new filter takes
 * its DefinitionId from its own GlobalId. Copying builds a new filter in the same session and
 * transfers the fields. It re-creates each attribute link, pointing at the copied attribute when
 * the transfer has one, and links the copy to the same company standard. Saving stores the owning
 * standard's DefinitionId, and deleting unlinks the filter from that standard.
 */
using DevExpress.Xpo;
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public class AttributeFilter : FentavexOid, IAttributeFilter, ICopyable, ILinked, ILinkedOwner, IRemovable
    {
        #region [Constants]

        internal const String TYPE_ID_STRING = "ATTRFILTER";
        private const String TYPE_DISPLAY_STRING = "Attribute Filter";

        #endregion
        [Persistent("Name")]
        private string fName;
        [Persistent("Description"), Size(SizeAttribute.Unlimited)]
        private string fDescription;
        [Persistent("Group")]
        private string fGroup;
        [Persistent("SubGroup")]
        private string fSubGroup;
        [Association("CompanyStandard-AttributeFilter"), Persistent("CompanyStandard")]
        private CompanyStandard fCompanyStandard;
        [Persistent("OwnerDefinitionId")]
        private Guid fOwnerDefinitionId;
        [Persistent("DefinitionId")]
        private Guid fDefinitionId;
        [Persistent("SelectedModuleTypes")]
        private string fSelectedModuleTypes;
        /// <summary>
        /// In-memory cache of the deserialized module types. It is not persisted and stays null
        /// until the first read of SelectedModuleTypes or the first assignment to it.
        /// </summary>
        private List<ModuleType> fCachedModuleTypes;
        [Persistent("EnabledLibrary")]
        private bool fEnabledLibrary;
        [Persistent("EnabledProject")]
        private bool fEnabledProject;

        internal AttributeFilter(Session session) : base(session)
        {
        }

        internal AttributeFilter(Session session, FentavexBase sourceItem, ITransferInfo transferInfo) : base(session, sourceItem, transferInfo)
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

        [PersistentAlias("fName")]
        public string Name
        {
            get
            {
                return fName;
            }
            set
            {
                SetPropertyValue(nameof(Name), ref fName, value);
            }
        }

        [PersistentAlias("fDescription")]
        public string Description
        {
            get
            {
                return this.fDescription;
            }
            set
            {
                var eChanged = SetPropertyValue(nameof(Description), ref this.fDescription, value);

            }
        }
        [PersistentAlias("fGroup")]
        public string Group
        {
            get
            {
                return this.fGroup;
            }

            set
            {
                SetPropertyValue(nameof(Group), ref this.fGroup, value);
            }
        }

        [PersistentAlias("fSubGroup")]
        public string SubGroup
        {
            get
            {
                return this.fSubGroup;
            }

            set
            {
                SetPropertyValue(nameof(SubGroup), ref this.fSubGroup, value);
            }
        }

        /// <summary>
        /// Stored as a JSON string in fSelectedModuleTypes. The object-level list is built from
        /// that string on demand.
        /// </summary>
        [PersistentAlias("fSelectedModuleTypes")]
        public List<ModuleType> SelectedModuleTypes
        {
            get
            {
                // Once filled, the cache is returned as is, so editing the returned list in place
                // does not change the stored JSON; assign the list back through the setter to
                // persist it.
                if (this.fCachedModuleTypes != null)
                {
                    return this.fCachedModuleTypes;
                }

                var selectedModuleTypes = ModuleTypeSerializer.FromJsonString<List<ModuleType>>(this.fSelectedModuleTypes);

                // A null deserialization result, for example from a null column, becomes a cached
                // empty list, so readers never get null.
                this.fCachedModuleTypes = selectedModuleTypes ?? new List<ModuleType>();

                return this.fCachedModuleTypes;
            }

            set
            {
                // The assigned list object itself becomes the cache, while the stored column gets
                // its JSON form. Later edits to that same list therefore show in the getter but
                // not in the column.
                this.fCachedModuleTypes = value;
                var eChanged = SetPropertyValue(nameof(SelectedModuleTypes), ref this.fSelectedModuleTypes, ModuleTypeSerializer.ToJsonString(value));
            }
        }

        [PersistentAlias("fEnabledLibrary")]

        public bool EnabledLibrary
        {
            get
            {
                return fEnabledLibrary;
            }
            set
            {
                var eChanged = SetPropertyValue(nameof(EnabledLibrary), ref fEnabledLibrary, value);
            }
        }
        [PersistentAlias("fEnabledProject")]
        public bool EnabledProject
        {
            get
            {
                return fEnabledProject;
            }
            set
            {
                var eChanged = SetPropertyValue(nameof(EnabledProject), ref fEnabledProject, value);
            }
        }
        ICompanyStandard IAttributeFilter.CompanyStandard
        {
            get
            {
                return CompanyStandard;
            }
        }
        [PersistentAlias("fCompanyStandard")]
        public CompanyStandard CompanyStandard
        {
            get
            {
                return fCompanyStandard;
            }

            set
            {
                SetPropertyValue<CompanyStandard>(nameof(CompanyStandard), ref fCompanyStandard, value);
            }
        }

        IEnumerable<IAttributeFilterLink> IAttributeFilter.AttributeFilterLinks => AttributeFilterLinks;

        [Aggregated, Association("AttributeFilter-AttributeFilterLink")]
        public XPCollection<AttributeFilterLink> AttributeFilterLinks => GetCollection<AttributeFilterLink>(nameof(AttributeFilterLinks));
        #endregion
        #region [Interface conform methods]

        /// <summary>
        /// Only Name, Group and SubGroup are validated; any other property name returns null and
        /// does not fall back to the base class.
        /// </summary>
        public override ValidationResultDto GetValidation(string propertyName)
        {
            if (propertyName == "Name")
            {
                return ValidationResultDto.Create(this.GetAttributeFilterNameValidationText());
            }

            if (propertyName == nameof(Group))
            {
                return ValidationResultDto.Create(this.GetAttributeFilterGroupValidationText());
            }

            if (propertyName == nameof(SubGroup))
            {
                return ValidationResultDto.Create(this.GetAttributeFilterSubGroupValidationText());
            }

            return null;
        }
        public ICopyable Copy()
        {
            // The new filter is created in this filter's own Session, so the copy lives in the
            // same unit of work.
            var destination = new AttributeFilter(Session);
            return Copy(destination);
        }

        public ICopyable Copy(ICopyable destination)
        {
            var copy = ArgumentGuard.CastAs<AttributeFilter>(destination, false);

            // All copy steps run inside a TransferSession in Copy mode, which is disposed when the
            // block ends.
            using (var transferInfo = new TransferSession(ToggleState.Copy, this))
            {
                TransferFields(this, copy, transferInfo);
                // The copy gets its own DefinitionId from its GlobalId instead of sharing the
                // source's id.
                copy.SetDefinitionId(copy.GlobalId);
                // Links the copy to the same CompanyStandard as the source, so the copy and the
                // original share one owner.
                var link = ContextAccessor<ServiceHub>.Instance.LinkerService.Link(CompanyStandard, copy);
            }

            return destination;
        }
        #endregion
        #region [Copying]
        public virtual void Remove()
        {
            // The exception is thrown when the validation text is not blank. ValidateDelete always
            // returns String.Empty here, so with the code shown this branch never throws.
            if (StringChecks.IsBlank(this.ValidateRemove()))
            {
                throw new Utils.Exceptions.TechnicalException(this.ValidateRemove());
            }

            PerformDelete();
        }
        public string ValidateRemove()
            => this.ValidateDelete();
        #endregion
        #region [Property accessors]
        [PersistentAlias("fOwnerDefinitionId")]
        public Guid OwnerDefinitionId => this.CompanyStandard?.DefinitionId ?? Guid.Empty;
        public ILinkedOwner GetOwner() => this.CompanyStandard;

        private void UnLinkInternal()
        {
            var unlinked = ContextAccessor<ServiceHub>.Instance.LinkerService.InternalUnLink(CompanyStandard, this);
        }

        public Guid DefinitionId => fDefinitionId;
        /// <summary>
        /// Writes the field directly and raises the change notification by hand instead of using
        /// SetPropertyValue.
        /// </summary>
        internal void SetDefinitionId(Guid value)
        {
            fDefinitionId = value;
            OnChanged("DefinitionId");
        }

        public override String ValidateDelete()
            => String.Empty;

        /// <summary>
        /// The base deleting logic runs first, then the filter is unlinked from its company
        /// standard through the linker service.
        /// </summary>
        protected override void OnDeleting()
        {
            base.OnDeleting();
            UnLinkInternal();
        }

        protected override void TransferFields(FentavexBase sourceItem, FentavexBase destinationItem, ITransferInfo transferInfo)
        {
            AttributeFilter attributeFilterSourceItem = ArgumentGuard.CastAs<AttributeFilter>(sourceItem, false);
            AttributeFilter destinationItemCopy = ArgumentGuard.CastAs<AttributeFilter>(destinationItem, false);

            base.TransferFields(attributeFilterSourceItem, destinationItemCopy, transferInfo);

            // Name goes through its property setter, while the other values are copied field by
            // field, including the raw JSON of the module type selection.
            destinationItemCopy.Name = attributeFilterSourceItem.Name;
            destinationItemCopy.fDescription = attributeFilterSourceItem.fDescription;
            destinationItemCopy.fGroup = attributeFilterSourceItem.fGroup;
            destinationItemCopy.fSubGroup = attributeFilterSourceItem.fSubGroup;
            destinationItemCopy.fSelectedModuleTypes = attributeFilterSourceItem.fSelectedModuleTypes;
            destinationItemCopy.fEnabledLibrary = attributeFilterSourceItem.fEnabledLibrary;
            destinationItemCopy.fEnabledProject = attributeFilterSourceItem.fEnabledProject;
            // The destination's DefinitionId is taken from its own GlobalId, never from the
            // source.
            destinationItemCopy.fDefinitionId = destinationItemCopy.GlobalId;
            OnCopyOfAttributeFilters(attributeFilterSourceItem, destinationItemCopy, transferInfo);
        }

        /// <summary>
        /// Re-creates each of the source's attribute links on the destination and keeps each link's
        /// SequenceNumber, so the order of attributes survives the copy.
        /// </summary>
        private void OnCopyOfAttributeFilters(AttributeFilter sourceItem, AttributeFilter destinationItem, ITransferInfo transferInfo)
        {
            var origAttrFilterLinks = CollectionHelper3.ToSnapshot(sourceItem.AttributeFilterLinks);

            foreach (var attributeFilterLink in sourceItem.AttributeFilterLinks)
            {
                AttributeBase lookUpItem;

                // If this transfer already copied the linked attribute, the copy is used;
                // otherwise the new link points at the same attribute as the source link.
                var copiedAttribute = transferInfo.LookUpItem(attributeFilterLink.Attribute, out lookUpItem) ? lookUpItem : attributeFilterLink.Attribute;

                var link = ContextAccessor<ServiceHub>.Instance.LinkerService.Link(destinationItem, copiedAttribute, attributeFilterLink.SequenceNumber);
            }
        }

        #endregion


        #region [Event Handling]

        public override void AfterConstruction()
        {
            base.AfterConstruction();
            // Every newly constructed filter starts with a DefinitionId equal to its GlobalId.
            this.SetDefinitionId(this.GlobalId);
        }

        protected override void OnSaving()
        {
            base.OnSaving();

            // Stores the current owner's DefinitionId at save time, so the stored column follows
            // the CompanyStandard assigned at that moment.
            this.fOwnerDefinitionId = this.OwnerDefinitionId;
        }
        #endregion

        public override string GetValidationTextOnSave()
        {
            // The check runs before base validation and is keyed by DefinitionId within the
            // attribute filter group. A copy, having its own id, is therefore checked separately
            // from its source.
            PredicateCaches.AssertObjectIsBusy(Constants.IsolationHelper.AttributeFilters, this.DefinitionId);

            return base.GetValidationTextOnSave();
        }

        public override List<String> ConfigurationProperties
        {
            get { return new List<string>(); }
        }

        /// <summary>
        /// Changes to a filter are always reported as no configuration change.
        /// </summary>
        public override bool RegisterConfigurationChange(IConfigurationChangeRegisterService registerService) => registerService.NeverChanged();
    }
}
