/*
 * Stores an attribute definition, or a derived copy of one, as an XPO object, along with the
 * single owner it hangs on and its relation links. A root is its own definition: its DefinitionId
 * equals its GlobalId. Derived copies keep the root's DefinitionId and throw on changes to Name,
 * CadFieldName and Group. Root setters push the new value through RootProviderLocator before
 * storing it, while Description, Expression and ReadOnly are forwarded to matching derived copies
 * or instance values. Copy, Derive and transfers run TransferFields, then CopyData, then
 * CopyFieldsTo, and ResolveReferences later remaps references to transfer targets. Remove
 * validates first, unlinks a derived attribute from its owner's chain, then deletes; OnDeleting
 * drops relation links and instance values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils.Exceptions;


namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Subclasses supply the type string, the copy factory and the reset payload handler. Each
    /// persistent field is reached through a PersistentAlias property.
    /// </summary>
    public abstract class AttributeBase : FentavexOid, ICopyable, IRemovable, IRootDerived, IHierarchyNode, IReferable,
        IResettable, IValueSetAttributeValue, IAttributeBase, IAttributeRelatable, IAttributeDefinitionBase
    {
        public const string TYPE_DISPLAY_STRING = "Attribute";
        internal const string TYPE_ID_STRING = "Attibute";
        internal const string ValueAsObjectPropertyName = nameof(ValueAsObject);

        #region Persistent fields

        /// <summary>
        /// Starts empty rather than null. The Name getter prefers fTemporaryName while a rename is
        /// pending.
        /// </summary>
        [PersistentAttribute(nameof(Name))] private string fName = string.Empty;

        [PersistentAttribute(nameof(CadFieldName))]
        private string fCadFieldName;

        [PersistentAttribute(nameof(Description))] [Size(512)]
        private string fDescription;

        [PersistentAttribute(nameof(Group))] private string fGroup;

        [PersistentAttribute(nameof(RootLibraryId))]
        private Guid fRootLibraryId;

        [PersistentAttribute(nameof(ReadOnly))]
        private bool fReadOnly;

        /// <summary>
        /// Defaults to true, so every newly created attribute starts as a root; the constructor
        /// pairs this with DefinitionId = GlobalId.
        /// </summary>
        [PersistentAttribute(nameof(IsRoot))]
        private bool fIsRoot = true;

        /// <summary>
        /// Indexed together with fIsRoot, matching the queries below that filter on !IsRoot
        /// &amp;&amp; DefinitionId == ... to find all derived copies of one definition.
        /// </summary>
        [PersistentAttribute(nameof(DefinitionId))]
        [Indexed(nameof(fIsRoot))]
        private Guid fDefinitionId;

        [PersistentAttribute(nameof(CompanyStandard))]
        [Association("CompanyStandard-AttributeDefinitions")]
        private CompanyStandard fCompanyStandard;

        [PersistentAttribute(nameof(AttributeRelation))]
        [Association("AttributeRelation-AttributeBase")]
        private AttributeRelation fAttributeRelation;

        /// <summary>
        /// Set only when this attribute holds the value of a relation. It changes where
        /// RootLibraryId comes from and is the last owner GetOwner falls back to.
        /// </summary>
        [PersistentAttribute(nameof(AttributeRelationValue))]
        private AttributeRelation fAttributeRelationValue;

        [PersistentAttribute(nameof(Project))]
        [Association("Project-AttributeBase")]
        private Project fProject;

        [PersistentAttribute(nameof(Module))]
        [Association("ModuleBase-AttributeBase")]
        private ModuleBase fModule;

        [PersistentAttribute(nameof(Panel))]
        [Association("Panel-AttributeBase")]
        private Panel fPanel;

        [PersistentAttribute(nameof(ValueSetAttribute))]
        [Association("ValueSetAttribute-AttributeBase")]
        private ValueSetAttribute fValueSetAttribute;

        [PersistentAttribute(nameof(Manufacturer))]
        [Association("Manufacturer-AttributeBase")]
        private Manufacturer fManufacturer;

        /// <summary>
        /// Has no field-level persistence attribute; it is stored through the [Persistent]
        /// LocationFormatLevelBase property.
        /// </summary>
        private LocationFormatLevelBase fLocationLevelFormatBase;

        private bool fEnabled = true;

        private ManufacturerGroup fManufacturerGroup;

        [PersistentAttribute(nameof(Expression))]
        [Size(SizeAttribute.Unlimited)]
        private string fExpression = string.Empty;

        /// <summary>
        /// Pending name shown by the Name getter while validation rejects it; ResetCachedState and
        /// a successful rename clear it.
        /// </summary>
        private string fTemporaryName;

        /// <summary>
        /// Cache for ValueSetType; the value Unknown means "not yet computed".
        /// </summary>
        private AttributeValueSetType fAttributeValueSetType;

        [PersistentAttribute(nameof(PanelDefinition))]
        [Association("PanelDefinition_Attributes")]
        private PanelDefinition fPanelDefinition;

        [PersistentAttribute(nameof(ProjectDefinition))]
        [Association("ProjectDefinition_Attributes")]
        private ProjectDefinition fProjectDefinition;

        #endregion

        #region Imlementations

        /// <summary>
        /// When IsLoading is true, the stored DefinitionId from the database is kept and is not
        /// overwritten.
        /// </summary>
        protected AttributeBase(Session session) : base(session)
        {
            // A new attribute is a root, its own definition.
            if (!IsLoading) fDefinitionId = GlobalId;
        }

        protected AttributeBase(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo)
        {
        }

        /// <summary>
        /// Used by TypeAsString unless the attribute is a non-value member of a relation.
        /// </summary>
        protected internal abstract string ComputeTypeAsString();

        public abstract ICopyable Copy();

        /// <summary>
        /// Reached through IResettable.Apply.
        /// </summary>
        protected abstract void Apply(object p);

        #endregion

        #region Replace instance on update

        /// <summary>
        /// Aggregated, so XPO deletes these instance rows together with the attribute.
        /// </summary>
        [Association("InstanceAttribute-AttributeBase")]
        [Aggregated]
        internal XPCollection<InstanceAttributeDE> InstanceAttributes =>
            GetCollection<InstanceAttributeDE>(nameof(InstanceAttributes));

        #endregion

        #region Attribute definition

        ICompanyStandard IAttributeDefinitionBase.CompanyStandard => CompanyStandard;

        [PersistentAlias(nameof(fCompanyStandard))]
        public CompanyStandard CompanyStandard
        {
            get => fCompanyStandard;
            set
            {
                // A null standard leaves RootLibraryId as it was; a non-null one copies its root
                // library id first, so both change in the same set.
                if (value != null)
                {
                    SetRootLibraryId(value.RootLibraryId);
                }

                SetPropertyValue(nameof(CompanyStandard), ref fCompanyStandard, value);
            }
        }

        /// <summary>
        /// For an attribute holding a relation's value whose relation has a Product, the product's
        /// root library wins over the stored field. Example: stored id A, value relation with
        /// product on library B gives B; without a product it gives A.
        /// </summary>
        [PersistentAlias(nameof(fRootLibraryId))]
        public Guid RootLibraryId =>
            IsAttributeRelationValue && fAttributeRelationValue.Product != null
                ? fAttributeRelationValue.Product.RootLibraryId
                : fRootLibraryId;

        /// <summary>
        /// Writes the stored field only; RootLibraryId may still report the relation product's
        /// library instead.
        /// </summary>
        internal void SetRootLibraryId(Guid value) => SetPropertyValue(nameof(RootLibraryId), ref fRootLibraryId, value);

        #endregion

        #region derived attribute assignments

        [Association("AttributeBase-AttributeFilterLink")]
        [Aggregated]
        public XPCollection<AttributeFilterLink> AttributeFilterLinks =>
            GetCollection<AttributeFilterLink>(nameof(AttributeFilterLinks));

        #endregion

        #region LinkedOwner

        [PersistentAlias(nameof(fPanelDefinition))]
        public PanelDefinition PanelDefinition => fPanelDefinition;

        [PersistentAlias(nameof(fProjectDefinition))]
        public ProjectDefinition ProjectDefinition => fProjectDefinition;

        [PersistentAlias(nameof(fProject))]
        public Project Project
        {
            get => fProject;
            internal set => SetPropertyValue(nameof(Project), ref fProject, value);
        }

        [PersistentAlias(nameof(fModule))]
        public ModuleBase Module => fModule;

        [PersistentAlias(nameof(fPanel))]
        public Panel Panel
        {
            get => fPanel;
            internal set => SetPropertyValue(nameof(Panel), ref fPanel, value);
        }

        #endregion

        #region Format

        [Persistent]
        public LocationFormatLevelBase LocationFormatLevelBase
        {
            get => fLocationLevelFormatBase;
            set
            {
                // The early return keeps the back-links below from being touched when the same
                // format is assigned again.
                if (fLocationLevelFormatBase == value)
                {
                    return;
                }

                var prevLocationFormat = fLocationLevelFormatBase;
                SetPropertyValue(nameof(LocationFormatLevelBase), ref fLocationLevelFormatBase, value);

                // The old format's back-reference is cleared only if it still points here, so a
                // format already taken over by another attribute is left alone.
                if (prevLocationFormat != null)
                {
                    if (prevLocationFormat.Attribute == this)
                    {
                        prevLocationFormat.Attribute = null;
                    }
                }

                if (fLocationLevelFormatBase != null)
                {
                    // Keeps the link two-way: the new format points back at this attribute.
                    fLocationLevelFormatBase.Attribute = this;
                }
            }
        }

        #endregion

        #region ValueSet related


        [Association("AttributeBase-ValueSetConfigAttribute")]
        [Aggregated]
        public XPCollection<ValueSetConfigAttribute> ValueSetConfigAttributes =>
            GetCollection<ValueSetConfigAttribute>(nameof(ValueSetConfigAttributes));

        IEnumerable<IValueSetConfigAttribute> IAttributeBase.ValueSetConfigAttributes => ValueSetConfigAttributes;

        [PersistentAlias(nameof(fValueSetAttribute))]
        public ValueSetAttribute ValueSetAttribute => fValueSetAttribute;

        IValueSetAttribute IValueSetAttributeValue.ValueSetAttribute => ValueSetAttribute;

        [PersistentAlias(nameof(fManufacturer))]
        public Manufacturer Manufacturer
        {
            get => fManufacturer;
            set => SetPropertyValue(nameof(Manufacturer), ref fManufacturer, value);
        }

        IManufacturer IValueSetAttributeValue.Manufacturer => Manufacturer;

        #endregion

        #region Relations

        [PersistentAlias(nameof(fAttributeRelation))]
        public AttributeRelation AttributeRelation
        {
            get => fAttributeRelation;
            set => SetPropertyValue(nameof(AttributeRelation), ref fAttributeRelation, value);
        }

        IAttributeRelation IAttributeRelatable.AttributeRelation => AttributeRelation;

        public bool HasRelation => AttributeRelation != null;

        /// <summary>True when the relation the attribute belongs to, or holds the value of, has a take-over member.</summary>
        public bool HasTakeOverRelations => (AttributeRelation ?? AttributeRelationValue)?.AttributeBases.Any(a => a is AttributeTakeOver) ?? false;

        /// <summary>
        /// May return this attribute itself when it is the relation's value attribute.
        /// </summary>
        public IAttributeBase AttributeRelationValueAttribute =>
            HasRelation ? AttributeRelation.ValueAttribute : null;

        /// <summary>
        /// Prefers the relation this attribute belongs to, then the relation it holds the value of,
        /// else null.
        /// </summary>
        public int? AttributeRelationId =>
            HasRelation ? AttributeRelation.RelationId : (int?)fAttributeRelationValue?.RelationId;

        internal void SetAttributeRelationValue(AttributeRelation value)
        {
            // Skips the change notification when the same relation is assigned again.
            if (fAttributeRelationValue == value)
            {
                return;
            }

            SetPropertyValue(nameof(fAttributeRelationValue), ref fAttributeRelationValue, value);
        }

        [NonPersistent]
        internal bool IsAttributeRelationValue => fAttributeRelationValue != null;

        [PersistentAlias("fAttributeRelationValue")]
        internal AttributeRelation AttributeRelationValue => fAttributeRelationValue;

        IAttributeRelation IAttributeBase.AttributeRelationValue => AttributeRelationValue;

        #endregion

        #region ProductConfigurations

        [Aggregated]
        [Association("ProductConfigurationValue-AttributeBase")]
        internal XPCollection<ProductConfigurationValueDE> ProductConfigurationValues =>
            GetCollection<ProductConfigurationValueDE>(nameof(ProductConfigurationValues));

        #endregion

        #region derived attribute assignments

        /// <summary>The attribute definitions of the active company standard, in the main unit of work.</summary>
        public static XPCollection<AttributeBase> GetAll()
            => new XPCollection<AttributeBase>(ServiceLocator.Get<IDataService>().UnitOfWork, CriteriaOperator.Parse("CompanyStandard.Oid = ?", ApplicationContext.Current.CompanyStandard?.Oid));

        public override string TypeDisp => TYPE_DISPLAY_STRING;
        public override string TypeId => TYPE_ID_STRING;

        /// <summary>
        /// Changes go through SetIsRoot, which also fixes DefinitionId.
        /// </summary>
        [PersistentAlias(nameof(fIsRoot))]
        public bool IsRoot => fIsRoot;

        internal void SetIsRoot(bool value)
        {
            // Tests the current state before it changes: a root is pinned to its own GlobalId
            // first. Callers turning a copy into a derived attribute must call SetDefinitionId
            // afterwards, as Derive and CopyFieldsTo do.
            if (fIsRoot)
            {
                fDefinitionId = GlobalId;
            }

            SetPropertyValue(nameof(IsRoot), ref fIsRoot, value);
        }

        [NonPersistent]
        public bool IsDerived => !IsRoot;

        public bool Enabled
        {
            get => fEnabled;
            set => SetPropertyValue(nameof(Enabled), ref fEnabled, value);
        }

        [NonPersistent]
        public bool Selected => true;

        [PersistentAlias(nameof(fReadOnly))]
        public bool ReadOnly
        {
            // Reports read-only whenever the attribute is not editable, whatever the stored flag
            // says; PersistentReadonly returns the raw stored flag.
            get => !IsEditable || fReadOnly;
            set
            {
                // No-op when the value is unchanged or CanDo_SetReadonly refuses.
                if (fReadOnly == value || !this.CanDo_SetReadonly())
                {
                    return;
                }

                SetPropertyValue(nameof(ReadOnly), ref fReadOnly, value);
                // While the object is loading, only the flag is stored; afterwards the change is
                // also pushed to instance attributes.
                if (!IsLoading)
                {
                    SetPropertyValue(nameof(ReadOnly), ref fReadOnly, value);
                    CheckAndUpdate_InstanceAttribute_ReadOnly(value);
                }
            }
        }

        internal bool PersistentReadonly => fReadOnly;

        private void CheckAndUpdate_InstanceAttribute_ReadOnly(bool p)
        {
            // Only derived attributes with an owner propagate; roots and ownerless attributes stop
            // here.
            var owner = GetOwner();
            if (IsRoot || owner == null)
            {
                return;
            }

            var product = this.GetProduct();
            // Reads as (product != null && product.IsRoot) || owner is TemplateBase, so any
            // template owner takes this path, even without a product.
            if (product != null && product.IsRoot || owner is TemplateBase)
            {
                DerivedAttributeResolver.Modified(this, nameof(InstanceAttribute.ReadOnly), p,
                    nameof(ReadOnly));
                return;
            }

            // Definition owners push the value into their own instance configuration. Other
            // owners, such as a derived product's module, get no propagation.
            if (owner is PanelDefinition pd)
            {
                pd.UpdateInstanceAttributeConfiguration(this, nameof(InstanceAttribute.ReadOnly), p, nameof(ReadOnly));
            }
            else if (owner is ProjectDefinition prd)
            {
                prd.PropagateAttributeValue(this, nameof(InstanceAttribute.ReadOnly), p, nameof(ReadOnly));
            }
        }

        [NonPersistent]
        public bool InUse => this.GetInUseInfo();

        [NonPersistent]
        public string TypeAsString
        {
            get
            {
                // A relation member other than the relation's value attribute shows the relation's
                // type string; the value attribute and unrelated attributes compute their own.
                if (HasRelation)
                {
                    if (AttributeRelation.ValueAttribute != this)
                    {
                        return AttributeRelation.TypeAsString;
                    }
                }

                return ComputeTypeAsString();
            }
        }

        [PersistentAlias(nameof(fName))]
        public string Name
        {
            get => fTemporaryName ?? fName;
            set
            {
                value = StringChecks.IsBlank(value);
                // The new name is held as pending and announced first, so bindings show it even if
                // validation then rejects it.
                fTemporaryName = value;
                OnChanged(nameof(Name));
                // New objects skip name validation. For existing ones, a failing result returns
                // here, leaving the pending name visible while fName keeps the old value.
                if (!IsNew)
                {
                    if (this.GetNameValidationResultOnSave() != null)
                    {
                        return;
                    }
                }

                fTemporaryName = null;
                if (IsRoot)
                {
                    // The old name is captured before fName is overwritten below, because
                    // RenameInExpressions needs it to find references.
                    var oldName = fName;
                    RootProviderLocator.ChangeValue(this, ResourceStrings.GetMessage(80046), value, nameof(Name));
                    AttributeExtensionsExpression.RenameInExpressions(this, oldName);
                }
                else
                {
                    // A derived attribute whose new name passes validation throws here, after the
                    // pending name has already been cleared.
                    throw new TechnicalException(ExceptionMessages.ChangeNotAllowed(nameof(Name)));
                }

                SetPropertyValue(nameof(Name), ref fName, value);
            }
        }

        [PersistentAlias(nameof(fDescription))]
        public string Description
        {
            get => fDescription;
            set
            {
                // No-op when unchanged or CanDo_SetDescription refuses.
                if (fDescription == value || !this.CanDo_SetDescription())
                {
                    return;
                }

                // Must run before SetDescriptionValue, because it receives the old fDescription to
                // find derived copies that still carry it.
                AttributeExtensionsDerived.SetDescriptionWhereDescriptionMatches(this, value, fDescription);
                SetDescriptionValue(value);
            }
        }

        /// <summary>
        /// Goes through the Description setter, so the same checks and propagation apply.
        /// </summary>
        void IAttributeDefinitionBase.SetDescription(string p)
        {
            Description = p;
        }

        /// <summary>
        /// Stores without the permission check or propagation; it is used by the setter after
        /// propagation.
        /// </summary>
        protected internal void SetDescriptionValue(string p)
        {
            SetPropertyValue(nameof(Description), ref fDescription, p);
        }

        [PersistentAlias(nameof(fExpression))]
        public string Expression
        {
            get => fExpression;
            set
            {
                if (fExpression == value || !this.CanDo_SetExpression())
                {
                    return;
                }

                // Same order as Description: derived copies are matched against the old
                // fExpression before it is replaced.
                AttributeExtensionsDerived.SetExpressionWhereExpressionMatches(this, value, fExpression);
                SetExpressionValue(value);
            }
        }

        /// <summary>
        /// Stores the expression and refreshes. A relation's source attribute refreshes with
        /// default arguments and returns. Any other attribute refreshes with false, but only when
        /// it has no ValueSetAttribute.
        /// </summary>
        internal void SetExpressionValue(string value)
        {
            SetPropertyValue(nameof(Expression), ref fExpression, value);
            if (HasRelation)
            {
                if (AttributeRelation.SourceAttribute == this)
                {
                    this.RefreshExpression();
                    return;
                }
            }

            if (ValueSetAttribute == null)
            {
                this.RefreshExpression(false);
            }
        }

        [PersistentAlias(nameof(fCadFieldName))]
        public string CadFieldName
        {
            get => fCadFieldName;
            set
            {
                value = StringChecks.IsBlank(value);
                // Only roots accept the change; derived copies throw before anything is stored.
                if (IsRoot)
                {
                    // The value is uppercased both for the root propagation and for local storage.
                    // Example: "len" is stored and propagated as "LEN".
                    RootProviderLocator.ChangeValue(this, ResourceStrings.GetMessage(80078), value.ToUpper(),
                        nameof(CadFieldName));
                }
                else
                {
                    throw new TechnicalException(ExceptionMessages.ChangeNotAllowed(nameof(CadFieldName)));
                }

                SetPropertyValue(nameof(CadFieldName), ref fCadFieldName, value.ToUpper());
            }
        }

        [PersistentAlias(nameof(fGroup))]
        public string Group
        {
            get => fGroup;
            set
            {
                // Unlike Name and CadFieldName, the group value is passed on unnormalized.
                if (IsRoot)
                {
                    RootProviderLocator.ChangeValue(this, ResourceStrings.GetMessage(80130), value, nameof(Group));
                }
                else
                {
                    throw new TechnicalException(ExceptionMessages.ChangeNotAllowed(nameof(Group)));
                }

                SetPropertyValue(nameof(Group), ref fGroup, value);
            }
        }

        /// <summary>
        /// Reading this may trigger the lazy value set type computation.
        /// </summary>
        public bool IsValueSetKeyAttribute => ValueSetType == AttributeValueSetType.Keyset;

        /// <summary>
        /// True when at least one value set config attribute is attached.
        /// </summary>
        public bool CanBeValueSetAttribute => ValueSetConfigAttributes.Count > 0;

        /// <summary>
        /// None of this version's attribute classes is a value set attribute (IAttributeValueSet).
        /// </summary>
        public AttributeType AttributeType => AttributeType.Single;

        public bool AttributeIsChangeable => !ReadOnly;

        public AttributeValueSetType ValueSetType
        {
            get
            {
                // Computed on first read and cached afterwards. If the computation itself yields
                // Unknown, it runs again on every read until SetValueSetType stores another value.
                if (fAttributeValueSetType == AttributeValueSetType.Unknown)
                {
                    UpdateValueSetType();
                }

                return fAttributeValueSetType;
            }
        }

        /// <summary>
        /// Forces recomputation, for use after something the value set type depends on has changed.
        /// </summary>
        internal void UpdateValueSetType()
        {
            fAttributeValueSetType = AttributeExtensionsValueSet.GetValueSetType(this);
        }

        internal void SetValueSetType(AttributeValueSetType valueSetType)
        {
            fAttributeValueSetType = valueSetType;
        }

        [PersistentAttribute]
        public ManufacturerGroup ManufacturerGroup
        {
            get => fManufacturerGroup;
            set => SetPropertyValue(nameof(ManufacturerGroup), ref fManufacturerGroup, value);
        }

        IManufacturerGroup IValueSetAttributeValue.ManufacturerGroup => ManufacturerGroup;

        /// <summary>
        /// Subclasses may override this; ReadOnly and AttributeIsChangeable both follow it.
        /// </summary>
        public virtual bool IsEditable => this.CanDo_SetValue();

        [NonPersistent]
        public object ValueAsObject
        {
            // Reading and writing both delegate to the value access helpers; no value is held on
            // this class.
            get => AttributeValueAccess.GetValueAsObject(this);
            set => this.SetValueAsObject(value);
        }

        [NonPersistent]
        public string ValueOriginal => AttributeValueAccess.GetValueOriginalAsString(this);

        [NonPersistent]
        public string ValueAsText => AttributeValueAccess.GetValueFormattedAsString(this);

        [NonPersistent]
        public double? ValueAsNumeric => AttributeValueAccess.GetValueAsNumeric(this);

        #endregion

        #region Derived Attribute Properties

        [PersistentAttribute]
        public Guid OwnerDefinitionId => GetOwner() == null ? Guid.Empty : GetOwner().DefinitionId;

        [PersistentAlias(nameof(fDefinitionId))]
        public Guid DefinitionId => fDefinitionId;

        /// <summary>
        /// Null when the module is not a Product.
        /// </summary>
        [NonPersistent]
        public Product Product => Module as Product;

        IModuleBase IAttributeBase.Module => Module;

        #endregion

        #region Copyable/Remove

        public ICopyable Copy(ICopyable destination)
        {
            // The destination must be an AttributeBase; the same object is returned after the
            // fields are copied into it.
            var attribute = ArgumentGuard.CastAs<AttributeBase>(destination, false);
            // The transfer session is disposed when the method ends, after the company standard
            // link below.
            using var transferInfo = new TransferSession(ToggleState.Copy, this);
            TransferFields(this, attribute, transferInfo);
            if (CompanyStandard != null)
            {
                // The company standard is linked through the linker service rather than only
                // copied as a field.
                ContextAccessor<ServiceHub>.Instance.LinkerService.Link(CompanyStandard, attribute);
            }

            return destination;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);

            // On copy, the root library id is replaced by the root library id of the transferred
            // library, when one was transferred.
            if (transferInfo.IsCopying)
            {
                var rootLibrary = transferInfo.LookUpItem<Library>(RootLibraryId);
                if (rootLibrary != null)
                {
                    fRootLibraryId = rootLibrary.RootLibraryId;
                }
            }

            if (IsDerived)
            {
                if (transferInfo.IsCopying)
                {
                    // For derived copies, fDefinitionId still holds the source's id here. If an
                    // attribute with that id was transferred, its DefinitionId is adopted.
                    var prev = transferInfo.LookUpItem<AttributeBase>(fDefinitionId);
                    if (prev != null)
                    {
                        SetDefinitionId(prev.DefinitionId);
                    }
                }
            }

            // The relation is swapped for its transferred counterpart, and this attribute is added
            // to that relation's members if it is missing.
            var attributeRelation = transferInfo.LookUpItem<AttributeRelation>(fAttributeRelation);
            if (attributeRelation != null)
            {
                fAttributeRelation = attributeRelation;
                CollectionHelper.AddIfMissing<AttributeBase>(fAttributeRelation.AttributeBases, this);
            }

            // The remaining references are replaced by their transfer lookups; the value relation
            // is assigned directly, without change notification.
            ManufacturerGroup = transferInfo.LookUpItem<ManufacturerGroup>(ManufacturerGroup);
            Manufacturer = transferInfo.LookUpItem<Manufacturer>(Manufacturer);
            LocationFormatLevelBase = transferInfo.LookUpItem<LocationFormatLevelBase>(LocationFormatLevelBase);
            fAttributeRelationValue = transferInfo.LookUpItem<AttributeRelation>(fAttributeRelationValue);
        }

        /// <summary>
        /// A derived attribute is first unlinked from its owner's root/derived chain, under the
        /// owner's property name, before it is deleted with its instance values.
        /// </summary>
        public virtual void Remove()
        {
            // The message is checked with StringChecks.IsBlank before deletion continues.
            var message = ValidateRemove();
            if (StringChecks.IsBlank(message))
            {
                throw new TechnicalException($"{GetType().Name} {message}");
            }

            if (IsDerived)
            {
                // Throws if none of the owners checked there is set.
                GetOwnerAndPropertyName(out var ownerRemoved, out var propertyNameRemoved);
                // Nothing is unlinked when the owner has no root/derived chain.
                if (LinkedOwnerExtensions.TryGetRootDerived(ownerRemoved, out var rd))
                {
                    RootProviderLocator.UnlinkDerived(rd, propertyNameRemoved, this);
                }
            }

            // Deleting removes the instance values too (OnDeleting).
            Delete();
        }

        /// <summary>
        /// Owners are checked in this order: Module, Panel, Project, ProjectDefinition,
        /// PanelDefinition, LocationFormatLevelBase, CompanyStandard, ValueSetAttribute. The first
        /// non-null one wins. The name reported for a module is "ModuleBase". Unlike GetOwner, a
        /// value relation is not accepted, so an attribute owned only that way throws.
        /// </summary>
        private void GetOwnerAndPropertyName(out ILinkedOwner ownerRemoved, out string propertyNameRemoved)
        {
            if (Module != null)
            {
                ownerRemoved = Module;
                propertyNameRemoved = nameof(ModuleBase);
            }
            else if (Panel != null)
            {
                ownerRemoved = Panel;
                propertyNameRemoved = nameof(Panel);
            }
            else if (Project != null)
            {
                ownerRemoved = Project;
                propertyNameRemoved = nameof(Project);
            }
            else if (ProjectDefinition != null)
            {
                ownerRemoved = ProjectDefinition;
                propertyNameRemoved = nameof(ProjectDefinition);
            }
            else if (PanelDefinition != null)
            {
                ownerRemoved = PanelDefinition;
                propertyNameRemoved = nameof(PanelDefinition);
            }
            else if (LocationFormatLevelBase != null)
            {
                ownerRemoved = LocationFormatLevelBase;
                propertyNameRemoved = nameof(LocationFormatLevelBase);
            }
            else if (CompanyStandard != null)
            {
                ownerRemoved = CompanyStandard;
                propertyNameRemoved = nameof(CompanyStandard);
            }
            else if (ValueSetAttribute != null)
            {
                ownerRemoved = ValueSetAttribute;
                propertyNameRemoved = nameof(ValueSetAttribute);
            }
            else
            {
                throw new TechnicalException("GetOwnerAndPropertyName");
            }
        }

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            // The casts inside CopyData reject anything that is not an AttributeBase.
            CopyData(source as AttributeBase, copy as AttributeBase, transferInfo);
        }

        private void CopyData(AttributeBase s, AttributeBase t, ITransferInfo transferInfo)
        {
            AttributeBase x = ArgumentGuard.CastAs<AttributeBase>(s, false);
            AttributeBase y = ArgumentGuard.CastAs<AttributeBase>(t, false);
            // Base fields are transferred first, then this class's fields.
            base.TransferFields(x, y, transferInfo);
            CopyFieldsTo(x, y);
        }

        /// <summary>
        /// Most fields are written directly, bypassing the setters, so there is no root
        /// propagation, no uppercasing and no permission check. Manufacturer and ManufacturerGroup
        /// go through their setters and raise change notifications.
        /// </summary>
        internal static void CopyFieldsTo(AttributeBase source, AttributeBase target)
        {
            target.fName = source.fName;
            target.fDescription = source.fDescription;
            target.fGroup = source.fGroup;
            target.fEnabled = source.fEnabled;
            target.fCadFieldName = source.fCadFieldName;
            target.fRootLibraryId = source.fRootLibraryId;
            target.fCompanyStandard = source.fCompanyStandard;
            target.Manufacturer = source.Manufacturer;
            target.ManufacturerGroup = source.fManufacturerGroup;
            target.fExpression = source.fExpression;
            target.fReadOnly = source.fReadOnly;
            target.fAttributeRelation = source.fAttributeRelation;
            target.fAttributeRelationValue = source.fAttributeRelationValue;
            // SetIsRoot runs after the plain fields. Example: source derived with DefinitionId D,
            // target a new root. SetIsRoot(false) first pins the target to its own GlobalId, then
            // the next lines overwrite that with D.
            target.SetIsRoot(source.IsRoot);
            if (target.IsDerived)
            {
                target.fDefinitionId = source.DefinitionId;
            }
        }

        public IRootDerived AsRootDerived() => RootProviderLocator.GetRoot<AttributeBase>(this);

        public IRootDerived Derive(ITransferInfo transferInfo)
        {
            // The copy starts as a root; the next two calls must stay in this order, since
            // SetIsRoot would otherwise overwrite the definition id set by SetDefinitionId.
            var derived = AttributeCopier.CreateCopy(Session, this, transferInfo);
            derived.SetIsRoot(false);
            derived.SetDefinitionId(DefinitionId);
            // Assigned through the property with null, so the copied root library id is kept.
            derived.CompanyStandard = null;
            return derived;
        }

        /// <summary>
        /// True only when the owner has a root/derived chain and sits on its derived side.
        /// </summary>
        private static bool IsDerivedOwner(ILinkedOwner lo) =>
            LinkedOwnerExtensions.TryGetRootDerived(lo, out var rd) && rd.IsDerived;

        /// <summary>
        /// Returns the first non-null owner in this order: Module, Panel, Project, PanelDefinition,
        /// ProjectDefinition, LocationFormatLevelBase, CompanyStandard, ValueSetAttribute, value
        /// relation. Returns null when none is set.
        /// </summary>
        public ILinkedOwner GetOwner()
        {
            if (Module != null)
            {
                return Module;
            }

            if (Panel != null)
            {
                return Panel;
            }

            if (Project != null)
            {
                return Project;
            }

            if (PanelDefinition != null)
            {
                return PanelDefinition;
            }

            if (ProjectDefinition != null)
            {
                return ProjectDefinition;
            }

            if (LocationFormatLevelBase != null)
            {
                return LocationFormatLevelBase;
            }

            if (CompanyStandard != null)
            {
                return CompanyStandard;
            }

            if (ValueSetAttribute != null)
            {
                return ValueSetAttribute;
            }

            if (fAttributeRelationValue != null)
            {
                return fAttributeRelationValue;
            }

            return null;
        }

        /// <summary>
        /// Writes the field directly and raises a change for OwnerDefinitionId.
        /// </summary>
        internal void SetDefinitionId(Guid value)
        {
            fDefinitionId = value;
            OnChanged(nameof(OwnerDefinitionId));
        }

        #endregion

        #region Notify property change tracking

        void IResettable.Apply(object p)
        {
            Apply(p);
        }

        void IResettable.Reset()
        {
            // Reset only raises change notifications; no field is restored here.
            RaiseRelatedChanged();
        }

        protected void RaiseRelatedChanged()
        {
            // Raises both the property-changed event and the session object-change event for
            // "LastModified", with null old and new values; GetValidation checks the same property
            // name.
            RaisePropertyChangedEvent("LastModified");
            RaiseChangeEvent(new ObjectChangeEventArgs(Session, this, ObjectChangeReason.PropertyChanged,
                "LastModified", null, null));
        }

        #endregion

        #region Validatable

        /// <summary>
        /// Checks DefinitionId and RootLibraryId through PredicateCaches.EnsureAssigned. It then
        /// returns the name validation message, else the CadFieldName message, else null.
        /// </summary>
        public override string GetValidationTextOnSave()
        {
            PredicateCaches.EnsureAssigned(ResourceStrings.GetMessage(80168), DefinitionId);
            PredicateCaches.EnsureAssigned(ResourceStrings.GetMessage(80221), RootLibraryId);
            return (this.GetNameValidationResultOnSave() ?? this.GetCadFieldNameValidationResultOnSave())?.Message;
        }


        public override ValidationResultDto GetValidation(string propertyName)
        {
            // Each known property name maps to its validator; any other name returns null.
            if (propertyName == nameof(Name))
            {
                return this.GetNameValidationResultOnSave();
            }

            if (propertyName == nameof(Description))
            {
                return this.GetValidationDescription();
            }

            if (propertyName == nameof(Group))
            {
                return this.GetGroupValidationResultOnSave();
            }

            if (propertyName == nameof(CadFieldName))
            {
                return this.GetCadFieldNameValidationResultOnSave();
            }
            if (propertyName == "LastModified")
            {
                return this.GetValidateLastModifyImplementation();
            }
            if (propertyName == nameof(Expression))
            {
                return this.GetExpressionValidation();
            }

            return null;
        }

        #endregion

        #region Validation

        /// <summary>
        /// Checks run in order and the first failing message is returned: fixed, formula, related
        /// expression names, derived owner, then relations under a root module, then
        /// ValidateDelete.
        /// </summary>
        public string ValidateRemove()
        {
            if (IsFixed)
            {
                return MessageCatalog.Lookup($"Spezifikation {Constant.Message.YouCantRemove}");
            }

            if (this.IsFormula())
            {
                return MessageCatalog.Lookup($"Formel {Constant.Message.YouCantRemove}");
            }

            if (this.HasRelatedExpressionNames())
            {
                return MessageCatalog.Lookup($"Wertesetmanager {Constant.Message.YouCantRemove}");
            }

            if (IsDerived)
            {
                if (!GetOwner_Validation(out var message))
                {
                    return message;
                }
            }


            // The relation check runs only when the owner is a root module.
            if (GetOwner() is ModuleBase mb && mb.IsRoot)
            {
                if (!PropertyInRelationExpressionNameNotExist(mb, out var message))
                {
                    return message;
                }
            }

            return ValidateDelete();
        }

        private bool PropertyInRelationExpressionNameNotExist(ModuleBase moduleBase, out string message)
        {
            message = string.Empty;
            // Collects derived copies of this definition that belong to a relation; the true
            // argument makes the XPO query run in transaction.
            var relatedAttributes = new XPQuery<AttributeBase>(Session, true)
                .Where(attribute => !attribute.IsRoot && attribute.DefinitionId == DefinitionId &&
                                    attribute.AttributeRelation != null);

            var product = moduleBase as Product;
            List<AttributeBase> attributes;
            // A non-product module filters by the copies' owner definition; a product filters by
            // the exact module instance.
            if (product == null)
            {
                attributes = relatedAttributes
                    .Where(attribute => attribute.OwnerDefinitionId == moduleBase.DefinitionId)
                    .ToList();
            }
            else
            {
                attributes = relatedAttributes
                    .Where(attribute => attribute.Module.Oid == product.Oid)
                    .ToList();
            }

            return RelationCollector.GetValidationDependentObject(attributes, out message);
        }

        private bool GetOwner_Validation(out string message)
        {
            // Throws when none of the owners accepted there is set.
            GetOwnerAndPropertyName(out var owner, out var propertyName);

            // Attributes of a derived owner cannot be removed on their own.
            if (IsDerivedOwner(owner))
            {
                message = MessageCatalog.Lookup($"{Constant.Message.YouCantRemove}");
                return false;
            }

            if (AttributeCopier.HasRelation_As_ValueOwner(this))
            {
                message = MessageCatalog.Lookup($"Formel {Constant.Message.YouCantRemove}");
                return false;
            }

            message = string.Empty;
            return true;
        }

        #endregion

        #region Remove and Values

        protected override void OnDeleting()
        {
            // The base handler runs first, then the relation link is dropped, then instance values
            // are removed.
            base.OnDeleting();
            if (HasRelation)
            {
                ContextAccessor<ServiceHub>.Instance.LinkerService.UnLink(AttributeRelation, this);
            }

            Check_And_Remove_InstanceAttributeValues_Delete();
        }

        private void Check_And_Remove_InstanceAttributeValues_Delete()
        {
            var owner = GetOwner();
            // Attributes owned by a Panel or a Project keep their instance values; other owners,
            // and no owner, remove them.
            if (owner is Panel || owner is Project)
            {
                return;
            }

            InstanceAttributeRemover.RemoveInstanceValues(this);
        }

        internal void CopyFrom(AttributeBase attributeBase)
        {
            // Copies this attribute's fields onto the argument, inside a transfer session disposed
            // on return.
            using var ti = new TransferSession(ToggleState.Copy, this);
            CopyData(this, attributeBase, ti);
        }

        #endregion

        #region ShouldRefreshFor

        public override bool RegisterConfigurationChange(IConfigurationChangeRegisterService configurationChangeRegisterService)
        {
            // Roots register as never changed. Derived attributes under a template register on
            // change or delete. Under a product without instance products they never change, and
            // everything else always changes.
            if (IsRoot)
            {
                return configurationChangeRegisterService.NeverChanged();
            }

            var owner = GetOwner();
            if (owner is TemplateBase)
            {
                return configurationChangeRegisterService.WhenChangedOrDeleted(this);
            }

            if (owner is Product product)
            {
                if (!product.InstanceProducts.Any())
                {
                    return configurationChangeRegisterService.NeverChanged();
                }

                return configurationChangeRegisterService.AlwaysChanged();
            }

            return configurationChangeRegisterService.AlwaysChanged();
        }

        #endregion

        #region Hierarchy

        /// <summary>
        /// Null when the module is null or does not implement IHierarchyNode.
        /// </summary>
        IHierarchyNode IHierarchyNode.GetParent() => Module as IHierarchyNode;

        XPBaseCollection IHierarchyNode.GetChildren(Type type) => new XPCollection(type);

        /// <summary>
        /// Matches every derived attribute sharing this DefinitionId; for a derived attribute that
        /// includes itself.
        /// </summary>
        CriteriaOperator IHierarchyNode.GetCriteria() =>
            XPQuery<AttributeBase>.TransformExpression(Session,
                attribute => !attribute.IsRoot && attribute.DefinitionId == DefinitionId);

        #endregion

        #region Display

        string IReferable.DisplayString => DisplayString;

        /// <summary>
        /// Uses Name, so a pending rejected name shows here too.
        /// </summary>
        protected string DisplayString => TypeDisp + ResourceStrings.GetMessage(46886) + Name;

        #endregion

        #region Change tracking

        protected override void ResetCachedState()
        {
            base.ResetCachedState();
            // Drops a pending rename so Name returns the stored value again.
            fTemporaryName = null;
        }

        protected override void OnChanged(string propertyName, object oldValue, object newValue)
        {
            // The property name is compared with a resource string; the new value is forwarded
            // before the base handler runs.
            if (propertyName == ResourceStrings.GetMessage(1661))
            {
                OnTrackedFlagChanged(newValue as bool?);
            }

            base.OnChanged(propertyName, oldValue, newValue);
        }

        protected virtual void OnTrackedFlagChanged(bool? p)
        {
            // A null value, or a new value that is not a bool, is ignored.
            if (!p.HasValue)
            {
                return;
            }

            if (HasRelation)
            {
                // Only a relation's source attribute refreshes the expression values.
                if (AttributeRelation.SourceAttribute == this)
                {
                    this.RefreshExpressionValues(false, true);
                }
            }
        }

        #endregion
    }
}
