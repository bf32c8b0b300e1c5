/*
 * Base for template types. It carries a name, a root flag, a root library id and a company
 * standard, and collects the level descriptions that refer to it. Each subclass names its owning
 * template through GetOwner, which feeds OwnerDefinitionId. The type's own global id serves as its
 * definition id when it acts as a linked owner. Deletion is guarded: InUse, which subclasses
 * widen, makes ValidateDelete return a catalog message, and Remove throws that message as a
 * FunctionalException instead of deleting.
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
    /// A kind of template (page, location) that location formats and typicals refer to.
    /// </summary>
    [MapInheritance(MapInheritanceType.ParentTable)]
    public abstract class TemplateTypeBase : FentavexOid, ITemplateTypeBase, ILinkedOwner, ILinked, IRemovable
    {
        [Persistent("Name")]
        private string fName;
        [Persistent("IsRoot")]
        private bool fIsRoot;
        [Persistent("RootLibraryId")]
        private Guid fRootLibraryId;
        [Persistent("CompanyStandard"), Association("CompanyStandard-TemplateTypeBase")]
        private CompanyStandard fCompanyStandard;

        protected TemplateTypeBase(Session session) : base(session) { }

        /// <summary>
        /// When this type acts as a linked owner, its own global id is its definition id.
        /// </summary>
        Guid ILinkedOwner.DefinitionId => GetGlobalId();

        protected TemplateTypeBase(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        [PersistentAlias("fName")]
        public string Name { get => fName; set => SetPropertyValue(nameof(Name), ref fName, value); }

        /// <summary>
        /// Only code in this assembly sets the root state; outside callers can only read it.
        /// </summary>
        [PersistentAlias("fIsRoot")]
        public bool IsRoot { get => fIsRoot; internal set => SetPropertyValue(nameof(IsRoot), ref fIsRoot, value); }

        [PersistentAlias("fRootLibraryId")]
        public Guid RootLibraryId { get => fRootLibraryId; internal set => SetPropertyValue(nameof(RootLibraryId), ref fRootLibraryId, value); }

        [PersistentAlias("fCompanyStandard")]
        public CompanyStandard CompanyStandard { get => fCompanyStandard; internal set => SetPropertyValue(nameof(CompanyStandard), ref fCompanyStandard, value); }

        [Association("TemplateTypeBase-LocationFormatLevelDescription")]
        public XPCollection<LocationFormatLevelDescription> LocationFormatLevelDescriptions => GetCollection<LocationFormatLevelDescription>(nameof(LocationFormatLevelDescriptions));

        /// <summary>The template this type is linked to; the linker's owner of the type.</summary>
        public abstract ILinkedOwner GetOwner();

        /// <summary>
        /// GetOwner is called first, then the owner's DefinitionId is read; with no owner the
        /// result is Guid.Empty.
        /// </summary>
        public Guid OwnerDefinitionId => GetOwner()?.DefinitionId ?? Guid.Empty;

        /// <summary>
        /// This base test is true as soon as one level description refers to the type, and
        /// subclasses may add further tests.
        /// </summary>
        public virtual bool InUse => LocationFormatLevelDescriptions.Any();
        /// <summary>
        /// A non-null message blocks deletion. While the type is in use, the base check is never
        /// consulted and the in-use message is returned.
        /// </summary>
        public override string ValidateDelete() => InUse ? MessageCatalog.Lookup(App.ResourceKeys.Delete_InUse) : base.ValidateDelete();

        public string ValidateRemove() => ValidateDelete();

        /// <summary>
        /// Validation always runs before Delete, so an in-use type is never deleted here. Only a
        /// null or empty message lets deletion go ahead.
        /// </summary>
        public void Remove()
        {
            var message = ValidateRemove();
            if (!string.IsNullOrEmpty(message)) throw new Utils.Exceptions.FunctionalException(message);
            Delete();
        }

        /// <summary>
        /// The four stored fields are copied straight into the copy's backing fields; the company
        /// standard is still the source's until ResolveReferences replaces it.
        /// </summary>
        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (TemplateTypeBase)source;
            var to = (TemplateTypeBase)copy;
            to.fName = from.fName;
            to.fIsRoot = from.fIsRoot;
            to.fRootLibraryId = from.fRootLibraryId;
            to.fCompanyStandard = from.fCompanyStandard;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // A null company standard is left null; otherwise the setter stores what the transfer
            // info looks up, so the association side is updated.
            if (fCompanyStandard != null) CompanyStandard = transferInfo.LookUpItem(fCompanyStandard);
        }
    }
}
