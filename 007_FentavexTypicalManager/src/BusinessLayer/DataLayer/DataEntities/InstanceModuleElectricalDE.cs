/*
 * Records one electrical module of a product instance together with the panel it is placed on,
 * with one row per placement. The owning InstanceProductDE holds these rows in its aggregated
 * InstanceModuleElectricals collection, and fills it through AddInstance. The display type and the
 * sequence number come from the ModuleElectrical definition, and the owner id comes from the
 * instance product. Copying follows the same two steps as the other instance rows: the three
 * references are first copied raw, and each non-null one is then mapped through the transfer info.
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
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities
{
    /// <summary>
    /// Persistent record placing an electrical module of a product instance on a panel.
    /// </summary>
    [Persistent("InstanceModuleElectrical")]
    public class InstanceModuleElectricalDE : FentavexGuid<InstanceModuleElectricalDE>, IInstanceElectricalModule
    {
        /// <summary>
        /// Other side of InstanceProductDE.InstanceModuleElectricals. Deleting the instance product
        /// deletes this row along with it.
        /// </summary>
        [Persistent("InstanceProduct"), Association("InstanceProduct-InstanceModuleElectrical")]
        private InstanceProductDE fInstanceProduct;
        /// <summary>
        /// A plain one-way reference with no Association attribute, so Panel keeps no collection of
        /// these rows. The same holds for fModuleElectrical.
        /// </summary>
        [Persistent("Panel")]
        private Panel fPanel;
        [Persistent("ModuleElectrical")]
        private ModuleElectrical fModuleElectrical;

        public InstanceModuleElectricalDE(Session session) : base(session) { }

        public InstanceModuleElectricalDE(Session session, Guid id) : base(session, id) { }

        public InstanceModuleElectricalDE(Session session, InstanceModuleElectricalDE source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        [PersistentAlias("fInstanceProduct")]
        public InstanceProductDE InstanceProduct { get => fInstanceProduct; set => SetPropertyValue(nameof(InstanceProduct), ref fInstanceProduct, value); }

        [PersistentAlias("fPanel")]
        public Panel Panel { get => fPanel; set => SetPropertyValue(nameof(Panel), ref fPanel, value); }

        [PersistentAlias("fModuleElectrical")]
        public ModuleElectrical ModuleElectrical { get => fModuleElectrical; set => SetPropertyValue(nameof(ModuleElectrical), ref fModuleElectrical, value); }

        /// <summary>
        /// Gives null when no module definition is attached.
        /// </summary>
        public override string TypeDisp => ModuleElectrical?.TypeDisp;
        /// <summary>
        /// Gives -1 when no module definition is attached.
        /// </summary>
        public int SequenceNumber => ModuleElectrical?.SequenceNumber ?? -1;
        public Guid OwnerDefinitionId => InstanceProduct?.GlobalId ?? Guid.Empty;
        public ILinkedOwner GetOwner() => InstanceProduct;

        /// <summary>
        /// Copies the three references raw, without change notifications. They are remapped
        /// afterwards in ResolveReferences.
        /// </summary>
        protected override void TransferFields(InstanceModuleElectricalDE from, InstanceModuleElectricalDE copy, ITransferInfo transferInfo)
        {
            base.TransferFields(from, copy, transferInfo);
            copy.fInstanceProduct = from.fInstanceProduct;
            copy.fPanel = from.fPanel;
            copy.fModuleElectrical = from.fModuleElectrical;
        }

        /// <summary>
        /// Maps all three references through transferInfo.LookUpItem and skips the ones that are
        /// null. The lookups do not depend on each other, so their order carries no meaning.
        /// </summary>
        protected override void ResolveReferences(InstanceModuleElectricalDE source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            if (fInstanceProduct != null) InstanceProduct = transferInfo.LookUpItem(fInstanceProduct);
            if (fPanel != null) Panel = transferInfo.LookUpItem(fPanel);
            if (fModuleElectrical != null) ModuleElectrical = transferInfo.LookUpItem(fModuleElectrical);
        }
    }
}
