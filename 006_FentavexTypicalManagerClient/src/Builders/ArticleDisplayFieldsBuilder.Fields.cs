/*
 * Holds the article and article synchronization services, assigned only at construction.
 */
namespace Fentavex.TypicalManager.Client.Builders
{
    using Fentavex.TypicalManager.Services;

    internal partial class ArticleDisplayFieldsBuilder
    {
        private readonly IArticleService fArticleService;
        private readonly IArticleSyncService fArticleSyncService;
    }
}
