/*
 * Stores an interface that products of a company standard can offer, with a name, grouping, an
 * enabled flag and aggregated attributes. Deleting is refused while any SelectionProductInterface
 * points at it: ValidateDelete reports the in-use message, and Remove turns a non-empty message
 * into an exception before deleting. Copy creates a new instance in the same session and transfers
 * fields into it inside a transfer session.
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
    /// An interface products offer to each other, with its attributes.
    /// </summary>
    public class ProductInterface : FentavexOid, IProductInterface, ICopyable, IRemovable
    {
        internal const string TYPE_DISPLAY_STRING = "Product interface";
        internal const string TYPE_ID_STRING = "PRODINTF";

        [Persistent("Name")]
        private string fName;
        [Persistent("Description")]
        private string fDescription;
        [Persistent("Group")]
        private string fGroup;
        [Persistent("SubGroup")]
        private string fSubGroup;
        [Persistent("Enabled")]
        private bool fEnabled;
        [Persistent("CompanyStandard"), Association("CompanyStandard-ProductInterface")]
        private CompanyStandard fCompanyStandard;

        public ProductInterface(Session session) : base(session) { }

        public ProductInterface(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fName")]
        public string Name { get => fName; set => SetPropertyValue(nameof(Name), ref fName, value); }

        [PersistentAlias("fDescription")]
        public string Description { get => fDescription; set => SetPropertyValue(nameof(Description), ref fDescription, value); }

        [PersistentAlias("fGroup")]
        public string Group { get => fGroup; set => SetPropertyValue(nameof(Group), ref fGroup, value); }

        [PersistentAlias("fSubGroup")]
        public string SubGroup { get => fSubGroup; set => SetPropertyValue(nameof(SubGroup), ref fSubGroup, value); }

        [PersistentAlias("fEnabled")]
        public bool Enabled { get => fEnabled; set => SetPropertyValue(nameof(Enabled), ref fEnabled, value); }

        /// <summary>
        /// The setter is internal, so the standard can be changed only from this assembly.
        /// </summary>
        [PersistentAlias("fCompanyStandard")]
        public CompanyStandard CompanyStandard { get => fCompanyStandard; internal set => SetPropertyValue(nameof(CompanyStandard), ref fCompanyStandard, value); }

        [Association("ProductInterface-ProductInterfaceAttribute"), Aggregated]
        public XPCollection<ProductInterfaceAttribute> ProductInterfaceAttributes => GetCollection<ProductInterfaceAttribute>(nameof(ProductInterfaceAttributes));

        public Guid DefinitionId => GlobalId;
        /// <summary>
        /// This is Guid.Empty when no standard is set.
        /// </summary>
        public Guid OwnerDefinitionId => CompanyStandard?.DefinitionId ?? Guid.Empty;
        public ILinkedOwner GetOwner() => CompanyStandard;
        /// <summary>
        /// Each call runs a query over the selection links in the session. Only a null or empty
        /// message lets Remove go on to delete.
        /// </summary>
        public override string ValidateDelete() => Session.Query<SelectionProductInterface>().Any(s => s.ProductInterface == this) ? MessageCatalog.Lookup(App.ResourceKeys.Delete_InUse) : base.ValidateDelete();

        /// <summary>
        /// Removing follows exactly the same check as deleting.
        /// </summary>
        public string ValidateRemove() => ValidateDelete();

        public void Remove()
        {
            // The check runs before Delete, so an interface still used by a selection is never
            // deleted through this path; the exception carries the looked-up message.
            var message = ValidateRemove();
            if (!string.IsNullOrEmpty(message)) throw new Utils.Exceptions.FunctionalException(message);
            Delete();
        }

        /// <summary>
        /// The new object lives in the same session as the source.
        /// </summary>
        public ICopyable Copy() => Copy(new ProductInterface(Session));

        /// <summary>
        /// The destination must be a ProductInterface; any other ICopyable throws
        /// InvalidCastException at the cast.
        /// </summary>
        public ICopyable Copy(ICopyable destination)
        {
            // The session is disposed as soon as the fields are copied, and the same destination
            // object is returned.
            using (var info = new TransferSession(ToggleState.Copy, this))
                TransferFields(this, (ProductInterface)destination, info);
            return destination;
        }

        ICompanyStandard IProductInterface.CompanyStandard => CompanyStandard;
        IEnumerable<IProductInterfaceAttribute> IProductInterface.ProductInterfaceAttributes => ProductInterfaceAttributes;

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (ProductInterface)source;
            var to = (ProductInterface)copy;
            // These writes bypass SetPropertyValue, and this override leaves the
            // ProductInterfaceAttributes collection alone.
            to.fName = from.fName;
            to.fDescription = from.fDescription;
            to.fGroup = from.fGroup;
            to.fSubGroup = from.fSubGroup;
            to.fEnabled = from.fEnabled;
            to.fCompanyStandard = from.fCompanyStandard;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // A null standard stays null; a set one is replaced by LookUpItem's result through the
            // setter.
            if (fCompanyStandard != null) CompanyStandard = transferInfo.LookUpItem(fCompanyStandard);
        }
    }
}
