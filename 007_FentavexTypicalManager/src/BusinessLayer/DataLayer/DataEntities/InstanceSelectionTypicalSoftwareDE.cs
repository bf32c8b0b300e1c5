/*
 * Links one software typical selection of a product instance to a software template, and stores a
 * divided sequence number with it. Like the electrical variant, the row sits both in the owning
 * InstanceProductDE's aggregated collection and in a collection on its SelectionTypicalSoftware.
 * That selection supplies the display type and the sequence number. It has no panel and no
 * offsets, so copying handles one value field and three references.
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
    /// Persistent placement of a software typical of a product instance on a template.
    /// </summary>
    [Persistent("InstanceSelectionTypicalSoftware")]
    public class InstanceSelectionTypicalSoftwareDE : FentavexGuid<InstanceSelectionTypicalSoftwareDE>, IInstanceSoftwareTypical
    {
        /// <summary>
        /// Kept apart from SequenceNumber, which is always read from the SelectionTypicalSoftware.
        /// </summary>
        [Persistent("DividedSequenceNumber")]
        private int fDividedSequenceNumber;
        /// <summary>
        /// Other side of InstanceProductDE.InstanceSelectionTypicalSoftwares. Deleting the instance
        /// product deletes this row.
        /// </summary>
        [Persistent("InstanceProduct"), Association("InstanceProduct-InstanceSelectionTypicalSoftware")]
        private InstanceProductDE fInstanceProduct;
        /// <summary>
        /// A plain one-way reference, so TemplateSoftware keeps no collection of these rows.
        /// </summary>
        [Persistent("TemplateSoftware")]
        private TemplateSoftware fTemplateSoftware;
        /// <summary>
        /// Pairs with a collection of the same association name on SelectionTypicalSoftware.
        /// </summary>
        [Persistent("SelectionTypicalSoftware"), Association("SelectionTypicalSoftware-InstanceSelectionTypicalSoftware")]
        private SelectionTypicalSoftware fSelectionTypicalSoftware;

        public InstanceSelectionTypicalSoftwareDE(Session session) : base(session) { }

        public InstanceSelectionTypicalSoftwareDE(Session session, Guid id) : base(session, id) { }

        public InstanceSelectionTypicalSoftwareDE(Session session, InstanceSelectionTypicalSoftwareDE source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        [PersistentAlias("fDividedSequenceNumber")]
        public int DividedSequenceNumber { get => fDividedSequenceNumber; set => SetPropertyValue(nameof(DividedSequenceNumber), ref fDividedSequenceNumber, value); }

        [PersistentAlias("fInstanceProduct")]
        public InstanceProductDE InstanceProduct { get => fInstanceProduct; set => SetPropertyValue(nameof(InstanceProduct), ref fInstanceProduct, value); }

        [PersistentAlias("fTemplateSoftware")]
        public TemplateSoftware TemplateSoftware { get => fTemplateSoftware; set => SetPropertyValue(nameof(TemplateSoftware), ref fTemplateSoftware, value); }

        [PersistentAlias("fSelectionTypicalSoftware")]
        public SelectionTypicalSoftware SelectionTypicalSoftware { get => fSelectionTypicalSoftware; set => SetPropertyValue(nameof(SelectionTypicalSoftware), ref fSelectionTypicalSoftware, value); }

        public override string TypeDisp => SelectionTypicalSoftware?.TypeDisp;
        /// <summary>
        /// Gives -1 when no selection is attached.
        /// </summary>
        public int SequenceNumber => SelectionTypicalSoftware?.SequenceNumber ?? -1;
        /// <summary>
        /// Gives Guid.Empty for a row without an owning instance product.
        /// </summary>
        public Guid OwnerDefinitionId => InstanceProduct?.GlobalId ?? Guid.Empty;
        public ILinkedOwner GetOwner() => InstanceProduct;

        /// <summary>
        /// Copies the fields raw, bypassing SetPropertyValue. The references are only remapped in
        /// ResolveReferences.
        /// </summary>
        protected override void TransferFields(InstanceSelectionTypicalSoftwareDE from, InstanceSelectionTypicalSoftwareDE copy, ITransferInfo transferInfo)
        {
            base.TransferFields(from, copy, transferInfo);
            copy.fDividedSequenceNumber = from.fDividedSequenceNumber;
            copy.fInstanceProduct = from.fInstanceProduct;
            copy.fTemplateSoftware = from.fTemplateSoftware;
            copy.fSelectionTypicalSoftware = from.fSelectionTypicalSoftware;
        }

        /// <summary>
        /// Maps the three references through transferInfo.LookUpItem, skipping nulls.
        /// DividedSequenceNumber keeps the copied value.
        /// </summary>
        protected override void ResolveReferences(InstanceSelectionTypicalSoftwareDE source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            if (fInstanceProduct != null) InstanceProduct = transferInfo.LookUpItem(fInstanceProduct);
            if (fTemplateSoftware != null) TemplateSoftware = transferInfo.LookUpItem(fTemplateSoftware);
            if (fSelectionTypicalSoftware != null) SelectionTypicalSoftware = transferInfo.LookUpItem(fSelectionTypicalSoftware);
        }
    }
}
