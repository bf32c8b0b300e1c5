/*
 * Shared base of every typical. It holds the name, grouping, description and file details, plus
 * the company standard that owns it, all stored in the parent table. The typical owns its
 * variables through an aggregated association, so they are deleted with it. Selections only link
 * to it, but any selection keeps it from being removed. Removal goes from Remove to ValidateRemove
 * to ValidateDelete, which returns the in-use message before falling back to the base check;
 * Remove throws instead of deleting when a message comes back. Copying copies every field raw,
 * then maps the company standard in ResolveReferences.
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
    /// A typical of the company standard: a drawing, document or software file modules select.
    /// </summary>
    [MapInheritance(MapInheritanceType.ParentTable)]
    public abstract class TypicalBase : FentavexOid, ITypicalBase, ILinked, IReferableOid, IRemovable
    {
        [Persistent("IsTemplate")]
        private bool fIsTemplate;
        [Persistent("Enabled")]
        private bool fEnabled;
        [Persistent("Name")]
        private string fName;
        [Persistent("Group")]
        private string fGroup;
        [Persistent("SubGroup")]
        private string fSubGroup;
        [Persistent("Description")]
        private string fDescription;
        [Persistent("FileName")]
        private string fFileName;
        [Persistent("UserName")]
        private string fUserName;
        [Persistent("FileDate")]
        private DateTime fFileDate;
        [Persistent("CompanyStandard"), Association("CompanyStandard-TypicalBase")]
        private CompanyStandard fCompanyStandard;

        protected TypicalBase(Session session) : base(session) { }

        protected TypicalBase(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        [PersistentAlias("fIsTemplate")]
        public bool IsTemplate { get => fIsTemplate; set => SetPropertyValue(nameof(IsTemplate), ref fIsTemplate, value); }

        [PersistentAlias("fEnabled")]
        public bool Enabled { get => fEnabled; set => SetPropertyValue(nameof(Enabled), ref fEnabled, value); }

        [PersistentAlias("fName")]
        public string Name { get => fName; set => SetPropertyValue(nameof(Name), ref fName, value); }

        public string DisplayString => Name;

        [PersistentAlias("fGroup")]
        public string Group { get => fGroup; set => SetPropertyValue(nameof(Group), ref fGroup, value); }

        [PersistentAlias("fSubGroup")]
        public string SubGroup { get => fSubGroup; set => SetPropertyValue(nameof(SubGroup), ref fSubGroup, value); }

        [PersistentAlias("fDescription")]
        public string Description { get => fDescription; set => SetPropertyValue(nameof(Description), ref fDescription, value); }

        [PersistentAlias("fFileName")]
        public string FileName { get => fFileName; set => SetPropertyValue(nameof(FileName), ref fFileName, value); }

        /// <summary>
        /// UserName and FileDate have internal setters, so outside the assembly they change only
        /// through SetUserName and SetFileDate.
        /// </summary>
        [PersistentAlias("fUserName")]
        public string UserName { get => fUserName; internal set => SetPropertyValue(nameof(UserName), ref fUserName, value); }

        [PersistentAlias("fFileDate")]
        public DateTime FileDate { get => fFileDate; internal set => SetPropertyValue(nameof(FileDate), ref fFileDate, value); }

        /// <summary>
        /// Internal setter: the owning standard is set within this assembly, for example by
        /// ResolveReferences.
        /// </summary>
        [PersistentAlias("fCompanyStandard")]
        public CompanyStandard CompanyStandard { get => fCompanyStandard; internal set => SetPropertyValue(nameof(CompanyStandard), ref fCompanyStandard, value); }

        /// <summary>
        /// Aggregated: the typical owns its variables, and they are deleted with it.
        /// </summary>
        [Association("TypicalBase-TypicalVariable"), Aggregated]
        public XPCollection<TypicalVariable> TypicalVariables => GetCollection<TypicalVariable>(nameof(TypicalVariables));

        /// <summary>
        /// Not aggregated, so selections are not deleted with the typical; any entry here makes
        /// InUse true and blocks Remove.
        /// </summary>
        [Association("TypicalBase-SelectionTypical")]
        public XPCollection<SelectionTypicalBase> SelectionTypicals => GetCollection<SelectionTypicalBase>(nameof(SelectionTypicals));

        /// <summary>
        /// Each subclass decides where its preview image lives.
        /// </summary>
        public abstract string TypicalImagePath { get; }
        public bool InUse => SelectionTypicals.Any();
        public void SetFileDate(DateTime fileDate) => FileDate = fileDate;
        public void SetUserName(string userName) => UserName = userName;
        /// <summary>
        /// Returns Guid.Empty when no company standard is set.
        /// </summary>
        public Guid OwnerDefinitionId => CompanyStandard?.DefinitionId ?? Guid.Empty;
        public ILinkedOwner GetOwner() => CompanyStandard;
        /// <summary>
        /// An in-use typical gets the in-use message and the base check is not consulted; otherwise
        /// the base result is returned unchanged.
        /// </summary>
        public override string ValidateDelete() => InUse ? MessageCatalog.Lookup(App.ResourceKeys.Delete_InUse) : base.ValidateDelete();

        public string ValidateRemove() => ValidateDelete();

        public void Remove()
        {
            var message = ValidateRemove();
            // Any non-empty message aborts with a FunctionalException before Delete, so a failed
            // check deletes nothing.
            if (!string.IsNullOrEmpty(message)) throw new Utils.Exceptions.FunctionalException(message);
            Delete();
        }

        ICompanyStandard ITypicalBase.CompanyStandard => CompanyStandard;
        IEnumerable<ITypicalVariable> ITypicalBase.TypicalVariables => TypicalVariables;

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (TypicalBase)source;
            var to = (TypicalBase)copy;
            to.fIsTemplate = from.fIsTemplate;
            to.fEnabled = from.fEnabled;
            to.fName = from.fName;
            to.fGroup = from.fGroup;
            to.fSubGroup = from.fSubGroup;
            to.fDescription = from.fDescription;
            to.fFileName = from.fFileName;
            to.fUserName = from.fUserName;
            to.fFileDate = from.fFileDate;
            // The company standard is copied raw and mapped later by ResolveReferences. Variables
            // and selections are not copied here.
            to.fCompanyStandard = from.fCompanyStandard;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // Only the company standard needs mapping, because the other fields are plain values.
            if (fCompanyStandard != null) CompanyStandard = transferInfo.LookUpItem(fCompanyStandard);
        }
    }
}
