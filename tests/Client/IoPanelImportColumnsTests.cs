/*
 * Checks that importing an I/O panel sheet refuses sheets without the required columns. The test
 * builds sheets with header columns only and runs them through a subclass that reaches the
 * controller's protected ProcessData. It reads the FunctionalException message while ClientKernel
 * has the UI, licence and progress services replaced by a proxy that does nothing.
 */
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
        // The services the import asks for are the test's silent ones while it runs.
        private readonly IDisposable fServices = new ClientKernel.Replaced(new Silent(), typeof(IUserControlBuilder), typeof(IFormBuilder), typeof(ITMLicenseManager), typeof(IImageService), typeof(IDialogProgressController));

        /// <summary>
        /// Puts the replaced services back after each test.
        /// </summary>
        public void Dispose() => fServices.Dispose();

        /// <summary>
        /// Builds a sheet with the given header keys as columns and no rows, and returns the
        /// refusal message. Assert.Throws fails the test if the import accepts the sheet.
        /// </summary>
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
            // The module function column is missing, so the message names its header.
            Assert.Contains("[Gridheader_ModuleFunction]", Refusal("[Gridheader_PanelName]", "[GridHeader_ModuleName]", "[Gridheader_TagId]"));
            // Neither key column is present, so the message lists both StructureId and TagId.
            Assert.Contains("StructureId, TagId", Refusal("[Gridheader_PanelName]", "[GridHeader_ModuleName]", "[Gridheader_ModuleFunction]"));
        }

        private sealed class Probe : IoPanelImportController
        {
            /// <summary>
            /// Makes the protected ProcessData callable from the test.
            /// </summary>
            public void Read(DataTable sheet) => ProcessData(sheet);
        }

        private sealed class Silent : IInterceptor
        {
            /// <summary>
            /// Does nothing, so every call on the replaced services is ignored.
            /// </summary>
            public void Intercept(IInvocation invocation) { }
        }
    }
}
