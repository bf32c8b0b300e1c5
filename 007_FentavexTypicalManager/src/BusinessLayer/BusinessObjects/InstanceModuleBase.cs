/*
 * Wraps a module definition for one instance product, passing nearly every member through to the
 * definition. Owner id, owner, top container and the active-value-set switch come from the product
 * instead. TDataEntity carries values that belong to the instance itself. The one-argument
 * subclass has no such values and never creates them.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// A module of a product instance: it shows its module definition and belongs to the instance product.
    /// </summary>
    public abstract class InstanceModuleBase<TDefinition, TDataEntity> : InstanceBase<TDefinition, TDataEntity>, IModuleBase
        where TDefinition : ModuleBase
        where TDataEntity : class, IFentavexGuid
    {
        /// <summary>
        /// Both constructors fix InstanceProduct for the object's life; it may be null, and several
        /// members below fall back when it is.
        /// </summary>
        protected InstanceModuleBase(TDefinition definition, TDataEntity dataEntity, InstanceProduct instanceProduct) : base(definition, dataEntity) => InstanceProduct = instanceProduct;

        protected InstanceModuleBase(TDefinition definition, InstanceProduct instanceProduct) : base(definition) => InstanceProduct = instanceProduct;

        public InstanceProduct InstanceProduct { get; }

        /// <summary>A module instance with values of its own is selected; else the definition decides.</summary>
        public virtual bool Selected => HasDataEntity || Definition.Selected;

        /// <summary>Called when the selection of the module in its product instance changed.</summary>
        public virtual void SelectedChanged(bool newSelectedValue) { }

        protected virtual Guid? GetProductGlobalId() => InstanceProduct?.GlobalId;

        public string Name => Definition.Name;
        public string Description => Definition.Description;
        public string Function { get => Definition.Function; set => Definition.Function = value; }
        public string Group => Definition.Group;
        public string SubGroup => Definition.SubGroup;
        public bool IsRoot => Definition.IsRoot;
        public bool Enabled => Definition.Enabled;
        public int ModuleKey => Definition.ModuleKey;
        public bool IsProjectItem => true;
        public bool InUse => Definition.InUse;
        public Guid RootLibraryId => Definition.RootLibraryId;
        public ILibrary Library => Definition.Library;
        public IValueSet ValueSet => Definition.ValueSet;
        public bool HasActiveValueSet
        {
            // True only when the definition has an active value set and the product's data entity
            // does not report the function disabled. A missing product or data entity counts as
            // not disabled, so the definition alone decides.
            get => Definition.HasActiveValueSet && !(InstanceProduct?.DataEntity?.IsFunctionDisabled(Definition) ?? false);
            // Passes the negated value to SetModule; when the product or its data entity is null
            // the assignment is dropped.
            set => InstanceProduct?.DataEntity?.SetModule(Definition, !value);
        }
        public bool DerivedFromTypical => Definition.DerivedFromTypical;
        public IEnumerable<IAttributeBase> SelectedAttributes => Definition.SelectedAttributes;
        public void ReloadAttributes() => Definition.ReloadAttributes();
        public IEnumerable<IAttributeBase> Attributes => Definition.Attributes;
        public IAttributeContainer TopAttributeContainer => InstanceProduct;
        /// <summary>
        /// A new empty list on every read, so items added to it are not kept.
        /// </summary>
        public IList<IAttributeContainer> BottomAttributeContainers => new List<IAttributeContainer>();
        public Guid DefinitionId => Definition.DefinitionId;
        /// <summary>
        /// Modules of a product instance report the product's GlobalId as owner; without a product
        /// they fall back to the definition's owner.
        /// </summary>
        public Guid OwnerDefinitionId => InstanceProduct?.GlobalId ?? Definition.OwnerDefinitionId;
        public ILinkedOwner GetOwner() => InstanceProduct;
        public int SequenceNumber => Definition.SequenceNumber;
    }

    /// <summary>A module instance that keeps no values of its own.</summary>
    public abstract class InstanceModuleBase<TDefinition> : InstanceModuleBase<TDefinition, IFentavexGuid>
        where TDefinition : ModuleBase
    {
        protected InstanceModuleBase(TDefinition definition, InstanceProduct instanceProduct) : base(definition, instanceProduct) { }

        protected InstanceModuleBase(TDefinition definition, IFentavexGuid dataEntity, InstanceProduct instanceProduct) : base(definition, dataEntity, instanceProduct) { }

        /// <summary>
        /// Does nothing, so this variant never creates a data entity, and Selected follows the
        /// definition unless one was passed in.
        /// </summary>
        protected override void EnsureDataEntityExists() { }
    }
}
