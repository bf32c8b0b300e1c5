using System;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.DevExpressComponent;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.DataLayerXpo;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils.IoC;

namespace TypicalManager.UnitTesting.Reports
{
    /// <summary>
    /// The program's kernel with the data, business and report modules, and what 013 reads of 007 that needs SQL Server
    /// (the test's active project).
    /// </summary>
    internal static class ReportKernel
    {
        /// <summary>
        /// Switching the active project through the project service reads the team state through T-SQL, which needs SQL
        /// Server: the test's project is set on the application context that the project service reads.
        /// </summary>
        public static Project ActiveProject { set => ApplicationContext.Current.SetProject(value); }

        static ReportKernel()
        {
            DependencyContainer.Instance.SetupDependencies(false, true);
            DependencyContainer.Instance.LoadSingleModule(new Fentavex.TypicalManager.DataLayer.DependencyModuleDataLayer());
            DependencyContainer.Instance.LoadSingleModule(new DependencyModuleDataLayerXpo());
            DependencyContainer.Instance.LoadSingleModule(new DependencyModuleBusiness());
            DependencyContainer.Instance.LoadSingleModule(new DependencyModuleDevExpressComponent());
        }

        public static void Start() { }

        public static UnitOfWork NewStore() =>
            new UnitOfWork(XpoDefault.GetDataLayer(MSSqlConnectionProvider.GetConnectionString("(local)", "P5" + Guid.NewGuid()), AutoCreateOption.DatabaseAndSchema));
    }
}
