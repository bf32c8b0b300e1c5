/*
 * Defines the persistent document type, which exists either as a root or as a derived copy that
 * shares its root's DefinitionId. A new object starts as a root whose DefinitionId is its own
 * GlobalId. Derive and Copy build new instances through the transfer constructor, which runs
 * TransferFields. ResolveReferences then remaps library, definition and template references to
 * their transferred counterparts. Deleting a root unlinks its company standard, template document
 * and location format document. A root counts as in use, and cannot be removed, while it holds
 * selection typical documents or documents.
 */
#region Using Directives

using DevExpress.Xpo;

using System;
using System.Collections.Generic;
using System.Linq;

using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using Fentavex.TypicalManager.Utils.Exceptions;
using Fentavex.TypicalManager.Utils.Helpers;
using Fentavex.TypicalManager.Services;

#endregion Using Directives

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    ///<summary>
    ///Document type.
    ///</summary>
    public sealed class DocumentType : FentavexOid, IDocumentType, ICopyable, IReferable, IRootDerived, IRemovable
    {
        #region Constructors for Persistent class
        public DocumentType(Session session) : base(session) { }
        public DocumentType(Session session, DocumentType copySource, ITransferInfo transferInfo) : base(session, copySource, transferInfo) { }
        #endregion Constructors for Persistent class

        /// <summary>
        /// Joins the type label and the name, for example "Document type: Invoice" for a type named
        /// Invoice.
        /// </summary>
        string IReferable.DisplayString => $"{TypeDisp}: {Name}";
        #region IType Members

        private const string TYPE_DISPLAY_STRING = "Document type";
        internal const string TYPE_ID_STRING = "DOCTYP";

        public override string TypeDisp
        {
            get { return TYPE_DISPLAY_STRING; }
        }
        public override string TypeId
        {
            get { return TYPE_ID_STRING; }
        }
        #endregion IType Members

        #region IRootDerived Members and properties
        #region Name, IsRoot, DefinitionId and FilterString

        ///<summary>
        ///Contains value of property Name.
        ///</summary>
        [PersistentAttribute("Name"), Indexed]
        private string fName;
        ///<summary>
        ///Gets or sets name.
        ///</summary>
        [PersistentAlias(nameof(fName))]
        public string Name
        {
            get { return fName; }
            set
            {
                // Only an unsaved object stores the new name directly. For a persisted object this
                // branch stores nothing; the value and property names are handed to
                // RootProviderLocator.ThrowIfInUse.
                if (IsNew)
                    SetPropertyValue(nameof(Name), ref fName, value);
                else
                    RootProviderLocator.ThrowIfInUse(this, nameof(IReferable.DisplayString), value, nameof(Name));
            }
        }

        ///<summary>
        ///Contains value of property IsRoot.
        ///</summary>
        [PersistentAttribute("IsRoot")]
        private bool fIsRoot = true;
        ///<summary>
        ///Gets or sets IsRoot.
        ///</summary>
        [PersistentAlias(nameof(fIsRoot))]
        public bool IsRoot
        {
            get { return fIsRoot; }
        }
        protected internal void SetIsRoot(bool value)
        {
            // Setting the flag to true also resets DefinitionId to this object's own GlobalId, so
            // a root always identifies itself. Setting it to false leaves DefinitionId as it was,
            // which is why Derive sets it separately afterwards.
            bool oldValue = fIsRoot;
            fIsRoot = value;
            if (fIsRoot) SetDefinitionId(GlobalId);
            OnChanged(nameof(fIsRoot), oldValue, fIsRoot);
        }

        ///<summary>
        ///IsDerived.
        ///</summary>
        [NonPersistent]
        public bool IsDerived
        {
            get { return !IsRoot; }
        }

        ///<summary>
        ///Contains value of property DefinitionId.
        ///</summary>
        [PersistentAttribute("DefinitionId")]
        private Guid fDefinitionId;
        ///<summary>
        ///Gets or sets DefinitionId.
        ///</summary>
        [PersistentAlias(nameof(fDefinitionId))]
        public Guid DefinitionId
        {
            get { return fDefinitionId; }
        }
        internal void SetDefinitionId(Guid value)
        {
            Guid oldValue = fDefinitionId;
            fDefinitionId = value;
            OnChanged(nameof(fDefinitionId), oldValue, value);
        }

        ///<summary>
        ///Contains value of property FilterString.
        ///</summary>
        [PersistentAttribute("FilterString"), Size(SizeAttribute.Unlimited)]
        private string fFilterString = string.Empty;
        ///<summary>
        ///Gets or sets FilterString.
        ///</summary>
        [PersistentAlias(nameof(fFilterString))]
        public string FilterString
        {
            get { return fFilterString; }
            set { SetPropertyValue(nameof(FilterString), ref fFilterString, value); }
        }

        ///<summary>
        ///Contains value of property Enabled.
        ///</summary>
        [PersistentAttribute("Enabled")]
        private bool fEnabled = true;
        ///<summary>
        ///Gets or sets Enabled.
        ///</summary>
        [PersistentAlias(nameof(fEnabled))]
        public bool Enabled
        {
            get { return fEnabled; }
            set { _ = SetPropertyValue(nameof(Enabled), ref fEnabled, value); }
        }
        ///<summary>
        ///InUse.
        ///</summary>
        public bool InUse
        {
            get
            {
                // Only roots can be in use; a derived object always reports false here.
                return hasDocuments();
            }
        }
        #endregion Name, IsRoot and DefinitionId

        #region SelectionTypicalDocuments

        ///<summary>
        ///Selection typical documents.
        ///</summary>
        [Association("DocumentType-SelectionTypicalDocument")]
        public XPCollection<SelectionTypicalDocument> SelectionTypicalDocuments
        {
            get { return GetCollection<SelectionTypicalDocument>(nameof(SelectionTypicalDocuments)); }
        }
        IEnumerable<ISelectionTypicalDocument> IDocumentType.SelectionTypicalDocuments { get { return SelectionTypicalDocuments; } }

        #endregion SelectionTypicalDocuments

        #region TemplateDocument

        ITemplateDocument IDocumentType.TemplateDocument { get { return TemplateDocument; } }
        ///<summary>
        ///Contains value of property TemplateDocument.
        ///</summary>
        [PersistentAttribute("TemplateDocument"), Aggregated]
        private TemplateDocument fTemplateDocument;
        ///<summary>
        ///Gets or sets TemplateDocument.
        ///</summary>
        [PersistentAlias(nameof(fTemplateDocument))]
        public TemplateDocument TemplateDocument
        {
            get { return fTemplateDocument; }
            set
            {
                // Returning early on the same value avoids a spurious change notification and
                // leaves the back-references untouched.
                if (fTemplateDocument == value)
                    return;
                TemplateDocument previous = fTemplateDocument;
                fTemplateDocument = value;
                // The back-reference on the old template is cleared only if it still points here,
                // so a template already moved to another type is left alone.
                if (previous != null)
                {
                    if (previous.DocumentType == this)
                        previous.DocumentType = null;
                }

                if (fTemplateDocument != null)
                {
                    fTemplateDocument.DocumentType = this;
                }

                OnChanged(nameof(TemplateDocument));
            }
        }

        #endregion TemplateDocument

        #region Documents

        ///<summary>
        ///Documents.
        ///</summary>
        [Association("DocumentType-Document")]
        public XPCollection<Document> Documents
        {
            get { return GetCollection<Document>(nameof(Documents)); }
        }

        #endregion Documents

        #region CompanyStandard

        ICompanyStandard IDocumentType.CompanyStandard { get { return CompanyStandard; } }
        ///<summary>
        ///Contains value of property CompanyStandard.
        ///</summary>
        [Persistent("CompanyStandard"), Association("CompanyStandard-DocumentType")]
        private CompanyStandard fCompanyStandard;
        ///<summary>
        ///Gets or sets CompanyStandard.
        ///</summary>
        [PersistentAlias(nameof(fCompanyStandard))]
        public CompanyStandard CompanyStandard
        {
            // No setter is exposed; the association fills this field, and Derive clears it so a
            // derived copy is not attached to the source's company standard.
            get { return fCompanyStandard; }
        }

        #endregion CompanyStandard

        #region LocationFormatDocument

        ///<summary>
        ///Location format document.
        ///</summary>
        ILocationFormatDocument IDocumentType.LocationFormatDocument { get { return LocationFormatDocument; } }
        [PersistentAttribute("LocationFormatDocument")]
        private LocationFormatDocument fLocationFormatDocument;
        ///<summary>
        ///Gets or sets LocationFormatDocument.
        ///</summary>
        [PersistentAlias(nameof(fLocationFormatDocument))]
        public LocationFormatDocument LocationFormatDocument
        {
            get { return fLocationFormatDocument; }
            set
            {
                // Keeps the location format document's DocumentType back-reference in step with
                // this field, the same way the TemplateDocument setter does.
                if (fLocationFormatDocument == value)
                    return;
                LocationFormatDocument previous = fLocationFormatDocument;
                fLocationFormatDocument = value;
                if (previous != null)
                {
                    if (previous.DocumentType == this)
                        previous.DocumentType = null;
                }

                if (fLocationFormatDocument != null)
                {
                    fLocationFormatDocument.DocumentType = this;
                }

                OnChanged(nameof(LocationFormatDocument));
            }
        }

        #endregion LocationFormatDocument
        #endregion IRootDerived Members and properties

        #region Base override

        public override void AfterConstruction()
        {
            base.AfterConstruction();
            // Without this, a new root would have an empty DefinitionId until SetIsRoot(true) ran.
            SetDefinitionId(GlobalId);
        }
        protected override void TransferFields(FentavexBase source, FentavexBase target, ITransferInfo transferInfo)
        {
            DocumentType sourceDocumentType = ArgumentGuard.CastAs<DocumentType>(source, false);
            DocumentType targetDocumentType = ArgumentGuard.CastAs<DocumentType>(target, false);
            base.TransferFields(sourceDocumentType, targetDocumentType, transferInfo);

            // Fields are written directly, bypassing the setters, so a copy skips the in-use check
            // on Name and raises no per-property notifications.
            targetDocumentType.fName = sourceDocumentType.Name;

            targetDocumentType.fFilterString = sourceDocumentType.FilterString;
            targetDocumentType.fEnabled = sourceDocumentType.Enabled;

            // Goes through SetIsRoot so that a root target gets its own GlobalId as DefinitionId.
            targetDocumentType.SetIsRoot(sourceDocumentType.IsRoot);
            // Copied raw here; ResolveReferences later replaces it with the transferred library's
            // id.
            targetDocumentType.fRootLibraryId = sourceDocumentType.fRootLibraryId;
            CopyTemplateDocument(sourceDocumentType, targetDocumentType, transferInfo);
            CopyLocationFormatDocument(sourceDocumentType, targetDocumentType, transferInfo);
            // When this instance is derived, the target gets the source's DefinitionId instead of
            // the one SetIsRoot may have assigned.
            if (IsDerived)
            {
                targetDocumentType.SetDefinitionId(sourceDocumentType.DefinitionId);
            }
            
        }

        private void CopyLocationFormatDocument(DocumentType sourceDocumentType, DocumentType targetDocumentType, ITransferInfo ti)
        {
            if (sourceDocumentType.LocationFormatDocument != null)
            {
                // A new location format document is built only when the source is a root and the
                // transfer is a copy; in every other case the target keeps its own field.
                if (sourceDocumentType.IsRoot && ti.IsCopying)
                {
                    var locationFormatDocument =
                        new LocationFormatDocument(sourceDocumentType.Session, sourceDocumentType.LocationFormatDocument, ti);
                    targetDocumentType.fLocationFormatDocument = locationFormatDocument;
                }
            }
        }

        /// <summary>
        /// Makes a fresh template only for a derived source template during a copy, marked as
        /// having no children; it goes into the field, and ResolveReferences later assigns the
        /// mapped template through the setter.
        /// </summary>
        private void CopyTemplateDocument(DocumentType sourceDocumentType, DocumentType targetDocumentType, ITransferInfo ti)
        {
            if (sourceDocumentType.TemplateDocument != null)
            {
                if (sourceDocumentType.TemplateDocument.IsDerived)
                {
                    if (ti.IsCopying)
                    {
                        TemplateDocument templateDocument = new TemplateDocument(sourceDocumentType.Session, sourceDocumentType.TemplateDocument, ti);
                        templateDocument.SetHasChildren(false);
                        targetDocumentType.fTemplateDocument = templateDocument;
                    }
                }
            }
        }
        protected override void ResolveReferences(IFentavexBase sourceFentavexOid, ITransferInfo transferInfo)
        {
            base.ResolveReferences(sourceFentavexOid, transferInfo);
            // Finds the library for the current RootLibraryId, maps it through transferInfo and
            // takes the mapped library's RootLibraryId, so the copy points at the transferred
            // library.
            Library rootLibrary = ServiceLocator.Resolve<ICompanyStandardRepository>().GetLibraryForCompany(RootLibraryId, Session);
            this.fRootLibraryId = transferInfo.LookUpItem<Library>(rootLibrary).RootLibraryId;
            if (IsDerived)
            {
                // A derived object finds the document type with its current DefinitionId and
                // adopts the DefinitionId of that type's transferred counterpart.
                IDocumentRepository search = ServiceLocator.Resolve<IDocumentRepository>();
                this.SetDefinitionId(transferInfo.LookUpItem<DocumentType>(search.GetDocumentTypeByDefinitionId(this.DefinitionId)).DefinitionId);

            }
            if (transferInfo.IsCopying)
            {
                // Assigning through the setter also sets the template's DocumentType back to this
                // object; when the lookup gives null, the current template is kept.
                TemplateDocument aux = transferInfo.LookUpItem<TemplateDocument>(this.TemplateDocument);
                if(aux != null)
                    this.TemplateDocument = aux;
            }
        }
        public override ValidationResultDto GetValidation(string propertyName)
        {
            // Only Name is validated, by the duplicate check on root objects; every other property
            // returns null.
            if (propertyName == nameof(Name))
                return ValidationResultDto.Create(FentavexAdmin.GetRootObjectDuplicatedValidation(this));
            return null;
        }

        private bool hasDocuments()
        {
            // Derived objects are never reported as holding documents; for roots, selection
            // typical documents are checked before documents.
            if (!IsRoot)
                return false;
            if (SelectionTypicalDocuments != null && SelectionTypicalDocuments.Count > 0)
                return true;
            return Documents != null && Documents.Count > 0;
        }
        #endregion Base override
        #region Derive and Copy methods

        ///<summary>
        ///Derive.
        ///</summary>
        ///<param name="transferInfo">Transfer info.</param>
        public IRootDerived Derive(ITransferInfo transferInfo)
        {
            // Guards on IsRoot with the cannot-derive-derived message before any copy is made.
            ArgumentGuard.CastAs(IsRoot, FentavexResource.AcademyCannotDeriveDerived);
            // The transfer constructor runs TransferFields; the lines after it turn the result
            // into a derived object that shares this root's DefinitionId and has no company
            // standard.
            DocumentType documentType = new DocumentType(this.Session, this, transferInfo);
            documentType.SetIsRoot(false);
            documentType.SetDefinitionId(this.DefinitionId);
            documentType.fCompanyStandard = null;
            return documentType;
        }

        public ICopyable Copy()
        {
            ArgumentGuard.CastAs(IsRoot, FentavexResource.AcademyCannotCopyDerived);
            // The fresh destination lives in this object's session and is filled by the overload
            // below.
            return Copy(new DocumentType(this.Session));
        }
        public ICopyable Copy(ICopyable destination)
        {
            // The destination must be a DocumentType; derived sources are rejected with a
            // TechnicalException before anything is transferred.
            DocumentType documentType = ArgumentGuard.CastAs<DocumentType>(destination, false);
            if (IsDerived)
                throw new TechnicalException(MessageCatalog.Lookup(FentavexResource.CopyNotSupportedForDerived));
            // Fields are transferred inside a TransferSession, and the copy is then linked to this
            // object's company standard.
            using (TransferSession ci = new TransferSession(ToggleState.Off, this))
            {
                //  Copy these objects
                TransferFields(this, documentType, ci);
                ILinked linked = ContextAccessor<ServiceHub>.Current.LinkerService.Link(this.CompanyStandard, documentType);
            }
            return destination;
        }
        #endregion Derive and Copy methods

        #region Remove Methods

        public void Remove()
        {
            // ValidateRemove returns the in-use message when documents exist; otherwise it returns
            // the text from ValidateDelete.
            string validation = ValidateRemove();
            // Removal throws when the validation text holds a message; when it is blank,
            // Delete runs.
            if (StringChecks.IsBlank(validation))
                throw new FunctionalException(validation, (string)null);
            Delete();
        }
        public string ValidateRemove()
        {
            return hasDocuments() ? MessageCatalog.Lookup(FentavexResource.AcademyRemoveDocumentType) : ValidateDelete();
        }

        #endregion Remove Methods
        #region IDLinked - Members

        ///<summary>
        ///OwnerDefinitionId.
        ///</summary>
        [PersistentAlias("fOwnerDefinitionId")]
        public Guid OwnerDefinitionId
        {
            get
            {
                // Guid.Empty when there is no company standard.
                return this.GetOwner()?.DefinitionId ?? Guid.Empty;
            }
        }
        public ILinkedOwner GetOwner()
        {
                return this.CompanyStandard;            
        }
        #endregion IDLinked - Members
        #region IDocVersionSynchronizable Members

        ///<summary>
        ///RootLibraryId.
        ///</summary>
        [PersistentAlias(nameof(fRootLibraryId))]
        public Guid RootLibraryId
        {
            get { return fRootLibraryId; }
        }
        ///<summary>
        ///Contains value of property fRootLibraryId.
        ///</summary>
        [PersistentAttribute("RootLibraryId")]
        private Guid fRootLibraryId;
        internal void SetRootLibraryId(Guid value)
        {
            Guid oldValue = fRootLibraryId;
            fRootLibraryId = value;
            OnChanged(nameof(fRootLibraryId), oldValue, value);
        }
        #endregion IDocVersionSynchronizable Members

        #region Private methods

        /// <summary>
        /// Delete irreversible. Delete the object when Delete is llamado,even if has Created referencias, only for root objects.
        /// </summary>
        protected override void OnDeleting()
        {
            base.OnDeleting();
            DeleteIrreversible();
        }
        private void DeleteIrreversible()
        {
            // Derived objects skip all cleanup and are simply deleted.
            if (!IsRoot) return;
            // Walking backwards keeps the indices valid while the collection shrinks; with three
            // items it removes indices 2, 1 and 0.
            for (int i = SelectionTypicalDocuments.Count - 1; i >= 0; i--)
            {
                SelectionTypicalDocuments.Remove(SelectionTypicalDocuments[i]);
            }
            // Unlinks from the company standard first, then from the template document, and from
            // the location format document only if one is set.
            ILinked linked1 = ContextAccessor<ServiceHub>.Current.LinkerService.InternalUnLink(this.CompanyStandard, this);
            ILinked linked = ContextAccessor<ServiceHub>.Current.LinkerService.UnLink(this, this.TemplateDocument);
            if (this.LocationFormatDocument != null)
            {
                ILinked linked2 = ContextAccessor<ServiceHub>.Current.LinkerService.UnLink(this, this.LocationFormatDocument);

            }
        }

        public override string GetValidationTextOnSave()
        {
            // Registers this DefinitionId with PredicateCaches under a fixed key, then returns the
            // base validation text.
            PredicateCaches.Register("Lsdjpofj928hjvv", DefinitionId);
            return base.GetValidationTextOnSave();
        }

        /// <summary>
        /// A new empty list on every read.
        /// </summary>
        public override List<string> ConfigurationProperties => new List<string>();

        public override bool RegisterConfigurationChange(IConfigurationChangeRegisterService registerService)
        {
            // A root is registered to report when it is changed or deleted; a derived object
            // always reports as changed.
            return IsRoot ? registerService.WhenChangedOrDeleted(this) : registerService.AlwaysChanged();            
        }
        #endregion Private methods
    }
}
