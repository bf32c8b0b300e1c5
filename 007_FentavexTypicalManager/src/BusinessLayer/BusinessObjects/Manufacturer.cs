/*
 * Holds a persisted manufacturer record that belongs to one company standard, with a name, owned
 * links to manufacturer groups and a set of attributes. Copying makes a new instance in the same
 * session, transfers the base fields and the name inside a TransferSession, and then asks the
 * linker service to attach the copy to the source's company standard. The name is checked by
 * ManufacturerHolder. Deletion is refused with a catalog message once the record is fixed.
 * DefinitionId mirrors GlobalId, and the owner id is read live from the company standard.
 */
using System;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public class Manufacturer : FentavexOid,
                                IManufacturer, ICopyable
    {
        #region Fields

        private const string TYPE_DISPLAY_STRING = "Manufacturer";
        private const string TYPE_ID_STRING = "MANFACTUR";

        #region Persisted values

        /// <summary>
        /// Stored under the column "Name"; the Name property writes it through SetPropertyValue so
        /// that XPO records the change.
        /// </summary>
        [PersistentAttribute("Name")]
        private string fName;

        /// <summary>
        /// Manufacturer side of the "CompanyStandard-Manufacturer" association; its name must match
        /// the attribute on the CompanyStandard side. It is only set from inside this assembly,
        /// through the internal setter or the linker call in Copy.
        /// </summary>
        [Association("CompanyStandard-Manufacturer")]
        [PersistentAttribute("CompanyStandard")]
        private CompanyStandard fCompanyStandard;

        #endregion Persisted values

        #endregion Fields

        #region Constructors

        internal Manufacturer(Session session)
            : base(session) { }

        internal Manufacturer(Session session, FentavexBase sourceItem, ITransferInfo transferInfo) : base(session, sourceItem, transferInfo) { }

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
            set { SetPropertyValue("Name", ref fName, value); }
        }

        #endregion External

        #region Links

        ICompanyStandard IManufacturer.CompanyStandard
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
        /// Aggregated means XPO treats these link rows as owned by the manufacturer, so they are
        /// deleted along with it.
        /// </summary>
        [Association("Manufacturer-ManufacturerGroupLink")]
        [Aggregated]
        public XPCollection<ManufacturerGroupLink> ManufacturerGroupLinks
        {
            get { return GetCollection<ManufacturerGroupLink>("ManufacturerGroupLinks"); }
        }

        /// <summary>
        /// Exposes the same links typed as IManufacturerGroupLink for callers that only know the
        /// interface.
        /// </summary>
        public System.Collections.Generic.IEnumerable<IManufacturerGroupLink> GroupLinks
        {
            get { return CollectionHelper2.AddRange<IManufacturerGroupLink>(ManufacturerGroupLinks); }
        }

        [Association("Manufacturer-AttributeBase")]
        public XPCollection<AttributeBase> Attributes
        {
            get { return GetCollection<AttributeBase>("Attributes"); }
        }

        #endregion Links

        #endregion Properties


        #region Methods

        /// <summary>
        /// Only Name has a rule; a null result for any other property means there is nothing to
        /// report.
        /// </summary>
        public override ValidationResultDto GetValidation(string propertyName)
        {
            if (propertyName == nameof(Name))
            {
                ManufacturerHolder validation = new ManufacturerHolder(this);
                return validation.Validate();
            };

            return null;
        }

        /// <summary>
        /// An empty string means deletion is allowed; otherwise the returned text is the reason it
        /// is not.
        /// </summary>
        public override string ValidateDelete()
        {
            if (IsFixed) return MessageCatalog.Lookup(TelprMessages.AlreadyFixed);
            return string.Empty;
        }

        #region IRemovable

        /// <summary>
        /// The new target is created in this object's Session, so source and copy share one unit of
        /// work.
        /// </summary>
        public ICopyable Copy()
        {
            return Copy(new Manufacturer(Session));
        }

        /// <summary>
        /// The company standard is not transferred by TransferFields; the linker call after the
        /// transfer session is disposed is what gives the copy the source's standard.
        /// </summary>
        public ICopyable Copy(ICopyable destination)
        {
            var copy = ArgumentGuard.CastAs<Manufacturer>(destination, false);
            using (var info = new TransferSession(ToggleState.CreateCopy, this))
            {
                TransferFields(this, copy, info);
            }
            ContextAccessor<ServiceHub>.Current.LinkerService.Link(fCompanyStandard, destination as Manufacturer);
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

        #endregion

        #region InternalCopy

        /// <summary>
        /// The base transfer runs first, then the name is written straight into the field, which
        /// bypasses SetPropertyValue. Links and attributes are not duplicated here.
        /// </summary>
        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo info)
        {
            var sourceItem = ArgumentGuard.CastAs<Manufacturer>(source, false);
            var copyItem = ArgumentGuard.CastAs<Manufacturer>(copy, false);

            base.TransferFields(sourceItem, copyItem, info);

            copyItem.fName = sourceItem.Name;

        }

        #endregion

        #region ILinked/ILinkedOwner Implementation

        /// <summary>
        /// The definition id is simply the object's GlobalId, persisted as "DefinitionId".
        /// </summary>
        [PersistentAttribute("DefinitionId")]
        public Guid DefinitionId => GlobalId;

        /// <summary>
        /// Evaluated on each read; it yields Guid.Empty while no company standard is assigned.
        /// </summary>
        [PersistentAttribute]
        public Guid OwnerDefinitionId => GetOwner()?.DefinitionId ?? Guid.Empty;

        public ILinkedOwner GetOwner()
        {
            return fCompanyStandard;
        }

        #endregion

        #region GetValidationTextOnSave

        /// <summary>
        /// The id and name are appended before the base builds the save-time validation text, so
        /// they become part of that output.
        /// </summary>
        public override string GetValidationTextOnSave()
        {
            PredicateCaches.OutputTextAppend("Manufacturer.DefinitionId", DefinitionId);
            PredicateCaches.OutputTextAppend("Manufacturer.Name", Name);

            return base.GetValidationTextOnSave();
        }

        #endregion

        #region Configuration

        /// <summary>
        /// A new empty list is returned on every access, so no individual property is tracked as
        /// configuration.
        /// </summary>
        public override System.Collections.Generic.List<string> ConfigurationProperties =>
            new System.Collections.Generic.List<string>();

        /// <summary>
        /// Registers this object for change tracking only when it is changed or deleted.
        /// </summary>
        public override bool RegisterConfigurationChange(IConfigurationChangeRegisterService service)
        {
            return service.WhenChangedOrDeleted(this);
        }

        #endregion

        #endregion Methods
    }
}
