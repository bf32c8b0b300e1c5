using Fentavex.TypicalManager.Utils.Enums;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// The support pages and knowledge-base articles.
    /// </summary>
    public interface ISupportService
    {
        void ShowSupport();

        void OpenKnowledgeBaseArticle(SolutionArticle article);
    }
}
