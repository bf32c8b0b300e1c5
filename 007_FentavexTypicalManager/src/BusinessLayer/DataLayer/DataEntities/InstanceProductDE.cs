/*
 * Holds one product as it is used in a project, reached through a project product, a hardware
 * product or a panel, and owns every per-instance row. Those rows are attributes, electrical and
 * I/O modules, electrical, software and document typicals, and product interfaces, each kept in an
 * aggregated XPO collection. The instance's own values live as JSON text. They are parsed lazily
 * into a cached AttributeValueSet and written back when the record is saved. Module ids switched
 * off for this instance are kept as one ';'-separated string. Child rows use this record's
 * GlobalId as their owner id, and the record reports its Project as its own owner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Services;
using Newtonsoft.Json;

namespace Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities
{
    /// <summary>
    /// Persistent record of a product used in a project (as a project product, a hardware product or on a
    /// panel) with the instances of its I/O modules, product interfaces and document typicals.
    /// </summary>
    [Persistent("InstanceProduct")]
    public class InstanceProductDE : FentavexGuid<InstanceProductDE>, IProjectInstance
    {
        /// <summary>
        /// Pairs with a collection on Product. This is the only reference that ResolveReferences
        /// leaves unmapped, so a copy keeps the source's Product.
        /// </summary>
        [Persistent("Product"), Association("Product-InstanceProduct")]
        private Product fProduct;
        [Persistent("Project")]
        private Project fProject;
        [Persistent("ProjectProduct")]
        private ProjectProduct fProjectProduct;
        [Persistent("HardwareProduct")]
        private HardwareProduct fHardwareProduct;
        [Persistent("Panel")]
        private Panel fPanel;
        /// <summary>
        /// Unlimited size, because the column holds the whole serialized AttributeValueSet.
        /// </summary>
        [Persistent("DefaultValues"), Size(SizeAttribute.Unlimited)]
        private string fDefaultValues;
        /// <summary>
        /// Unlimited size, because the list of disabled ids can grow without bound.
        /// </summary>
        [Persistent("InactiveValueSets"), Size(SizeAttribute.Unlimited)]
        private string fInactiveValueSets;

        public InstanceProductDE(Session session) : base(session) { }

        public InstanceProductDE(Session session, Guid id) : base(session, id) { }

        public InstanceProductDE(Session session, InstanceProductDE source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        /// <summary>
        /// Gives null when no Product is set.
        /// </summary>
        public override string TypeDisp => fProduct?.TypeDisp;

        [PersistentAlias("fProduct")]
        public Product Product { get => fProduct; set => SetPropertyValue(nameof(Product), ref fProduct, value); }

        [PersistentAlias("fProject")]
        public Project Project { get => fProject; set => SetPropertyValue(nameof(Project), ref fProject, value); }

        [PersistentAlias("fProjectProduct")]
        public ProjectProduct ProjectProduct { get => fProjectProduct; set => SetPropertyValue(nameof(ProjectProduct), ref fProjectProduct, value); }

        [PersistentAlias("fHardwareProduct")]
        public HardwareProduct HardwareProduct { get => fHardwareProduct; set => SetPropertyValue(nameof(HardwareProduct), ref fHardwareProduct, value); }

        [PersistentAlias("fPanel")]
        public Panel Panel { get => fPanel; set => SetPropertyValue(nameof(Panel), ref fPanel, value); }

        /// <summary>The values the instance keeps apart from its definition; stored as JSON text.</summary>
        public IInstanceValues DefaultValues => fValues ??= string.IsNullOrEmpty(fDefaultValues) ? new AttributeValueSet() : JsonConvert.DeserializeObject<AttributeValueSet>(fDefaultValues);

        /// <summary>
        /// Parsed form of fDefaultValues, filled on the first read of DefaultValues; null means the
        /// text has not been parsed yet. Edits made through DefaultValues stay in this object until
        /// OnSaving serializes it back into fDefaultValues.
        /// </summary>
        private AttributeValueSet fValues;

        /// <summary>The stored JSON text of DefaultValues.</summary>
        [PersistentAlias("fDefaultValues")]
        public string DefaultValuesString
        {
            get => fDefaultValues;
            // Drops the cache before storing the new text, so the next DefaultValues read parses
            // this text. Without this, OnSaving would overwrite the new text with the old cached
            // set. Any unsaved edits in the cached set are lost.
            set { fValues = null; SetPropertyValue(nameof(DefaultValuesString), ref fDefaultValues, value); }
        }

        /// <summary>The project product or hardware product this instance belongs to.</summary>
        public ProductStructureBase ProductStructureBase => (ProductStructureBase)fProjectProduct ?? fHardwareProduct;

        /// <summary>The modules whose value sets are switched off for this instance, as ';'-separated definition ids.</summary>
        [PersistentAlias("fInactiveValueSets")]
        public string InactiveValueSets => fInactiveValueSets;

        /// <summary>
        /// Compares strings by exact match against GlobalId.ToString(). An id stored in another
        /// Guid format therefore would not match.
        /// </summary>
        public bool IsFunctionDisabled(IModuleBase moduleBase) => InactiveIds.Contains(moduleBase.GlobalId.ToString());

        /// <summary>
        /// Rebuilds the list without this module's id, then appends the id again only when disable
        /// is true. Example: with "a;b", SetModule(b, false) leaves "a" and SetModule(c, true)
        /// gives "a;c". Because every copy of the id is removed first, repeated calls never create
        /// duplicates, and re-disabling an id moves it to the end.
        /// </summary>
        public void SetModule(IModuleBase moduleBase, bool disable)
        {
            var ids = InactiveIds.Where(i => i != moduleBase.GlobalId.ToString()).ToList();
            if (disable) ids.Add(moduleBase.GlobalId.ToString());
            // Stores null rather than an empty string when no id remains, and goes through
            // SetPropertyValue so that XPO records the change.
            SetPropertyValue(nameof(InactiveValueSets), ref fInactiveValueSets, ids.Count == 0 ? null : string.Join(";", ids));
        }

        /// <summary>
        /// A null value reads as no ids. RemoveEmptyEntries drops the blanks that ";;" or a leading
        /// or trailing ';' would otherwise produce.
        /// </summary>
        private IEnumerable<string> InactiveIds => (fInactiveValueSets ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

        /// <summary>
        /// Child rows report this same GlobalId as their OwnerDefinitionId.
        /// </summary>
        public Guid DefinitionId => GlobalId;

        /// <summary>
        /// Taken only from the project product, so an instance reached through a hardware product
        /// gets -1.
        /// </summary>
        public int SequenceNumber => fProjectProduct?.SequenceNumber ?? -1;

        /// <summary>
        /// Gives Guid.Empty when no Project is set.
        /// </summary>
        public Guid OwnerDefinitionId => fProject?.DefinitionId ?? Guid.Empty;

        public ILinkedOwner GetOwner() => fProject;

        /// <summary>
        /// Aggregated, so XPO deletes these children together with this record. The same holds for
        /// the six collections that follow.
        /// </summary>
        [Association("InstanceProduct-InstanceModuleIo"), Aggregated]
        public XPCollection<InstanceModuleIoDE> InstanceModuleIos => GetCollection<InstanceModuleIoDE>(nameof(InstanceModuleIos));

        [Association("InstanceProduct-InstanceSelectionProductInterface"), Aggregated]
        public XPCollection<InstanceSelectionProductInterfaceDE> InstanceSelectionProductInterfaces => GetCollection<InstanceSelectionProductInterfaceDE>(nameof(InstanceSelectionProductInterfaces));

        [Association("InstanceProduct-InstanceSelectionTypicalDocument"), Aggregated]
        public XPCollection<InstanceSelectionTypicalDocumentDE> InstanceSelectionTypicalDocuments => GetCollection<InstanceSelectionTypicalDocumentDE>(nameof(InstanceSelectionTypicalDocuments));

        [Association("InstanceProduct-InstanceAttribute"), Aggregated]
        public XPCollection<InstanceAttributeDE> InstanceAttributes => GetCollection<InstanceAttributeDE>(nameof(InstanceAttributes));

        [Association("InstanceProduct-InstanceModuleElectrical"), Aggregated]
        public XPCollection<InstanceModuleElectricalDE> InstanceModuleElectricals => GetCollection<InstanceModuleElectricalDE>(nameof(InstanceModuleElectricals));

        [Association("InstanceProduct-InstanceSelectionTypicalElectrical"), Aggregated]
        public XPCollection<InstanceSelectionTypicalElectricalDE> InstanceSelectionTypicalElectricals => GetCollection<InstanceSelectionTypicalElectricalDE>(nameof(InstanceSelectionTypicalElectricals));

        [Association("InstanceProduct-InstanceSelectionTypicalSoftware"), Aggregated]
        public XPCollection<InstanceSelectionTypicalSoftwareDE> InstanceSelectionTypicalSoftwares => GetCollection<InstanceSelectionTypicalSoftwareDE>(nameof(InstanceSelectionTypicalSoftwares));

        /// <summary>
        /// These explicit interface members expose the typed XPO collections as read-only interface
        /// sequences, without copying them.
        /// </summary>
        IEnumerable<IInstanceAttribute> IProjectInstance.InstanceAttributes => InstanceAttributes;
        IEnumerable<IInstanceElectricalModule> IProjectInstance.ElectricalModules => InstanceModuleElectricals;
        IEnumerable<IInstanceIoModule> IProjectInstance.IoModules => InstanceModuleIos;
        IEnumerable<IInstanceElectricalTypical> IProjectInstance.ElectricalTypicals => InstanceSelectionTypicalElectricals;
        IEnumerable<IInstanceSoftwareTypical> IProjectInstance.SoftwareTypicals => InstanceSelectionTypicalSoftwares;
        IEnumerable<IInstanceDocumentTypical> IProjectInstance.DocumentTypicals => InstanceSelectionTypicalDocuments;
        IEnumerable<IInstanceProductInterface> IProjectInstance.ProductInterfaces => InstanceSelectionProductInterfaces;

        /// <summary>
        /// Each overload casts to the concrete data entity type. An interface object of any other
        /// class throws InvalidCastException. Adding to an association collection also sets the
        /// child's InstanceProduct reference to this record.
        /// </summary>
        public void AddInstance(IInstanceAttribute instanceAttribute) => InstanceAttributes.Add((InstanceAttributeDE)instanceAttribute);

        public void AddInstance(IInstanceElectricalModule instance) => InstanceModuleElectricals.Add((InstanceModuleElectricalDE)instance);

        public void AddInstance(IInstanceElectricalTypical instance) => InstanceSelectionTypicalElectricals.Add((InstanceSelectionTypicalElectricalDE)instance);

        public void AddInstance(IInstanceSoftwareTypical instance) => InstanceSelectionTypicalSoftwares.Add((InstanceSelectionTypicalSoftwareDE)instance);

        public void AddInstance(IInstanceIoModule channelInstance) => InstanceModuleIos.Add((InstanceModuleIoDE)channelInstance);

        public void AddInstance(IInstanceDocumentTypical instance) => InstanceSelectionTypicalDocuments.Add((InstanceSelectionTypicalDocumentDE)instance);

        public void AddInstance(IInstanceProductInterface productInterface) => InstanceSelectionProductInterfaces.Add((InstanceSelectionProductInterfaceDE)productInterface);

        /// <summary>
        /// Deletes every child row in all seven collections. Each collection is first copied into a
        /// List, because deleting the objects changes the association collection that is being
        /// read.
        /// </summary>
        public void ClearInstances()
        {
            foreach (var list in new XPBaseCollection[] { InstanceAttributes, InstanceModuleElectricals, InstanceModuleIos, InstanceSelectionTypicalElectricals, InstanceSelectionTypicalSoftwares, InstanceSelectionTypicalDocuments, InstanceSelectionProductInterfaces })
                Session.Delete(list.Cast<object>().ToList());
        }

        /// <summary>
        /// Calls the base first, then serializes the cached set, if one exists, into the stored
        /// text. Once DefaultValues has been read, every save rewrites the text, so a record that
        /// had no text gets the JSON of an empty set.
        /// </summary>
        protected override void OnSaving()
        {
            base.OnSaving();
            // Writes the field directly, without SetPropertyValue. This only happens on a record
            // that is already being saved.
            if (fValues != null) fDefaultValues = JsonConvert.SerializeObject(fValues);
        }

        /// <summary>
        /// Drops only the parsed cache, so the next DefaultValues read parses fDefaultValues again.
        /// </summary>
        protected override void ResetCachedState() => fValues = null;

        /// <summary>
        /// Copies the JSON text but not the cached fValues, so the copy parses its own set on first
        /// use. The child collections are not copied here.
        /// </summary>
        protected override void TransferFields(InstanceProductDE source, InstanceProductDE copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            copy.fProduct = source.fProduct;
            copy.fProject = source.fProject;
            copy.fProjectProduct = source.fProjectProduct;
            copy.fHardwareProduct = source.fHardwareProduct;
            copy.fPanel = source.fPanel;
            copy.fDefaultValues = source.fDefaultValues;
            copy.fInactiveValueSets = source.fInactiveValueSets;
        }

        /// <summary>
        /// Maps Project, ProjectProduct, HardwareProduct and Panel through transferInfo.LookUpItem
        /// when they are set. Product is left as it was copied.
        /// </summary>
        protected override void ResolveReferences(InstanceProductDE source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            if (fProject != null) Project = transferInfo.LookUpItem(fProject);
            if (fProjectProduct != null) ProjectProduct = transferInfo.LookUpItem(fProjectProduct);
            if (fHardwareProduct != null) HardwareProduct = transferInfo.LookUpItem(fHardwareProduct);
            if (fPanel != null) Panel = transferInfo.LookUpItem(fPanel);
        }
    }
}
