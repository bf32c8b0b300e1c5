namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// The article sync service that the constructor stores.
    /// </summary>
    public sealed partial class ArticleSyncController
    {
        private readonly IArticleSyncService fArticleSyncService;
    }
}
