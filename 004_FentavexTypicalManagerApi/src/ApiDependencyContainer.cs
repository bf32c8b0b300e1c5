/*
 * Sets up dependency injection for the API. A lazily created shared instance first runs the global
 * DependencyContainer setup, then loads each dependency module into it, one after another in a
 * fixed order. Any failure is rethrown as a plain Exception whose text names the failing step and,
 * for module loads, the module.
 */
using System;
using Fentavex.TypicalManager.BusinessLayer;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.DataLayer;
using Fentavex.TypicalManager.DataLayerXpo;
using Fentavex.TypicalManager.Utils.IoC;

namespace Fentavex.TypicalManager.Api
{
    public class ApiDependencyContainer
    {
        private static ApiDependencyContainer fInstance;

        public static ApiDependencyContainer Instance
        {
            // The instance is built the first time this property is read, and every later read
            // returns that same object.
            get { return fInstance ?? (fInstance = new ApiDependencyContainer()); }
        }

        public void SetupApiDependencies()
        {
            // The container setup has to run before any module load. The modules then load in the
            // order below, with the API module last.
            SetupDependencies();
            LoadSingleModule(new DependencyModuleDataLayer(), "DependencyModuleDataLayer");
            LoadSingleModule(new DependencyModuleDataLayerXpo(), "DependencyModuleDataLayerXpo");
            LoadSingleModule(new DependencyModuleBusiness(), "DependencyModuleBusiness");
            LoadSingleModule(new DependencyModuleCommonUi(), "DependencyModuleCommonUi");
            LoadSingleModule(new Connector.BeeFinity.DependencyModuleBeeFinity(), "DependencyModuleBeeFinity");
            LoadSingleModule(new DependencyModuleApi(), "DependencyModuleApi");
        }

        private void SetupDependencies()
        {
            try
            {
                DependencyContainer.Instance.SetupDependencies(false, true);
            }
            catch (Exception e)
            {
                // The original exception is not kept as InnerException. Its message and stack
                // trace are copied into the new message text instead, so callers only see a plain
                // Exception.
                throw new Exception($"Failed {nameof(SetupDependencies)} - Message: {e.Message} StackTrace:{e.StackTrace}");
            }
        }

        private void LoadSingleModule(object module, string moduleName)
        {
            try
            {
                DependencyContainer.Instance.LoadSingleModule(module);
            }
            catch (Exception e)
            {
                // Wrapped the same way as in SetupDependencies, with the module name and the inner
                // exception's text added. The message therefore shows which of the loads in
                // SetupApiDependencies failed.
                throw new Exception($"Failed {nameof(LoadSingleModule)} - {moduleName} Message:{e.Message} StackTrace:{e.StackTrace} InnerException:{e.InnerException}");
            }
        }
    }
}
