using Fentavex.TypicalManager.Connector.BeeFinity.Connector;
using Fentavex.TypicalManager.Connector.BeeFinity.Interfaces;
using Fentavex.TypicalManager.Connector.BeeFinity.Interfaces.Mapper;
using Fentavex.TypicalManager.Connector.BeeFinity.Mapper;
using Ninject.Modules;

namespace Fentavex.TypicalManager.Connector.BeeFinity
{
    /// <summary>
    /// Binds the catalogue connector; the IBeeFinityContext it reads the API key from is bound by the program.
    /// </summary>
    public class DependencyModuleBeeFinity : NinjectModule
    {
        public override void Load()
        {
            // One address provider per kernel, so a changed base address holds for every connector.
            Bind<IBeeFinityUrlProvider>().To<BeeFinityUrlProvider>().InSingletonScope();
            Bind<IBeeFinityWebRequestExecutor>().To<BeeFinityWebRequestExecutor>();
            Bind<IBeeFinityConnector>().To<BeeFinityConnector>();
            Bind<IArticleMapper>().To<ArticleMapper>();
        }
    }
}
