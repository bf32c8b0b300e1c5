/*
 * Holds a named, described group of manufacturers under one company standard. It owns sorted
 * ManufacturerGroupLink rows that each point at a manufacturer, and it is linked to value-set
 * configuration attributes. Its DefinitionId is fixed to GlobalId when a new object is constructed
 * and is stored in a field. The owner id is computed from the company standard and written into
 * its field on every save. Copying transfers the name and description and rebuilds each link on
 * the copy, then links the copy to the same standard. Deleting the group first removes its
 * configuration attributes and then unlinks it from the standard.
 */
using System;
using System.ComponentModel;
using DevExpress.Xpo;
using MoreLinq.Extensions;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public class ManufacturerGroup : FentavexOid,
                                     IManufacturerGroup, ICopyable, ILinkedOwner
    {
        #region Fields

        private const string TYPE_DISPLAY_STRING = "ManufacturerGroup";
        /// <summary>
        /// Internal rather than private, so other code in this assembly can refer to this type id.
        /// </summary>
        internal const string TYPE_ID_STRING = "MANFCTRGRP";

        #region Persisted Values

        [PersistentAttribute("CompanyStandard")]
        [Association("CompanyStandard-ManufacturerGroup")]
        private CompanyStandard fCompanyStandard;

        /// <summary>
        /// Persisted snapshot of the owner's DefinitionId. OnSaving refreshes it, so between saves
        /// it may lag behind the live OwnerDefinitionId.
        /// </summary>
        [PersistentAttribute("OwnerDefinitionId")]
        private Guid fOwnerDefinitionId;

        [PersistentAttribute("Name")]
        private string fName;

        /// <summary>
        /// Unlimited size lets XPO map the description to an unbounded text column instead of the
        /// default string length.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        [PersistentAttribute("Description")]
        private string fDescription;

        /// <summary>
        /// Assigned once, in AfterConstruction, and exposed read-only through DefinitionId.
        /// </summary>
        [PersistentAttribute("DefinitionId")]
        private Guid fDefinitionId;

        #endregion Persisted Values

        #endregion Fields

        #region Constructors

        internal ManufacturerGroup(Session session)
            : base(session) { }

        internal ManufacturerGroup(Session session, FentavexBase sourceItem, ITransferInfo transferInfo) : base(session, sourceItem, transferInfo) { }

        #endregion Constructors

        public override string TypeDisp
        {
            get { return TYPE_DISPLAY_STRING; }
        }

        public override string TypeId
        {
            get { return TYPE_ID_STRING; }
        }

        #region Properties

        #region External

        [PersistentAlias("fName")]
        public string Name
        {
            get { return fName; }
            set { SetPropertyValue(nameof(Name), ref fName, value); }
        }

        [PersistentAlias("fDescription")]
        public string Description
        {
            get { return fDescription; }
            set { SetPropertyValue(nameof(Description), ref fDescription, value); }
        }

        #endregion External

        #region Links

        ICompanyStandard IManufacturerGroup.CompanyStandard
        {
            get { return CompanyStandard; }
        }

        [PersistentAlias("fCompanyStandard")]
        public CompanyStandard CompanyStandard
        {
            get { return fCompanyStandard; }
            internal set { SetPropertyValue(nameof(CompanyStandard), ref fCompanyStandard, value); }
        }

        /// <summary>
        /// Aggregated links are owned by the group and deleted with it; their association name
        /// matches the one on ManufacturerGroupLink.fManufacturerGroup.
        /// </summary>
        [Association("ManufacturerGroup-ManufacturerGroupLink")]
        [Aggregated]
        public XPCollection<ManufacturerGroupLink> ManufacturerGroupLinks
        {
            get
            {
                XPCollection<ManufacturerGroupLink> manufacturerGroupLinks = GetCollection<ManufacturerGroupLink>("ManufacturerGroupLinks");
                // The default sorting is applied on every access, so callers always see the links
                // in that order.
                manufacturerGroupLinks.Sorting = CollectionHelper3.DefaultSorting;

                return manufacturerGroupLinks;
            }
        }

        /// <summary>
        /// Interface view of the same sorted collection.
        /// </summary>
        System.Collections.Generic.IEnumerable<IManufacturerGroupLink> IManufacturerGroup.ManufacturerGroupLinks
        {
            get { return ManufacturerGroupLinks; }
        }

        [Association("ManufacturerGroup-ValueSetConfigAttribute")]
        public XPCollection<ValueSetConfigAttribute> ValueSetConfigAttributes
        {
            get { return GetCollection<ValueSetConfigAttribute>("ValueSetConfigAttributes"); }
        }

        /// <summary>
        /// Interface view of the linked value-set configuration attributes.
        /// </summary>
        System.Collections.Generic.IEnumerable<IValueSetConfigAttribute> IManufacturerGroup.ValueSetConfigAttributes
        {
            get { return ValueSetConfigAttributes; }
        }

        #endregion Links

        #endregion Properties

        #region Methods

        /// <summary>
        /// Only Name is validated, through ManufacturerGroupHolder; other properties return null.
        /// </summary>
        public override ValidationResultDto GetValidation(string propertyName)
        {
            if (propertyName == nameof(Name))
            {
                ManufacturerGroupHolder validation = new ManufacturerGroupHolder(this);
                return validation.Validate();
            };

            return null;
        }

        public override string ValidateDelete()
        {
            if (IsFixed) return MessageCatalog.Lookup(TelprMessages.AlreadyFixed);
            return string.Empty;
        }

        #region IRemovable

        public ICopyable Copy()
        {
            return Copy(new ManufacturerGroup(Session));
        }

        /// <summary>
        /// Unlike Manufacturer.Copy, the company-standard link is made while the transfer session
        /// is still open, right after the fields and links have been transferred.
        /// </summary>
        public ICopyable Copy(ICopyable destination)
        {
            var copy = ArgumentGuard.CastAs<ManufacturerGroup>(destination, false);
            using (var info = new TransferSession(ToggleState.CreateCopy, this))
            {
                TransferFields(this, copy, info);
                var manufacturerGroupLink = ContextAccessor<ServiceHub>.Current.LinkerService.Link(CompanyStandard, copy);
            }
            return destination;
        }

        public void Remove()
        {
            var message = ValidateRemove();
            if (StringChecks.IsBlank(message))
            {
                throw new TechnicalException(message);
            }
            PerformDelete();
        }

        public string ValidateRemove()
        {
            return ValidateDelete();
        }

        #endregion IRemovable

        #region InternalCopy

        /// <summary>
        /// The base fields are transferred first, then name and description by field, and then the
        /// link rows are rebuilt on the copy.
        /// </summary>
        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo info)
        {
            var sourceItem = ArgumentGuard.CastAs<ManufacturerGroup>(source, false);
            var copyItem = ArgumentGuard.CastAs<ManufacturerGroup>(copy, false);

            base.TransferFields(sourceItem, copyItem, info);

            copyItem.fName = sourceItem.fName;
            copyItem.fDescription = sourceItem.fDescription;

            DuplicateAttributes(sourceItem, copyItem, info);
        }

        /// <summary>
        /// Each source link gets a new link in the copy's session with the same sequence number.
        /// The manufacturer is resolved through the transfer info: if that manufacturer was itself
        /// copied in this transfer, the copy is used; otherwise the original is kept. For example,
        /// with links to M1 and M2 where only M1 was copied to M1', the copy's links point at M1'
        /// and M2.
        /// </summary>
        private void DuplicateAttributes(ManufacturerGroup sourceItem, ManufacturerGroup copyItem, ITransferInfo info)
        {
            foreach (var attribute in sourceItem.ManufacturerGroupLinks)
            {
                var attributeCopy = new ManufacturerGroupLink(copyItem.Session);

                attributeCopy.SetSequenceNumber(attribute.SequenceNumber);
                if (info.LookUpItem<FentavexBase>(attribute.Manufacturer, out var attributeValueSet))
                {
                    attributeCopy.Manufacturer = attributeValueSet as Manufacturer;
                }
                else
                {
                    attributeCopy.Manufacturer = attribute.Manufacturer;
                }

                // Adding the link to the copy's association collection is what sets its
                // ManufacturerGroup side.
                copyItem.ManufacturerGroupLinks.Add(attributeCopy);
            }
        }

        #endregion InternalCopy

        #region Construction Behaviour

        /// <summary>
        /// XPO calls AfterConstruction only for newly created objects, so loaded groups keep their
        /// stored DefinitionId, while new ones take their own GlobalId.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
            SetDefinitionId(GlobalId);
        }

        /// <summary>
        /// Writes the live owner id into the persisted field, so the stored column matches the
        /// company standard at save time.
        /// </summary>
        protected override void OnSaving()
        {
            base.OnSaving();
            fOwnerDefinitionId = OwnerDefinitionId;
        }

        /// <summary>
        /// Runs the cascade in OnDeleteThisGroup as part of XPO's delete sequence, after the base
        /// handling.
        /// </summary>
        protected override void OnDeleting()
        {
            base.OnDeleting();
            OnDeleteThisGroup();
        }

        #endregion Construction Behaviour

        #region ILinked/ILinkedOwner Implementation

        public Guid DefinitionId => fDefinitionId;

        /// <summary>
        /// OnChanged is raised so that XPO sees "DefinitionId" as modified even though the field is
        /// written directly.
        /// </summary>
        private void SetDefinitionId(Guid value)
        {
            fDefinitionId = value;
            OnChanged("DefinitionId");
        }

        /// <summary>
        /// The getter always computes the value from the company standard; the alias points queries
        /// at the snapshot field kept by OnSaving.
        /// </summary>
        [PersistentAlias("fOwnerDefinitionId")]
        public Guid OwnerDefinitionId => GetOwner()?.DefinitionId ?? Guid.Empty;

        public ILinkedOwner GetOwner()
        {
            return this.CompanyStandard;
        }

        private void OnDeleteThisGroup()
        {
            // The loop counts down so that attributes dropping out of the collection during
            // removal do not shift the indices still to be visited.
            for (int i = ValueSetConfigAttributes.Count - 1; i >= 0; i--) { ValueSetConfigAttributes[i].Remove(); }
            ILinked unlinkedGroup = ContextAccessor<ServiceHub>.Current.LinkerService.InternalUnLink(CompanyStandard, this);
        }

        #endregion ILinked/ILinkedOwner Implementation

        #region GetValidationTextOnSave

        /// <summary>
        /// The group's id and name are appended before the base builds the save-time validation
        /// text.
        /// </summary>
        public override string GetValidationTextOnSave()
        {
            PredicateCaches.OutputTextAppend("ManufacturerGroup.DefinitionId", DefinitionId);
            PredicateCaches.OutputTextAppend("ManufacturerGroup.Name", Name);

            return base.GetValidationTextOnSave();
        }

        #endregion

        #region Configuration

        /// <summary>
        /// A new empty list is returned on every access; no individual property is tracked as
        /// configuration.
        /// </summary>
        public override System.Collections.Generic.List<string> ConfigurationProperties =>
            new System.Collections.Generic.List<string>();

        public override bool RegisterConfigurationChange(IConfigurationChangeRegisterService service)
        {
            // Registers this group for change tracking only when it is changed or deleted.
            return service.WhenChangedOrDeleted(this);
        }

        #endregion

        #endregion Methods
    }
}
