/*
 * Tests the product interface service on a new local SQL Server database. Open sets up the
 * container, hands the service back through its out parameter and returns a unit of work that the
 * caller disposes. The tests create interfaces, attach selection interfaces to products, link
 * selections and copy an interface.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils.IoC;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    public class ProductInterfaceTests
    {
        private static UnitOfWork Open(out IProductInterfaceService service)
        {
            DependencyContainer.Instance.SetupDependencies(false, true);
            DependencyContainer.Instance.LoadSingleModule(new DependencyModuleBusiness());
            service = ServiceLocator.Resolve<IProductInterfaceService>();
            return new UnitOfWork(XpoDefault.GetDataLayer(MSSqlConnectionProvider.GetConnectionString("(local)", "Pi" + Guid.NewGuid()), AutoCreateOption.DatabaseAndSchema));
        }

        [Fact]
        public void ProductsSelectAnInterfaceAndOneSelectionTakesItsValuesFromAnotherButNotInACircle()
        {
            using (var uow = Open(out var service))
            {
                var flange = new ProductInterface(uow) { Name = "Flange" };
                flange.ProductInterfaceAttributes.Add(new ProductInterfaceAttribute(uow) { Name = "DN" });
                var pump = new Product(uow) { Id = "PUMP" };
                var pipe = new Product(uow) { Id = "PIPE" };
                // Both selections come from the same interface, which has the one attribute DN.
                // Each selection is expected to start with exactly one attribute of its own.
                var onPump = (SelectionProductInterface)service.CreateSelectionInterface(flange);
                var onPipe = (SelectionProductInterface)service.CreateSelectionInterface(flange);
                pump.SelectionProductInterfaces.Add(onPump);
                pipe.SelectionProductInterfaces.Add(onPipe);
                uow.CommitChanges();

                Assert.Single(onPump.SelectionProductInterfaceAttributes);
                Assert.Equal(new[] { pump, pipe }, service.GetProducts(flange));
                // Pasting a copied source (the source column's copy and paste) finds the copied interface again.
                Assert.Same(onPump, onPipe.FindSourceSelectionProductInterface(onPump.UniqueName()));
                // A unique name that no selection has yields null rather than a match.
                Assert.Null(onPipe.FindSourceSelectionProductInterface("PUMP | Valve | "));
                // After onPipe takes its values from onPump, linking onPump back to onPipe would
                // close a circle. CanLinkSelection therefore refuses and reports the circle
                // through its out value.
                service.LinkSelection(onPipe, onPump);
                Assert.Same(flange, service.GetBaseProductInterface(onPipe));
                Assert.False(service.CanLinkSelection(onPump, onPipe, out var circle));
                Assert.NotNull(circle);
                // A selection built on a different interface is refused as a link target as well.
                Assert.False(service.CanLinkSelection(onPump, service.CreateSelectionInterface(new ProductInterface(uow)), out _));
            }
        }

        [Fact]
        public void AnAddedInterfaceBelongsToItsStandardAndACopyTakesItsValues()
        {
            using (var uow = Open(out var service))
            {
                var standard = new CompanyStandard(uow);
                var flange = new ProductInterface(uow) { Name = "Flange", Group = "Pipes" };
                service.AddNewProductInterface(flange, standard);
                Assert.Equal(new[] { flange }, service.GetForCompanyStandard(standard));
                // Copy keeps the standard that AddNewProductInterface assigned, along with the
                // name and group.
                var copy = (ProductInterface)flange.Copy();
                Assert.Equal(("Flange", "Pipes", standard), (copy.Name, copy.Group, copy.CompanyStandard));
            }
        }
    }
}
