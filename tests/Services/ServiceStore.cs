using System;
using DevExpress.Xpo.DB;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer;
using Fentavex.TypicalManager.DataLayerXpo;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.DataLayerXpo;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils.IoC;

namespace TypicalManager.UnitTesting.Services
{
    /// <summary>
    /// The business services as the kernel binds them, over the data service on a new XPO stand-in store.
    /// </summary>
    internal static class ServiceStore
    {
        public static IDataService Open()
        {
            DependencyContainer.Instance.SetupDependencies(false, true);
            DependencyContainer.Instance.LoadSingleModule(new DependencyModuleDataLayerXpo());
            DependencyContainer.Instance.LoadSingleModule(new DependencyModuleBusiness());
            var data = ServiceLocator.Resolve<IDataService>();
            data.SetUnitTestDatabaseConnection(MSSqlConnectionProvider.GetConnectionString("(local)", "P4p" + Guid.NewGuid())); // a main session of an earlier store closes
            ServiceLocator.Resolve<IDataLayerSession>().UpdateSchema(AutoCreateOption.DatabaseAndSchema);
            ServiceLocator.Resolve<ICurrentUserContext>().ModulePermissions.Clear(); // the licence's modules of a new start: none
            return data;
        }
    }
}
