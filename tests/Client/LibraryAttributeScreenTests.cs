/*
 * Opens the Attributes screen and checks that its grid shows an attribute of the active standard
 * after a reload.
 */
using System.Linq;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    public class LibraryAttributeScreenTests
    {
        [Fact]
        public void TheAttributesScreenShowsTheActiveStandardsAttributes()
        {
            // Load returns a disposable that ends the client setup when the using block closes.
            using (ClientKernel.Load())
            {
                var main = Screens.Open("Attributes");
                var uc = Screens.Find<BaseGridUC>(main);
                var data = ServiceLocator.Resolve<IDataService>();
                // The attribute is created in the data service's unit of work and committed, so
                // AttributeBase.GetAll returns it on reload.
                var length = new AttributeText(data.UnitOfWork) { CompanyStandard = CompanyStandard.Standard };
                data.CommitAll();
                uc.GridController.Reload(AttributeBase.GetAll());
                // The new attribute is the grid's first row, the same instance that was created.
                Assert.Same(length, uc.GridView.GetRow(0));
                main.Close();
            }
        }
    }
}
