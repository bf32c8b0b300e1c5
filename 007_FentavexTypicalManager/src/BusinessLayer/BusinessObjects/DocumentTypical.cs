/*
 * Defines a document level that refers to an instance selection typical document by its Guid key.
 * The instance is loaded from the session on first read and cached; the Typical selection is
 * derived from it and cached separately. Setting the instance clears the Typical cache and stores
 * the new key. Transfers remap the key, and deletion clears the key and both caches.
 */
#region Using Directives

using DevExpress.Xpo;
using System;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Services;

#endregion Using Directives

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    ///<summary>
    ///Class DocumentTypical.
    ///</summary>
    public class DocumentTypical : DocumentLevel, IDocumentTypical
    {
        #region Constructors for Persistent class
        public DocumentTypical(Session session) : base(session) { }
        public DocumentTypical(Session session, DocumentTypical copySource, ITransferInfo transferInfo) : base(session, copySource, transferInfo) { }
        #endregion Constructors for Persistent class
        #region IType Members

        public const string TYPE_DISPLAY_STRING = "DocumentTypical";
        private const string TYPE_ID_STRING = "DOCTYPICAL";

        public override string TypeDisp
        {
            get { return TYPE_DISPLAY_STRING; }
        }
        public override string TypeId
        {
            get { return TYPE_ID_STRING; }
        }
        #endregion IType Members
        #region Name

        /// <summary>
        /// Null when no instance selection typical document is set.
        /// </summary>
        public string Name => SelectionTypicalDocument?.SelectionTypicalDocument.Name;
        #endregion Name
        #region Typical
        public override ISelectionTypicalDocument Typical
        {
            get
            {
                // Computed once from the instance through DocumentTypicalSelectors and cached
                // until SelectionTypicalDocument is set again.
                return fTypicalDocument ?? (fTypicalDocument = DocumentTypicalSelectors.GetSelectionTypicalDocument(SelectionTypicalDocument));
            }
        }
        [PersistentAttribute("SelectionTypicalDocument"), Indexed]
        private Guid fSelectionTypicalDocumentId;
        private IInstanceDocumentTypical fSelectionTypicalDocumentDe;
        private ISelectionTypicalDocument fTypicalDocument;
        ///<summary>
        ///Selection typical document.
        ///</summary>
        [PersistentAlias(nameof(fSelectionTypicalDocumentId))]
        internal IInstanceDocumentTypical SelectionTypicalDocument
        {
            // Loaded from the session by the stored key on first read; a Guid.Empty key is still
            // passed to GetObjectByKey.
            get { return fSelectionTypicalDocumentDe ?? (fSelectionTypicalDocumentDe = Session.GetObjectByKey<InstanceSelectionTypicalDocumentDE>(fSelectionTypicalDocumentId)); }
            set
            {
                fSelectionTypicalDocumentDe = value;
                // Clearing the Typical cache makes the next read derive it from the new instance.
                // A null value stores Guid.Empty as the key.
                fTypicalDocument = null;
                SetPropertyValue(nameof(fSelectionTypicalDocumentId), ref fSelectionTypicalDocumentId, value == null ? Guid.Empty : value.GlobalId);
            }
        }
        #endregion Typical

        #region Base override
        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            DocumentTypical sourceDocumentTypical = source as DocumentTypical;
            if (sourceDocumentTypical != null)
            {
                IInstanceDocumentTypical selectionTypicalDocument = transferInfo.LookUpItem<IInstanceDocumentTypical>(sourceDocumentTypical.fSelectionTypicalDocumentId);
                // Uses the transferred counterpart's GlobalId when transferInfo maps the source
                // key; otherwise it keeps the source's key unchanged.
                this.fSelectionTypicalDocumentId = selectionTypicalDocument != null ? selectionTypicalDocument.GlobalId : sourceDocumentTypical.fSelectionTypicalDocumentId;
            }
        }

        /// <summary>Deletes the document typical together with the instance typical it stands for.</summary>
        internal void InitDelete() => Delete();

        protected override void OnDeleting()
        {
            base.OnDeleting();
            // Clears the key and both caches so that neither Name nor Typical returns a stale
            // instance after deletion.
            this.fSelectionTypicalDocumentId = Guid.Empty;
            this.fSelectionTypicalDocumentDe = null;
            this.fTypicalDocument = null;
        }
        #endregion Base override
    }
}
