/*
 * Runs an engineering import against the products of one project and checks what is written and
 * how the merge cells are marked. The test creates its own SQL Server database through XPO and
 * commits two products that each carry a Power attribute of "1". It then passes the import service
 * a table keyed by RefId, the list of shown products and a callback that receives the merge
 * presentation.
 */
using System;
using System.Data;
using System.Reflection;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.BusinessLayer.ImportExport;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.ImportExport;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    public class EngineeringImportTests
    {
        /// <summary>
        /// A row keyed by a shown product's RefId changes its attribute under the column's name; a product that is not
        /// shown and an unknown RefId are marked and left as they are.
        /// </summary>
        [Fact]
        public void ChangedCellsOfShownProductsAreWritten()
        {
            ServiceStore.Open();
            // A new Guid in the database name gives each run an empty database, which XPO creates
            // together with its schema.
            using (var uow = new UnitOfWork(XpoDefault.GetDataLayer(MSSqlConnectionProvider.GetConnectionString("(local)", "Eng" + Guid.NewGuid()), AutoCreateOption.DatabaseAndSchema)))
            {
                var project = new Project(uow) { Name = "P1" };
                var pump = Product(uow, project, "PUMP");
                var valve = Product(uow, project, "VALVE");
                uow.CommitChanges();
                var table = new DataTable();
                table.Columns.Add("RefId");
                table.Columns.Add("Power");
                table.Rows.Add(pump.RefId, "7");
                table.Rows.Add(valve.RefId, "9");
                table.Rows.Add("999", "5");
                IImportMergeGuiPresentation shown = null;

                // Only the pump's product is in the shown list, so the valve row is marked Unknown
                // and its Power stays "1". The callback keeps the presentation and returns true
                // because it is not null, which lets the import write.
                ServiceLocator.Resolve<IImportService>().ImportEngineering(table, false, ModuleType.Product, null, project,
                    new[] { (pump.Product.GlobalId, (Guid?)null) }, c => (shown = c) != null, false);

                Assert.Equal(("7", "1"), (pump.Product.FindAttribute("Power").ValueAsText, valve.Product.FindAttribute("Power").ValueAsText));
                Assert.Equal(ImportValueStatus.ChangedValue, shown.GetCell(0, 1).Status);
                Assert.Equal((ImportValueStatus.Unknown, ImportValueStatus.Unknown), (shown.GetCell(1, 0).Status, shown.GetCell(2, 0).Status));
            }
        }

        private static ProjectProduct Product(UnitOfWork uow, Project project, string id)
        {
            var product = new Product(uow) { Id = id };
            var power = new AttributeText(uow) { ValueAsObject = "1" };
            // A root attribute's Name setter hands on under a hidden field name, so the stored name is set directly.
            typeof(AttributeBase).GetField("fName", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(power, "Power");
            product.Attributes.Add(power);
            // The project product reaches its Product through an InstanceProductDE, and the
            // returned object's RefId is the key the table rows use.
            var projectProduct = new ProjectProduct(uow) { Project = project, InstanceProduct = new InstanceProductDE(uow) { Product = product } };
            project.ProjectProducts.Add(projectProduct);
            return projectProduct;
        }
    }
}
