/*
 * Inserts a page break so that a bookmarked region starts on a new page, choosing a strategy by
 * where the bookmark starts. When the bookmark starts outside every table, the break goes directly
 * at its start. When the bookmark starts in a table, the break goes into nearby content instead:
 * into the preceding text or the adjacent previous bookmark, by splitting a shared table, or by
 * rebuilding the document when the table opens it. Recreated bookmarks keep their saved start,
 * length and name.
 */
using AppBootstrap;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Export;
using DevExpress.XtraRichEdit.Export.PlainText;
using System;
using System.Linq;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.DevExpressComponent.Service
{
    /// <summary>
    /// Each helper creates its own DocumentUtilService, so the class keeps no state between calls.
    /// </summary>
    class DocumentPageBreakService : IPageBreakService
    {
        public void InsertPageBreak(object documentControl, object bookmarkControl)
        {
            Document document = ArgumentGuard.CastAs<Document>(documentControl, true);
            Bookmark bookmark = ArgumentGuard.CastAs<Bookmark>(bookmarkControl, true);

            // A table that begins at document start leaves no preceding content to hold the break,
            // so the content is rebuilt through a second document.
            if (!IsBookmarkStartInTable(document, bookmark))
            {
                MoveBookMarkByPageBreakAtStartOfBookmark(document, bookmark);
            }
            else if (bookmark.Range.Start == document.Range.Start)
            {
                MoveBookmarkWithTableByMovingToOtherDocument(document, bookmark);
            }
            else
            {
                MoveBookmarkWithTableByModifyingPreviousBookmark(document, bookmark);
            }
        }

        private void MoveBookmarkWithTableByModifyingPreviousBookmark(Document document, Bookmark bookmark)
        {
            // An index of 0 (first bookmark), or -1 (bookmark not found in the list), both yield a
            // negative value here.
            if (document.Bookmarks.ToList().IndexOf(bookmark) - 1 < 0)
            {
                MoveBookmarkWithTableByModifyingPreviousText(document, bookmark);
                return;
            }

            DocumentUtilService util = new DocumentUtilService();
            Bookmark previousBookmark = util.GetPreviousBookmark(document, bookmark);
            // The previous bookmark is only edited when it ends exactly where this bookmark
            // starts; a gap means there is free text to hold the break.
            if (previousBookmark.Range.End != bookmark.Range.Start)
            {
                MoveBookmarkWithTableByModifyingPreviousText(document, bookmark);
                return;
            }

            Table tableFound;
            if (AreBookmarksStartAndEndInSameTable(document, previousBookmark, bookmark, out tableFound))
            {
                MoveBookmarkWithTableBySplittingTheTable(document, bookmark, tableFound);
                return;
            }

            // Inserting the newline first and then the break at the same position leaves the break
            // ahead of the newline, both before the previous bookmark's last line break.
            if (util.IsBookMarkEndInStartOfTable(document, previousBookmark))
            {
                string name = previousBookmark.Name;
                int length = previousBookmark.Range.Length;
                int start = previousBookmark.Range.Start.ToInt();

                DocumentPosition position = GetDocumentPositionBeforeLastLineBreakInBookmark(document, previousBookmark);
                document.InsertText(position, Environment.NewLine);
                document.InsertText(position, util.DocumentPageBreak);

                // Recreating the bookmark from the values saved before the insertions pins it to
                // its original start and length.
                document.Bookmarks.Remove(previousBookmark);
                document.Bookmarks.Create(document.CreatePosition(start), length, name);
                return;
            }

            string bookmarkName = previousBookmark.Name;
            int bookmarkLength = previousBookmark.Range.Length;
            int bookmarkStart = previousBookmark.Range.Start.ToInt();

            // The break lands at the shared boundary, and the previous bookmark is then restored
            // to its saved extent.
            document.InsertText(previousBookmark.Range.End, util.DocumentPageBreak);
            document.Bookmarks.Remove(previousBookmark);
            document.Bookmarks.Create(document.CreatePosition(bookmarkStart), bookmarkLength, bookmarkName);
        }

        private void MoveBookmarkWithTableByModifyingPreviousText(Document document, Bookmark bookmark)
        {
            DocumentPosition position = GetDocumentPositionBeforeBookmark(document, bookmark);
            DocumentUtilService util = new DocumentUtilService();

            document.InsertText(position, util.DocumentPageBreak);
        }

        private void MoveBookmarkWithTableBySplittingTheTable(Document document, Bookmark bookmark, Table table)
        {
            // The rows from the bookmark start to the table end are copied as RTF after a new
            // paragraph placed past the table, then removed from the original spot.
            Paragraph paraToInsertTable = document.Paragraphs.Insert(table.Range.End);
            DocumentRange contentToMove = document.CreateRange(bookmark.Range.Start, table.Range.End.ToInt() - bookmark.Range.Start.ToInt());

            document.InsertRtfText(paraToInsertTable.Range.End, document.GetRtfText(contentToMove));

            DocumentUtilService util = new DocumentUtilService();
            util.RemoveRange(document, contentToMove);
        }

        private void MoveBookmarkWithTableByMovingToOtherDocument(Document document, Bookmark bookmark)
        {
            DocumentPosition position = bookmark.Range.Start;

            DocumentLocationService docLocationService = new DocumentLocationService();
            DocumentUtilService util = new DocumentUtilService();

            docLocationService.DocumentServer.CreateNewDocument(false);
            Document newDocument = docLocationService.DocumentServer.Document;

            newDocument.InsertText(newDocument.Range.End, util.DocumentPageBreak);
            int length = document.Range.End.ToInt() - position.ToInt();

            // Copying one character less leaves out the document's final paragraph mark; for
            // example, with the position at 0 and the range end at 100, 99 characters are copied.
            newDocument.InsertDocumentContent(newDocument.Range.End, document.CreateRange(position, length - 1));

            util.RemoveRange(document, document.CreateRange(position, length));

            // The rebuilt content, with the break first, is appended back without the new
            // document's own final paragraph mark.
            document.InsertDocumentContent(document.Range.End, newDocument.CreateRange(newDocument.Range.Start, newDocument.Length - 1));
        }

        private void MoveBookMarkByPageBreakAtStartOfBookmark(Document document, Bookmark bookmark)
        {
            DocumentUtilService util = new DocumentUtilService();

            document.InsertText(bookmark.Range.Start, util.DocumentPageBreak);

            // With a zero-length bookmark there is no extent to restore, so it is left where the
            // insertion put it.
            if (bookmark.Range.Length == 0)
            {
                return;
            }

            string name = bookmark.Name;

            // This assumes the bookmark grew to cover the inserted break; with a one-character
            // break, a bookmark reported at start 10, length 21 is recreated at start 11, length
            // 20.
            int length = bookmark.Range.Length - util.DocumentPageBreak.Length;
            int start = bookmark.Range.Start.ToInt() + util.DocumentPageBreak.Length;

            document.Bookmarks.Remove(bookmark);
            document.Bookmarks.Create(document.CreatePosition(start), length, name);
        }

        /// <summary>
        /// Scans backward from the bookmark end, but never before the bookmark start.
        /// </summary>
        private DocumentPosition GetDocumentPositionBeforeLastLineBreakInBookmark(Document document, Bookmark bookmark)
        {
            return GetDocumentInsertPositionBeforePosition(document, bookmark.Range.End, bookmark.Range.Start.ToInt());
        }

        /// <summary>
        /// Scans backward from the bookmark start as far as the document start.
        /// </summary>
        private DocumentPosition GetDocumentPositionBeforeBookmark(Document document, Bookmark bookmark)
        {
            return GetDocumentInsertPositionBeforePosition(document, bookmark.Range.Start, 0);
        }

        /// <summary>
        /// Walks back one position at a time from just before startPosition down to toPosition
        /// inclusive, exporting each character with hidden text included. A line break returns its
        /// own position (insert before it). Any other text returns the position after it, so text
        /// directly before startPosition gives startPosition back. Empty exports are skipped, and
        /// startPosition is returned if the scan finds nothing.
        /// </summary>
        private DocumentPosition GetDocumentInsertPositionBeforePosition(Document document, DocumentPosition startPosition, int toPosition)
        {
            int start = startPosition.ToInt() - 1;
            PlainTextDocumentExporterOptions textOptions = new PlainTextDocumentExporterOptions { ExportHiddenText = true, ExportFinalParagraphMark = ExportFinalParagraphMark.Always };
            for (int i = start; i >= toPosition; i--)
            {
                DocumentPosition position = document.CreatePosition(i);
                DocumentRange range = document.CreateRange(position, 1);
                string character = document.GetText(range, textOptions);
                if (character == Environment.NewLine)
                {
                    return position;
                }
                else if (!string.IsNullOrEmpty(character))
                {
                    return document.CreatePosition(i + 1);
                }
            }

            return startPosition;
        }

        private bool IsBookmarkStartInTable(Document document, Bookmark bookmark)
        {
            foreach (Table table in document.Tables)
            {
                // The range is half-open: a start equal to the table end counts as outside.
                if (bookmark.Range.Start >= table.Range.Start && bookmark.Range.Start < table.Range.End)
                {
                    return true;
                }
            }

            return false;
        }

        private bool AreBookmarksStartAndEndInSameTable(Document document, Bookmark bookmark1, Bookmark bookmark2, out Table tableFound)
        {
            foreach (Table table in document.Tables)
            {
                // Strict comparisons exclude bookmark boundaries that sit exactly on a table's
                // start or end, so only a boundary inside the table splits it; the first matching
                // table wins.
                if (bookmark1.Range.End > table.Range.Start && bookmark1.Range.End < table.Range.End && bookmark2.Range.Start > table.Range.Start && bookmark2.Range.Start < table.Range.End)
                {
                    tableFound = table;
                    return true;
                }
            }

            tableFound = null;
            return false;
        }
    }
}
