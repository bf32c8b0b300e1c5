/*
 * Opens the article and product screens through the shared OnScreen helper of
 * LibraryTypicalScreenTests and checks which screen type each menu item shows and which product
 * names its grid lists.
 */
using System.Linq;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.UserControls.Base;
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
                // No dialog may be raised while the screen opens.
                Assert.Empty(ClientKernel.Messages);
                Assert.Contains(screen, Screens(main));
            });

        [Fact]
        public void TheProductNamesScreenShowsTheActiveStandardsNames()
            => OnScreen(MenuItemType.LibraryProductName, company =>
            {
                // Two names go into the standard's collection; the third is created in the same
                // session but never added to it.
                company.ProductNames.Add(new ProductName(company.Session) { LanguageValue = "Pump" });
                company.ProductNames.Add(new ProductName(company.Session) { LanguageValue = "Valve" });
                new ProductName(company.Session) { LanguageValue = "Elsewhere" };
                // Committing before the screen opens lets its grid load the names.
                ServiceLocator.Resolve<IDataService>().CommitAll();
            }, main => Assert.Equal(2, ClientKernel.Descendants(main).OfType<BaseGridUC>().Single().GridView.RowCount));
    }
}
