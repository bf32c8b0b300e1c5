using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.DataLayerXpo;
using Fentavex.TypicalManager.Services;
using Ninject.Modules;

namespace Fentavex.TypicalManager.DataLayerXpo
{
    /// <summary>
    /// The XPO data layer: one connector, its data layer session, and the server and database lists.
    /// </summary>
    public class DependencyModuleDataLayerXpo : NinjectModule
    {
        public override void Load()
        {
            Bind<IXpoConnectorService>().To<XpoConnectorService>().InSingletonScope();
            Bind<IDataLayerSession>().To<DataLayerSession>().InSingletonScope();
            Bind<IDatConnectorService>().To<DatConnectorService>().InSingletonScope();
        }
    }
}
