using Fentavex.TypicalManager.Interface.DataLayer;
using Xunit;
using static TypicalManager.UnitTesting.Client.LibraryTypicalScreenTests;

namespace TypicalManager.UnitTesting.Client
{
    public class LibraryProductScreenTests
    {
        [Theory]
        [InlineData(MenuItemType.LibraryArticleMaintenance, "ArticleUC")]
        [InlineData(MenuItemType.LibraryProduct, "ProductUC")]
        [InlineData(MenuItemType.LibraryProductName, "BaseGridUC")]
        [InlineData(MenuItemType.LibraryProductInterface, "BaseTreeViewUC")]
        public void EachArticleAndProductItemOpensItsScreen(MenuItemType item, string screen)
            => OnScreen(item, company => { }, main =>
            {
                Assert.Empty(ClientKernel.Messages);
                Assert.Contains(screen, Screens(main));
            });
    }
}
