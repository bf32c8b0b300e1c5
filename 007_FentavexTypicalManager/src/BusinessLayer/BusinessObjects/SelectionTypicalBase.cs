/*
 * Abstract base for records that select a typical. Module and template selections share it, and
 * XPO stores them in this parent's table. It keeps the root flag, the definition and library ids
 * and the chosen typical, and reads name, file name, image path and variables from that typical.
 * Subclasses supply Module, Product, GetOwner and Derive, and the owner id comes from whatever
 * GetOwner returns. Selected changes only through SetSelected, which calls the RefreshSelection
 * hook when the stored value really changes.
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
    /// The selection of a typical by a module or a template.
    /// </summary>
    [MapInheritance(MapInheritanceType.ParentTable)]
    public abstract class SelectionTypicalBase : FentavexOid, ISelectionTypicalBase, IRootDerived
    {
        [Persistent("IsTemplateTypical")]
        private bool fIsTemplateTypical;
        [Persistent("IsRoot")]
        private bool fIsRoot;
        [Persistent("DefinitionId")]
        private Guid fDefinitionId;
        [Persistent("RootLibraryId")]
        private Guid fRootLibraryId;
        [Persistent("Typical"), Association("TypicalBase-SelectionTypical")]
        private TypicalBase fTypical;

        protected SelectionTypicalBase(Session session) : base(session) { }

        protected SelectionTypicalBase(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        [PersistentAlias("fIsTemplateTypical")]
        public bool IsTemplateTypical { get => fIsTemplateTypical; set => SetPropertyValue(nameof(IsTemplateTypical), ref fIsTemplateTypical, value); }

        [PersistentAlias("fIsRoot")]
        public bool IsRoot { get => fIsRoot; internal set => SetPropertyValue(nameof(IsRoot), ref fIsRoot, value); }

        [PersistentAlias("fDefinitionId")]
        public Guid DefinitionId { get => fDefinitionId; internal set => SetPropertyValue(nameof(DefinitionId), ref fDefinitionId, value); }

        [PersistentAlias("fRootLibraryId")]
        public Guid RootLibraryId { get => fRootLibraryId; internal set => SetPropertyValue(nameof(RootLibraryId), ref fRootLibraryId, value); }

        [PersistentAlias("fTypical")]
        public TypicalBase Typical { get => fTypical; set => SetPropertyValue(nameof(Typical), ref fTypical, value); }

        /// <summary>
        /// Read-only from outside, so every change goes through SetSelected and its refresh.
        /// </summary>
        [PersistentAlias("fSelected")]
        public bool Selected => fSelected;
        [Persistent("Selected")]
        private bool fSelected;
        public void SetSelected(bool selected)
        {
            // SetPropertyValue returns true only when the value changed. Going from false to true
            // refreshes; setting true again does not.
            if (SetPropertyValue(nameof(Selected), ref fSelected, selected)) RefreshSelection();
        }
        /// <summary>
        /// Goes through the internal setter, so code outside the assembly can still set the id.
        /// </summary>
        public void SetDefinitionId(Guid definitionId) => DefinitionId = definitionId;
        /// <summary>Brings what depends on the selection up to date after it changed.</summary>
        protected virtual void RefreshSelection() { }
        public string Name => Typical?.Name;
        public string FileName => Typical?.FileName;
        public string TypicalImagePath => Typical?.TypicalImagePath;
        public Guid TypicalId => Typical?.GlobalId ?? Guid.Empty;
        public bool IsDerived => !IsRoot;
        public abstract ModuleBase Module { get; }
        public abstract IProduct Product { get; }
        /// <summary>
        /// An empty sequence when no typical is set, so callers can enumerate without a null check.
        /// </summary>
        public IEnumerable<TypicalVariable> TypicalVariables => Typical?.TypicalVariables ?? Enumerable.Empty<TypicalVariable>();
        IEnumerable<ITypicalVariable> ISelectionTypicalBase.TypicalVariables => TypicalVariables;
        ITypicalBase ISelectionTypicalBase.Typical => Typical;
        /// <summary>
        /// Guid.Empty when GetOwner returns null.
        /// </summary>
        public Guid OwnerDefinitionId => GetOwner()?.DefinitionId ?? Guid.Empty;
        public abstract ILinkedOwner GetOwner();
        public abstract IRootDerived Derive(ITransferInfo transferInfo);
        /// <summary>
        /// By default this is the same check as deletion; subclasses may override it.
        /// </summary>
        public virtual string ValidateRemove() => ValidateDelete();

        /// <summary>
        /// Selected is not among the copied fields, so this method leaves the copy's fSelected as
        /// it already was.
        /// </summary>
        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (SelectionTypicalBase)source;
            var to = (SelectionTypicalBase)copy;
            to.fIsTemplateTypical = from.fIsTemplateTypical;
            to.fIsRoot = from.fIsRoot;
            to.fDefinitionId = from.fDefinitionId;
            to.fRootLibraryId = from.fRootLibraryId;
            to.fTypical = from.fTypical;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // Only the typical is a reference; the Guid ids stay as copied.
            if (fTypical != null) Typical = transferInfo.LookUpItem(fTypical);
        }
    }
}
