/*
 * Links one instance product to one selection typical document and stores whether the document
 * starts on a new page. The constructor registers the entity with its InstanceProductDE, sets the
 * selection and builds links through SelectionTypicalDocumentService. The typed TransferFields and
 * AfterTransfer overrides copy the selection and the NewPage flag, then hand the transfer to the
 * same service. On deletion, every DocumentTypical found by a query for this instance is deleted
 * through InitDelete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Instances;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities
{
    [Persistent("InstanceSelectionTypicalDocument")]
    public class InstanceSelectionTypicalDocumentDE : FentavexGuid<InstanceSelectionTypicalDocumentDE>, IInstanceDocumentTypical
    {
        #region XPomember

        [Persistent("NewPage")]
        private bool fNewPage;

        [Association("InstanceProduct-InstanceSelectionTypicalDocument")]
        [Persistent("InstanceProduct")]
        private InstanceProductDE fInstanceProduct;

        [Association("SelectionTypicalDocument-InstanceSelectionTypicalDocument")]
        [Persistent("SelectionTypicalDocument")]
        private SelectionTypicalDocument fSelectionTypicalDocument;


        #endregion

        #region Constructors

        public InstanceSelectionTypicalDocumentDE(Session session) : base(session)
        {
        }

        /// <summary>
        /// Sets the selection field directly, without a change notification, and then builds links
        /// from it. The cast of y to InstanceProductDE throws for any other IProjectInstance type.
        /// </summary>
        public InstanceSelectionTypicalDocumentDE(Session session, SelectionTypicalDocument x, IProjectInstance y, Guid id) : base(session, id)
        {
            var selectionTypicalDocument = ArgumentGuard.CastAs<SelectionTypicalDocument>(x, ErrorMessagesContainer.Object_cannot_be_null);
            var projectInstance = ArgumentGuard.CastAs<IProjectInstance>(y, ErrorMessagesContainer.Object_cannot_be_null);

            InstanceProduct = (InstanceProductDE) y;
            InstanceProduct.AddInstance(this);

            fSelectionTypicalDocument = x;
            SelectionTypicalDocumentService.BuildLinksSelectionTd(this, x);
        }

        public InstanceSelectionTypicalDocumentDE(Session session, InstanceSelectionTypicalDocumentDE source, ITransferInfo transferInfo) : base(session, source, transferInfo)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Not null-safe: this throws when SelectionTypicalDocument is null.
        /// </summary>
        public override string TypeDisp => SelectionTypicalDocument.TypeDisp;

        [PersistentAlias(nameof(fNewPage))]
        public bool NewPage
        {
            get => fNewPage;
            set => SetPropertyValue(nameof(NewPage), ref fNewPage, value);
        }

        [PersistentAlias(nameof(fInstanceProduct))]
        public InstanceProductDE InstanceProduct
        {
            get => fInstanceProduct;
            set => SetPropertyValue(nameof(InstanceProduct), ref fInstanceProduct, value);
        }

        [PersistentAlias(nameof(fSelectionTypicalDocument))]
        public SelectionTypicalDocument SelectionTypicalDocument
        {
            get => fSelectionTypicalDocument;
            set => SetPropertyValue(nameof(SelectionTypicalDocument), ref fSelectionTypicalDocument, value);
        }

        /// <summary>
        /// Each access builds a new XPCollection from a query whose results have a
        /// SelectionTypicalDocument equal to this entity; the collection is not an association, so
        /// nothing is kept between calls.
        /// </summary>
        public XPCollection<DocumentTypical> DocumentTypicals => new XPCollection<DocumentTypical>(Session, Session.Query<DocumentTypical>().Where(e => e.SelectionTypicalDocument == this));
        IList<DocumentTypical> IInstanceDocumentTypical.DocumentTypicals => DocumentTypicals;

        #endregion

        #region Pattern

        /// <summary>
        /// Copies the selection reference and NewPage before the service performs its own transfer
        /// step; InstanceProduct is not copied here.
        /// </summary>
        protected override void TransferFields(InstanceSelectionTypicalDocumentDE source, InstanceSelectionTypicalDocumentDE copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            copy.fSelectionTypicalDocument = source.fSelectionTypicalDocument;
            copy.fNewPage = source.fNewPage;
            SelectionTypicalDocumentService.TransferSelectionTd(source, copy, transferInfo);
        }

        protected override void AfterTransfer(InstanceSelectionTypicalDocumentDE source, ITransferInfo transferInfo)
        {
            base.AfterTransfer(source, transferInfo);
            SelectionTypicalDocumentService.BuildTransferredLinksSelectionTd(this, source, transferInfo);
        }

        public override string GetValidationTextOnSave()
        {
            PredicateCaches.CheckRequired(nameof(InstanceProduct), InstanceProduct);
            PredicateCaches.CheckRequired(nameof(SelectionTypicalDocument), SelectionTypicalDocument);
            return base.GetValidationTextOnSave();
        }

        #endregion

        #region ILinked

        /// <summary>
        /// Guid.Empty when InstanceProduct is null.
        /// </summary>
        Guid ILinked.OwnerDefinitionId => GetOwner()?.DefinitionId ?? Guid.Empty;

        #endregion

        #region ISequenceNumber

        /// <summary>
        /// Throws NullReferenceException when SelectionTypicalDocument is null.
        /// </summary>
        public int SequenceNumber => SelectionTypicalDocument.SequenceNumber;

        #endregion

        #region Interface Providing

        public ILinkedOwner GetOwner()
        {
            return InstanceProduct;
        }

        protected override void OnDeleting()
        {
            base.OnDeleting();

            // ToList takes a snapshot of the query results, so InitDelete runs on a fixed list
            // rather than on a collection that changes while it is enumerated.
            DocumentTypicals.ToList().ForEach(e => e.InitDelete());
        }

        #endregion

        public override List<string> ConfigurationProperties => new List<string>();

        public override bool RegisterConfigurationChange(IConfigurationChangeRegisterService configurationChangeRegisterService)
        {
            // Unlike InstanceSelectionProductInterfaceDE, which always reports a change, this
            // entity passes itself to WhenChangedOrDeleted to get the result.
            return configurationChangeRegisterService.WhenChangedOrDeleted(this);
        }
    }
}
