using System;
using System.Data;
using System.Linq;
using Castle.DynamicProxy;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.Client.Controllers.IoPanel;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.Licensing;
using Fentavex.TypicalManager.Utils.Exceptions;
using Ninject;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    // An I/O panel sheet needs panel name, module function and module name, and a Tag Id or Structure Id column.
    public class IoPanelImportColumnsTests : IDisposable
    {
        // Only the services no other test has bound are bound here, and unbound afterwards.
        private readonly Type[] Services = new[] { typeof(IUserControlBuilder), typeof(IFormBuilder), typeof(ITMLicenseManager), typeof(IImageService), typeof(IDialogProgressController) }
            .Where(service => !ServiceLocator.Singleton.GetBindings(service).Any()).ToArray();

        public IoPanelImportColumnsTests()
        {
            foreach (var service in Services)
                ServiceLocator.Singleton.Bind(service).ToConstant(new ProxyGenerator().CreateInterfaceProxyWithoutTarget(service, new Silent()));
        }

        public void Dispose()
        {
            foreach (var service in Services)
                ServiceLocator.Singleton.Unbind(service);
        }

        private static string Refusal(params string[] headers)
        {
            var sheet = new DataTable();
            foreach (var header in headers)
                sheet.Columns.Add(header);
            return Assert.Throws<FunctionalException>(() => new Probe().Read(sheet)).Message;
        }

        [Fact]
        public void ASheetWithoutTheMandatoryOrKeyColumnsIsRefused()
        {
            Assert.Contains("[Gridheader_ModuleFunction]", Refusal("[Gridheader_PanelName]", "[GridHeader_ModuleName]", "[Gridheader_TagId]"));
            Assert.Contains("StructureId, TagId", Refusal("[Gridheader_PanelName]", "[GridHeader_ModuleName]", "[Gridheader_ModuleFunction]"));
        }

        private sealed class Probe : IoPanelImportController
        {
            public void Read(DataTable sheet) => ProcessData(sheet);
        }

        private sealed class Silent : IInterceptor
        {
            public void Intercept(IInvocation invocation) { }
        }
    }
}
