/*
 * Persists a document record: its content bytes, metadata, project, document type, optional
 * template document and aggregated document levels. Reading Text returns the stored bytes or, when
 * there are none, creates a new document through the link service, stores it and commits at once.
 * Copying clones levels, template and content in TransferFields, and AfterTransfer then re-points
 * the references to their counterparts in the transfer target. When a typical is deleted, its
 * bookmark name is queued in memory, and OnSaving removes those bookmarks from the content and
 * refreshes the stored owner id.
 */
namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
   using DevExpress.Xpo;

   using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
   using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
   using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
   using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
   using Fentavex.TypicalManager.Interface.Utils.Dto;
   using Fentavex.TypicalManager.Services;
   using Fentavex.TypicalManager.Utils.Exceptions;

   using System;
   using System.Collections.Generic;
   using System.IO;
   using System.Linq;

   public sealed class Document : FentavexOid, IDocument, ICopyable, ILinked, ILinkedOwner
   {
      internal const string TYPE_ID_STRING = "DOCUMENT";

      /// <summary>
      /// As an owner the document identifies itself through GetGlobalId(), while the public
      /// DefinitionId further down returns GlobalId.
      /// </summary>
      Guid ILinkedOwner.DefinitionId => GetGlobalId();
      private const string TYPE_DISPLAY_STRING = "Document";

      #region Fields

      [Persistent("Name"), Indexed(Unique = false)]
      private string fName;

      [Size(SizeAttribute.Unlimited), Persistent("Description")]
      private string fDescription;

      [Persistent("UserName")]
      private string fUserName;

      [Persistent("DateModified")]
      private DateTime fDateModified;

      /// <summary>
      /// Starts empty, so a new document reports no content and its first Text read creates one.
      /// </summary>
      [Persistent("Text")]
      private byte[] fText = new byte[0];

      [Persistent("TemplateDocument")]
      private TemplateDocument fTemplateDocument;

      [Size(SizeAttribute.Unlimited), Persistent("FilterString")]
      private string fFilterString = string.Empty;

      [Association("Project-Document"), Persistent("Project")]
      private Project fProject;

      [Persistent("DocumentType"), Association("DocumentType-Document")]
      private DocumentType fDocumentType;

      /// <summary>
      /// Bookmark names waiting for removal; RegisterDeletedTypical fills the list and
      /// RemoveDeletedBookmarks empties it on each save.
      /// </summary>
      private readonly List<string> fDeletedTypicals = new List<string>();

      /// <summary>
      /// Snapshot of the owner's id, refreshed from OwnerDefinitionId in OnSaving.
      /// </summary>
      [Persistent("OwnerDefinitionId")]
      private Guid fOwnerDefinitionId;

      #endregion Fields

      internal Document(Session session)
         : base(session)
      {
      }

      internal Document(Session session, FentavexBase source, ITransferInfo transferInfo)
         : base(session, source, transferInfo)
      {
      }

      #region Properties

      public override string TypeDisp
      {
         get { return TYPE_DISPLAY_STRING; }
      }

      public override string TypeId
      {
         get { return TYPE_ID_STRING; }
      }

      [PersistentAlias(nameof(fName))]
      public string Name
      {
         get { return fName; }
         set { SetPropertyValue(nameof(Name), ref fName, value); }
      }

      [PersistentAlias(nameof(fDescription))]
      public string Description
      {
         get { return fDescription; }
         set { SetPropertyValue(nameof(Description), ref fDescription, value); }
      }

      [PersistentAlias(nameof(fUserName))]
      public string UserName
      {
         get { return fUserName; }
         // Writes the field directly, so unlike Name no change notification is raised; the same
         // holds for DateModified.
         set { fUserName = value; }
      }

      [PersistentAlias(nameof(fDateModified))]
      public DateTime DateModified
      {
         get { return fDateModified; }
         set { fDateModified = value; }
      }

      [NonPersistent]
      public bool DocumentExists => fText != null && fText.Length != 0;

      [PersistentAlias(nameof(fText))]
      public Stream Text
      {
         // While saving, the stored bytes are returned even if empty, so a save never triggers
         // document creation; each read returns a new stream.
         get
         {
            if (DocumentExists || this.IsSaving)
            {
               return new MemoryStream(fText);
            }

            return CreateNewDocumentText();
         }
      }
      /// <summary>
      /// ToArray copies the whole buffer regardless of Position, so the document holds its own
      /// array and the caller keeps ownership of the stream.
      /// </summary>
      public void SetTextFromStream(System.IO.MemoryStream stream)
      {
         byte[] content = stream.ToArray();
         if (fText == content)
         {
            return;
         }
         this.SetPropertyValue<byte[]>("Text", ref this.fText, content);
      }

      [PersistentAlias(nameof(fTemplateDocument))]
      public TemplateDocument TemplateDocument
      {
         get { return fTemplateDocument; }
         set { SetPropertyValue<TemplateDocument>(nameof(TemplateDocument), ref fTemplateDocument, value); }
      }

      [PersistentAlias(nameof(fFilterString))]
      public string FilterString
      {
         get { return fFilterString; }
         set { SetPropertyValue(nameof(FilterString), ref fFilterString, value); }
      }

      [PersistentAlias(nameof(fProject))]
      public Project Project
      {
         get { return fProject; }
         // Only TransferFields and AfterTransfer assign the project.
         private set { SetPropertyValue<Project>(nameof(Project), ref fProject, value); }
      }
      IProject IDocument.Project => Project;

      /// <summary>
      /// Aggregated, so the levels are owned by the document and deleted with it.
      /// </summary>
      [Association("Document-DocumentLevel"), Aggregated]
      public XPCollection<DocumentLevel> DocumentLevels
      {
         get { return GetCollection<DocumentLevel>(nameof(DocumentLevels)); }
      }
      IEnumerable<IDocumentLevel> IDocument.DocumentLevels => DocumentLevels;

      [PersistentAlias(nameof(fDocumentType))]
      public DocumentType DocumentType
      {
         get { return fDocumentType; }
         internal set { SetPropertyValue<DocumentType>(nameof(DocumentType), ref fDocumentType, value); }
      }
      IDocumentType IDocument.DocumentType => DocumentType;

      #endregion Properties

      #region Methods

      /// <summary>
      /// New documents are stamped with the logged-in user's name and the current clock time.
      /// </summary>
      public override void AfterConstruction()
      {
         base.AfterConstruction();

         fUserName = ContextAccessor<ServiceHub>.Get.Context.LoggedIn.UserName;
         fDateModified = CurrentClock.Current.Now;
      }

      [PersistentAlias(nameof(fOwnerDefinitionId))]
      public Guid OwnerDefinitionId => GetOwner()?.DefinitionId ?? Guid.Empty;

      /// <summary>
      /// UserName, Text and DocumentType all share the user-name check; properties not listed
      /// return null.
      /// </summary>
      public override ValidationResultDto GetValidation(string propertyName)
      {
         switch (propertyName)
         {
            case nameof(Name):
               return ValidationResultDto.Create(DocumentValidation.ValidateName(this));

            case nameof(UserName):
            case nameof(Text):
            case nameof(DocumentType):
               return ValidationResultDto.Create(DocumentValidation.ValidateUserName(this));

            default:
               return null;
         }
      }

      public ICopyable Copy()
      {
         return Copy(new Document(Session));
      }

      public ICopyable Copy(ICopyable destination)
      {
         var xClone = ArgumentGuard.CastAs<Document>(destination, false);

         using (var t = new TransferSession(ToggleState.Copy, this))
         {
            TransferFields(this, xClone, t);
         }

         return destination;
      }

      /// <summary>
      /// Clones the owned parts first, namely levels, template and content, and then copies the
      /// scalar fields; both arguments must be Documents.
      /// </summary>
      protected override void TransferFields(FentavexBase source, FentavexBase destination, ITransferInfo transferInfo)
      {
         var clonee = ArgumentGuard.CastAs<Document>(source, false);
         var xClone = ArgumentGuard.CastAs<Document>(destination, false);

         base.TransferFields(clonee, xClone, transferInfo);

         CloneTransferredLevels(clonee, xClone, transferInfo);
         CloneTemplateDocument(clonee, xClone, transferInfo);
         CloneDocumentText(clonee, xClone);

         xClone.Name = clonee.Name;
         xClone.fDescription = clonee.Description;
         xClone.fDocumentType = clonee.fDocumentType;
         xClone.fFilterString = clonee.FilterString;
         // The copy is stamped with the current user and time instead of inheriting the source's
         // values.
         xClone.UserName = ContextAccessor<ServiceHub>.Get.Context.LoggedIn.UserName;
         xClone.DateModified = CurrentClock.Current.Now;
         xClone.Project = clonee.Project;
      }

      private static void CloneDocumentText(Document source, Document destination)
      {
         destination.SetTextFromStream(new System.IO.MemoryStream(source.fText));
      }

      /// <summary>
      /// Each level is cloned by the document repository in the source's session and added to the
      /// destination's aggregated collection.
      /// </summary>
      private static void CloneTransferredLevels(Document source, Document destination, ITransferInfo transferInfo)
      {
         var documentRepository = ServiceLocator.Resolve<IDocumentRepository>();
         foreach (var level in source.DocumentLevels)
         {
            var newOwnedLevel = documentRepository.GetCloneDocumentLevel(source.Session, level, transferInfo);
            destination.DocumentLevels.Add(newOwnedLevel);
         }
      }

      /// <summary>
      /// A source without a template leaves the destination's template untouched; otherwise a new
      /// TemplateDocument is built in the destination's session.
      /// </summary>
      private static void CloneTemplateDocument(Document source, Document destination, ITransferInfo transferInfo)
      {
         if (source.TemplateDocument == null)
         {
            return;
         }

         var newTemplate = new TemplateDocument(destination.Session, source.TemplateDocument, transferInfo);
         destination.TemplateDocument = newTemplate;
      }

      /// <summary>
      /// Remaps document type and project through the transfer, and the template only when the
      /// transferred document has one.
      /// </summary>
      protected override void AfterTransfer(IFentavexBase item, ITransferInfo transferInfo)
      {
         base.AfterTransfer(item, transferInfo);

         fDocumentType = transferInfo.LookUpItem<DocumentType>(DocumentType);

         var transferredDoc = transferInfo.TransferredItem as Document;
         if (transferredDoc == null)
         {
            // When a whole project is transferred, the source document is found by Name; this
            // returns null if none matches and throws if several share the name.
            transferredDoc = ((Project)transferInfo.TransferredItem).Documents.SingleOrDefault(doc => doc.Name == Name);
         }

         Project = transferInfo.LookUpItem<Project>(Project);

         if (transferredDoc?.TemplateDocument != null)
         {
            TemplateDocument = transferInfo.LookUpItem<TemplateDocument>(TemplateDocument);
         }

         // GUIDs and Oids inside the content are resolved only when the source document actually
         // has content.
         if (transferredDoc != null)
         {
            if (transferredDoc.DocumentExists)
            {
               ServiceLocator.Resolve<IDocumentRepository>().ResolveAllGuidAndOidsFromCopiedDocument(transferInfo, this, transferredDoc);
            }
         }
      }

      public void Remove()
      {
         var validationTextOnRemove = ValidateRemove();
         // The guard throws when the validation text is not blank, that is, when removal is blocked.
         if (StringChecks.IsBlank(validationTextOnRemove))
            throw new TechnicalException($"{nameof(Remove)}() should not been called if ValidateRemove() is <> empty{validationTextOnRemove}");

         PerformDelete();
      }

      public string ValidateRemove()
      {
         return ValidateDelete();
      }

      public Guid DefinitionId => GlobalId;

      public ILinkedOwner GetOwner()
      {
         return Project;
      }

      /// <summary>
      /// Detaches the template and the project link before the delete completes.
      /// </summary>
      protected override void OnDeleting()
      {
         base.OnDeleting();

         UnlinkProject();
      }

      /// <summary>
      /// Stores the owner id first, then removes the queued bookmarks from the content.
      /// </summary>
      protected override void OnSaving()
      {
         base.OnSaving();
         fOwnerDefinitionId = OwnerDefinitionId;
         RemoveDeletedBookmarks();
      }

      private void UnlinkProject()
      {
         if (TemplateDocument != null)
         {
            // The template's back reference is cleared before it is removed, and the document's
            // own reference is cleared afterwards.
            TemplateDocument.Document = null;
            TemplateDocument.Remove();
            TemplateDocument = null;
         }

         ContextAccessor<ServiceHub>.Get.LinkerService.InternalUnLink(Project, this);
      }

      public override string ValidateDelete()
      {
         // by default no validation errors 
         return string.Empty;
      }

      /// <summary>
      /// Returns the first failing message: the user-name check runs only when the name check
      /// passes.
      /// </summary>
      public override string GetValidationTextOnSave()
      {
         var txt = DocumentValidation.ValidateName(this);
         if (StringChecks.IsNullOrEmptyText(txt))
         {
            txt = DocumentValidation.ValidateUserName(this);
         }

         return txt;
      }

      /// <summary>
      /// Throws a NullReferenceException when no project is set.
      /// </summary>
      public string GetDocumentDirectory()
      {
         return Project.DocumentDirectory;
      }

      /// <summary>
      /// Queues the bookmark of a level's typical for removal on the next save and recurses into
      /// sub-levels of a DocumentLocation. It does nothing when the level has no typical, is
      /// already removed from the document, or when the document is deleted or has no content.
      /// </summary>
      internal void RegisterDeletedTypical(DocumentLevel level)
      {
         if (level?.Typical == null)
         {
            // Nothing to delete -> exit
            return;
         }

         if (level.IsRemovedFromDocument || IsDeleted || !DocumentExists)
         {
            return;
         }

         // Get the bookmark:
         var bookmarkName = ServiceLocator.Resolve<IBookmarkService>().GetBookmarkName(level);

         // The bookmark is only removed on the next save, because another typical
         // may still be connected to the same level.
         if (!fDeletedTypicals.Contains(bookmarkName))
         {
            fDeletedTypicals.Add(bookmarkName);
         }

         // Sub-levels go through the same checks, so a location's nested typicals are queued as
         // well.
         if (level is DocumentLocation dl)
         {
            foreach (var subLevel in dl.DocumentLevels)
            {
               RegisterDeletedTypical(subLevel);
            }
         }

         // Raises a change notification for DocumentLevels at each recursion level.
         OnChanged(nameof(DocumentLevels));
      }

      /// <summary>
      /// Trace: the first Text read on an empty document creates content, stores it in fText,
      /// commits the session and returns the stream from the start; later reads wrap the stored
      /// bytes.
      /// </summary>
      private System.IO.MemoryStream CreateNewDocumentText()
      {
         var doc = ServiceLocator.Resolve<IDocumentLinkService>().CreateNewDocument(this);

         // store the new document text
         SetTextFromStream(doc);

         // Set position to 0, from where the calling method starts reading;
         doc.Position = 0;

         // commit immediately
         ContextAccessor<ServiceHub>.Get.DataService.CommitAll(Session as UnitOfWork);

         return doc;
      }

      private void RemoveDeletedBookmarks()
      {
         // Remove the bookmarks of the deleted typicals
         ServiceLocator.Resolve<IDocumentLinkService>().RemoveBookmarksByOid(this, fDeletedTypicals);
         // Clearing after the call means each queued name is sent to the link service only once.
         fDeletedTypicals.Clear();
      }

      #endregion Methods

      /// <summary>
      /// A new empty list on each read; with NeverChanged below, documents report no configuration
      /// changes.
      /// </summary>
      public override List<string> ConfigurationProperties => new List<string>();

      public override bool RegisterConfigurationChange(IConfigurationChangeRegisterService service)
      {
         return service.NeverChanged();
      }
   }
}
