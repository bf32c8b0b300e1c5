/*
 * Presents a product definition as used in one project. Read-only members pass through to the
 * definition. Project product, panel, sequence number, owner and the disabled-function switch come
 * from an InstanceProductDE when one exists. The configuration and the module lookup are built
 * lazily and kept. ResetConfiguration drops the configuration and notifies listeners, so the next
 * read builds a fresh one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Instances;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// A product as it is used in a project: it shows its product definition and keeps what belongs to this
    /// use (project product, panel, values, configuration) in an InstanceProductDE.
    /// </summary>
    public partial class InstanceProduct : InstanceBase<Product, InstanceProductDE>, IInstanceProduct
    {
        /// <summary>
        /// Null until Configuration is first read, and again after each ResetConfiguration.
        /// </summary>
        private IInstanceProductConfiguration fConfiguration;

        internal InstanceProduct(Product definition, InstanceProductDE dataEntity) : base(definition, dataEntity) { }

        public event EventHandler ConfigurationChanged;

        public IInstanceProductConfiguration Configuration => fConfiguration ??= new InstanceProductConfiguration(this);

        public void ResetConfiguration()
        {
            fConfiguration = null;
            // Raised after the field is cleared, so a handler that reads Configuration gets a new
            // instance built from current state.
            ConfigurationChanged?.Invoke(this, EventArgs.Empty);
        }

        public void ReloadData()
        {
            // The refresh runs before the reset, so the configuration rebuilt after the event
            // reads the refreshed entity.
            RefreshEntity();
            ResetConfiguration();
        }

        /// <summary>
        /// These members return null while no data entity exists.
        /// </summary>
        public IProjectProduct ProjectProduct => DataEntity?.ProjectProduct;

        public Project Project => DataEntity?.Project;

        public HardwareProduct HardwareProduct => DataEntity?.HardwareProduct;

        public IProduct Product => Definition;

        IProduct IInstanceBase<IProduct>.Definition => Definition;

        protected override void EnsureDataEntityExists()
        {
            // Only when none exists yet, creates the data entity in the definition's session and
            // links it to the definition.
            if (DataEntity == null) DataEntity = new InstanceProductDE(Definition.Session) { Product = Definition };
        }

        public bool Selected => Definition.Selected;
        /// <summary>
        /// Example: with a data entity holding 4, the instance reports 4 whatever the definition
        /// holds; without one, the definition's number is used.
        /// </summary>
        public int SequenceNumber => DataEntity?.SequenceNumber ?? Definition.SequenceNumber;
        public Guid DefinitionId => Definition.DefinitionId;
        public Guid OwnerDefinitionId => Definition.OwnerDefinitionId;
        /// <summary>
        /// The cast keeps the null-coalescing typed as ILinkedOwner; a null project product, or no
        /// data entity, falls back to the definition's owner.
        /// </summary>
        public ILinkedOwner GetOwner() => (ILinkedOwner)DataEntity?.ProjectProduct ?? Definition.GetOwner();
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
        /// <summary>
        /// Same rule as for instance modules: active only if the definition is active and the data
        /// entity does not disable the function; setting it without a data entity does nothing.
        /// </summary>
        public bool HasActiveValueSet { get => Definition.HasActiveValueSet && !(DataEntity?.IsFunctionDisabled(Definition) ?? false); set => DataEntity?.SetModule(Definition, !value); }
        public bool DerivedFromTypical => Definition.DerivedFromTypical;
        public IEnumerable<IAttributeBase> SelectedAttributes => Definition.SelectedAttributes;
        public void ReloadAttributes() => Definition.ReloadAttributes();
        public IEnumerable<IAttributeBase> Attributes => Definition.Attributes;
        /// <summary>
        /// The product is the top attribute container for itself and for its instance modules,
        /// whose TopAttributeContainer returns it.
        /// </summary>
        public IAttributeContainer TopAttributeContainer => this;
        public IList<IAttributeContainer> BottomAttributeContainers => Definition.BottomAttributeContainers;
        public string Id => Definition.Id;
        public string DescriptionAsPath => Definition.DescriptionAsPath;
        public string IdAsPath => Definition.IdAsPath;
        public bool IsSpare => Definition.IsSpare;
        public IPanel Panel => DataEntity?.Panel;
        public IIoModuleLibrary IoModuleLibrary => ((IProduct)Definition).IoModuleLibrary;
        public IEnumerable<IAttributeRelation> AttributeRelations => Definition.AttributeRelations;
        public IEnumerable<IModuleElectrical> ModuleElectricals => Definition.ModuleElectricals;
        public IEnumerable<IModuleDocument> ModuleDocuments => Definition.ModuleDocuments;
        public IEnumerable<IModuleLogical> ModuleLogicals => Definition.ModuleLogicals;
        public IEnumerable<IModuleScada> ModuleScadas => Definition.ModuleScadas;
        public IEnumerable<IModuleIo> ModuleIos => Definition.ModuleIos;
        public IEnumerable<ISelectionProductInterface> SelectionProductInterfaces => Definition.SelectionProductInterfaces;
        /// <summary>
        /// Prefers the project product as structure base, falling back to the definition's.
        /// </summary>
        public IProductStructureBase ProductStructureBase => (IProductStructureBase)DataEntity?.ProjectProduct ?? Definition.ProductStructureBase;
        public IProductConfiguration ProductConfiguration => Definition.ProductConfiguration;
    }
}
