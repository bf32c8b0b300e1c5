using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    public class BaseGridUCTests
    {
        /// <summary>
        /// The grid's designer code reads its selection colours from the control's own resources; every grid screen is built on it.
        /// </summary>
        [Fact]
        public void AGridIsBuiltWithTheSelectedItemColourOfTheProgram()
        {
            using (var uc = new BaseGridUC(GuiSupport.GuiView.BaseGridUC))
                Assert.Equal(GuiSupport.Appearance.ItemSelectedColor.ToArgb(), uc.GridView.Appearance.FocusedRow.BackColor.ToArgb());
        }
    }
}
