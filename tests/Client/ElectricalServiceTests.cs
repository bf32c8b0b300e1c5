/*
 * Checks how ElectricalService sorts templates and typicals by drawing tool. It is built on
 * interface proxies that answer every call with the project or the standard set up here. Library
 * templates holding a template typical belong to that typical's tool, and the rest belong to none.
 * Project typicals and their IOs come from the project's electrical modules.
 */
using System;
using System.Linq;
using Castle.DynamicProxy;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Services;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Services;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    public class ElectricalServiceTests
    {
        /// <summary>
        /// The electrical screen's tabs: a library template belongs to the drawing tool of its template typical (the others to
        /// none), the project's typicals and their IOs come from the active project's electrical modules.
        /// </summary>
        [Fact]
        public void TemplatesAndProjectTypicalsGoByTheirDrawingTool()
        {
            using (var uow = new UnitOfWork(XpoDefault.GetDataLayer(MSSqlConnectionProvider.GetConnectionString("(local)", "Els" + Guid.NewGuid()), AutoCreateOption.DatabaseAndSchema)))
            {
                var standard = new CompanyStandard(uow);
                var project = new Project(uow);
                // Local helper that creates a typical whose plugin setting has the given name and
                // adds it to the standard.
                TypicalElectrical Typical(string plugin)
                {
                    var typical = new TypicalElectrical(uow) { PluginModuleSetting = new PluginModuleSetting(uow) { Name = plugin } };
                    standard.TypicalBases.Add(typical);
                    return typical;
                }
                var autoCad = Typical("AutoCAD");
                var see = Typical("SEE Electrical");
                var page = new TemplateElectrical(uow);
                // The page holds the AutoCAD typical as its template typical, so it counts as an
                // AutoCAD template; plain holds none.
                page.SelectionTypicalElectricals.Add(new SelectionTypicalElectrical(uow) { Typical = autoCad, IsTemplateTypical = true });
                var plain = new TemplateElectrical(uow);
                standard.Modules.Add(page);
                standard.Modules.Add(plain);
                var module = new ModuleElectrical(uow) { ModuleIo = new ModuleIo(uow) };
                var placed = new SelectionTypicalElectrical(uow) { Typical = see };
                module.SelectionTypicalElectricals.Add(placed);
                project.Modules.Add(module);
                var proxies = new ProxyGenerator();
                // Each proxy has no target, so the Returns interceptor answers every call with the
                // project or the standard. The last two dependencies are null and none of the
                // calls below reach them.
                var service = new ElectricalService(proxies.CreateInterfaceProxyWithoutTarget<IProjectService>(new Returns(project)),
                    proxies.CreateInterfaceProxyWithoutTarget<ICompanyStandardRepository>(new Returns(standard)), null, null);

                // Only the page with an AutoCAD template typical is an AutoCAD template.
                Assert.Equal(new[] { page }, service.GetTemplateElectricalAutoCad());
                // Templates without a template typical are the library's general ones.
                Assert.Equal(new[] { plain }, service.GetLibraryElectricalTemplates());
                Assert.Equal(new[] { autoCad }, service.GetTypicalsByPluginName("AutoCAD"));
                // The project's placed typical is found under its own tool name.
                Assert.Equal(new[] { placed }, service.GetProjectTypicals("SEE Electrical"));
                // The project places no AutoCAD typical, so asking for AutoCAD gives nothing.
                Assert.Empty(service.GetAllSelectionTypicalElectricals("AutoCAD"));
                // The IOs are the ModuleIo of each project module that holds typicals.
                Assert.Equal(new[] { module.ModuleIo }, service.GetIosOfProjectTypicals());
            }
        }

        /// <summary>
        /// The active project or standard.
        /// </summary>
        private sealed class Returns : IInterceptor
        {
            private readonly object fValue;

            public Returns(object value) => fValue = value;

            /// <summary>
            /// Every member called on the proxy returns fValue, whatever its name or arguments.
            /// </summary>
            public void Intercept(IInvocation invocation) => invocation.ReturnValue = fValue;
        }
    }
}
