using System;
using System.Collections.Generic;
using System.Linq;
using Castle.DynamicProxy;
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
using Ninject;

namespace TypicalManager.UnitTesting.Reports
{
    /// <summary>
    /// The program's kernel with the data, business and report modules, and what 013 reads of 007 that needs SQL Server
    /// (the test's active project).
    /// </summary>
    internal static class ReportKernel
    {
        public static Project ActiveProject;

        static ReportKernel()
        {
            DependencyContainer.Instance.SetupDependencies(false, true);
            DependencyContainer.Instance.LoadSingleModule(new Fentavex.TypicalManager.DataLayer.DependencyModuleDataLayer());
            DependencyContainer.Instance.LoadSingleModule(new DependencyModuleDataLaterXpo());
            DependencyContainer.Instance.LoadSingleModule(new DependencyModuleBusiness());
            DependencyContainer.Instance.LoadSingleModule(new DependencyModuleDevExpressComponent());
            var kernel = ServiceLocator.Singleton;
            lock (kernel)
            {
                // Switching the active project reads the team state through T-SQL, which needs SQL Server: the test's
                // project is answered here, the rest goes to the program's project service.
                var projects = kernel.Get<IProjectService>();
                kernel.Rebind<IProjectService>().ToConstant(new ProxyGenerator().CreateInterfaceProxyWithTarget(projects, new Answers(new Dictionary<string, Func<object[], object>>
                {
                    ["get_ActiveProject"] = _ => ActiveProject,
                })));
            }
        }

        public static void Start() { }

        public static UnitOfWork NewStore() =>
            new UnitOfWork(XpoDefault.GetDataLayer(MSSqlConnectionProvider.GetConnectionString("(local)", "P5" + Guid.NewGuid()), AutoCreateOption.DatabaseAndSchema));

        private sealed class Answers : IInterceptor
        {
            private readonly Dictionary<string, Func<object[], object>> fAnswers;

            public Answers(Dictionary<string, Func<object[], object>> answers) => fAnswers = answers;

            public void Intercept(IInvocation invocation)
            {
                if (fAnswers.TryGetValue(invocation.Method.Name, out var answer))
                    invocation.ReturnValue = answer(invocation.Arguments);
                else if (invocation.InvocationTarget != null)
                    invocation.Proceed();
                else if (invocation.Method.ReturnType.IsValueType && invocation.Method.ReturnType != typeof(void))
                    invocation.ReturnValue = Activator.CreateInstance(invocation.Method.ReturnType);
            }
        }
    }
}
