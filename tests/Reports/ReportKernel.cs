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
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils.IoC;
using Ninject;

namespace TypicalManager.UnitTesting.Reports
{
    /// <summary>
    /// The program's kernel with the business and the report modules. 007's data chain (DependencyModuleBusiness.Data.cs,
    /// ProjectService2, CompanyStandardProvider) is still listed, so what 013 reads of it is bound here when nothing binds it:
    /// the data service, and the active project and its company standard of the test.
    /// </summary>
    internal static class ReportKernel
    {
        public static Project ActiveProject;

        static ReportKernel()
        {
            DependencyContainer.Instance.SetupDependencies(false, true);
            DependencyContainer.Instance.LoadSingleModule(new DependencyModuleBusiness());
            DependencyContainer.Instance.LoadSingleModule(new DependencyModuleDevExpressComponent());
            var kernel = ServiceLocator.Singleton;
            lock (kernel)
            {
                if (!kernel.GetBindings(typeof(IDataService)).Any(b => !b.IsConditional))
                    kernel.Bind<IDataService>().To<XpoDataService>().InSingletonScope();
                if (!kernel.GetBindings(typeof(IProjectService)).Any(b => !b.IsConditional))
                    kernel.Bind<IProjectService>().ToConstant(Answering<IProjectService>(new Dictionary<string, Func<object[], object>>
                    {
                        ["get_ActiveProject"] = _ => ActiveProject,
                        ["GetAllProductStructureBasesFromProject"] = a => new XPCollection<ProductStructureBase>(((Project)a[0]).Session, ((Project)a[0]).ProjectProducts),
                    }));
                if (!kernel.GetBindings(typeof(ICompanyStandardRepository)).Any(b => !b.IsConditional))
                    kernel.Bind<ICompanyStandardRepository>().ToConstant(Answering<ICompanyStandardRepository>(new Dictionary<string, Func<object[], object>>
                    {
                        ["get_ActiveCompany"] = _ => ActiveProject?.CompanyStandard,
                    }));
            }
        }

        public static void Start() { }

        public static UnitOfWork NewStore() =>
            new UnitOfWork(XpoDefault.GetDataLayer(MSSqlConnectionProvider.GetConnectionString("(local)", "P5" + Guid.NewGuid()), AutoCreateOption.DatabaseAndSchema));

        private static T Answering<T>(Dictionary<string, Func<object[], object>> answers) where T : class =>
            new ProxyGenerator().CreateInterfaceProxyWithoutTarget<T>(new Answers(answers));

        private sealed class Answers : IInterceptor
        {
            private readonly Dictionary<string, Func<object[], object>> fAnswers;

            public Answers(Dictionary<string, Func<object[], object>> answers) => fAnswers = answers;

            public void Intercept(IInvocation invocation)
            {
                if (fAnswers.TryGetValue(invocation.Method.Name, out var answer))
                    invocation.ReturnValue = answer(invocation.Arguments);
                else if (invocation.Method.ReturnType.IsValueType && invocation.Method.ReturnType != typeof(void))
                    invocation.ReturnValue = Activator.CreateInstance(invocation.Method.ReturnType);
            }
        }
    }
}
