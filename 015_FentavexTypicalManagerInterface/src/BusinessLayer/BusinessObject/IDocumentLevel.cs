/*
 * One positioned, linked and ordered level in a document: it points to its document, the root
 * document, a document location and a selection typical.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IDocumentLevel : IFentavexOid, ILinked
    {
        int LevelPosition { get; }
        ISelectionTypicalDocument Typical { get; }
        IDocument Document { get; }
        IDocumentLocation DocumentLocation { get; }
        IDocument RootDocument { get; }
    }
}
