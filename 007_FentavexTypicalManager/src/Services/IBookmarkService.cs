/*
 * Declares how bookmarks in a rich-text document map to document levels and selection typicals, in
 * both directions, and how to step from one bookmark to its neighbours. The document and bookmark
 * controls are generic reference types, so the contract names no editor type.
 */
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;


namespace Fentavex.TypicalManager.Services
{
    public interface IBookmarkService
    {
        /// <summary>
        /// Returns a bool, so a name can be checked before it is used.
        /// </summary>
        bool ValidateBookmarkName(string bookmarkName);
        string GetBookmarkName(Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject.IDocumentLevel documentLevel);
        string GetBookmarkName(Fentavex.TypicalManager.BusinessLayer.BusinessObjects.SelectionTypicalDocument typical);
        /// <summary>
        /// The reverse lookup, GetDocumentLevelFromBookmark, needs the Document business object
        /// rather than the control.
        /// </summary>
        TB GetBookmarkFromDocumentLevel<TD, TB>(TD documentControl, Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject.IDocumentLevel target) where TD : class where TB : class;
        /// <summary>
        /// Takes and returns the same bookmark type TB, so calls can be chained to walk through the
        /// bookmarks; GetPreviousBookmark walks the other way.
        /// </summary>
        TB GetNextBookmark<TD, TB>(TD documentControl, TB bookmarkControl) where TD : class where TB : class;
        TB GetPreviousBookmark<TD, TB>(TD documentControl, TB bookmarkControl) where TD : class where TB : class;
        IDocumentLevel GetDocumentLevelFromBookmark<TB>(Document document, TB bookmarkControl) where TB : class;
        void RefreshAllDocumentVariable<TD>(TD documentControl) where TD : class;
        /// <summary>
        /// Works on a range object of the caller's type and returns a bool.
        /// </summary>
        bool StartsWithTable<TR>(TR currentRange) where TR : class;
    }
}
