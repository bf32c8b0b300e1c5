/*
 * Models a document template that belongs to a document location, points at one document selection
 * typical, and collects the location format level documents filled for it. Its links to a document
 * type and to a generated document are plain references held in this object. Copying works in two
 * passes. TransferFields first writes raw field values from the source, and then ResolveReferences
 * replaces each non-null location and typical reference with what the transfer info looks up for
 * it. Copy starts from a new object already bound to the same location, while Derive builds a
 * non-root object through the transfer constructor.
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
    /// A document template of a document location with the location format levels it fills.
    /// </summary>
    public class TemplateDocument : TemplateBase, ITemplateDocument
    {
        /// <summary>
        /// TypeDisp and TypeId return these two strings, so every template document reports the
        /// same display name and id.
        /// </summary>
        internal const string TYPE_DISPLAY_STRING = "Template document";
        internal const string TYPE_ID_STRING = "TPLDOC";

        /// <summary>
        /// The Persistent names give the stored column names. Outside code reaches these fields
        /// through the aliased properties below, whose SetPropertyValue calls let XPO see each
        /// change.
        /// </summary>
        [Persistent("DocumentLocation")]
        private DocumentLocation fDocumentLocation;
        [Persistent("TemplateTypical")]
        private SelectionTypicalDocument fTemplateTypical;
        [Persistent("DocumentType")]
        private DocumentType fDocumentType;
        [Persistent("Document")]
        private Document fDocument;

        public TemplateDocument(Session session) : base(session) { }

        public TemplateDocument(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fDocumentLocation")]
        public DocumentLocation DocumentLocation { get => fDocumentLocation; set => SetPropertyValue(nameof(DocumentLocation), ref fDocumentLocation, value); }

        [PersistentAlias("fTemplateTypical")]
        public SelectionTypicalDocument TemplateTypical { get => fTemplateTypical; set => SetPropertyValue(nameof(TemplateTypical), ref fTemplateTypical, value); }

        /// <summary>
        /// The document type whose template this is; the document type keeps the link in both directions.
        /// </summary>
        [PersistentAlias("fDocumentType")]
        public DocumentType DocumentType { get => fDocumentType; set => SetPropertyValue(nameof(DocumentType), ref fDocumentType, value); }

        /// <summary>
        /// The document made from this template; the document clears it before removing the template.
        /// </summary>
        [PersistentAlias("fDocument")]
        public Document Document { get => fDocument; set => SetPropertyValue(nameof(Document), ref fDocument, value); }

        /// <summary>
        /// Unlike TemplateTypeBase.Remove, it runs no ValidateDelete check and throws no functional
        /// exception before deleting.
        /// </summary>
        public void Remove() => Delete();

        /// <summary>
        /// False on a copy made without the children of its source.
        /// </summary>
        [NonPersistent]
        public bool HasChildren { get; private set; } = true;

        /// <summary>
        /// The flag is not stored, so any template loaded from the database reports true again.
        /// Only this internal setter can lower it.
        /// </summary>
        internal void SetHasChildren(bool hasChildren) => HasChildren = hasChildren;

        /// <summary>
        /// The collection is not marked Aggregated, so deleting the template does not make XPO
        /// delete these level documents with it.
        /// </summary>
        [Association("TemplateDocument-LocationFormatLevelDocument")]
        public XPCollection<LocationFormatLevelDocument> LocationFormatLevelDocuments => GetCollection<LocationFormatLevelDocument>(nameof(LocationFormatLevelDocuments));

        /// <summary>
        /// The base owner is used only when no document location is set. Otherwise the location
        /// itself is the owner.
        /// </summary>
        public override ILinkedOwner GetOwner() => (ILinkedOwner)DocumentLocation ?? base.GetOwner();
        /// <summary>
        /// The new object is bound to the same document location before the base Copy fills in the
        /// rest.
        /// </summary>
        public override ICopyable Copy() => Copy(new TemplateDocument(Session) { DocumentLocation = DocumentLocation });
        /// <summary>
        /// The transfer constructor takes its values from this source, and IsRoot false marks the
        /// result as derived rather than a root.
        /// </summary>
        public override IRootDerived Derive(ITransferInfo transferInfo) => new TemplateDocument(Session, this, transferInfo) { IsRoot = false };

        IDocumentLocation ITemplateDocument.DocumentLocation => DocumentLocation;
        ISelectionTypicalDocument ITemplateDocument.TemplateTypical => TemplateTypical;
        IEnumerable<ILocationFormatLevelDocument> ITemplateDocument.LocationFormatLevelDocuments => LocationFormatLevelDocuments;

        /// <summary>
        /// Only the location and the template typical are written here, straight into the backing
        /// fields without the setters. The document type and document links keep the copy's own
        /// values.
        /// </summary>
        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (TemplateDocument)source;
            var to = (TemplateDocument)copy;
            to.fDocumentLocation = from.fDocumentLocation;
            to.fTemplateTypical = from.fTemplateTypical;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // The null checks leave an empty reference empty instead of passing it to LookUpItem.
            // The setters are used here, so XPO's change tracking sees the resolved values.
            if (fDocumentLocation != null) DocumentLocation = transferInfo.LookUpItem(fDocumentLocation);
            if (fTemplateTypical != null) TemplateTypical = transferInfo.LookUpItem(fTemplateTypical);
        }
    }
}
