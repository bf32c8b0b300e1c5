/*
 * Ninject module that maps four data layer service interfaces to their implementations. No scope
 * is given, so each resolve builds a new instance.
 */
using Fentavex.TypicalManager.DataLayer.Services;
using Fentavex.TypicalManager.Interface.DataLayer;
using Ninject.Modules;

namespace Fentavex.TypicalManager.DataLayer
{
    /// <summary>
    /// The T-SQL readers and writers of the data layer.
    /// </summary>
    public class DependencyModuleDataLayer : NinjectModule
    {
        public override void Load()
        {
            Bind<IDatEngineeringReaderService>().To<DatEngineeringReaderService>();
            Bind<IDatIoPanelReaderService>().To<DatIoPanelReaderService>();
            Bind<IDatProjectConfigurationService>().To<DatProjectConfigurationService>();
            Bind<IDatTeamActivityService>().To<DatTeamActivityService>();
        }
    }
}
