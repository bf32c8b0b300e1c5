/*
 * Checks the values that count attributes give. Count builds one with its main type, scope, value
 * type and filter and adds it to the owner, and the test reads CountValue. Module counts look at
 * the owning product's modules. Project-structure counts look at the active project's tree, which
 * is set on the project service's data context after the changes are committed.
 */
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.DataLayerXpo;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils.Enums;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    /// <summary>
    /// A count attribute as the program makes it: its formatter comes from the kernel's bindings.
    /// </summary>
    public class AttributeCountTests
    {
        /// <summary>
        /// Each test gets its own store, because xUnit makes a new instance per test.
        /// </summary>
        private readonly IDataService fData = ServiceStore.Open();

        private static AttributeCount Count(ModuleBase owner, AttributeCountMainType mainType, AttributeCountScope scope, AttributeCountValueType valueType, string filter = "")
        {
            // ReferenceType is an int, so the scope is cast.
            var count = new AttributeCount(owner.Session) { MainType = mainType, ValueType = valueType, FilterString = filter };
            count.ReferenceType = (int)scope;
            owner.Attributes.Add(count);
            return count;
        }

        [Fact]
        public void AModuleCountGivesTheOwnersPlaceAmongTheProductsModulesItsFilterKeeps()
        {
            var pump = new Product(fData.UnitOfWork) { Id = "PUMP" };
            ModuleLogical Module(string name) { var m = new ModuleLogical(fData.UnitOfWork) { Name = name }; pump.ModuleLogicals.Add(m); return m; }
            Module("Start");
            Module("Spare");
            var stop = Module("Stop");

            // The filter drops Spare, which leaves Start and Stop. Stop is the second of two,
            // giving "2/2".
            Assert.Equal("2/2", Count(stop, AttributeCountMainType.ModuleLogical, AttributeCountScope.SingleProduct, AttributeCountValueType.IndexAndSum, "[Name] <> 'Spare'").CountValue);
            // With no filter, Stop is the third of three modules; 3 is odd, so the value is true.
            Assert.Equal(true, Count(stop, AttributeCountMainType.ModuleLogical, AttributeCountScope.SingleProduct, AttributeCountValueType.IsOdd).CountValue);
            // A module count in Total scope with Sum gives the text "n/a", not a number.
            Assert.Equal("n/a", Count(stop, AttributeCountMainType.ModuleLogical, AttributeCountScope.Total, AttributeCountValueType.Sum).CountValue);
        }

        [Fact]
        public void AProjectStructureCountCountsTheActiveProjectsProductsInItsScope()
        {
            var uow = fData.UnitOfWork;
            var project = new Project(uow, new CompanyStandard(uow) { Name = "CS" }) { Name = "Line", ProjectId = "L-7" };
            var valve = new Product(uow) { Id = "VALVE" };
            // Each node is a project product that wraps the given product in a new instance.
            ProjectProduct Node(Product product) => new ProjectProduct(uow) { Project = project, InstanceProduct = new InstanceProductDE(uow) { Product = product } };
            var line = Node(new Product(uow) { Id = "LINE" });
            // The tree is LINE with PUMP and VALVE as children, attached in that order.
            Node(new Product(uow) { Id = "PUMP" }).AttachToParent(line);
            Node(valve).AttachToParent(line);
            // Committed before the project is set on the data context that the counts read.
            uow.CommitChanges();
            ((ProjectService2)ServiceLocator.Resolve<IProjectService>()).Services.DataContext.SetProject(project);

            // VALVE is the second of LINE's two children, so its index on its level is 2. The tree
            // has three nodes in all, and VALVE has no children, which gives 3 and 0 below.
            Assert.Equal(2, Count(valve, AttributeCountMainType.ProjectStructure, AttributeCountScope.Level, AttributeCountValueType.Index).CountValue);
            Assert.Equal(3, Count(valve, AttributeCountMainType.ProjectStructure, AttributeCountScope.Total, AttributeCountValueType.Sum).CountValue);
            Assert.Equal(0, Count(valve, AttributeCountMainType.ProjectStructure, AttributeCountScope.Children, AttributeCountValueType.Sum).CountValue);
        }
    }
}
