/*
 * Joins one Manufacturer to one ManufacturerGroup and owns the ProjectManufacturerGroupLink rows
 * that hang off that pairing. Both ends are plain XPO associations whose names match the
 * collections on Manufacturer and ManufacturerGroup. The owning group is this link's owner, and
 * OwnerDefinitionId is computed from it. When the link is deleted, it asks the linker service to
 * unlink it from that group. For configuration tracking it always reports itself as changed,
 * whereas its two ends only register on change or delete.
 */
using System;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public class ManufacturerGroupLink : FentavexOid,
                                         IManufacturerGroupLink
    {
        #region Fields

        private const string TYPE_DISPLAY_STRING = "ManufacturerGroupLink";
        private const string TYPE_ID_STRING = "MANFCTRGLN";

        #region Persisted Values

        /// <summary>
        /// This is the many side of the "Manufacturer-ManufacturerGroupLink" association; setting
        /// it places the link in that manufacturer's ManufacturerGroupLinks.
        /// </summary>
        [PersistentAttribute("Manufacturer")]
        [Association("Manufacturer-ManufacturerGroupLink")]
        private Manufacturer fManufacturer;

        /// <summary>
        /// This is the many side of the "ManufacturerGroup-ManufacturerGroupLink" association;
        /// adding the link to a group's collection fills this field.
        /// </summary>
        [Association("ManufacturerGroup-ManufacturerGroupLink")]
        [PersistentAttribute("ManufacturerGroup")]
        private ManufacturerGroup fManufacturerGroup;

        #endregion Persisted Values

        #endregion Fields

        #region Constructors

        internal ManufacturerGroupLink(Session session)
            : base(session) { }

        internal ManufacturerGroupLink(Session session, FentavexBase sourceItem, ITransferInfo transferInfo) : base(session, sourceItem, transferInfo) { }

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

        /// <summary>
        /// Not stored; it reads through to the manufacturer and gives an empty string, never null,
        /// when no manufacturer is set.
        /// </summary>
        [NonPersistent]
        public string ManufacturerName
        {
            get { return Manufacturer?.Name ?? string.Empty; }
        }

        #endregion External

        #region Links

        [PersistentAlias("fManufacturer")]
        public Manufacturer Manufacturer
        {
            get { return fManufacturer; }
            set { fManufacturer = value; }
        }

        IManufacturer IManufacturerGroupLink.Manufacturer
        {
            get { return Manufacturer; }
        }

        [PersistentAlias("fManufacturerGroup")]
        public ManufacturerGroup ManufacturerGroup
        {
            get { return fManufacturerGroup; }
            set { fManufacturerGroup = value; }
        }

        IManufacturerGroup IManufacturerGroupLink.ManufacturerGroup
        {
            get { return ManufacturerGroup; }
        }

        /// <summary>
        /// Project-level links are owned by this link and are deleted with it.
        /// </summary>
        [Association("ManufacturerGroupLink-ProjectManufacturerGroupLink")]
        [Aggregated]
        public XPCollection<ProjectManufacturerGroupLink> ProjectManufacturerGroupLinks
        {
            get { return GetCollection<ProjectManufacturerGroupLink>("ProjectManufacturerGroupLinks"); }
        }

        #endregion Links

        #endregion Properties

        #region Methods

        /// <summary>
        /// An empty string allows deletion; once the link is fixed, the catalog message explains
        /// the refusal.
        /// </summary>
        public override string ValidateDelete()
        {
            if (IsFixed) return MessageCatalog.Lookup(TelprMessages.AlreadyFixed);
            return string.Empty;
        }

        #region IRemovable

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
        /// Only the base fields are transferred here. The manufacturer and group ends are set by
        /// ManufacturerGroup.DuplicateAttributes when a group is copied.
        /// </summary>
        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo info)
        {
            var sourceItem = ArgumentGuard.CastAs<ManufacturerGroupLink>(source, false);
            var copyItem = ArgumentGuard.CastAs<ManufacturerGroupLink>(copy, false);

            base.TransferFields(sourceItem, copyItem, info);
        }

        #endregion InternalCopy

        #region Destruction Behaviour

        /// <summary>
        /// After the base deleting logic, the link is detached from its group through the linker
        /// service.
        /// </summary>
        protected override void OnDeleting()
        {
            base.OnDeleting();
            OnRemoveLinksFromAllLists();
        }

        #endregion Destruction Behaviour

        #region ILinked/ILinkedOwner Implementation

        /// <summary>
        /// Computed from the owning group on each read; it is Guid.Empty when the link has no
        /// group.
        /// </summary>
        [PersistentAttribute]
        public Guid OwnerDefinitionId
            => GetOwner()?.DefinitionId ?? Guid.Empty;

        /// <summary>
        /// The group, not the manufacturer, is the owner, so ownership-based unlinking goes through
        /// ManufacturerGroup.
        /// </summary>
        public ILinkedOwner GetOwner()
        {
            return this.ManufacturerGroup;
        }

        /// <summary>
        /// This uses the linker's internal unlink with the group as owner, the same call
        /// ManufacturerGroup uses against its company standard.
        /// </summary>
        private void OnRemoveLinksFromAllLists()
        {
            ILinked unlinkedManufacturerGroupLink = ContextAccessor<ServiceHub>.Current.LinkerService.InternalUnLink(ManufacturerGroup, this);
        }

        #endregion ILinked/ILinkedOwner Implementation

        #region Configuration

        /// <summary>
        /// A new empty list is returned on every access, so no individual property is tracked as
        /// configuration.
        /// </summary>
        public override System.Collections.Generic.List<string> ConfigurationProperties =>
            new System.Collections.Generic.List<string>();

        public override bool RegisterConfigurationChange(IConfigurationChangeRegisterService service)
        {
            // Always registers as changed, regardless of what was edited.
            return service.AlwaysChanged();
        }

        #endregion

        #endregion Methods
    }
}
