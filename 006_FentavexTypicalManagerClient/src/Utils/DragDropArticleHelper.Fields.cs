/*
 * Holds the article service field of the drag-and-drop article helper.
 */
namespace Fentavex.TypicalManager.Client.Utils
{
    internal partial class DragDropArticleHelper
    {
        private readonly IArticleService fArticleService;
    }
}
