/*
 * Holds the stored state and behaviour shared by module types kept in one parent table. This
 * covers naming and grouping fields, an enabled flag, a root/derived flag with a definition id,
 * the owning library, a value set and an aggregated attribute collection. A new module starts as a
 * root whose definition id is its own global id. Deriving keeps the source's definition id, so a
 * root and its derived modules share it, while a plain copy gets a fresh id. Setting Library also
 * records that library's definition and root library ids. Subclasses shape ownership, copying,
 * deriving, filtering and in-use checks through the virtual members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Base of products, I/O, electrical, document and software modules and templates: a library item with
    /// attributes that is either a root definition or derived from one.
    /// </summary>
    [MapInheritance(MapInheritanceType.ParentTable)]
    public abstract class ModuleBase : FentavexOid, IModuleBase, IRootDerived, ICopyable
    {
        [Persistent("Name")]
        private string fName;
        [Persistent("Description")]
        private string fDescription;
        [Persistent("Function")]
        private string fFunction;
        [Persistent("Group")]
        private string fGroup;
        [Persistent("SubGroup")]
        private string fSubGroup;
        /// <summary>
        /// New modules start enabled.
        /// </summary>
        [Persistent("Enabled")]
        private bool fEnabled = true;
        [Persistent("ModuleKey")]
        private int fModuleKey;
        /// <summary>
        /// New modules start as roots; derived modules are marked non-root through the internal
        /// IsRoot setter.
        /// </summary>
        [Persistent("IsRoot")]
        private bool fIsRoot = true;
        /// <summary>
        /// Shared by a root module and the modules derived from it.
        /// </summary>
        [Persistent("DefinitionId")]
        private Guid fDefinitionId;
        /// <summary>
        /// Written by the Library setter and by TransferFields; the OwnerDefinitionId property only
        /// reads it.
        /// </summary>
        [Persistent("OwnerDefinitionId")]
        private Guid fOwnerDefinitionId;
        /// <summary>
        /// Taken from the library in the Library setter, or set through SetRootLibraryId.
        /// </summary>
        [Persistent("RootLibraryId")]
        private Guid fRootLibraryId;
        [Persistent("HasActiveValueSet")]
        private bool fHasActiveValueSet;
        [Persistent("DerivedFromTypical")]
        private bool fDerivedFromTypical;
        [Persistent("Library"), Association("Library-ModuleBase")]
        private Library fLibrary;
        [Persistent("ValueSet")]
        private ValueSet fValueSet;

        protected ModuleBase(Session session) : base(session)
        {
            // Skipped while XPO loads a stored row, so the saved definition id is not overwritten;
            // only a brand new module takes its own GlobalId.
            if (!IsLoading) fDefinitionId = GlobalId;
        }

        /// <summary>
        /// The definition id of an object built here is set by TransferFields, not by the check in
        /// the other constructor.
        /// </summary>
        protected ModuleBase(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        [PersistentAlias("fName")]
        public string Name
        {
            // Subclasses may compute the name in GetNameInner; by default it is the stored value.
            get => GetNameInner();
            // While IsNameReadOnly is true, assignments are ignored without any error.
            set { if (!IsNameReadOnly) SetPropertyValue(nameof(Name), ref fName, value); }
        }

        protected virtual bool IsNameReadOnly => false;

        protected virtual string GetNameInner() => fName;

        [PersistentAlias("fDescription")]
        public string Description { get => fDescription; set => SetPropertyValue(nameof(Description), ref fDescription, value); }

        [PersistentAlias("fFunction")]
        public string Function { get => fFunction; set => SetPropertyValue(nameof(Function), ref fFunction, value); }

        [PersistentAlias("fGroup")]
        public string Group { get => fGroup; set => SetPropertyValue(nameof(Group), ref fGroup, value); }

        [PersistentAlias("fSubGroup")]
        public string SubGroup { get => fSubGroup; set => SetPropertyValue(nameof(SubGroup), ref fSubGroup, value); }

        [PersistentAlias("fEnabled")]
        public bool Enabled { get => fEnabled; set => SetPropertyValue(nameof(Enabled), ref fEnabled, value); }

        [PersistentAlias("fModuleKey")]
        public int ModuleKey { get => fModuleKey; set => SetPropertyValue(nameof(ModuleKey), ref fModuleKey, value); }

        [PersistentAlias("fIsRoot")]
        public bool IsRoot { get => fIsRoot; internal set => SetPropertyValue(nameof(IsRoot), ref fIsRoot, value); }

        /// <summary>
        /// Always the inverse of IsRoot.
        /// </summary>
        public bool IsDerived => !IsRoot;

        [PersistentAlias("fDefinitionId")]
        public Guid DefinitionId { get => fDefinitionId; internal set => SetPropertyValue(nameof(DefinitionId), ref fDefinitionId, value); }

        [PersistentAlias("fOwnerDefinitionId")]
        public Guid OwnerDefinitionId => fOwnerDefinitionId;

        [PersistentAlias("fRootLibraryId")]
        public Guid RootLibraryId => fRootLibraryId;

        /// <summary>
        /// Besides the Library setter, this is the only way to change RootLibraryId.
        /// </summary>
        public void SetRootLibraryId(Guid rootLibraryId) => SetPropertyValue(nameof(RootLibraryId), ref fRootLibraryId, rootLibraryId);

        [PersistentAlias("fHasActiveValueSet")]
        public bool HasActiveValueSet { get => fHasActiveValueSet; set => SetPropertyValue(nameof(HasActiveValueSet), ref fHasActiveValueSet, value); }

        [PersistentAlias("fDerivedFromTypical")]
        public bool DerivedFromTypical { get => fDerivedFromTypical; internal set => SetPropertyValue(nameof(DerivedFromTypical), ref fDerivedFromTypical, value); }

        [PersistentAlias("fLibrary")]
        public Library Library
        {
            get => fLibrary;
            internal set
            {
                // SetPropertyValue returns false when the value is unchanged, so the ids are only
                // refreshed on a real change to a non-null library. Example: moving from library A
                // to B copies B's DefinitionId and RootLibraryId, while clearing the library keeps
                // A's ids.
                if (!SetPropertyValue(nameof(Library), ref fLibrary, value) || value == null) return;
                fOwnerDefinitionId = value.DefinitionId;
                fRootLibraryId = value.RootLibraryId;
            }
        }

        [PersistentAlias("fValueSet")]
        public ValueSet ValueSet { get => fValueSet; set => SetPropertyValue(nameof(ValueSet), ref fValueSet, value); }

        /// <summary>The module this one was derived from while a derive is running; not stored.</summary>
        [NonPersistent]
        internal ModuleBase DerivationSource { get; set; }

        /// <summary>
        /// A transient flag that is not stored.
        /// </summary>
        [NonPersistent]
        public bool Selected { get; set; }

        /// <summary>
        /// Reads fLibrary directly rather than GetOwner, so an owner supplied by a subclass does
        /// not affect it.
        /// </summary>
        public bool IsProjectItem => fLibrary is Project;

        /// <summary>
        /// ValidateDelete blocks deletion while this is true; subclasses override it.
        /// </summary>
        public virtual bool InUse => false;

        /// <summary>
        /// Aggregated, so XPO deletes a module's attributes together with it.
        /// </summary>
        [Association("ModuleBase-AttributeBase"), Aggregated]
        public XPCollection<AttributeBase> Attributes => GetCollection<AttributeBase>(nameof(Attributes));

        /// <summary>
        /// Only the enabled attributes.
        /// </summary>
        public IEnumerable<IAttributeBase> SelectedAttributes => Attributes.Where(a => a.Enabled);

        public void ReloadAttributes() => Attributes.Reload();

        public virtual IAttributeContainer TopAttributeContainer => this;

        /// <summary>
        /// A new empty list on every call; subclasses can fill one with AddCollectionItems.
        /// </summary>
        public virtual IList<IAttributeContainer> BottomAttributeContainers => new List<IAttributeContainer>();

        protected static void AddCollectionItems(IList<IAttributeContainer> list, IEnumerable<IAttributeContainer> items)
        {
            foreach (var item in items) list.Add(item);
        }

        ILibrary IModuleBase.Library => Library;
        IValueSet IModuleBase.ValueSet => ValueSet;
        IEnumerable<IAttributeBase> IAttributeContainer.Attributes => Attributes;

        /// <summary>
        /// By default the owner is the library; subclasses may put another owner first.
        /// </summary>
        public virtual ILinkedOwner GetOwner() => fLibrary;

        /// <summary>Whether the owner of this module is a root item.</summary>
        protected internal virtual bool IsOwnerRoot() => (GetOwner() as ModuleBase)?.IsRoot ?? true;

        /// <summary>Whether this module hangs under an owner it may belong to.</summary>
        protected internal virtual bool IsOwnerValid() => GetOwner() != null;

        /// <summary>
        /// By default a selection includes children.
        /// </summary>
        internal virtual Interface.BusinessLayer.Enum.SelectionType SelectionType() => Interface.BusinessLayer.Enum.SelectionType.IncludeChildren;

        /// <summary>The collection of this module that holds items of the given type.</summary>
        protected virtual XPBaseCollection GetCollectionByType(Type type)
            => typeof(AttributeBase).IsAssignableFrom(type) ? Attributes : throw new NotSupportedException(type.Name);

        /// <summary>The collection of this module that holds typical selections of the given type.</summary>
        protected virtual XPBaseCollection GetSelectionCollection(Type type) => GetCollectionByType(type);

        /// <summary>The criteria that limit the items shown with this module; null for none.</summary>
        protected virtual CriteriaOperator GetFilterCriteria() => null;

        /// <summary>
        /// Types without their own copy throw NotSupportedException naming their display type.
        /// </summary>
        public virtual ICopyable Copy() => throw new NotSupportedException(TypeDisp);

        public virtual ICopyable Copy(ICopyable destination)
        {
            var copy = (ModuleBase)destination;
            // Fields are copied inside a copy-mode TransferSession that is disposed afterwards;
            // the destination passed in is the object returned.
            using (var info = new TransferSession(ToggleState.Copy, this))
                TransferFields(this, copy, info);
            return copy;
        }

        public abstract IRootDerived Derive(ITransferInfo transferInfo);

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (ModuleBase)source;
            var to = (ModuleBase)copy;
            to.fName = from.fName;
            to.fDescription = from.fDescription;
            to.fFunction = from.fFunction;
            to.fGroup = from.fGroup;
            to.fSubGroup = from.fSubGroup;
            to.fEnabled = from.fEnabled;
            to.fModuleKey = from.fModuleKey;
            to.fHasActiveValueSet = from.fHasActiveValueSet;
            to.fDerivedFromTypical = from.fDerivedFromTypical;
            to.fValueSet = from.fValueSet;
            to.fLibrary = from.fLibrary;
            to.fOwnerDefinitionId = from.fOwnerDefinitionId;
            to.fRootLibraryId = from.fRootLibraryId;
            to.fIsRoot = from.fIsRoot;
            // Deriving keeps the source's definition id; a copy, or a call without transferInfo,
            // gets the copy's own GlobalId. Example: deriving from a root with id D gives a module
            // with id D, while copying that module gives it a new id.
            to.fDefinitionId = transferInfo != null && transferInfo.IsDeriving ? from.fDefinitionId : to.GlobalId;
            // Links the new module to its source only while deriving.
            if (transferInfo != null && transferInfo.IsDeriving) to.DerivationSource = from;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // The setter refreshes OwnerDefinitionId and RootLibraryId when the mapped library
            // differs from the copied one.
            if (fLibrary != null) Library = transferInfo.LookUpItem(fLibrary);
        }

        /// <summary>Name, group and subgroup must be given, as Create modules asks.</summary>
        public override ValidationResultDto GetValidation(string propertyName)
        {
            // Name, Group and SubGroup are required; every other property is validated by the
            // base.
            switch (propertyName)
            {
                case nameof(Name):
                    return ValidateRequired(Name);
                case nameof(Group):
                    return ValidateRequired(Group);
                case nameof(SubGroup):
                    return ValidateRequired(SubGroup);
                default:
                    return base.GetValidation(propertyName);
            }
        }

        /// <summary>
        /// Null, empty or whitespace-only values get the required-field message; any other value
        /// gives a result with a null message.
        /// </summary>
        private static ValidationResultDto ValidateRequired(string value)
            => ValidationResultDto.Create(string.IsNullOrWhiteSpace(value) ? MessageCatalog.Lookup(App.ResourceKeys.Input_RequiredField) : null);

        /// <summary>
        /// A module in use gets the in-use message; otherwise the base check decides.
        /// </summary>
        public override string ValidateDelete() => InUse ? MessageCatalog.Lookup(App.ResourceKeys.Delete_InUse) : base.ValidateDelete();

        public void Remove()
        {
            // Deletion only proceeds when validation returns null or empty; any message is thrown
            // as a FunctionalException.
            var message = ValidateDelete();
            if (!string.IsNullOrEmpty(message)) throw new Utils.Exceptions.FunctionalException(message);
            Delete();
        }

        /// <summary>
        /// A new list on each call naming the properties treated as configuration.
        /// </summary>
        public override List<string> ConfigurationProperties => new List<string> { nameof(Name), nameof(Enabled), nameof(ValueSet), nameof(HasActiveValueSet) };
    }
}
