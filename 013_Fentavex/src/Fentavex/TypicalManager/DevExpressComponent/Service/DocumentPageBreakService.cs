using AppBootstrap;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Export;
using DevExpress.XtraRichEdit.Export.PlainText;
using System;
using System.Linq;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.DevExpressComponent.Service
{
    class DocumentPageBreakService : IPageBreakService
    {
        public void InsertPageBreak(object documentControl, object bookmarkControl)
        {
            Document document = ArgumentGuard.CastAs<Document>(documentControl, true);
            Bookmark bookmark = ArgumentGuard.CastAs<Bookmark>(bookmarkControl, true);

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
            // When no bookmark comes before this one, text before the table is changed instead.
            if (document.Bookmarks.ToList().IndexOf(bookmark) - 1 < 0)
            {
                MoveBookmarkWithTableByModifyingPreviousText(document, bookmark);
                return;
            }

            DocumentUtilService du = new DocumentUtilService();
            Bookmark previousBookmark = du.GetPreviousBookmark(document, bookmark);
            // The previous bookmark is only changed when it ends exactly where this one starts.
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

            // When the previous bookmark ends at the start of a table, the break goes before its
            // last line break instead of at its end.
            if (du.IsBookMarkEndInStartOfTable(document, previousBookmark))
            {
                // The name and extent are read before inserting, because the insert changes the
                // previous bookmark's range. Recreating it from these values keeps its original
                // start and length.
                string name = previousBookmark.Name;
                int length = previousBookmark.Range.Length;
                int p = previousBookmark.Range.Start.ToInt();

                DocumentPosition position = GetDocumentPositionBeforeLastLineBreakInBookmark(document, previousBookmark);
                // Both inserts use the same position, so the page break inserted second lands
                // before the new line.
                document.InsertText(position, Environment.NewLine);
                document.InsertText(position, du.DocumentPageBreak);

                document.Bookmarks.Remove(previousBookmark);
                document.Bookmarks.Create(document.CreatePosition(p), length, name);
                return;
            }

            string n = previousBookmark.Name;
            int len = previousBookmark.Range.Length;
            int pos = previousBookmark.Range.Start.ToInt();

            document.InsertText(previousBookmark.Range.End, du.DocumentPageBreak);
            document.Bookmarks.Remove(previousBookmark);
            document.Bookmarks.Create(document.CreatePosition(pos), len, n);
        }

        private void MoveBookmarkWithTableByModifyingPreviousText(Document document, Bookmark bookmark)
        {
            DocumentPosition position = GetDocumentPositionBeforeBookmark(document, bookmark);
            DocumentUtilService du = new DocumentUtilService();

            document.InsertText(position, du.DocumentPageBreak);
        }

        private void MoveBookmarkWithTableBySplittingTheTable(Document document, Bookmark bookmark, Table table)
        {
            Paragraph paraToInsertTable = document.Paragraphs.Insert(table.Range.End);
            // This span runs from the bookmark start to the table end. It is copied after the new
            // paragraph as RTF and then removed, which leaves two tables.
            DocumentRange contentToMove = document.CreateRange(bookmark.Range.Start, table.Range.End.ToInt() - bookmark.Range.Start.ToInt());

            document.InsertRtfText(paraToInsertTable.Range.End, document.GetRtfText(contentToMove));

            DocumentUtilService du = new DocumentUtilService();
            du.RemoveRange(document, contentToMove);
        }

        private void MoveBookmarkWithTableByMovingToOtherDocument(Document document, Bookmark bookmark)
        {
            DocumentPosition position = bookmark.Range.Start;

            DocumentLocationService docLocationService = new DocumentLocationService();
            DocumentUtilService du = new DocumentUtilService();

            docLocationService.DocumentServer.CreateNewDocument(false);
            Document newDocument = docLocationService.DocumentServer.Document;

            newDocument.InsertText(newDocument.Range.End, du.DocumentPageBreak);
            // This is the distance from the bookmark start to the document end, and it includes
            // the final paragraph mark.
            int length = document.Range.End.ToInt() - position.ToInt();

            // Taking length - 1 leaves out the final paragraph mark, which cannot be copied as
            // ordinary content.
            newDocument.InsertDocumentContent(newDocument.Range.End, document.CreateRange(position, length - 1));

            // The removal starts at the document start, so everything from there is cut. The
            // content is then rebuilt from the new document, which now begins with the page break.
            du.RemoveRange(document, document.CreateRange(position, length));

            // Length - 1 again skips the new document's own final paragraph mark.
            document.InsertDocumentContent(document.Range.End, newDocument.CreateRange(newDocument.Range.Start, newDocument.Length - 1));
        }

        private void MoveBookMarkByPageBreakAtStartOfBookmark(Document document, Bookmark bookmark)
        {
            DocumentUtilService du = new DocumentUtilService();

            document.InsertText(bookmark.Range.Start, du.DocumentPageBreak);

            // An empty bookmark is left where it is, since there is no span to shift past the
            // break.
            if (bookmark.Range.Length == 0)
            {
                return;
            }

            string name = bookmark.Name;

            // The code assumes the insertion widened the bookmark by the break, so this subtracts
            // it back out. For example, start 10 and length 5 with a 1-character break becomes
            // start 11 and length 5, leaving the break just outside the bookmark.
            int length = bookmark.Range.Length - du.DocumentPageBreak.Length;
            int p = bookmark.Range.Start.ToInt() + du.DocumentPageBreak.Length;

            document.Bookmarks.Remove(bookmark);
            document.Bookmarks.Create(document.CreatePosition(p), length, name);
        }

        private DocumentPosition GetDocumentPositionBeforeLastLineBreakInBookmark(Document document, Bookmark bookmark)
        {
            return GetDocumentInsertPositionBeforePosition(document, bookmark.Range.End, bookmark.Range.Start.ToInt());
        }

        private DocumentPosition GetDocumentPositionBeforeBookmark(Document document, Bookmark bookmark)
        {
            return GetDocumentInsertPositionBeforePosition(document, bookmark.Range.Start, 0);
        }

        private DocumentPosition GetDocumentInsertPositionBeforePosition(Document document, DocumentPosition startPosition, int toPosition)
        {
            int start = startPosition.ToInt() - 1;
            // Hidden text is exported so it counts as content and is not skipped over.
            PlainTextDocumentExporterOptions textOptions = new PlainTextDocumentExporterOptions { ExportHiddenText = true, ExportFinalParagraphMark = ExportFinalParagraphMark.Always };
            // This walks backwards, one character at a time, down to toPosition inclusive.
            // Characters that export as empty text are skipped.
            for (int i = start; i >= toPosition; i--)
            {
                DocumentPosition p = document.CreatePosition(i);
                DocumentRange r = document.CreateRange(p, 1);
                string character = document.GetText(r, textOptions);
                // A line break ends the search on the break itself, so the insert goes before it.
                if (character == Environment.NewLine)
                {
                    return p;
                }
                else if (!string.IsNullOrEmpty(character))
                {
                    // A visible character ends the search just after it, so the insert follows the
                    // last real text.
                    return document.CreatePosition(i + 1);
                }
            }

            // If the scanned span yields nothing, the insert point stays at the starting position.
            return startPosition;
        }

        private bool IsBookmarkStartInTable(Document document, Bookmark bookmark)
        {
            foreach (Table t in document.Tables)
            {
                // A table's end is exclusive, so a bookmark starting right at the end counts as
                // outside it.
                if (bookmark.Range.Start >= t.Range.Start && bookmark.Range.Start < t.Range.End)
                {
                    return true;
                }
            }

            return false;
        }

        private bool AreBookmarksStartAndEndInSameTable(Document document, Bookmark bookmark1, Bookmark bookmark2, out Table tableFound)
        {
            foreach (Table t in document.Tables)
            {
                // The bounds are strict, so a boundary that falls exactly on the table start or
                // end does not count as inside.
                if (bookmark1.Range.End > t.Range.Start && bookmark1.Range.End < t.Range.End && bookmark2.Range.Start > t.Range.Start && bookmark2.Range.Start < t.Range.End)
                {
                    tableFound = t;
                    return true;
                }
            }

            tableFound = null;
            return false;
        }
    }
}
