using Ninject;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.Data.Extensions;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Utils.Exceptions;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.ImportExport;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.DevExpressComponent.Support;
using Fentavex.TypicalManager.Utils.Extensions;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using AppBootstrap;
using Document = DevExpress.XtraRichEdit.API.Native.Document;
using BusinessDocument = Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Document;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.DevExpressComponent.Service
{
	/// <summary>
	/// Instances keep one shared document server as state, so calls on the same instance that load
	/// into it replace whatever document an earlier call left there.
	/// </summary>
	public class DocumentLocationService : IDocumentLinkService
	{
        #region Methods

        #region DocumentServer

        /// <summary>
        /// The text that marks where a document's content starts.
        /// </summary>
        private const string DocumentStartPosition = App.WordTemplate.OpenMarker + "DocumentStartPosition" + App.WordTemplate.CloseMarker;

        /// <summary>
        /// Backing field for DocumentServer; stays null until the property is first read.
        /// </summary>
        private RichEditDocumentServer fDocumentServer;

        /// <summary>
        /// Shared by CreateNewDocument, RemoveBookmarksByOid, GetDocumentWithVariable and
        /// ExportDocument, so any of them replaces the document another one loaded.
        /// </summary>
        public RichEditDocumentServer DocumentServer
        {
            get
            {
                // Creates the server on first access and returns the same instance on every later
                // access.
                return fDocumentServer ?? (fDocumentServer = CreateDocumentServer());
            }
        }

        /// <summary>
        /// Undo is disabled, so edits made through a server built here keep no undo history.
        /// DoDivideTypicals also calls this to get a separate server that it disposes itself.
        /// </summary>
        private RichEditDocumentServer CreateDocumentServer()
        {
            return new RichEditDocumentServer()
            {
               Options =
               {
                   DocumentCapabilities =
                   {
                       Undo = DocumentCapability.Disabled
                   }
               }
            };
        }

        #endregion DocumentServer

        /// <summary>
        /// Returns null for a null document. Without a template typical, the result is an empty new
        /// document saved as OpenXml.
        /// </summary>
        public MemoryStream CreateNewDocument(BusinessDocument document)
        {
            if (document == null)
            {
                return null;
            }

            Document richEditDocument;
            // Only a template document that has a template typical is built from a file. A
            // template without one falls through to the blank document.
            if (document.TemplateDocument?.TemplateTypical != null)
            {
                SelectionTypicalDocument typicalDocument = document.TemplateDocument.TemplateTypical;
                // A missing typical file stops creation with a functional error naming the file
                // and image path, before anything is loaded.
                if (!File.Exists(typicalDocument.GetOriginalPath()))
                {
                    throw new FunctionalException(ResourceMessageProvider.LoadString("Error_File_Not_Found_On_Location", typicalDocument.GetTypicalFileName(), typicalDocument.GetTypicalImagePath()));
                }

                DocumentUtilService util = new DocumentUtilService();
                // The typical's bookmark name becomes the prefix of every DOCVARIABLE name
                // created, so the fields read "prefix_variable".
                String variablePrefix = util.GetBookmarkName(typicalDocument);
                // Passing true makes header and footer markers convert as well, not just the main
                // body.
                richEditDocument = GetDocumentWithVariable(typicalDocument, true, variablePrefix);

                // The handler is attached only around the field update below, so the field refresh
                // computes every DOCVARIABLE through DocumentService; it is detached afterwards so
                // other loads on the shared server are not affected.
                DocumentServer.CalculateDocumentVariable += DocumentServer_CalculateDocumentVariable;
                // A null range means every field in the body and in all headers and footers is
                // hidden to show results and updated, which raises CalculateDocumentVariable for
                // the variable fields.
                SetFieldCodesVisibility(richEditDocument, false, null);
                DocumentServer.CalculateDocumentVariable -= DocumentServer_CalculateDocumentVariable;
            }
            else
            {
                DocumentServer.CreateNewDocument();
                richEditDocument = DocumentServer.Document;
            }

            // The caller owns the returned stream; it holds the document written in OpenXml
            // format.
            MemoryStream memoryStream = new MemoryStream();
            richEditDocument.SaveDocument(memoryStream, DocumentFormat.OpenXml);
            return memoryStream;
        }

        /// <summary>
        /// Runs for each DOCVARIABLE field during an update and asks a new DocumentService for the
        /// value by the full variable name.
        /// </summary>
        private void DocumentServer_CalculateDocumentVariable(object sender, CalculateDocumentVariableEventArgs e)
        {
            DocumentService service = new DocumentService();
            e.Value = service.CalculateVariableData(e.VariableName);
            // Marking the event handled makes the server use the value set above instead of its
            // own variable lookup.
            e.Handled = true;
        }

        /// <summary>
        /// Unlinks a list of <c>ILinked</c> instances from the document.
        /// </summary>
        /// <typeparam name="T">Type of the document control.</typeparam>
        /// <param name="documentControl">The document control.</param>
        /// <param name="linkList">The link list.</param>
        /// <param name="updateMessage">The update message <c>Action</c>.</param>

        public void UnlinkFromDocument<T>(T documentControl, IList<ILinked> linkList, Action<string> updateMessage)
           where T : class
        {
            // The control is resolved to its Document; a control that yields none makes the call
            // return without changes.
            Document document = documentControl.GetRichEditControl<Document>();
            
            // A null or empty link list is a no-op, so nothing is removed and no progress is
            // reported.
            if (document == null || linkList == null || !linkList.Any())
            {
                return;
            }

            DocumentService service = new DocumentService();
            int counter = 1;
            // The total counts every item in the list, while the counter below advances only for
            // items that are DocumentLevel.
            int total = linkList.Count;

            // Only DocumentLevel items are processed; other ILinked types in the list are passed
            // over.
            foreach (DocumentLevel documentLevel in linkList.OfType<DocumentLevel>())
            {
                ReportRemoveTypicalProgress(updateMessage, counter++, total);
                // GetAllDocumentLevels expands the level into all its nested levels, so the
                // bookmarks of child typicals and locations are removed too, and each one is
                // flagged as removed.
                foreach (IDocumentLevel level in service.GetAllDocumentLevels(documentLevel))
                {
                    // Delete only if document is linked with anything...
                    RemoveBookmark(document, level);
                    (level as DocumentLevel).IsRemovedFromDocument = true;
                }
                // The link is dropped after the text is gone, with the level detached from its own
                // owner rather than from any caller-given owner.
                AppSettings<LinkingModule>.Instance.Session.UnLink(documentLevel.GetOwner(), documentLevel);
            }
        }

        #region query: public void UnlinkTemplateFromDocument(object locationDocument)

        /// <summary>
        /// Unlinks the template from document.
        /// </summary>
        /// <typeparam name="T">Type of the document control.</typeparam>
        /// <param name="documentControl">The document control.</param>
        /// <param name="location">The document location.</param>

        public void UnlinkTemplateFromDocument<T>(T documentControl, DocumentLocation location)
            where T : class
        {
            // Unlinking a template removes the location's bookmarked text and then the link
            // between the location and its template document.
            Document document = documentControl.GetRichEditControl<Document>();

            // Does nothing when the control has no Document, the location is null or the location
            // has no template document.
            if (document == null || location?.TemplateDocument == null)
            {
                return;
            }
            RemoveBookmark(document, location);
            AppSettings<LinkingModule>.Instance.Session.UnLink(location, location.TemplateDocument);
        }

        #endregion query: public void UnlinkTemplateFromDocument(object locationDocument)

        /// <summary>
        /// A level without a bookmark in the document leaves the document unchanged.
        /// </summary>
        private void RemoveBookmark(Document document, IDocumentLevel level)
        {
            DocumentUtilService utilService = new DocumentUtilService();
            Bookmark levelBookmark = utilService.GetBookmarkFromDocumentLevel<Document, Bookmark>(document, level);
            if (levelBookmark == null)
            {
                return;
            }

            // The character just before the bookmark decides whether a paragraph mark must be kept
            // when the range ends where a table starts.
            String previousCharacter = utilService.GetPreviousCharacter(document, levelBookmark.Range.Start);

            // The special path applies only when the bookmark ends at the start of a table and no
            // paragraph mark precedes it; every other case removes the full range.
            if (utilService.IsBookMarkEndInStartOfTable(document, levelBookmark))
            {
                if (previousCharacter != '\r'.ToString())
                {
                    // The length is read before the insert, because the inserted paragraph mark
                    // can change the bookmark range. The removal range starts one character after
                    // the bookmark start as read after the insert, so the new paragraph mark stays
                    // and still separates the preceding text from the table.
                    Int32 rangeLength = levelBookmark.Range.Length;
                    document.InsertText(levelBookmark.Range.Start, '\r'.ToString());
                    // Example: a bookmark of length 30 gets a paragraph mark inserted at its
                    // start, then 30 characters are removed starting one position past the
                    // bookmark start read after the insert.
                    utilService.RemoveRange(document, document.CreateRange(levelBookmark.Range.Start.ToInt() + 1, rangeLength));
                    document.Bookmarks.Remove(levelBookmark);
                    return;
                }
            }
            // The usual case hands the whole bookmark range to the util service for removal.
            utilService.RemoveRange(document, levelBookmark.Range);
        }

        /// <summary>
        /// Edits the stored text of a business document: it removes the content of each named
        /// bookmark and saves the result back through DocumentService.
        /// </summary>
        public void RemoveBookmarksByOid(BusinessDocument document, List<String> bookmarks)
        {
            if (bookmarks == null || bookmarks.Count == 0)
            {
                return;
            }
            // Loading replaces whatever the shared server held before. A null or empty list
            // returns earlier, so the document is not even loaded or saved.
            DocumentServer.LoadDocument(document.Text, DocumentFormat.OpenXml);

            DocumentUtilService utilService = new DocumentUtilService();
            foreach (String bookmarkName in bookmarks)
            {
                // Names with no matching bookmark yield null and are skipped, so unknown or
                // duplicate names are harmless.
                Bookmark bookmark = DocumentServer.Document.Bookmarks[bookmarkName];
                if (bookmark != null)
                {
                    utilService.RemoveRange(DocumentServer.Document, bookmark.Range);
                }
            }
            DocumentService service = new DocumentService();
            // The saved content is whatever the shared server holds after all removals.
            service.SaveDocument(document, DocumentServer.Document);
        }

        /// <summary>
        /// Creates a new location in the given session and links it to the owner at the given
        /// position. A refusal by the linking session throws its fail message, and nothing is
        /// linked.
        /// </summary>
        public DocumentLocation CreateDocumentLocation(Session session, ILinkedOwner owner, Int32 sequenceNumber)
        {
            DocumentLocation documentLocation = new DocumentLocation(session);
            if (!AppSettings<LinkingModule>.Instance.Session.Accepts(owner, documentLocation))
            {
                throw new FunctionalException(AppSettings<LinkingModule>.Instance.Session.FailMessage);
            }

            // The result is null if Link returns something other than a DocumentLocation.
            return AppSettings<LinkingModule>.Instance.Session.Link(owner, documentLocation, sequenceNumber) as DocumentLocation;
        }

        /// <summary>
        /// Links a single template document to a location at sequence 0 with no progress callback.
        /// </summary>
        public IList<ILinked> LinkToDocument<T>(T documentControl, DocumentLocation owner, TemplateDocument source)
            where T : class
        {
            return this.LinkToDocument(documentControl, owner, new List<ILinked>() { source }, 0, null);
        }

        /// <summary>
        /// Resolves the insertion target from owner and sequence number, then inserts or moves
        /// content in the control's document, always starting from the target rather than the start
        /// marker.
        /// </summary>
        public IList<ILinked> LinkToDocument<T>(T documentControl, ILinkedOwner owner, IList<ILinked> sources, int sequenceNumber, Action<string> updateMessage)
            where T : class
        {

            Document document = documentControl.GetRichEditControl<Document>();
            if (document == null || owner == null || sources == null)
            {
                return new List<ILinked>();
            }

            // The target decides where text goes: new content follows the target's bookmark.
            DocumentLevel actualTarget = GetActualTarget(owner, sources, sequenceNumber);

            return this.LinkToDocument(document, owner, sources, actualTarget, sequenceNumber, updateMessage, false);
        }

        /// <summary>
        /// Picks the level whose bookmark the new content should follow.
        /// </summary>
        private DocumentLevel GetActualTarget(ILinkedOwner owner, IList<ILinked> sources, int sequenceNumber)
        {
            // A lone template document is placed relative to the previous target bookmark of the
            // owner, which is expected to be a location.
            if (sources.Count == 1 && sources.First() is TemplateDocument)
            {
                DocumentUtilService utilService = new DocumentUtilService();
                return utilService.GetPreviousTargetBookmarkPosition(owner as DocumentLocation);
            }
            
            // Sequence 0 means the content goes first in the owner, so the owner itself is the
            // anchor.
            if (sequenceNumber == 0)
            {
                return GetActualTargetForSequenceNumberZero(owner);
            }

            // Other sequence numbers anchor on the sibling just before the slot. For example,
            // sequence 3 searches the owner's levels for SequenceNumber 2.
            DocumentLevel actualTarget = GetActualTargetByOwner(owner, sequenceNumber);
            DocumentLocation location = actualTarget as DocumentLocation;
            if (location == null)
            {
                return actualTarget;
            }

            return GetActualTarget(location, sources, actualTarget);
        }

        /// <summary>
        /// A location found as anchor is refined: its last target bookmark among the sources wins,
        /// then the previous target bookmark if the location has no typical, otherwise the location
        /// itself.
        /// </summary>
        private DocumentLevel GetActualTarget(DocumentLocation documentLocation, IList<ILinked> sources, DocumentLevel actualTarget)
        {
            DocumentUtilService utilService = new DocumentUtilService();
            DocumentLevel lastTargetPosition = utilService.GetLastTargetBookmarkPosition(documentLocation, sources);
            if (lastTargetPosition != null)
            {
                return lastTargetPosition;
            }

            if (actualTarget.Typical == null) // If actual target is location, the last typical must be found as bookmark start position (for templates)
            {
                return utilService.GetPreviousTargetBookmarkPosition(actualTarget as DocumentLocation);
            }
            return actualTarget;
        }

        /// <summary>
        /// For sequence 0, an owner that is a location without its own typical is replaced by its
        /// previous target bookmark position. Any other owner is used as is, and null results when
        /// the owner is not a DocumentLevel.
        /// </summary>
        private DocumentLevel GetActualTargetForSequenceNumberZero(ILinkedOwner owner)
        {
            DocumentLevel actualTarget = owner as DocumentLevel;
            if (actualTarget is DocumentLocation && actualTarget.Typical == null) // If actual target is location, the last typical must be found as bookmark start position (for templates)
            {
                DocumentUtilService utilService = new DocumentUtilService();
                actualTarget = utilService.GetPreviousTargetBookmarkPosition(owner as DocumentLocation);
            }
            return actualTarget;
        }

        /// <summary>
        /// Only business documents and locations have DocumentLevels here; any other owner gives
        /// null, and so does a missing sibling.
        /// </summary>
        private DocumentLevel GetActualTargetByOwner(ILinkedOwner owner, int sequenceNumber)
        {
            // Var x and int sequenceNumber are lambda scoped.
            if (owner is BusinessDocument)
            {
                BusinessDocument ownerDocument = owner as BusinessDocument;
                return ownerDocument.DocumentLevels.FirstOrDefault(x => x.SequenceNumber == sequenceNumber - 1);
            }
            // Reached for every owner that is not a business document; the cast yields null for
            // non-locations, which the ternary guards.
            var location = owner as DocumentLocation;
            return owner is DocumentLocation
                ? location.DocumentLevels.FirstOrDefault(x => x.SequenceNumber == sequenceNumber - 1)
                : null;
        }

        /// <summary>
        /// Shared worker for public linking and for dividing typicals. An empty source list or a
        /// refusal by the linking session returns an empty list and leaves both the document and
        /// the links unchanged.
        /// </summary>
        private IList<ILinked> LinkToDocument(Document document, ILinkedOwner owner, IList<ILinked> sources, DocumentLevel target, Int32 sequenceNumber, Action<String> updateMessage, Boolean startAtStartPosition)
        {
            if (document == null || owner == null || sources == null ||    !sources.Any())
            {
                return new List<ILinked>();
            }

            // Acceptance is checked before the document is touched, so a refused link never leaves
            // partial edits.
            if (!IsLinkToDocumentAccepted(owner, sources))
            {
                return new List<ILinked>();
            }

            // Batches all edits into one update; the finally ends the update even when insertion
            // throws.
            document.BeginUpdate();
            try
            {
                // Only the first source decides the mode: DocumentLevel sources are moved within
                // the document, anything else is linked and inserted as new content.
                if (sources[0] is DocumentLevel)
                {
                    return MoveDocumentLevel(document, owner, sources, target, sequenceNumber, updateMessage);
                }

                return CreateDocumentLevel(document, owner, sources, target, sequenceNumber, updateMessage, startAtStartPosition);
            }
            finally
            {
                document.EndUpdate();
            }
        }

        /// <summary>
        /// A lone template document is checked as a single item; every other list is checked as a
        /// whole.
        /// </summary>
        private Boolean IsLinkToDocumentAccepted(ILinkedOwner owner, IList<ILinked> sources)
        {
            if (sources.Count == 1 && sources.First() is TemplateDocument)
            {
                return AppSettings<LinkingModule>.Instance.Session.Accepts(owner, sources.First());
            }
            return AppSettings<LinkingModule>.Instance.Session.Accepts(owner, sources);
        }

        /// <summary>
        /// Inserts new typical content. It finds the insertion point first, verifies all typical
        /// files, links the sources, inserts each linked level in order, and then deletes the
        /// helper ranges it added.
        /// </summary>
        private IList<ILinked> CreateDocumentLevel(Document document, ILinkedOwner owner, IList<ILinked> sources, DocumentLevel target, Int32 sequenceNumber, Action<String> updateMessage, Boolean startAtStartPosition)
        {
            Int32 position;
            DocumentRange startPositionRange;
            // The position and the next bookmark are fixed before linking, while the document
            // still reflects the old link state.
            Bookmark nextLinkPosition = this.GetNextBookMark(document, target, sequenceNumber, startAtStartPosition, out position, out startPositionRange);

            DocumentRange moveToEndPositionRange = null;
            // Throws on a missing typical file or an unsupported source type before anything is
            // linked.
            CheckTypicalFilesExists(sources);
            List<ILinked> linkList = new List<ILinked>();
            // Linking a template returns the template document; the level actually inserted is its
            // location.
            if (sources.Count == 1 && sources.First() is TemplateDocument)
            {
                TemplateDocument templateDoc = AppSettings<LinkingModule>.Instance.Session.Link(owner, sources.First()) as TemplateDocument;
                linkList.Add(templateDoc.DocumentLocation);
            }
            else
            {
                linkList.AddRange(AppSettings<LinkingModule>.Instance.Session.Link(owner, sources, sequenceNumber));
            }


            // When a bookmark follows the insertion point, content is inserted ahead of it by the
            // page-break service. Its range is kept so it can be deleted after the new content is
            // in place.
            if (nextLinkPosition != null)
            {
                moveToEndPositionRange = CreateInsertPositionForMovedBookmark(document, ref nextLinkPosition);
            }

            Int32 counter = 1;
            int total = linkList.Count;

            // The cast throws if the linking session returns anything that is not a DocumentLevel.
            foreach (DocumentLevel level in linkList.Cast<DocumentLevel>())
            {
                ReportInsertTypicalProgress(updateMessage, counter++, total);
                if (level.Typical != null)
                {
                    // Each insert starts where the previous bookmark ended, so the levels appear
                    // in link order. Levels without a typical, such as locations, get no text.
                    position = InsertTypicalDocumentIntoDocument(document, level, position).Range.End.ToInt();
                }
            }

            // The helper range before the next bookmark is deleted first, then the start marker or
            // start helper, if either was created.
            if (moveToEndPositionRange != null)
            {
                document.Delete(moveToEndPositionRange);
            }

            if (startPositionRange != null)
            {
                document.Delete(startPositionRange);
            }

            return linkList;
        }

        /// <summary>
        /// Wraps the bookmark and position lookup and resolves the "not found" position (-1) into a
        /// real insertion point.
        /// </summary>
        private Bookmark GetNextBookMark(Document document, DocumentLevel target, Int32 sequenceNumber, Boolean startAtStartPosition, out Int32 position, out DocumentRange range)
        {
            (Bookmark bookmark, int pos) = GetNextBookMarkAndPosition(document, target, sequenceNumber, startAtStartPosition);

            position = pos;
            range = null;
            
            // A -1 position means no anchor bookmark was found. With startAtStartPosition the
            // content goes to the start marker or start helper, otherwise to the end of the
            // document.
            if (pos == -1)
            {
                if (startAtStartPosition)
                {
                    range = CreateStartPosition(document);
                    // If neither a start marker nor a valid bookmark exists, the range is null and
                    // the end of the document is used.
                    position = range?.Start.ToInt() ?? document.Length;
                }
                else
                {
                    // Example: with no anchor in a 1200-character document, insertion starts at
                    // 1200.
                    position = document.Length;
                }
            }

            return bookmark;
        }

        /// <summary>
        /// Returns the bookmark that follows the insertion point together with the position itself,
        /// or -1 when no anchor exists.
        /// </summary>
        private (Bookmark bookmark, int position) GetNextBookMarkAndPosition(Document document, DocumentLevel target, Int32 sequenceNumber, Boolean startAtStartPosition)
        {
            Bookmark bookmark = null;
            Int32 position = -1;

            DocumentUtilService util = new DocumentUtilService();

            // A target without its own typical is a location, so the insertion point is taken from
            // the target the util service finds for its templates.
            if (target != null && target.Typical == null)
            {
                target = util.GetTargetBookmarkPositionForTemplates(target as DocumentLocation);
            }

            // Without a target, for sequence 0 and not at the start position, content goes in
            // front of the first bookmark whose name passes validation. That bookmark is returned
            // as the next one, so a helper range is inserted ahead of it.
            if (target == null && startAtStartPosition == false && sequenceNumber == 0 && document.Bookmarks.Any(bm => util.ValidateBookmarkName(bm.Name)))
            {
                bookmark = document.Bookmarks.First(bm => util.ValidateBookmarkName(bm.Name));
                position = bookmark.Range.Start.ToInt();
            }

            // With a target, content follows the end of the target's bookmark, and the bookmark
            // after it becomes the next one.
            if (target != null)
            {
                Bookmark from = util.GetBookmarkFromDocumentLevel<Document, Bookmark>(document, target);
                bookmark = util.GetNextBookmark<Document, Bookmark>(document, from);
                // Set to -1 to add at end of document if there are no bookmarks
                position = from != null ? from.Range.End.ToInt() : -1;
            }

            return (bookmark, position);
        }

        /// <summary>
        /// Finds where content starts. The first occurrence of the start marker text wins;
        /// otherwise a helper range is inserted in front of the first valid bookmark. Both are
        /// returned so the caller deletes them after inserting.
        /// </summary>
        private DocumentRange CreateStartPosition(Document document)
        {
            // GetAllVariables returns null when the found ranges cannot be typed as
            // DocumentRange[], which the null-conditional handles.
            DocumentRange[] restrictions = this.GetAllVariables<SubDocument, DocumentRange>(DocumentStartPosition, document);
            DocumentRange restriction = restrictions?.FirstOrDefault();
            if (restriction != null)
            {
                return restriction;
            }

            DocumentUtilService util = new DocumentUtilService();
            // A document without the marker and without a valid bookmark yields null, so the
            // caller falls back to the document end.
            Bookmark firstValidBookmark = util.GetFirstValidBookmarkOfDocument(document);
            if (firstValidBookmark == null)
            {
                return null;
            }
            return CreateInsertPositionForMovedBookmark(document, ref firstValidBookmark);
        }

        /// <summary>
        /// Moves existing levels to follow the target. It computes the insertion point, updates the
        /// links, inserts a helper range ahead of the next bookmark, moves every nested level's
        /// content and deletes the helper range.
        /// </summary>
        private IList<ILinked> MoveDocumentLevel(Document document, ILinkedOwner owner, IList<ILinked> sources, DocumentLevel target, Int32 sequenceNumber, Action<String> updateMessage)
        {
            DocumentUtilService util = new DocumentUtilService();

            Bookmark targetBookMark = util.GetBookmarkFromDocumentLevel<Document, Bookmark>(document, target);
            Bookmark nextBookmark = util.GetNextBookmark<Document, Bookmark>(document, targetBookMark);

            DocumentRange nextPositionRange = null;
            Int32 position;

            // The insertion point is the end of the target's bookmark. Without one, it is the
            // start of the next bookmark, and without that, the end of the document.
            if (targetBookMark != null)
            {
                position = targetBookMark.Range.End.ToInt();
            }
            else if (nextBookmark != null)
            {
                position = nextBookmark.Range.Start.ToInt();
            }
            else
            {
                position = document.Range.End.ToInt();
            }

            // The link model is updated before any text moves; the returned list is what the
            // linking session reports, not the moved levels.
            IList<ILinked> linked = AppSettings<LinkingModule>.Instance.Session.Link(owner, sources, sequenceNumber);

            // The total counts top-level sources, while the counter advances once per nested level
            // moved, so the counter can exceed the total.
            Int32 total = sources.Count;

            DocumentService service = new DocumentService();
            // Each source is expanded into all its nested levels, so a moved location brings its
            // child typicals along.
            IEnumerable<IDocumentLevel> sourcesToMove = sources.OfType<IDocumentLevel>().SelectMany(service.GetAllDocumentLevels);

            // The helper range is created after the position was fixed, so moved content goes in
            // at the saved position, ahead of the helper range.
            if (nextBookmark != null)
            {
                nextPositionRange = CreateInsertPositionForMovedBookmark(document, ref nextBookmark);
            }
            
            MoveDocumentLevels(document, updateMessage, sourcesToMove, 1, total, targetBookMark, position);

            if (nextPositionRange != null)
            {
                document.Delete(nextPositionRange);
            }

            return linked;
        }

        /// <summary>
        /// Copies each level's bookmarked content to the insertion point, deletes the original and
        /// rebookmarks the copy. Each copy's end becomes the next insertion point, so order is
        /// preserved.
        /// </summary>
        private void MoveDocumentLevels(Document document, Action<string> updateMessage, IEnumerable<IDocumentLevel> sourcesToMove, int counter, int total, Bookmark targetBookMark, int position)
        {
            DocumentUtilService util = new DocumentUtilService();
            foreach (IDocumentLevel level in sourcesToMove)
            {
                ReportInsertTypicalProgress(updateMessage, counter++, total);
                Bookmark bookmark = util.GetBookmarkFromDocumentLevel<Document, Bookmark>(document, level);
                // Levels without a bookmark, and the target's own bookmark, are left in place.
                if (bookmark != targetBookMark && bookmark != null)
                {
                    // Checked on the original before the copy, because a copied table can gain a
                    // leading paragraph mark that is trimmed afterwards.
                    bool isStartWithTable = util.StartsWithTable(bookmark.Range);
                    DocumentPosition startPosition = document.CreatePosition(position);
                    // The content is copied first and the original is deleted afterwards; the
                    // bookmark name is kept so the copy can take it over.
                    DocumentRange range = document.InsertDocumentContent(startPosition, bookmark.Range);

                    String bookmarkName = bookmark.Name;

                    // The removal range is built before the bookmark is removed, since the
                    // bookmark's range can no longer be read afterwards.
                    DocumentRange removeRange = document.CreateRange(bookmark.Range.Start, bookmark.Range.Length);
                    document.Bookmarks.Remove(bookmark);
                    util.RemoveRange(document, removeRange);

                    // Trims one leading character when the source began with a table and the copy
                    // begins with a new line.
                    if (isStartWithTable && util.StartsWithNewLine(range))
                    {
                        range = util.Trim(range, 1);
                    }
                    // If a bookmark of that name still exists after the move, its end is used;
                    // otherwise a new bookmark with the old name is placed over the copy. In both
                    // cases the position is read after the deletion, so it matches the current
                    // text.
                    if (document.Bookmarks.Any(x => x.Name == bookmarkName))
                    {
                        position = document.Bookmarks[bookmarkName].Range.End.ToInt();
                    }
                    else
                    {
                        position = document.Bookmarks.Create(range, bookmarkName).Range.End.ToInt();
                    }
                }

            }
        }

        /// <summary>
        /// Loads the level's typical into the shared server, turns its markers into variables named
        /// after the level's bookmark, and pastes the content at the position under a new bookmark
        /// of that name.
        /// </summary>
        private Bookmark InsertTypicalDocumentIntoDocument(Document document, DocumentLevel level, Int32 position)
        {
            DocumentUtilService util = new DocumentUtilService();
            String bookmarkName = util.GetBookmarkName(level);
            // Passing false converts markers in the main body only, leaving headers and footers of
            // the typical untouched.
            Document typicalDocument = GetDocumentWithVariable(level.Typical, false, bookmarkName);
            // Copies everything but the final character, the document's closing paragraph mark.
            // For a 500-character typical, 499 characters are inserted.
            DocumentRange documentRange = document.InsertDocumentContent(document.CreatePosition(position), typicalDocument.CreateRange(typicalDocument.Range.Start, typicalDocument.Length - 1));

            // A typical that starts with a table can arrive with a leading new line, which is
            // trimmed by one character.
            if (util.StartsWithTable(typicalDocument.Range) && util.StartsWithNewLine(documentRange))
            {
                documentRange = util.Trim(documentRange, 1);
            }

            // The returned bookmark's end is where the next level gets inserted.
            return document.Bookmarks.Create(documentRange, bookmarkName);
        }

        /// <summary>
        /// Loads the typical's file into the shared server and returns that server's document. The
        /// result is replaced by the next load, so callers use it at once.
        /// </summary>
        private Document GetDocumentWithVariable(ISelectionTypicalDocument typical, Boolean isTemplate, String variablePrefix)
        {
            // Begin and end calls on both server and document are paired in the finally, which
            // also runs on the return inside the try.
            DocumentServer.BeginUpdate();
            DocumentServer.LoadDocument(typical.GetOriginalPath());
            Document document = DocumentServer.Document;
            document.BeginUpdate();
            try
            {
                DocumentUtilService innerService = new DocumentUtilService();
                // Runs backwards because removing a bookmark shifts the indices of those after it.
                for (Int32 i = document.Bookmarks.Count - 1; i >= 0; i--)
                {
                    Bookmark bm = document.Bookmarks[i];
                    if (bm.Name.EndsWith("_GoBack"))
                    {
                        document.Bookmarks.Remove(bm);
                    }
                }
                // Each variable becomes a field. For a variable "Width" and prefix "BM1", every
                // "<#Width#>" is followed by the field  DOCVARIABLE "BM1_Width", and the marker
                // text is removed.
                foreach (ITypicalVariable typicalVariable in typical.Typical.TypicalVariables)
                {
                    //Alle Suchworte finden mit Suchkriterien überschrieben von Suche nur ganze Worte
                    String searchValue = GetTypicalVariableSearchValue(typicalVariable);
                    String variableName = typicalVariable.Name.Trim();
                    // The field name uses the trimmed variable name, while the search text uses
                    // the name as stored.
                    String documentFieldName = $" DOCVARIABLE \"{variablePrefix}_{variableName}\"";
                    // The field is created at the end of each match so the following ReplaceAll
                    // deletes only the marker and leaves the field.
                    foreach (DocumentRange documentRange in this.GetAllVariables<SubDocument, DocumentRange>(searchValue, document))
                    {
                        //Alle Felder als Docvariablen ersetzen
                        document.Fields.Create(documentRange.End, documentFieldName);
                    }
                    // Removes every occurrence of the marker text, leaving only the fields created
                    // above.
                    RemoveTextFromFields(searchValue, document);

                    // Suche nach Feldern in den Header/Footer
                    if (isTemplate)
                    {
                        // Only templates convert header and footer markers; there the field goes
                        // at the start of each match.
                        foreach (Section section in document.Sections)
                        {
                            innerService.ForEachHeaderFooter(section, (subDocument) =>
                            {
                                foreach (DocumentRange documentRange in this.GetAllVariables<SubDocument, DocumentRange>(searchValue, subDocument))
                                {
                                    //Alle Felder als Docvariablen ersetzen
                                    subDocument.Fields.Create(documentRange.Start, documentFieldName);
                                }
                                RemoveTextFromFields(searchValue, subDocument);
                            });
                        }
                    }
                }
                return document;
            }
            finally
            {
                document.EndUpdate();
                DocumentServer.EndUpdate();
            }
        }

        /// <summary>
        /// Sets ShowCodes on fields and updates them. A null range covers the body plus every
        /// header and footer; a given range covers only body fields whose code starts inside it.
        /// </summary>
        private void SetFieldCodesVisibility(Document document, Boolean visible, DocumentRange range)
        {
            DocumentUtilService util = new DocumentUtilService();
            List<Field> fieldsToProcess = new List<Field>();

            if (range == null)
            {
                fieldsToProcess.AddRange(document.Fields);
                foreach (Section section in document.Sections)
                {
                    util.ForEachHeaderFooter(section, (sd) => fieldsToProcess.AddRange(sd.Fields));
                }
            }
            else
            {
                fieldsToProcess.AddRange(document.Fields.Where(f => range.Contains(f.CodeRange.Start)));
            }
            foreach (Field field in fieldsToProcess)
            {
                // Updating recalculates each field, which is what raises CalculateDocumentVariable
                // for DOCVARIABLE fields.
                field.ShowCodes = visible;
                field.Update();
            }
        }

        /// <summary>
        /// Marker text searched for in typical files, e.g. "&lt;#Width#&gt;" for a variable named
        /// Width.
        /// </summary>
        private String GetTypicalVariableSearchValue(ITypicalVariable variable)
        {
            return $"<#{variable.Name}#>";
        }

        /// <summary>
        /// Finds every occurrence of the text in the control's SubDocument with no search flags, so
        /// matching is neither case-sensitive nor whole-word. The result is null when the ranges
        /// cannot be typed as TR[].
        /// </summary>
        public TR[] GetAllVariables<TD, TR>(String searchValue, TD documentControl)
            where TD : class
            where TR : class
        {
            return documentControl.GetRichEditControl<SubDocument>().FindAll(searchValue, SearchOptions.None) as TR[];
        }

        /// <summary>
        /// Deletes every occurrence of the text with the same flagless search.
        /// </summary>
        private void RemoveTextFromFields(String searchValue, SubDocument document)
        {
            document.ReplaceAll(searchValue, String.Empty, SearchOptions.None);
        }

        /// <summary>
        /// Verifies that each source's typical file exists. Template documents without a typical
        /// are skipped, and any other source type throws NotSupportedException.
        /// </summary>
        private void CheckTypicalFilesExists(IList<ILinked> sources)
        {
            foreach (ILinked linked in sources)
            {
                ISelectionTypicalDocument typical;
                if (linked is ISelectionTypicalDocument)
                {
                    typical = linked as ISelectionTypicalDocument;
                }
                else if (linked is TemplateDocument)
                {
                    typical = (linked as TemplateDocument).TemplateTypical;
                    if (typical == null)
                    {
                        continue;
                    }
                }
                else
                {
                    throw new NotSupportedException(ExceptionMessageProvider.GetLinkNotSupportedMessage(linked.GetType()));
                }

                // The first missing file throws a functional error naming the file and image path;
                // later sources are not checked.
                if (!File.Exists(typical.GetOriginalPath()))
                {
                    throw new FunctionalException(ResourceMessageProvider.LoadString("Error_File_Not_Found_On_Location", typical.GetTypicalFileName(), typical.GetTypicalImagePath()));
                }
            }
        }

        /// <summary>
        /// Lets the page-break service insert at the bookmark, re-reads the bookmark by name and
        /// returns the range between its old and new start. That range is whatever was inserted
        /// ahead of it, so it can be deleted later. A null bookmark returns null.
        /// </summary>
        private DocumentRange CreateInsertPositionForMovedBookmark(Document document, ref Bookmark bookmark)
        {
            if (bookmark == null)
            {
                return null;
            }

            Int32 initialStartPosition = bookmark.Range.Start.ToInt();
            String initialBookmarkName = bookmark.Name;

            // The bookmark is passed by reference because it is looked up again by name after the
            // insert, and the caller receives the fresh instance.
            ServiceLocator.Get<IPageBreakService>().InsertPageBreak(document, bookmark);
            bookmark = document.Bookmarks[initialBookmarkName];

            // Example: a bookmark starting at 120 that starts at 122 after the insert yields a
            // range of length 2 at 120. If nothing shifted it, the length is 0.
            Int32 length = bookmark.Range.Start.ToInt() - initialStartPosition;
            return document.CreateRange(document.CreatePosition(initialStartPosition), length);
        }

        /// <summary>
        /// Inserts a page break for a level's bookmark; a level without a bookmark is skipped.
        /// </summary>
        private void InsertPageBreak(Document document, DocumentLevel documentLevel)
        {
            DocumentUtilService util = new DocumentUtilService();
            Bookmark levelBookmark = util.GetBookmarkFromDocumentLevel<Document, Bookmark>(document, documentLevel);
            if (levelBookmark == null)
            {
                return;
            }
            ServiceLocator.Get<IPageBreakService>().InsertPageBreak(document, levelBookmark);
        }

        #region Divide Typicals

        /// <summary>
        /// Public entry for dividing typicals; the control is resolved to its Document, which is
        /// read and later overwritten by the result.
        /// </summary>
        public void DivideTypicals<T>(T originalDocumentControl, BusinessDocument document, IList<ILinked> typicals, Action<string> updateMessage)
            where T : class
        {
            // document is the document in document mangement
            // typicals are the typicals in document management
            Document originalRichEditDocument = originalDocumentControl.GetRichEditControl<Document>();
            DoDivideTypicals(originalRichEditDocument, document, typicals, updateMessage);
        }

        /// <summary>
        /// Places each typical under the location chain given by its location-format levels.
        /// Locations are created where missing, and the work runs on a copy that is copied back and
        /// committed only on success.
        /// </summary>
        private void DoDivideTypicals(Document originalRichEditDocument, BusinessDocument document, IList<ILinked> typicals, Action<string> updateMessage)
        {
            // An empty list, a list whose first item is null, or a null document ends the call
            // without changes.
            if(typicals.FirstOrDefault()==null || document == null)
            {
                return;
            }

            LocationFormatDocument locationFormat = document.DocumentType.LocationFormatDocument;
            DocumentUtilService util = new DocumentUtilService();
            // A location format without any level cannot place typicals, so the call fails before
            // any unit of work is opened.
            if( locationFormat.LocationFormatLevelDocuments.FirstOrDefault()==null)
            {
                throw new FunctionalException(ResourceMessageProvider.LoadString("Warning_NoLocationsInLocationFormat"));
            }

            // Every object change goes through this nested unit of work. An exception before the
            // commit below skips both the copy back and the commit.
            using (NestedUnitOfWork unitOfWork = AppSettings<LinkingModule>.Instance.Session.CreateIsolatedUnitOfWork())
            {
                // Only InstanceSelectionTypicalDocument items are brought into the unit of work;
                // other typical types are left out of the division.
                List<ISelectionTypicalDocument> selectionTypicalDocuments = 
                    GetIsolatedTypicals(typicals.OfType<ISelectionTypicalDocument>(), unitOfWork);

                // A document that is not already in a nested unit of work is replaced by its copy
                // in this one, so its levels are changed there.
                if (!(document.Session is NestedUnitOfWork))
                {
                    document = unitOfWork.GetNestedObject(document);
                }

                // Validation happens here for all typicals before the document is edited.
                Dictionary<DocumentLocationKey, List<ISelectionTypicalDocument>> locationKeyTypicalsDictionary =
                    GetDocumentLocationKeys(document, selectionTypicalDocuments, locationFormat);

                // A separate server is used so the shared server is not disturbed, and the using
                // disposes it.
                using (RichEditDocumentServer server = CreateDocumentServer())
                {
                    server.CreateNewDocument();
                    util.CopyTo(originalRichEditDocument, server.Document);
                    // The total is the number of isolated typicals; the counter adds the number
                    // linked per location group.
                    int total = selectionTypicalDocuments.Count;
                    int counter = 0;
                    foreach (KeyValuePair<DocumentLocationKey, List<ISelectionTypicalDocument>> keyTypical in locationKeyTypicalsDictionary)
                    {
                        List<ISelectionTypicalDocument> typicalDocuments = keyTypical.Value;
                        DocumentLocationKey key = keyTypical.Key;

                        // Finds or creates the location chain for the key; the out flag tells
                        // whether the typicals must start at the start marker.
                        DocumentLocation location = HandleLevelCreationForDocumentLocation(server.Document, document, key, unitOfWork, out bool startTypicalAtStartPosition);
                        DocumentUtilService service = new DocumentUtilService();
                        // The typicals of a location go after the bookmark position the util
                        // service picks for that location.
                        DocumentLevel target = service.GetTargetBookmarkPositionForDocumentTypicals(location);
                        int sequenceNumber = 0;

                        // check for export typicals, you must have at least one typical on this location first before you can link several to it; otherwise sequenceNumer 0  is every time set
                        if (target is DocumentTypical && location.DocumentLevels.Any(x => x.GlobalId == (target as DocumentTypical).GlobalId))
                        {
                            sequenceNumber = target.SequenceNumber + 1;
                        }

                        // The private overload is called directly, so it runs on the server's copy
                        // with no progress callback inside.
                        IList<ILinked> linkedTypicalDocuments = LinkToDocument(server.Document, location, typicalDocuments.Cast<ILinked>().ToList(), target, sequenceNumber, null, startTypicalAtStartPosition);
                        // The deepest non-null level of the key decides whether a new page is
                        // wanted for the linked typicals.
                        DocumentLocationLevelKey levelKey = key.DocumentLocationLevelKeys.Last(x => x != null);
                        HandleNewPageForLinkedTypicals(server.Document, location, linkedTypicalDocuments, levelKey.LocationFormatLevelDocument.NewPage);
                        counter += linkedTypicalDocuments.Count;
                        ReportInsertTypicalProgress(updateMessage, counter, total);
                    }
                    ReportProgress(updateMessage, WaitAction.FinishingUp.ToString());
                    // The finished copy replaces the original document content before the isolated
                    // changes are committed.
                    util.CopyTo(server.Document, originalRichEditDocument);

                    AppSettings<LinkingModule>.Instance.Session.CommitIsolatedChanges();
                    return;
                }
            }

        }

        /// <summary>
        /// Groups typicals by location key, after checking that each one has a location-format
        /// level from the document's own document type and that its key has at least one level.
        /// </summary>
        private Dictionary<DocumentLocationKey, List<ISelectionTypicalDocument>> GetDocumentLocationKeys(BusinessDocument document, List<ISelectionTypicalDocument> typicalDocuments,
            LocationFormatDocument locationFormat)
        {
            Dictionary<DocumentLocationKey, List<ISelectionTypicalDocument>> locationKeyTypicalsDictionary = new Dictionary<DocumentLocationKey, List<ISelectionTypicalDocument>>();
            DocumentService service = new DocumentService();
            foreach (var typical in typicalDocuments)
            {
                // A typical with no location-format level fails with the module and typical names
                // added. GetDocumentLocationKey would return null for it, so null keys never reach
                // the dictionary.
                if (typical.LocationFormatLevelDocument == null)
                {
                    throw new FunctionalException(ResourceMessageProvider.LoadString("Error_LocationFormatLevelDocumentNotSet")
                        + Environment.NewLine + Environment.NewLine + "Extra info:" + Environment.NewLine +
                        "Document module: " + typical.ModuleDocument.Name + Environment.NewLine + "Document typical: " + typical.Name);
                }

                // Comparing document-type Oids rejects typicals whose level belongs to a location
                // format of another document type.
                if (service.GetLocationFormatDocument(typical.LocationFormatLevelDocument).DocumentType.Oid !=
                            locationFormat.DocumentType.Oid)
                {
                    throw new FunctionalException(ResourceMessageProvider.LoadString("Error_DocumentLocationNotFoundInLocationFormat",
                        new[] { typical.LocationFormatLevelDocument.Name, typical.Name, document.DocumentType.Name }) +
                        Environment.NewLine + Environment.NewLine + "Extra info:" + Environment.NewLine +
                        "Document module: " + typical.ModuleDocument.Name + Environment.NewLine + "Document typical: " + typical.Name);
                }
                var locationKey = GetDocumentLocationKey(typical);

                // An empty key means no level produced a name, so the typical cannot be placed.
                if (locationKey.DocumentLocationLevelKeys.Count == 0)
                {
                    throw new FunctionalException(ResourceMessageProvider.LoadString("Error_InvalidLocation_TakeOverType",
                        ((ILocationFormatLevelBase)typical.LocationFormatLevelDocument.LocationFormatLevelName).Attribute.TypeAsString) +
                        Environment.NewLine + Environment.NewLine + "Extra info:" + Environment.NewLine +
                        "Document module: " + typical.ModuleDocument.Name + Environment.NewLine + "Document typical: " + typical.Name);
                }

                // Typicals whose keys compare equal share one list and are later linked to the
                // same location together.
                if (locationKeyTypicalsDictionary.ContainsKey(locationKey))
                {
                    locationKeyTypicalsDictionary[locationKey].Add(typical);
                }
                else
                {
                    locationKeyTypicalsDictionary.Add(locationKey, new List<ISelectionTypicalDocument> { typical });
                }
            }

            return locationKeyTypicalsDictionary;
        }

        /// <summary>
        /// Fetches the isolated copies in the given unit of work of the instance typicals only;
        /// other implementations are dropped.
        /// </summary>
        private List<ISelectionTypicalDocument> GetIsolatedTypicals(IEnumerable<ISelectionTypicalDocument> typicals, NestedUnitOfWork session)
        {
            return typicals.OfType<InstanceSelectionTypicalDocument>().Select(x =>
                x.DataEntity).Cast<InstanceSelectionTypicalDocumentDE>().GetIsolated(session).ToBusinessObjects().ToList();
        }

        /// <summary>
        /// Walks the key's levels from the top. Existing locations are reused as long as each is
        /// found, and once one is missing, that level and every deeper one are created. The deepest
        /// location is returned.
        /// </summary>
        private DocumentLocation HandleLevelCreationForDocumentLocation(
            Document documentControl,
            BusinessDocument document,
            DocumentLocationKey documentLocationKey,
            NestedUnitOfWork session,
            out bool startTypicalAtStartPosition)
        {
            XPCollection<DocumentLevel> documentLevels = document.DocumentLevels;
            bool levelMissing = false;
            ILinkedOwner owner = null;
            startTypicalAtStartPosition = false;
            bool movedToFirstLocation = false;
            DocumentLocation location = null;
            // Example: for levels A, B, C where A exists and B does not, A is reused and B and C
            // are created, C under B.
            foreach (DocumentLocationLevelKey key in documentLocationKey.DocumentLocationLevelKeys)
            {
                if (!levelMissing)
                {
                    DocumentLocation loc = FindLocation(key, documentLevels);
                    if (loc != null)
                    {
                        owner = location = loc;
                        documentLevels = loc.DocumentLevels;
                        continue;
                    }
                    // Once set, the flag stays true for the rest of the loop, so no deeper lookup
                    // is tried.
                    levelMissing = true; // if one location below the given location in the hierarchy was not found, 
                    // we have to create everything afterwords (everything given in the following locationkeys) new
                }
                // owner is passed by reference and becomes the business document when no location
                // has been found yet.
                DocumentLevel target = GetTargetPosition(ref owner, document, location, key, out var sequenceNumber, out var startAtStartPosition);
                // A start position deferred by the previous level is applied to this one, then
                // cleared.
                if (movedToFirstLocation)
                {
                    startAtStartPosition = true;
                    movedToFirstLocation = false;
                }
                // If first location was empty, move typical to this location
                if (key.LocationFormatLevelDocument.TemplateDocument?.TemplateTypical == null && startAtStartPosition)
				{
                    // A level without a template typical has no text to place at the start, so the
                    // start position is handed on to the next level or, at the end, to the
                    // typicals.
                    startAtStartPosition = false;
                    movedToFirstLocation = true;
				}
                // owner and location both move to the new location, so the next level is created
                // inside it.
                owner = location = CreateDocumentLocation(documentControl, owner, key, session, target, sequenceNumber, startAtStartPosition);
                
                // Only a location that has text of its own gets a page break for a NewPage level;
                // the other case is handled with the typicals.
                if (location.Typical != null && key.LocationFormatLevelDocument.NewPage)
                {
                    InsertPageBreak(documentControl, location);
                }
            }

            // True only when the last start position was deferred without a later level to take
            // it, so the typicals take it instead.
            startTypicalAtStartPosition = movedToFirstLocation;

            return location;
        }

        /// <summary>
        /// Works out where a new location goes. It returns the level whose bookmark it should
        /// follow and sets the sequence number and whether insertion starts at the start marker.
        /// </summary>
        private DocumentLevel GetTargetPosition(ref ILinkedOwner owner, BusinessDocument document, DocumentLocation location,
            DocumentLocationLevelKey levelKey, out int sequenceNumber, out bool startAtStartPosition)
        {
            startAtStartPosition = false;

            DocumentLevel foundLevel;
            IEnumerable<DocumentLevel> documentLevels;
            IReadOnlyList<ILocationFormatLevelDocument> locationFormatLevels;
            DocumentLocation target;
            DocumentUtilService util = new DocumentUtilService();

            // With no owner yet, the new location is a top-level one: its siblings are the
            // document's locations and every level of the location format can be compared.
            if (owner == null)
            {
                owner = document;
                documentLevels = document.DocumentLevels.Where(x => x is DocumentLocation);
                locationFormatLevels = document.DocumentType.LocationFormatDocument.LocationFormatLevelDocuments.ToList();
                sequenceNumber = GetTargetSequenceNumberByLocationFormat(documentLevels, levelKey, locationFormatLevels, out target, out startAtStartPosition);
                if (target != null)
                {
                    foundLevel = util.GetLastTargetBookmarkPosition(target);
                }
                else
                {
                    // With no earlier sibling location to follow, null is returned; the sequence
                    // number and start flag are still set.
                    return null;
                }
                // Inside the found sibling, its last target bookmark wins, otherwise its previous
                // target bookmark.
                return foundLevel ?? util.GetPreviousTargetBookmarkPosition(target);
            }
            
            // Below a location, siblings are its child locations, compared against the sub-levels
            // of this level's parent format level.
            documentLevels = location.DocumentLevels.Where(x => x is DocumentLocation);
            locationFormatLevels = levelKey.LocationFormatLevelDocument.TopLevel.SubLevels.ToList();

            sequenceNumber = GetTargetSequenceNumberByLocationFormat(documentLevels, levelKey, locationFormatLevels, out target); // use sequencenumber here ---> search last typical in location and add it behind it

            // No sibling to follow: the location's last typical is the anchor, and the sequence
            // goes right after it only if it belongs directly to this location.
            if (target == null)
            {
                foundLevel = util.GetLastDocumentTypicalOnDocumentLocation(location);
                if (foundLevel is DocumentTypical && location.DocumentLevels.Any(x => x.GlobalId == foundLevel.GlobalId))
                {
                    sequenceNumber = foundLevel.SequenceNumber + 1;
                }
                else
                {
                    sequenceNumber = 0;
                }
                // Falls back to the location's previous target bookmark when it holds no typical.
                return foundLevel ?? util.GetPreviousTargetBookmarkPosition(location);
            }
            return util.GetTargetBookmarkPositionForTemplates(target);
        }

        /// <summary>
        /// Matches a location by both its format-level Oid and its name; the first match in
        /// collection order wins, and no match gives null.
        /// </summary>
        private DocumentLocation FindLocation(DocumentLocationLevelKey locationLevel, IEnumerable<DocumentLevel> documentLevels)
        {
            foreach (DocumentLevel level in documentLevels)
            {
                DocumentLocation loc = level as DocumentLocation;
                if (loc != null && loc.LocationFormatLevelDocument != null && loc.LocationFormatLevelDocument.Oid ==
                    locationLevel.LocationFormatLevelDocument.Oid && loc.Name == locationLevel.LevelName)
                {
                    return loc;
                }
            }
            return null;
        }

        /// <summary>
        /// Same search without the start flag, for callers below the top level.
        /// </summary>
        private int GetTargetSequenceNumberByLocationFormat(IEnumerable<DocumentLevel> documentLevels,
            DocumentLocationLevelKey locationLevelKey, IReadOnlyList<ILocationFormatLevelDocument> locationFormatLevels, out DocumentLocation target)
        {
            return GetTargetSequenceNumberByLocationFormat(documentLevels, locationLevelKey, locationFormatLevels, out target, out bool append);
        }

        /// <summary>
        /// Returns the sequence number right after the sibling location the new one should follow,
        /// or 0 with a null target when none qualifies.
        /// </summary>
        private int GetTargetSequenceNumberByLocationFormat(IEnumerable<DocumentLevel> documentLevels,
            DocumentLocationLevelKey locationLevelKey, IReadOnlyList<ILocationFormatLevelDocument> locationFormatLevels, out DocumentLocation target, out bool startAtStartPosition)
        {
            target = null;
            // The start flag stays true only when no sibling has a format level; every such
            // sibling found below clears it.
            startAtStartPosition = true;

            IEnumerable<DocumentLevel> locations = documentLevels.ToList();
            IEnumerable<DocumentLocation> doclocations = locations.Where(x => x is DocumentLocation).Cast<DocumentLocation>().ToList();
            // Format levels are compared by reference; a sibling of the same level puts the new
            // location after the one with the highest sequence number.
            if (doclocations.Any(x => x.LocationFormatLevelDocument == locationLevelKey.LocationFormatLevelDocument))
            {
                startAtStartPosition = false;
                DocumentLocation levelWithSameLocationFormat =
                    doclocations.Where(x => x.LocationFormatLevelDocument == locationLevelKey.LocationFormatLevelDocument)
                    .OrderByDescending(x => x.SequenceNumber).FirstOrDefault();

                if (levelWithSameLocationFormat != null)
                {
                    target = levelWithSameLocationFormat;
                    return levelWithSameLocationFormat.SequenceNumber + 1;
                }

            }

            // Otherwise siblings are scanned from the highest sequence number down for the first
            // whose format level comes earlier in the format.
            documentLevels = locations.OrderByDescending(x => x.SequenceNumber);
            foreach (DocumentLocation loc in documentLevels.OfType<DocumentLocation>())
            {
                ILocationFormatLevelDocument locationFormatLevelDocument = loc.LocationFormatLevelDocument;
                if (locationFormatLevelDocument != null)
                {
                    // Here next possible new position is investigated -> sequence number should be reset as this could lead to missbehaviours and is always set to next valid one in the end
                    startAtStartPosition = false;

                    ILocationFormatLevelDocument lvl = locationFormatLevels.FirstOrDefault(d =>
                        d.Oid == locationFormatLevelDocument.Oid);
                    // Example: format levels A(1), B(2), C(3) with siblings A at seq 0 and C at
                    // seq 1. A new B skips C, since 3 is not below 2, stops at A and returns 1.
                    if
                        (lvl != null &&
                        lvl.SequenceNumber < locationLevelKey.LocationFormatLevelDocument.SequenceNumber)
                    {
                        target = loc;
                        return loc.SequenceNumber + 1;
                    }
                }
            }
            // Siblings whose format level is missing from the list are skipped, but they still
            // cleared the start flag.
            return 0;
        }

        /// <summary>
        /// Creates and links the location, inserts its template content if the level has a template
        /// document, and then copies format level, name and description from the key.
        /// </summary>
        private DocumentLocation CreateDocumentLocation(Document document, ILinkedOwner owner,
            DocumentLocationLevelKey locLevel, NestedUnitOfWork session, DocumentLevel targetPosition, int sequenceNumber, bool startAtStartPosition)
        {
            ILocationFormatLevelDocument locationLevel = locLevel.LocationFormatLevelDocument;
            // Refusal by the linking session throws here, before any text is inserted.
            DocumentLocation documentLocation = CreateDocumentLocation(session, owner, sequenceNumber);
            // A template document without a typical is still linked, but no text is inserted for
            // it.
            if (locationLevel.TemplateDocument != null)
            {
                LinkToDocument(document, documentLocation, new List<ILinked> { locationLevel.TemplateDocument }, targetPosition, sequenceNumber, null, startAtStartPosition);
            }

            // The cast requires the concrete format-level type.
            documentLocation.LocationFormatLevelDocument = (LocationFormatLevelDocument)locationLevel;
            documentLocation.Name = locLevel.LevelName;
            documentLocation.Description = locLevel.LevelDescription;
            return documentLocation;
        }

        /// <summary>
        /// Inserts page breaks for newly linked typicals: each one whose typical asks for a new
        /// page gets one, and the first one also gets one when the location itself must start a new
        /// page but has no text of its own.
        /// </summary>
        private void HandleNewPageForLinkedTypicals(Document document, DocumentLocation documentLocation, IList<ILinked> linkedTypicals, Boolean locationLevelHasNewPage)
        {
            // True when the first linked typical is the first level of the location, i.e. nothing
            // was already in the location ahead of it.
            bool insertPageBreakImmediatelyAfterLocation =
                documentLocation.DocumentLevels[0].GlobalId == ((DocumentTypical)linkedTypicals[0]).GlobalId;


            Boolean insertPageBreakImmediately = (locationLevelHasNewPage && documentLocation.Typical == null) &&
                insertPageBreakImmediatelyAfterLocation;

            foreach (DocumentTypical typical in linkedTypicals.OfType<DocumentTypical>())
            {
                // The condition equals "NewPage or immediate". The immediate flag applies to the
                // first typical only, because it is cleared after each pass.
                if (typical.Typical.NewPage && !insertPageBreakImmediately || insertPageBreakImmediately)
                {
                    document.BeginUpdate();
                    try
                    {
                        InsertPageBreak(document, typical);
                    }
                    finally
                    {
                        document.EndUpdate();
                    }
                }
                insertPageBreakImmediately = false;
            }
        }

        #endregion Divide Typicals

        /// <summary>
        /// Copies the control's document into the shared server and writes it to the path. PDF is
        /// written with the fields as they are, while every other format first replaces variable
        /// fields by their results.
        /// </summary>
        public void ExportDocument<T>(T documentControl, ExportFormats.ExportFileTypes exportFileType, String filePath,
            Action<String> updateMessage)
            where T : class
        {
            Document document = documentControl.GetRichEditControl<Document>();
            if (document == null || String.IsNullOrEmpty(filePath))
            {
                return;
            }
            DocumentUtilService util = new DocumentUtilService();

            // The shared server's previous document is replaced; the control's document is not
            // changed by the export.
            DocumentServer.CreateNewDocument();
            util.CopyTo(document, DocumentServer.Document);

            try
            {
                DocumentServer.Document.BeginUpdate();

                // Keeps variable fields from being recalculated when the PDF is produced; the
                // setting stays off on the shared server afterwards.
                DocumentServer.Options.Fields.UpdateDocVariablesBeforePrint = false;

                if (exportFileType == ExportFormats.ExportFileTypes.PDF)
                {
                    // File.Create overwrites an existing file at the path.
                    using (Stream stream = File.Create(filePath))
                    {
                        DocumentServer.ExportToPdf(stream);
                    }

                    return;
                }

                // Body first with progress, then headers and footers without it.
                ReplaceVariablesInDocument(DocumentServer.Document, updateMessage);
                ReplaceVariablesInSections(DocumentServer.Document);

                // The util service maps the export type to the save format.
                DocumentFormat format = util.GetDocumentFormat(exportFileType);
                DocumentServer.SaveDocument(filePath, format);
            }
            finally
            {
                // Also runs on the PDF return above, pairing the BeginUpdate.
                DocumentServer.Document.EndUpdate();
            }
        }

        /// <summary>
        /// The export of a file named by its extension: a Word XML document (xml) is WordML, htm and html are HTML.
        /// </summary>
        public void ExportDocument<T>(T documentControl, App.WordTemplate.ExportFileTypes exportFileType, String filePath,
            Action<String> updateMessage)
            where T : class
        {
            // Values not listed in the switch fall through and export nothing.
            switch (exportFileType)
            {
                case App.WordTemplate.ExportFileTypes.docx: ExportDocument(documentControl, ExportFormats.ExportFileTypes.Word2007, filePath, updateMessage); break;
                case App.WordTemplate.ExportFileTypes.epub: ExportDocument(documentControl, ExportFormats.ExportFileTypes.Epub, filePath, updateMessage); break;
                case App.WordTemplate.ExportFileTypes.rtf: ExportDocument(documentControl, ExportFormats.ExportFileTypes.Rtf, filePath, updateMessage); break;
                case App.WordTemplate.ExportFileTypes.txt: ExportDocument(documentControl, ExportFormats.ExportFileTypes.PlainText, filePath, updateMessage); break;
                case App.WordTemplate.ExportFileTypes.htm:
                case App.WordTemplate.ExportFileTypes.html: ExportDocument(documentControl, ExportFormats.ExportFileTypes.WordHTML, filePath, updateMessage); break;
                case App.WordTemplate.ExportFileTypes.xml: ExportDocument(documentControl, ExportFormats.ExportFileTypes.WordML, filePath, updateMessage); break;
                case App.WordTemplate.ExportFileTypes.odt: ExportDocument(documentControl, ExportFormats.ExportFileTypes.OpenDocument, filePath, updateMessage); break;
                case App.WordTemplate.ExportFileTypes.mht: ExportDocument(documentControl, ExportFormats.ExportFileTypes.Mht, filePath, updateMessage); break;
                case App.WordTemplate.ExportFileTypes.pdf: ExportDocument(documentControl, ExportFormats.ExportFileTypes.PDF, filePath, updateMessage); break;
            }
        }

        /// <summary>
        /// Applies the variable replacement to each header and footer of every section.
        /// </summary>
        private void ReplaceVariablesInSections(Document document)
        {
            DocumentUtilService service = new DocumentUtilService();
            foreach (Section section in document.Sections)
            {
                service.ForEachHeaderFooter(section, (sd) => ReplaceVariablesInDocument(sd, null));
            }
        }

        /// <summary>
        /// Replaces each DOCVARIABLE field by the formatted text of its current result, so the
        /// saved file keeps the values but no longer the fields.
        /// </summary>
        private void ReplaceVariablesInDocument(SubDocument document, Action<String> updateMessage)
        {
            FieldCollection fields = document.Fields;
            int count = fields.Count;
            // Runs from the last field down, because deleting a field shifts the indices of those
            // after it.
            for (Int32 i = count - 1; i >= 0; i--)
            {
                // Reports 1 for the last field and count for the first one, so progress climbs
                // while the loop runs backwards.
                this.ReportConvertVariableProgress(updateMessage, count - i, count);
                Field field = fields[i];
                // Codes are shown so the code text can be read; fields that are not replaced keep
                // this setting.
                field.ShowCodes = true;

                String text = document.GetText(field.CodeRange).Trim();
                // A bare "DOCVARIABLE" with nothing after it is left as a field.
                if (text.StartsWith("DOCVARIABLE") && text.Length > "DOCVARIABLE".Length)
                {
                    // The result is taken as RTF so its formatting survives when it is reinserted
                    // at the field's old start.
                    String textValue = document.GetRtfText(field.ResultRange);
                    DocumentPosition startPosition = field.Range.Start;
                    document.Delete(field.Range);
                    document.InsertRtfText(startPosition, textValue);
                }
            }
        }

        #region Message Handling

        private void ReportConvertVariableProgress(Action<String> updateMessage, Int32 count, Int32 total)
        {
            if (updateMessage != null && ShouldReportProgress(count, total))
            {
                ReportProgress(updateMessage, ResourceMessageProvider.LoadString("Action_Convert_Variable_To_Text", count, total));
            }
        }

        /// <summary>
        /// Throttles progress to about a hundred messages: always the first and last, then every
        /// updateCount-th.
        /// </summary>
        private Boolean ShouldReportProgress(Int32 count, Int32 total)
        {
            // Example: 250 fields give updateCount 2, so counts 1, 2, 4, … and 250 are reported;
            // 50 fields give 0, so every count is reported.
            Int32 updateCount = (Int32)System.Math.Floor(total / 100d);
            return count == 1 || count == total || updateCount == 0 || (count % updateCount == 0);
        }

        /// <summary>
        /// Reports on every call, with no throttling.
        /// </summary>
        private void ReportInsertTypicalProgress(Action<String> updateMessage, Int32 count, Int32 total)
        {
            if (updateMessage != null)
            {
                ReportProgress(updateMessage, ResourceMessageProvider.LoadString("Action_Insert_Document_Typicals", count, total));
            }
        }

        private void ReportRemoveTypicalProgress(Action<String> updateMessage, Int32 count, Int32 total)
        {
            if (updateMessage != null)
            {
                ReportProgress(updateMessage, ResourceMessageProvider.LoadString("Action_Delete_Many_Of_Total", count, total));
            }
        }

        /// <summary>
        /// A null callback means no progress is wanted, and every reporting path ends here.
        /// </summary>
        private void ReportProgress(Action<String> updateMessage, String message)
        {
            if (updateMessage != null)
            {
                updateMessage.Invoke(message);
            }
        }

        #endregion Message Handling

        /// <summary>
        /// Builds the key that groups typicals by location. It lists the typical's format-level
        /// chain from the top down and turns its first ten levels into level keys.
        /// </summary>
        private DocumentLocationKey GetDocumentLocationKey(ISelectionTypicalDocument typical)
        {
            // Returns null without a format level; the only caller has already rejected that case.
            if (typical.LocationFormatLevelDocument == null)
            {
                return null;
            }

            var locationLevels = GetAllLocationFormatLevelDocuments(typical);

            // Indices past the chain's depth give null. A chain of three fills lvl1 to lvl3 and
            // leaves lvl4 to lvl10 null; levels deeper than ten are not part of the key.
            var lvl1 = GetDocumentLocationLevelKey(locationLevels, 0, typical);
            var lvl2 = GetDocumentLocationLevelKey(locationLevels, 1, typical);
            var lvl3 = GetDocumentLocationLevelKey(locationLevels, 2, typical);
            var lvl4 = GetDocumentLocationLevelKey(locationLevels, 3, typical);
            var lvl5 = GetDocumentLocationLevelKey(locationLevels, 4, typical);
            var lvl6 = GetDocumentLocationLevelKey(locationLevels, 5, typical);
            var lvl7 = GetDocumentLocationLevelKey(locationLevels, 6, typical);
            var lvl8 = GetDocumentLocationLevelKey(locationLevels, 7, typical);
            var lvl9 = GetDocumentLocationLevelKey(locationLevels, 8, typical);
            var lvl10 = GetDocumentLocationLevelKey(locationLevels, 9, typical);

            return new DocumentLocationKey(lvl1, lvl2, lvl3, lvl4, lvl5, lvl6, lvl7, lvl8, lvl9, lvl10);
        }

        /// <summary>
        /// Follows TopLevel from the typical's own level up to the root. A chain C → B → A is
        /// collected as C, B, A and reversed to A, B, C. The starting level must not be null.
        /// </summary>
        private List<ILocationFormatLevelDocument> GetAllLocationFormatLevelDocuments(ISelectionTypicalDocument typical)
        {
            var locationLevels = new List<ILocationFormatLevelDocument>();

            ILocationFormatLevelDocument level = typical.LocationFormatLevelDocument;
            do
            {
                locationLevels.Add(level);
                level = level.TopLevel;
            } while (level != null);

            locationLevels.Reverse();

            return locationLevels;
        }

        private DocumentLocationLevelKey GetDocumentLocationLevelKey(
            List<ILocationFormatLevelDocument> locationLevels,
            int index,
            ISelectionTypicalDocument typical
        )
        {
            // An index past the end of the chain gives a null level key.
            if (!locationLevels.IsValidIndex(index))
            {
                return null;
            }

            ILocationFormatLevelDocument locationLevelDocument = locationLevels[index];

            string name;
            // With a name attribute, the name is computed from the typical; an empty result falls
            // back to the attribute's text. Without one, the level's fixed name is used.
            if (locationLevelDocument.LocationFormatLevelName?.Attribute != null)
            {
                name = locationLevelDocument.LocationFormatLevelName.GetLocationLevelName(typical);
                if (name.IsEmpty())
                {
                    // If calculated name is empty, fall back to system attribute value...
                    name = locationLevelDocument.LocationFormatLevelName.AttributeValueAsText;
                }
            }
            else
            {
                name = locationLevelDocument.Name;
            }

            // A level whose name ends up empty gives null, so it adds no location to the chain.
            if (name.IsEmpty())
            {
                return null;
            }

            string description;
            // The description follows the same pattern but falls back to the name attribute's
            // text, not the description attribute's.
            if (locationLevelDocument.LocationFormatLevelDescription?.Attribute != null)
            {
                description = locationLevelDocument.LocationFormatLevelDescription.GetLocationLevelName(typical);
                if (description.IsEmpty())
                {
                    // If calculated description is empty, fall back to system attribute value...
                    description = locationLevelDocument.LocationFormatLevelName?.AttributeValueAsText;
                }
            }
            else
            {
                description = locationLevelDocument.Description;
            }

            // The level key carries the format level with the resolved name and description, which
            // FindLocation and CreateDocumentLocation use to find or name locations.
            return new DocumentLocationLevelKey(
                    locationLevelDocument,
                    name,
                    description
                );
        }

        #endregion Methods
    }
}
