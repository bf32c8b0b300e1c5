/*
 * Places one electrical typical selection of a product instance on a panel and an electrical
 * template. The row stores an X/Y offset, a divided sequence number and a NewTemplate flag. It
 * belongs to two associations: the owning InstanceProductDE's aggregated collection, and a
 * collection on SelectionTypicalElectrical. Display type and sequence number are read from that
 * selection, and the owner id comes from the instance product. For copying, TransferFields copies
 * every field raw, and ResolveReferences maps the four references through the transfer info.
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
    /// Persistent placement of an electrical typical of a product instance on a template.
    /// </summary>
    [Persistent("InstanceSelectionTypicalElectrical")]
    public class InstanceSelectionTypicalElectricalDE : FentavexGuid<InstanceSelectionTypicalElectricalDE>, IInstanceElectricalTypical
    {
        /// <summary>
        /// Stored on the row itself, apart from SequenceNumber, which is always read from the
        /// SelectionTypicalElectrical.
        /// </summary>
        [Persistent("DividedSequenceNumber")]
        private int fDividedSequenceNumber;
        /// <summary>
        /// Kept as double. Both offsets are copied verbatim and are never remapped.
        /// </summary>
        [Persistent("OffSetX")]
        private double fOffSetX;
        [Persistent("OffSetY")]
        private double fOffSetY;
        [Persistent("NewTemplate")]
        private bool fNewTemplate;
        /// <summary>
        /// Other side of InstanceProductDE.InstanceSelectionTypicalElectricals. Deleting the
        /// instance product deletes this row.
        /// </summary>
        [Persistent("InstanceProduct"), Association("InstanceProduct-InstanceSelectionTypicalElectrical")]
        private InstanceProductDE fInstanceProduct;
        /// <summary>
        /// Plain one-way references, so Panel and TemplateElectrical keep no collection of these
        /// rows.
        /// </summary>
        [Persistent("Panel")]
        private Panel fPanel;
        [Persistent("TemplateElectrical")]
        private TemplateElectrical fTemplateElectrical;
        /// <summary>
        /// Pairs with a collection of the same association name on SelectionTypicalElectrical, so
        /// one selection can list all of its placements on instances.
        /// </summary>
        [Persistent("SelectionTypicalElectrical"), Association("SelectionTypicalElectrical-InstanceSelectionTypicalElectrical")]
        private SelectionTypicalElectrical fSelectionTypicalElectrical;

        public InstanceSelectionTypicalElectricalDE(Session session) : base(session) { }

        public InstanceSelectionTypicalElectricalDE(Session session, Guid id) : base(session, id) { }

        public InstanceSelectionTypicalElectricalDE(Session session, InstanceSelectionTypicalElectricalDE source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        [PersistentAlias("fDividedSequenceNumber")]
        public int DividedSequenceNumber { get => fDividedSequenceNumber; set => SetPropertyValue(nameof(DividedSequenceNumber), ref fDividedSequenceNumber, value); }

        [PersistentAlias("fOffSetX")]
        public double OffSetX { get => fOffSetX; set => SetPropertyValue(nameof(OffSetX), ref fOffSetX, value); }

        [PersistentAlias("fOffSetY")]
        public double OffSetY { get => fOffSetY; set => SetPropertyValue(nameof(OffSetY), ref fOffSetY, value); }

        [PersistentAlias("fNewTemplate")]
        public bool NewTemplate { get => fNewTemplate; set => SetPropertyValue(nameof(NewTemplate), ref fNewTemplate, value); }

        [PersistentAlias("fInstanceProduct")]
        public InstanceProductDE InstanceProduct { get => fInstanceProduct; set => SetPropertyValue(nameof(InstanceProduct), ref fInstanceProduct, value); }

        [PersistentAlias("fPanel")]
        public Panel Panel { get => fPanel; set => SetPropertyValue(nameof(Panel), ref fPanel, value); }

        [PersistentAlias("fTemplateElectrical")]
        public TemplateElectrical TemplateElectrical { get => fTemplateElectrical; set => SetPropertyValue(nameof(TemplateElectrical), ref fTemplateElectrical, value); }

        [PersistentAlias("fSelectionTypicalElectrical")]
        public SelectionTypicalElectrical SelectionTypicalElectrical { get => fSelectionTypicalElectrical; set => SetPropertyValue(nameof(SelectionTypicalElectrical), ref fSelectionTypicalElectrical, value); }

        /// <summary>
        /// Gives null when no selection is attached.
        /// </summary>
        public override string TypeDisp => SelectionTypicalElectrical?.TypeDisp;
        /// <summary>
        /// Gives -1 when no selection is attached, whatever DividedSequenceNumber holds.
        /// </summary>
        public int SequenceNumber => SelectionTypicalElectrical?.SequenceNumber ?? -1;
        /// <summary>
        /// Gives Guid.Empty for a row without an owning instance product.
        /// </summary>
        public Guid OwnerDefinitionId => InstanceProduct?.GlobalId ?? Guid.Empty;
        public ILinkedOwner GetOwner() => InstanceProduct;

        /// <summary>
        /// Copies the four values and the four references raw, without change notifications. The
        /// references still point at the source's objects until ResolveReferences runs.
        /// </summary>
        protected override void TransferFields(InstanceSelectionTypicalElectricalDE from, InstanceSelectionTypicalElectricalDE copy, ITransferInfo transferInfo)
        {
            base.TransferFields(from, copy, transferInfo);
            copy.fDividedSequenceNumber = from.fDividedSequenceNumber;
            copy.fOffSetX = from.fOffSetX;
            copy.fOffSetY = from.fOffSetY;
            copy.fNewTemplate = from.fNewTemplate;
            copy.fInstanceProduct = from.fInstanceProduct;
            copy.fPanel = from.fPanel;
            copy.fTemplateElectrical = from.fTemplateElectrical;
            copy.fSelectionTypicalElectrical = from.fSelectionTypicalElectrical;
        }

        /// <summary>
        /// Each non-null reference is replaced by its transferInfo.LookUpItem result through the
        /// setter, and null references stay null. Offsets, flag and divided sequence number are not
        /// touched here.
        /// </summary>
        protected override void ResolveReferences(InstanceSelectionTypicalElectricalDE source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            if (fInstanceProduct != null) InstanceProduct = transferInfo.LookUpItem(fInstanceProduct);
            if (fPanel != null) Panel = transferInfo.LookUpItem(fPanel);
            if (fTemplateElectrical != null) TemplateElectrical = transferInfo.LookUpItem(fTemplateElectrical);
            if (fSelectionTypicalElectrical != null) SelectionTypicalElectrical = transferInfo.LookUpItem(fSelectionTypicalElectrical);
        }
    }
}
