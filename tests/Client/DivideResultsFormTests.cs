/*
 * Checks the labels of DivideResultsForm built from a DivideResult. The total label adds succeeded
 * panels, panels without IO and the number of failed panel names: 5 + 2 + 3 gives 10. The failed
 * label counts the names in PanelsFailed.
 */
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Client.Forms;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    public class DivideResultsFormTests
    {
        [Fact]
        public void TheTotalCountsSucceededPanelsPanelsWithoutIoAndFailedPanels()
        {
            var result = new DivideResult { PanelsSucceed = 5, PanelsNoIoToDivide = 2 };
            result.PanelsFailed.AddRange(new[] { "P1", "P2", "P3" });
            using (var form = new DivideResultsForm(result))
            {
                Assert.Equal("10", form.Controls.Find("NumberOfTotalPanelsLabel", true).Single().Text);
                Assert.Equal("3", form.Controls.Find("NumberOfPanelsFailedLabel", true).Single().Text);
            }

            // A result with no failed names shows 0, so PanelsFailed is usable without being
            // filled.
            using (var form = new DivideResultsForm(new DivideResult { PanelsSucceed = 4 }))
                Assert.Equal("0", form.Controls.Find("NumberOfPanelsFailedLabel", true).Single().Text);
        }
    }
}
