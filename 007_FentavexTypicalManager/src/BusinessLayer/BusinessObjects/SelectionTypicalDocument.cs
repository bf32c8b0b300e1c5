/*
 * Persistent XPO object that ties a document typical to a module document or a template document,
 * and stores a document type, a location format level and a new-page flag. Derive builds a copy
 * that starts unselected and keeps the same definition id. During the copy, TransferFields copies
 * raw field values and ResolveReferences then maps the copied references through the transfer
 * info. Changing the document type first unlinks the location format level through the linker
 * service. It also acts as a hierarchy node under its module document, exposing the typical's
 * variables as children.
 */
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    [Persistent]
    public sealed class SelectionTypicalDocument : SelectionTypicalBase, ISelectionTypicalDocument, IHierarchyNode
    {
        #region Bondable Properties

        [Persistent("LocationFormatLevelDocument"), Association("LocationFormatLevelDocument-SelectionTypicalDocument")]
        private LocationFormatLevelDocument fLocationFormatLevelDocument;
        [Association("DocumentType-SelectionTypicalDocument"), Persistent("DocumentType")]
        private DocumentType fDocumentType;
        /// <summary>
        /// Carries no association attribute; the TemplateDocument setter keeps the template's
        /// TemplateTypical back-reference in step by hand.
        /// </summary>
        private TemplateDocument fTemplateDocument;
        [Association("ModuleDocument-SelectionTypicalDocument"), Persistent("ModuleDocument")]
        private ModuleDocument fModuleDocument;
        [Persistent("NewPage")]
        private bool fNewPage;

        #endregion

        public const string TYPE_DISPLAY_STRING = "Selection Typical Document";
        internal const string TYPE_ID_STRING = "SELTYPDOC";

        public SelectionTypicalDocument(Session session) : base(session) {}
        public SelectionTypicalDocument(Session session, SelectionTypicalDocument source, ITransferInfo transferInfo) : base(session, source, transferInfo) {}

        public override string TypeDisp => TYPE_DISPLAY_STRING;
        public override string TypeId => TYPE_ID_STRING;

        /// <summary>
        /// Deselecting outside of loading clears the selection data, so values read from storage
        /// are not wiped while the object is being materialised.
        /// </summary>
        protected override void RefreshSelection()
        {
            if (IsLoading) return;
            if (!Selected) SelectionTypicalExtensions.Clear(this);
        }

        public override ModuleBase Module => ModuleDocument;

        [PersistentAlias(nameof(fNewPage))] public bool NewPage { get { return fNewPage; } set { bool changed = SetPropertyValue(nameof(NewPage), ref fNewPage, value); } }

        [NonPersistent]
        public TypicalDocument TypicalDocument => Typical as TypicalDocument;

        ITypicalDocument ISelectionTypicalDocument.TypicalDocument => TypicalDocument;

        /// <summary>
        /// Found through the module document only, so an object owned just by a template document
        /// has no product.
        /// </summary>
        public override IProduct Product => ModuleDocument == null ? null : AttributeContainerExtensions.FindProduct(ModuleDocument);

        /// <summary>
        /// Fixed at -1 for this type.
        /// </summary>
        public int DividedSequenceNumber => -1;

        [PersistentAlias(nameof(fModuleDocument))]
        public ModuleDocument ModuleDocument { get { return fModuleDocument; } set { bool changed = SetPropertyValue(nameof(ModuleDocument), ref fModuleDocument, value); } }
        IModuleDocument ISelectionTypicalDocument.ModuleDocument => ModuleDocument;


        public TemplateDocument TemplateDocument
        {
            get { return fTemplateDocument; }
            // An equal value returns before any notification; while loading only the field is set,
            // so objects being read do not rewrite each other's links. Otherwise the old template
            // is detached only if it still points here, then the new one is pointed here.
            set
            {
                if (fTemplateDocument == value) return;
                TemplateDocument previous = fTemplateDocument;
                fTemplateDocument = value;
                if (IsLoading) return;
                if (previous != null && previous.TemplateTypical == this) previous.TemplateTypical = null;
                if (fTemplateDocument != null) fTemplateDocument.TemplateTypical = this;
                OnChanged(nameof(TemplateDocument));
            }
        }
        ITemplateDocument ISelectionTypicalDocument.TemplateDocument => TemplateDocument;

        [PersistentAlias(nameof(fDocumentType))]
        public DocumentType DocumentType { get { return fDocumentType; } set { SetDocumentType(value); } }
        IDocumentType ISelectionTypicalDocument.DocumentType => DocumentType;
        /// <summary>
        /// This type has no document typicals, so an empty sequence is returned rather than null.
        /// </summary>
        IEnumerable<IDocumentTypical> ISelectionTypicalDocument.DocumentTypicals => Enumerable.Empty<IDocumentTypical>();

        [PersistentAlias(nameof(fLocationFormatLevelDocument))]
        public LocationFormatLevelDocument LocationFormatLevelDocument { get { return fLocationFormatLevelDocument; } internal set { bool changed = SetPropertyValue(nameof(LocationFormatLevelDocument), ref fLocationFormatLevelDocument, value); } }
        ILocationFormatLevelDocument ISelectionTypicalDocument.LocationFormatLevelDocument => LocationFormatLevelDocument;

        /// <summary>
        /// Aggregated, so XPO deletes these instance records together with this object.
        /// </summary>
        [Aggregated, Association("SelectionTypicalDocument-InstanceSelectionTypicalDocument")]
        internal XPCollection<InstanceSelectionTypicalDocumentDE> InstanceSelectionTypicalDocuments => GetCollection<InstanceSelectionTypicalDocumentDE>(nameof(InstanceSelectionTypicalDocuments));

        /// <summary>
        /// The copy is marked unselected and given this DefinitionId, so root and copies match the
        /// same GetCriteria filter.
        /// </summary>
        public override IRootDerived Derive(ITransferInfo transferInfo)
        {
            SelectionTypicalDocument derived = new SelectionTypicalDocument(Session, this, transferInfo);
            derived.SetSelected(false);
            derived.SetDefinitionId(DefinitionId);
            return derived;
        }

        /// <summary>
        /// Module document wins; with neither owner set the result is null.
        /// </summary>
        public override ILinkedOwner GetOwner() => ModuleDocument ?? (ILinkedOwner)TemplateDocument;

        /// <summary>
        /// Writes fields directly, bypassing the setters, so no unlinking, root propagation or
        /// change notification happens mid-copy; the references still point at the source's objects
        /// until ResolveReferences runs.
        /// </summary>
        protected override void TransferFields(FentavexBase source, FentavexBase target, ITransferInfo transferInfo)
        {
            SelectionTypicalDocument sourceTypical = ArgumentGuard.CastAs<SelectionTypicalDocument>(source, false), targetTypical = ArgumentGuard.CastAs<SelectionTypicalDocument>(target, false);
            base.TransferFields(sourceTypical, targetTypical, transferInfo);
            targetTypical.fDocumentType = sourceTypical.DocumentType;
            targetTypical.fLocationFormatLevelDocument = sourceTypical.LocationFormatLevelDocument;
            targetTypical.fNewPage = sourceTypical.fNewPage;
        }

        /// <summary>
        /// DocumentType is assigned through SetDocumentType, so its unlink and root rules apply
        /// here unless the object is loading or copied.
        /// </summary>
        protected override void ResolveReferences(IFentavexBase item, ITransferInfo transferInfo)
        {
            base.ResolveReferences(item, transferInfo);
            DocumentType = transferInfo.LookUpItem<DocumentType>(DocumentType);
            LocationFormatLevelDocument = transferInfo.LookUpItem<LocationFormatLevelDocument>(LocationFormatLevelDocument);
        }

        private void SetDocumentType(DocumentType documentType)
        {
            // Order matters: the old location format level is unlinked before the type changes;
            // for a saved root the value is set through RootProviderLocator, otherwise stored
            // directly with notification. The location format level field itself is left as is.
            if (DocumentType == documentType) return;
            if (!IsLoading && !IsCopied) ContextAccessor<ServiceHub>.Current.LinkerService.InternalUnLink(LocationFormatLevelDocument, this);
            if (!IsNew && IsRoot) RootProviderLocator.SetRootPropertyValue(this, nameof(DocumentType), documentType, nameof(DocumentType));
            else SetPropertyValue(nameof(DocumentType), ref fDocumentType, documentType);
        }

        public IHierarchyNode GetParent() => ModuleDocument as IHierarchyNode;

        /// <summary>
        /// Only TypicalVariable children are offered; any other type, or a missing typical, yields
        /// null.
        /// </summary>
        public XPBaseCollection GetChildren(Type type) => type == typeof(TypicalVariable) ? Typical?.TypicalVariables : null;
        /// <summary>
        /// Filters on records sharing this DefinitionId or flagged TypicalFixed.
        /// </summary>
        public CriteriaOperator GetCriteria() => CriteriaOperator.Parse("[DefinitionId]=? or [TypicalFixed]", DefinitionId, false);
    }
}
