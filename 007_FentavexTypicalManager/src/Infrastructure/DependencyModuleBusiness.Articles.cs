using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer
{
    public partial class DependencyModuleBusiness
    {
        partial void LoadArticleRepository()
        {
            Bind<IArticleRepository>().To<BeeFinityArticleExporter>();
            Bind<IArticleService>().To<ArticleService>();
        }
    }
}
