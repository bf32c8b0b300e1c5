using Castle.DynamicProxy;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer;
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Client.Controllers.ModulesIO;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.DataLayer;
using Fentavex.TypicalManager.DataLayerXpo;
using Fentavex.TypicalManager.Interface.BusinessLayer.Licensing;
using Fentavex.TypicalManager.Utils.IoC;
using Ninject;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    public class ClientKernelTests
    {
        /// <summary>
        /// The client's kernel, loaded as TmClientApplicationController.Initialize loads it, makes the AutoCAD tab of the
        /// electrical locations (electrical service, the API's CAD data set generator) and the module I/O properties (the
        /// API's company standard service).
        /// </summary>
        [Fact]
        public void TheClientsKernelMakesTheScreensThatNeedTheApisServices()
        {
            DependencyContainer.Instance.SetupDependencies(false, true);
            DependencyContainer.Instance.LoadSingleModule(new DependencyModuleDataLayer());
            DependencyContainer.Instance.LoadSingleModule(new DependencyModuleDataLaterXpo());
            DependencyContainer.Instance.LoadSingleModule(new DependencyModuleBusiness());
            DependencyContainer.Instance.LoadSingleModule(new Fentavex.TypicalManager.Common.UI.DependencyModuleCommonUi());
            DependencyContainer.Instance.LoadSingleModule(new Fentavex.TypicalManager.Connector.BeeFinity.DependencyModuleBeeFinity());
            DependencyContainer.Instance.LoadSingleModule(new Fentavex.TypicalManager.DevExpressComponent.DependencyModuleDevExpressComponent());
            DependencyContainer.Instance.LoadSingleModule(new Fentavex.TypicalManager.Api.DependencyModuleApi());
            ServiceLocator.Singleton.Load(new[] { typeof(TmClientApplicationController).Assembly });
            ServiceLocator.Singleton.Rebind<ITMLicenseManager>().ToConstant(new ProxyGenerator().CreateInterfaceProxyWithoutTarget<ITMLicenseManager>(new NoCriticalResult()));

            Assert.IsType<ElectricalLocationTabAutoCadController>(ServiceLocator.Get<IElectricalLocationTabAutoCadController>());
            Assert.IsType<ModuleIoPropertiesController>(ServiceLocator.Get<IModuleIoPropertiesController>());
        }

        private sealed class NoCriticalResult : IInterceptor
        {
            public void Intercept(IInvocation invocation) { }
        }
    }
}
