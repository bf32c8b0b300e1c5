using System;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities
{
    /// <summary>
    /// Persistent record of a product used in a project (as a project product, a hardware product or on a
    /// panel) with the instances of its I/O modules, product interfaces and document typicals.
    /// </summary>
    [Persistent("InstanceProduct")]
    public class InstanceProductDE : FentavexGuid<InstanceProductDE>
    {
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
        [Persistent("DefaultValues"), Size(SizeAttribute.Unlimited)]
        private string fDefaultValues;
        [Persistent("InactiveValueSets"), Size(SizeAttribute.Unlimited)]
        private string fInactiveValueSets;

        public InstanceProductDE(Session session) : base(session) { }

        public InstanceProductDE(Session session, Guid id) : base(session, id) { }

        public InstanceProductDE(Session session, InstanceProductDE source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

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

        /// <summary>The attribute values the instance keeps from its definition, as stored text.</summary>
        [PersistentAlias("fDefaultValues")]
        public string DefaultValues { get => fDefaultValues; set => SetPropertyValue(nameof(DefaultValues), ref fDefaultValues, value); }

        /// <summary>The value sets switched off for this instance, as stored text.</summary>
        [PersistentAlias("fInactiveValueSets")]
        public string InactiveValueSets { get => fInactiveValueSets; set => SetPropertyValue(nameof(InactiveValueSets), ref fInactiveValueSets, value); }

        [Association("InstanceProduct-InstanceModuleIo"), Aggregated]
        public XPCollection<InstanceModuleIoDE> InstanceModuleIos => GetCollection<InstanceModuleIoDE>(nameof(InstanceModuleIos));

        [Association("InstanceProduct-InstanceSelectionProductInterface"), Aggregated]
        public XPCollection<InstanceSelectionProductInterfaceDE> InstanceSelectionProductInterfaces => GetCollection<InstanceSelectionProductInterfaceDE>(nameof(InstanceSelectionProductInterfaces));

        [Association("InstanceProduct-InstanceSelectionTypicalDocument"), Aggregated]
        public XPCollection<InstanceSelectionTypicalDocumentDE> InstanceSelectionTypicalDocuments => GetCollection<InstanceSelectionTypicalDocumentDE>(nameof(InstanceSelectionTypicalDocuments));

        internal void AddInstance(InstanceModuleIoDE instance) => InstanceModuleIos.Add(instance);

        internal void AddInstance(InstanceSelectionProductInterfaceDE instance) => InstanceSelectionProductInterfaces.Add(instance);

        internal void AddInstance(InstanceSelectionTypicalDocumentDE instance) => InstanceSelectionTypicalDocuments.Add(instance);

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
