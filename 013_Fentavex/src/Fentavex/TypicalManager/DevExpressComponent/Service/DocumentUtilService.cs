/*
 * Links tree-structured document levels to named bookmarks in a DevExpress rich-edit document and
 * works out where new content belongs in that tree. A level's bookmark name is a prefix plus its
 * global id with hyphens swapped for underscores, and ValidateBookmarkName reverses the "LVL" form
 * so bookmarks can be mapped back to levels. The bookmark navigation methods use that check to
 * step through the document. The target-position methods walk DocumentLocation and DocumentTypical
 * children by SequenceNumber, climbing to parent locations when nothing earlier is found. The
 * remaining helpers inspect or trim ranges, delete ranges together with overlapping tables, copy
 * and export documents, and visit headers and footers, pairing each Begin/End update call around
 * the work.
 */
using AppBootstrap;
using DevExpress.Office.Layout;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Document = DevExpress.XtraRichEdit.API.Native.Document;
using DocumentFormat = DevExpress.XtraRichEdit.DocumentFormat;
using ExportFileTypes = AppBootstrap.ExportFormats.ExportFileTypes;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.DevExpressComponent.Service
{
    public class DocumentUtilService: IBookmarkService
    {

        #region Constructors

        /// <summary>
        /// The page break character as text.
        /// </summary>
        public string DocumentPageBreak { get; }

        public DocumentUtilService()
        {
            // Character code 12 (form feed) is joined to an empty string to give a one-character
            // string.
            DocumentPageBreak = (char)12 + string.Empty;
        }

        #endregion

        #region Public Methods

        public string GetBookmarkName(IDocumentLevel documentLevel)
        {
            // A null level gives an empty name, which GetBookmarkFromDocumentLevel treats as "no
            // bookmark"; otherwise the hyphens of the global id become underscores, and
            // ValidateBookmarkName swaps them back to recover the id.
            return documentLevel != null ? "LVL" + documentLevel.GetGlobalId().ToString().Replace('-', '_') : string.Empty;
        }

        public string GetBookmarkName(SelectionTypicalDocument typical)
        {
            // Names made here start with "T", so they are not picked up by GetAllBookmarks, which
            // filters on "LVL".
            return typical != null ? "T" + typical.GlobalId.ToString().Replace('-', '_') : string.Empty;
        }

        /// <summary>
        /// Gets all Bookmarks created by the document creation module
        /// </summary>
        public List<Bookmark> GetAllBookmarks(Document document)
        {
            // Only the prefix is checked here; the name is not parsed as a GUID.
            return document.Bookmarks.Where(b => b.Name.StartsWith("LVL")).ToList();
        }

        public bool ValidateBookmarkName(string bookmarkName)
        {
            // The parsed id is discarded; callers only learn whether the name decodes to a GUID.
            return ValidateBookmarkName(bookmarkName, out Guid globalId);
        }

        private bool ValidateBookmarkName(string bookmarkName, out Guid globalId)
        {
            globalId = Guid.Empty;

            if (bookmarkName.IsEmpty())
            {
                return false;
            }

            // Every "LVL" in the name is removed and underscores become hyphens before parsing, so
            // a name from GetBookmarkName(IDocumentLevel) parses back to that level's global id.
            // Names that don't form a GUID after this return false.
            return Guid.TryParse(bookmarkName.Replace("LVL", string.Empty).Replace('_', '-'), out globalId);
        }

        public TB GetNextBookmark<TD, TB>(TD documentControl, TB bookmarkControl) where TD : class where TB : class
        {
            Document document = ArgumentGuard.CastAs<Document>(documentControl, false);
            Bookmark bookmark = ArgumentGuard.CastAs<Bookmark>(bookmarkControl, true);

            if (document.Bookmarks.Count <= 0)
            {
                return null;
            }

            if (bookmark == null)
            {
                // With no current bookmark, navigation starts at the first bookmark whose name
                // decodes to a level id.
                return GetFirstValidBookmarkOfDocument(document) as TB;    
            }

            // The result is the first bookmark, in the collection's enumeration order, that starts
            // at or after the current bookmark's end, is not the current one and has a decodable
            // name.
            int cursorPosition = bookmark.Range.End.ToInt();
            foreach (var item in document.Bookmarks)
            {
                if (ValidateBookmarkName(item.Name) && item != bookmark && item.Range.Start.ToInt() >= cursorPosition)
                {
                    return item as TB;
                }
            }
            return null;
        }

        public TB GetPreviousBookmark<TD, TB>(TD documentControl, TB bookmarkControl) where TD : class where TB : class
        {
            Document document = ArgumentGuard.CastAs<Document>(documentControl, false);
            Bookmark bookmark = ArgumentGuard.CastAs<Bookmark>(bookmarkControl, false);

            if (document.Bookmarks.Count <= 0) { return null; }
            if (bookmark == null) { return null; }
            
            // Mirrors GetNextBookmark: the collection is scanned from its last index down, and the
            // first valid bookmark ending at or before the current bookmark's start is returned.
            int cursorPosition = bookmark.Range.Start.ToInt();            
            for (int i = document.Bookmarks.Count - 1; i >= 0; i--)
            {
                var item = document.Bookmarks[i];
                if (item != bookmark && item.Range.End.ToInt() <= cursorPosition && ValidateBookmarkName(item.Name))
                {
                    return item as TB;
                }
            }
            return null;
        }

        public string GetPreviousCharacter(Document document, DocumentPosition position)
        {
            // The position must be strictly after the document start so that one character before
            // it exists; positions at the start or beyond the end give null.
            if (document == null || position == null || position <= document.Range.Start || position > document.Range.End)
            {
                return null;
            }

            return document.GetText(document.CreateRange(position.ToInt() - 1, 1));
        }

        public TB GetBookmarkFromDocumentLevel<TD, TB>(TD documentControl, IDocumentLevel target) where TD : class where TB : class
        {
            Document document = ArgumentGuard.CastAs<Document>(documentControl, false);
            if (target == null)
            {
                return null;
            }

            string bookmarkName = GetBookmarkName(target);

            if (!bookmarkName.IsEmpty())
            {
                // The bookmark is looked up by name, and the "as" cast gives null when TB is not a
                // bookmark type.
                return document.Bookmarks[bookmarkName] as TB;
            }

            return null;
        }

        public DocumentLevel GetTargetBookmarkPositionForDocumentTypicals(DocumentLocation target)
        {
            if (target == null)
            {
                return null;
            }

            // For typicals, the last DocumentTypical directly inside the location wins (or the
            // location itself when it holds a Typical); only if neither exists does the search
            // move to earlier levels.
            return GetLastDocumentTypicalOnDocumentLocation(target) ?? GetPreviousTargetBookmarkPosition(target);
        }

        public DocumentLevel GetTargetBookmarkPositionForTemplates(DocumentLocation target)
        {
            if (target == null)
            {
                return null;
            }

            // For templates, the deepest last descendant of the location is used, falling back to
            // earlier levels when the location yields nothing.
            return GetLastTargetBookmarkPosition(target) ?? GetPreviousTargetBookmarkPosition(target);
        }

        public DocumentLevel GetPreviousTargetBookmarkPosition(DocumentLocation target)
        {
            return GetPreviousTargetBookmarkPosition(target, target);
        }

        public DocumentLevel GetPreviousTargetBookmarkPosition(DocumentLocation target, DocumentLocation originalTarget)
        {
            // A location with no parent location sits at the document root, so its siblings come
            // from the document's own level list.
            bool isRootLevelSearch = target.DocumentLocation == null;

            List<DocumentLevel> orderedLevels;
            if (isRootLevelSearch)
                orderedLevels = target.Document.DocumentLevels.Where(x => x.SequenceNumber <= target.SequenceNumber).OrderBy(s => s.SequenceNumber).ToList();
            else
                orderedLevels = target.DocumentLocation.DocumentLevels.Where(x => x.SequenceNumber <= target.SequenceNumber).OrderBy(s => s.SequenceNumber).ToList();

            // Siblings are visited from the highest SequenceNumber down; the list includes the
            // target itself, which the originalTarget check skips.
            for (int i = orderedLevels.Count - 1; i >= 0; i--)
            {
                var level = orderedLevels[i];

                if (level is DocumentLocation) //subfolder
                {
                    if (level != originalTarget)//prevent looping forever
                    {
                        // When this search has climbed to a parent, the list holds that parent
                        // too; descending into it with originalTarget keeps only children before
                        // the branch holding the original target.
                        var bookmark = GetLastTargetBookmarkPosition(level as DocumentLocation, originalTarget);
                        if (bookmark != null) { return bookmark; }

                        if (level.Typical != null) //if it doesn't have children, just return it if it's a place holder for typical
                        {
                            return level;
                        }
                    }
                }
                else
                {
                    // Any non-location level, such as a typical, before the target is the answer.
                    return level;
                }
            }

            // Nothing earlier in this location, so the search repeats one level up; at the root it
            // ends with null.
            return isRootLevelSearch ? null : GetPreviousTargetBookmarkPosition(target.DocumentLocation, originalTarget);
        }

        public DocumentLevel GetLastTargetBookmarkPosition(DocumentLocation documentLocation)
        {
            return GetLastTargetBookmarkPosition(documentLocation, new List<ILinked>());
        }

        public DocumentLevel GetLastTargetBookmarkPosition(DocumentLocation documentLocation, IList<ILinked> sources)
        {
            return GetLastTargetBookmarkPosition(documentLocation, null, sources);
        }

        private DocumentLevel GetLastTargetBookmarkPosition(DocumentLocation documentLocation, DocumentLocation target)
        {
            return GetLastTargetBookmarkPosition(documentLocation, target, new List<ILinked>());
        }

        private DocumentLevel GetLastTargetBookmarkPosition(DocumentLocation documentLocation, DocumentLocation target, IList<ILinked> sources)
        {
            // A location with children is searched downwards; an empty one is handled in the else
            // branch.
            if (documentLocation.DocumentLevels.FirstOrDefault() != null)
            {
                IEnumerable<DocumentLevel> childrenFiltered;
                DocumentLocation ancestor = target;
                while (ancestor != null && ancestor.GetOwner() != documentLocation)
                {
                    ancestor = ancestor.DocumentLocation;
                }
                // When the target, or a location containing it, lives directly in this location, only
                // children that come before it count, so the result is never at or after the target.
                if (ancestor != null)
                {
                    // Levels in sources are excluded by reference in both branches.
                    childrenFiltered = documentLocation.DocumentLevels.Where(x => x.SequenceNumber < ancestor.SequenceNumber && !sources.Any(y => y == x));
                }
                else
                {
                    childrenFiltered = documentLocation.DocumentLevels.Where(x => !sources.Any(y => y == x));
                }

                if (!childrenFiltered.Any())
                {
                    return null;
                }

                // The child with the highest SequenceNumber among the filtered ones is taken, and
                // locations are descended recursively until a typical or a leaf location is
                // reached. Example: children with sequence 1 (typical), 2 (location) and 3 (branch
                // holding the target) filter to 1 and 2, so the search continues inside location
                // 2.
                int max = childrenFiltered.Max(x => x.SequenceNumber);
                var last = documentLocation.DocumentLevels.FirstOrDefault(x => x.SequenceNumber == max);
                if (last is DocumentTypical)
                {
                    return last;
                }

                if (last is DocumentLocation)
                {
                    return GetLastTargetBookmarkPosition(last as DocumentLocation, target, sources);
                }

                // A child that is neither a typical nor a location gives no position.
                return null;
            }
            else
            {
                // An empty location is a valid position only when it holds a Typical.
                if (documentLocation.Typical == null)
                {
                    return null;
                }

                return documentLocation;
            }
        }

        public DocumentLevel GetLastDocumentTypicalOnDocumentLocation(DocumentLocation documentLocation)
        {
            // Only direct children are considered; nested locations are not searched.
            var documentTypicals = documentLocation.DocumentLevels.Where(x => x is DocumentTypical).ToList();

            if (documentTypicals.FirstOrDefault() != null)
            {
                return documentTypicals.OrderBy(t => t.SequenceNumber).Last();
            }

            if (documentLocation.Typical == null)
            {
                return null;
            }

            return documentLocation;
        }

        public IDocumentLevel GetDocumentLevelFromBookmark<TB>(BusinessLayer.BusinessObjects.Document document, TB bookmarkControl) where TB : class
        {
            Bookmark bookmark = ArgumentGuard.CastAs<Bookmark>(bookmarkControl, false);

            if (bookmark == null) { return null; }

            Guid globalId;
            if (ValidateBookmarkName(bookmark.Name, out globalId))
            {
                // All levels of the business document are searched for the id decoded from the
                // bookmark name, and the first match is returned.
                DocumentService documentService = new DocumentService();
                return documentService.GetAllDocumentLevels(document).FirstOrDefault(x => x.GetGlobalId() == globalId);
            }

            return null;
        }

        public Bookmark GetFirstValidBookmarkOfDocument(Document document)
        {

            // The first bookmark in enumeration order whose name decodes to a level id; null when
            // there is none.
            return document.Bookmarks.FirstOrDefault(x => ValidateBookmarkName(x.Name));

        }

        public bool StartsWithTable<TR>(TR currentRange) where TR : class
        {
            DocumentRange range = ArgumentGuard.CastAs<DocumentRange>(currentRange, false);
            // The sub-document is opened for the range and released in finally, so it is ended
            // even if the check throws.
            SubDocument document = range.BeginUpdateDocument();

            try
            {
                return StartsWithTable(range, document);
            }
            finally
            {
                range.EndUpdateDocument(document);
            }
        }

        public bool StartsWithTable(DocumentRange currentRange, SubDocument document)
        {
            var tables = document.Tables;
            foreach (var table in tables)
            {
                // Only a table starting exactly at the range start counts; tables elsewhere in the
                // range are ignored.
                if (table.Range.Start == currentRange.Start)
                {
                    return true;
                }
            }

            return false;
        }

        public bool StartsWithNewLine(DocumentRange currentRange)
        {
            SubDocument document = currentRange.BeginUpdateDocument();

            try
            {
                return StartsWithNewLine(currentRange, document);
            }
            finally
            {
                currentRange.EndUpdateDocument(document);
            }
        }

        public bool StartsWithNewLine(DocumentRange currentRange, SubDocument document)
        {
            // Two characters must exist from the range start. Example: with the document range
            // ending at 10, a start of 9 gives 9 + 2 = 11 > 10, so the result is false.
            if (document.Length < 2 || currentRange.Start.ToInt() + 2 > document.Range.End.ToInt())
            {
                return false;
            }

            string nextCharacters = document.GetText(document.CreateRange(currentRange.Start, 2));

            // Two characters are read so that a two-character Environment.NewLine can be compared;
            // character code 11 also counts as a line break.
            return nextCharacters.StartsWith((char)11 + String.Empty) || nextCharacters.StartsWith(Environment.NewLine);

        }

        public DocumentRange Trim(DocumentRange currentRange, int positionsToTrim)
        {
            // Trimming must leave at least one position: 0 < positionsToTrim < Length, otherwise
            // null is returned.
            if (positionsToTrim <= 0 || positionsToTrim >= currentRange.Length)
            {
                return null;
            }

            SubDocument document = currentRange.BeginUpdateDocument();
            try
            {
                // The new range starts positionsToTrim later and is that much shorter. Example:
                // start 20, length 10, trim 3 gives start 23, length 7.
                return document.CreateRange(currentRange.Start.ToInt() + positionsToTrim, currentRange.Length - positionsToTrim);
            }
            finally
            {
                currentRange.EndUpdateDocument(document);
            }
        }

        public void RemoveRange(Document document, DocumentRange range)
        {
            DocumentPosition rangeStart = range.Start;
            DocumentPosition rangeEnd = range.End;

            // Tables are visited from the last index down so removing one does not shift the
            // indices still to be visited.
            for (int i = document.Tables.Count - 1; i >= 0; i--) //Removes the tables that intersect the range
            {
                Table table = document.Tables[i];

                // A table that exactly matches the range is removed whole.
                if (RangeHelpers.AreEqual(range, table.Range))
                {
                    document.Tables.Remove(table);
                }
                else if (table.Range.Contains(rangeStart) || table.Range.Contains(rangeEnd))
                {
                    // A table that only partly overlaps the range loses just the rows lying
                    // entirely inside it.
                    RemoveRowsFromTable(rangeStart, rangeEnd, table);
                }
            }

            try
            {
                document.Delete(range);
            }
            catch (InvalidCastException)
            {
                //If we get this expcetion then the document contains a table and
                // the range to be deleted is the exactly the last position of the document
            }
        }

        private void RemoveRowsFromTable(DocumentPosition start, DocumentPosition end, Table table)
        {
            // Removes rows from the table that intersects with the range given
            for (int i = table.Rows.Count - 1; i >= 0; i--)
            {
                TableRow row = table.Rows[i];
                if (row.Range.Start >= start && row.Range.End <= end)
                {
                    row.Delete();
                }
            }

        }

        #region EXPORT METHODS

        public void CopyTo(Document source, Document target)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // The source is serialized to OpenXml in memory and loaded into the target, which
                // replaces the target's content.
                source.SaveDocument(stream, DocumentFormat.OpenXml);

                // Rewinding is needed because saving leaves the stream positioned at its end.
                stream.Position = 0;

                target.LoadDocument(stream, DocumentFormat.OpenXml);
            }
        }

        public DocumentFormat GetDocumentFormat(ExportFileTypes exportFileType)
        {
            // Several export types share a format: Rtvx and Word2007 both map to OpenXml, and
            // GoogleDocs and WordHTML both map to Html; any unlisted type gives Undefined.
            switch (exportFileType)
            {
                case ExportFileTypes.Rtf: return DocumentFormat.Rtf;
                case ExportFileTypes.Epub: return DocumentFormat.ePub;
                case ExportFileTypes.Rtvx: return DocumentFormat.OpenXml;
                case ExportFileTypes.PlainText: return DocumentFormat.PlainText;
                case ExportFileTypes.GoogleDocs: return DocumentFormat.Html;
                case ExportFileTypes.Word2007: return DocumentFormat.OpenXml;
                case ExportFileTypes.OpenDocument: return DocumentFormat.OpenDocument;
                case ExportFileTypes.Mht: return DocumentFormat.Mht;
                case ExportFileTypes.WordHTML: return DocumentFormat.Html;
                case ExportFileTypes.WordML: return DocumentFormat.WordML;
                default: return DocumentFormat.Undefined;
            }
        }
        #endregion
        public string GetAllTextFromDocument(Document document)
        {
            StringBuilder builder = new StringBuilder();
            // The body text is written first, then the text of each section's active headers and
            // footers, each followed by a line break.
            builder.AppendLine(document.Text);
            foreach (var section in document.Sections)
            {
                ForEachHeaderFooter(section, sd => builder.AppendLine(sd.GetText(sd.Range)));

            }
            return builder.ToString();
        }

        public void ForEachHeaderFooter(Section section, Action<SubDocument> action)
        {
            // For each active type, the header and the footer are opened for editing only if
            // present, passed to the action, then ended.
            foreach (var type in GetActiveHeaderFooterTypes(section))
            {
                if (section.HasHeader(type))
                {
                    var document = section.BeginUpdateHeader(type);
                    action(document);
                    section.EndUpdateHeader(document);
                }

                if (section.HasFooter(type))
                {
                    var document = section.BeginUpdateFooter(type);
                    action(document);
                    section.EndUpdateFooter(document);
                }
            }


        }

        public IEnumerable<HeaderFooterType> GetActiveHeaderFooterTypes(Section section)
        {
            // The Odd type is always tested; First is added only when the section uses a different
            // first page.
            var testedHeaderFooterTypes = new List<HeaderFooterType> { HeaderFooterType.Odd };
            if (section.DifferentFirstPage)
            {
                testedHeaderFooterTypes.Add(HeaderFooterType.First);
            }

            //CAUTION: Don't test if section has Even Pages enabled, for it will return True even with it not enabled.
            if (section.HasHeader(HeaderFooterType.Even) || section.HasFooter(HeaderFooterType.Even))
            {
                testedHeaderFooterTypes.Add(HeaderFooterType.Even);
            }

            return testedHeaderFooterTypes;
        }

        public void RefreshAllDocumentVariable<TD>(TD documentControl) where TD : class
        {
            Document document = ArgumentGuard.CastAs<Document>(documentControl, false);
            // Headers and footers are separate sub-documents, so their fields are updated through
            // ForEachHeaderFooter after the body's fields.
            document.Fields.Update();
            foreach (var section in document.Sections) 
            {
                ForEachHeaderFooter(section, (sd) => sd.Fields.Update());
            }
        }

        public bool IsBookMarkEndInStartOfTable(Document document, Bookmark bookmark)
        {
            // True when any table starts exactly where the bookmark ends.
            return document.Tables.Any(table => table.Range.Start == bookmark.Range.End);
        }

        #endregion
    }
}
