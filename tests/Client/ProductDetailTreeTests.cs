/*
 * Tests the client's product detail tree and detail display-field builder. The first test builds a
 * product with one module I/O, grants the Documentation permission, creates the tree through its
 * non-public constructor and checks the folder order and each folder's contents. The second checks
 * that a read-only call does not leave the Name field read-only.
 */
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    public class ProductDetailTreeTests
    {
        [Fact]
        public void AProductShowsItsFixedFoldersThenOnePerPermittedModuleAndEachFolderListsTheProductsItems()
        {
            Reports.ReportKernel.Start();
            using (var uow = Reports.ReportKernel.NewStore())
            {
                var product = new Product(uow);
                var io = new ModuleIo(uow);
                product.ModuleIos.Add(io);
                // The permission is granted before the tree is built, and the test expects a
                // "Document" folder after the four fixed ones.
                Fentavex.TypicalManager.ServiceLocator.Resolve<Fentavex.TypicalManager.Services.ICurrentUserContext>()
                    .GrantModulePermission(Fentavex.TypicalManager.Interface.Enum.ModulePermission.Documentation);
                // The tree's constructor is non-public, so Activator is called with NonPublic
                // binding flags, the tree type and the product.
                var tree = (Fentavex.TypicalManager.Common.UI.Interfaces.TreeView.ITreeViewCollection)System.Activator.CreateInstance(
                    typeof(Fentavex.TypicalManager.Client.TreeView.TreeViewProductDetailsLibrary), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic,
                    null, new object[] { Fentavex.TypicalManager.Common.UI.Enums.TreeViewTypes.ProductDetailsLibrary, product }, null);

                var folders = tree.VirtualTreeGetChildNodes(tree).Cast<Fentavex.TypicalManager.Client.TreeView.Visitors.VisitorFolder>().ToList();
                Assert.Equal(new[] { "Interfaces", "Attributes", "Value set", "I/O" }, folders.Take(4).Select(f => f.Name));
                Assert.Contains(folders, f => f.Name == "Document");
                // Index 2 is "Value set", which this product has nothing in; index 3 is "I/O",
                // whose single child must be the same ModuleIo instance added above.
                Assert.Empty(tree.VirtualTreeGetChildNodes(folders[2]));
                Assert.Same(io, tree.VirtualTreeGetChildNodes(folders[3]).Cast<object>().Single());
            }
        }

        /// <summary>
        /// A root product's detail list shown after a derived product's read-only one lets the name be chosen again.
        /// </summary>
        [Fact]
        public void TheDetailListsNameIsEditableAgainAfterAReadOnlyList()
        {
            var builder = new Fentavex.TypicalManager.Client.Builders.ProductDetailDisplayFieldsBuilder();
            // The read-only call comes first, so the next call with false shows whether Name's
            // ReadOnly flag is reset.
            builder.GetProductDetailDisplayFields(true);
            Assert.False(builder.GetProductDetailDisplayFields(false).Single(f => f.Name == "Name").ReadOnly);
        }
    }
}
