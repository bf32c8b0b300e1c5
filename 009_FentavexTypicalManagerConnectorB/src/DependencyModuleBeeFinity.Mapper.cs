using Fentavex.TypicalManager.Connector.BeeFinity.Interfaces.Mapper;
using Fentavex.TypicalManager.Connector.BeeFinity.Mapper;

namespace Fentavex.TypicalManager.Connector.BeeFinity
{
    public partial class DependencyModuleBeeFinity
    {
        partial void LoadMapper()
        {
            Bind<IArticleMapper>().To<ArticleMapper>();
        }
    }
}
