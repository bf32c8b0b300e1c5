/*
 * This Ninject module maps the control center's database, application and communication service
 * interfaces to their implementations; the bindings take effect when a kernel loads the module.
 */
using Ninject.Modules;
using Fentavex.TypicalManager.Interface.ControlCenter;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Factory;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer
{
    public class DependencyModuleControlCenterBusiness : NinjectModule
    {
        public override void Load()
        {
            BusinessLayer();
        }

        private void BusinessLayer()
        {
            // With no scope given, Ninject creates a new instance for each request.
            Bind<IControlCenterDatabaseService>().To<DatabaseService>();
            Bind<IApplicationService>().To<ApplicationService>();
            Bind<ICommunicationService>().To<CommunicationService>();
        }
    }
}
