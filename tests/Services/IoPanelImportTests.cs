/*
 * Runs the I/O panel import's validator and importer on a sheet of tag, module, function and panel
 * columns. The module rows they check against come from a stubbed reader service. The validator
 * marks each sheet cell, and the importer then moves the matched module instance to the named
 * panel. The reader binding on the shared ServiceLocator is swapped for the test and restored
 * afterwards.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Castle.DynamicProxy;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.ImportExport;
using Fentavex.TypicalManager.Interface.Utils;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using Fentavex.TypicalManager.Services;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    /// <summary>
    /// The I/O panel import as the kernel binds it; the I/O panel rows that 012 reads with T-SQL come from the test.
    /// </summary>
    public class IoPanelImportTests
    {
        [Fact]
        public void ARowMovesTheIoModuleItNamesToItsPanelWhileUnknownModulesAndPanelsAreLeftOut()
        {
            var uow = ServiceStore.Open().UnitOfWork;
            var project = new Project(uow) { Name = "Panel import", ProjectId = "IO-4" };
            var a = new Panel(uow) { Name = "A" };
            var b = new Panel(uow) { Name = "B" };
            project.Panels.Add(a);
            project.Panels.Add(b);
            var module = new InstanceModuleIoDE(uow) { ModuleIo = new ModuleIo(uow), InstanceProduct = new InstanceProductDE(uow) };
            a.InstanceModuleIos.Add(module);
            uow.CommitChanges();
            // Panels A and B belong to this project, which is made the current one.
            ApplicationContext.Current.SetProject(project);
            var rows = new List<IoPanelProductDto> { new IoPanelProductDto { InstanceModuleGlobalId = module.GlobalId, TagId = "=P1", ModuleName = "M1", ModuleFunction = "DI", PanelName = "A" } };
            // The reader's current bindings are saved so the finally block can put them back for
            // later tests.
            var previous = ServiceLocator.Singleton.GetBindings(typeof(IDatIoPanelReaderService)).ToList();
            ServiceLocator.Singleton.Rebind<IDatIoPanelReaderService>().ToConstant(new ProxyGenerator().CreateInterfaceProxyWithoutTarget<IDatIoPanelReaderService>(new Rows(rows)));
            var sheet = new DataTable();
            foreach (var column in new[] { "Tag", "Module", "Function", "Panel" })
                sheet.Columns.Add(column);
            // Row 0 differs from the stored row only in the letter case of tag and panel, yet it
            // matches and moves the module from A to B. Row 1 names an unknown tag, and row 2 a
            // panel the project lacks.
            sheet.Rows.Add("=p1", "M1", "DI", "b");
            sheet.Rows.Add("=P9", "M1", "DI", "B");
            sheet.Rows.Add("=P1", "M1", "DI", "X");
            // Maps sheet column i to the DTO property at the same position.
            var mapping = new[] { "TagId", "ModuleName", "ModuleFunction", "PanelName" }.Select((name, i) => (INameIndexMapping)new NameIndexIndexMappingDto(name, i)).ToList();
            try
            {
                var result = ServiceLocator.Resolve<IImportMergeValidator<IIoPanelImportValidationContainer>>().ValidateMerge(new ImportingDataSourceAndRulesDto(false, sheet), mapping);
                ServiceLocator.Resolve<IIoPanelImporter>().Import(result);

                Assert.Equal(ImportValueStatus.ChangedValue, result.GetCell(0, 3).Status);
                Assert.Equal(ImportValueStatus.Unknown, result.GetCell(1, 0).Status);
                Assert.Equal(ImportValueStatus.WrongValue, result.GetCell(2, 3).Status);
                Assert.Same(b, module.Panel);
            }
            finally
            {
                // Unbind drops the stub before the saved bindings are added back.
                ServiceLocator.Singleton.Unbind<IDatIoPanelReaderService>();
                previous.ForEach(ServiceLocator.Singleton.AddBinding);
            }
        }

        private sealed class Rows : IInterceptor
        {
            private readonly List<IoPanelProductDto> fRows;

            public Rows(List<IoPanelProductDto> rows) => fRows = rows;

            public void Intercept(IInvocation invocation)
                => invocation.ReturnValue = invocation.Method.Name == nameof(IDatIoPanelReaderService.GetIoPanelModules) ? fRows : new List<IoPanelProductDto>();
        }
    }
}
