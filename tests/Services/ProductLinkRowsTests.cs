/*
 * Checks the rows that LinkItemsToProduct builds for a product: one row per module in input order,
 * each with the module's name, its function and a sequence number starting at zero. It also checks
 * that ResolveLinkedItem maps a row back to its module.
 */
using System.Linq;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Services;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    /// <summary>
    /// The product link dialog's rows through the service as the kernel binds it.
    /// </summary>
    public class ProductLinkRowsTests
    {
        [Fact]
        public void EachModuleToLinkGetsARowWithItsNameAndFunctionThatLeadsBackToIt()
        {
            var uow = ServiceStore.Open().UnitOfWork;
            var motor = new ModuleElectrical(uow) { Name = "Motor", Function = "Drive" };
            var valve = new ModuleElectrical(uow) { Name = "Valve" };

            var rows = ServiceLocator.Resolve<IProductLinkService>().LinkItemsToProduct(new[] { motor, valve }, new Product(uow) { Id = "PUMP" }).ToList();

            Assert.Equal(new[] { ("Motor", "Drive", 0), ("Valve", (string)null, 1) }, rows.Select(r => (r.Name, r.Function, r.SequenceNumber)));
            // The null typed as ModuleElectrical selects the overload or type argument used. The
            // row at index 1 is expected to resolve to valve.
            Assert.Same(valve, ServiceLocator.Resolve<IProductItemLinker>().ResolveLinkedItem(rows[1], (ModuleElectrical)null));
        }
    }
}
