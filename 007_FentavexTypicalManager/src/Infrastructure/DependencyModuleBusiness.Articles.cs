/*
 * Binds the article repository, service and sync service, and supplies the shared application
 * context instance.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer
{
    public partial class DependencyModuleBusiness
    {
        partial void LoadArticleRepository()
        {
            Bind<IArticleRepository>().To<ArticleRepository>();
            Bind<IArticleService>().To<ArticleService>();
            // A single sync service instance is shared by every request.
            Bind<IArticleSyncService>().To<ArticleSyncService>().InSingletonScope();
            // The catalogue connector reads the active standard's API key and language.
            Bind<Interface.BeeFinity.IBeeFinityContext>().ToMethod(_ => ApplicationContext.Instance);
        }
    }
}
