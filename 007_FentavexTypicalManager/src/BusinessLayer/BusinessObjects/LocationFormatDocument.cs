/*
 * Persists the location-format setup of one document type: a reference to that document type plus
 * the aggregated level documents that divide its documents. As a linked item it names its document
 * type as owner and reports that type's definition id, or Guid.Empty when there is none. These
 * ILinked members are implemented explicitly, so they are reached only through the interface.
 * TransferFields copies the document type reference raw, and ResolveReferences replaces it with
 * its counterpart.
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

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// The levels a document type's documents are divided into.
    /// </summary>
    public class LocationFormatDocument : FentavexOid, ILocationFormatDocument, ILinked, ILinkedOwner
    {
        internal const string TYPE_DISPLAY_STRING = "Location format document";
        internal const string TYPE_ID_STRING = "LOCFMTDOC";

        /// <summary>
        /// A plain reference with no association, so the document type holds no collection pointing
        /// back to these objects.
        /// </summary>
        [Persistent("DocumentType")]
        private DocumentType fDocumentType;

        public LocationFormatDocument(Session session) : base(session) { }

        public LocationFormatDocument(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fDocumentType")]
        public DocumentType DocumentType { get => fDocumentType; internal set => SetPropertyValue(nameof(DocumentType), ref fDocumentType, value); }

        /// <summary>
        /// Aggregated, so the level documents are deleted with this object.
        /// </summary>
        [Association("LocationFormatDocument-LocationFormatLevelDocument"), Aggregated]
        public XPCollection<LocationFormatLevelDocument> LocationFormatLevelDocuments => GetCollection<LocationFormatLevelDocument>(nameof(LocationFormatLevelDocuments));

        IDocumentType ILocationFormatDocument.DocumentType => DocumentType;

        public Guid DefinitionId => GlobalId;
        /// <summary>
        /// Guid.Empty when no document type is set.
        /// </summary>
        Guid ILinked.OwnerDefinitionId => DocumentType?.DefinitionId ?? Guid.Empty;

        ILinkedOwner ILinked.GetOwner() => DocumentType;
        IEnumerable<ILocationFormatLevelDocument> ILocationFormatDocument.LocationFormatLevelDocuments => LocationFormatLevelDocuments;

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (LocationFormatDocument)source;
            var to = (LocationFormatDocument)copy;
            // Level documents are not copied; only the document type reference moves.
            to.fDocumentType = from.fDocumentType;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            if (fDocumentType != null) DocumentType = transferInfo.LookUpItem(fDocumentType);
        }
    }
}
