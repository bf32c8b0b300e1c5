/*
 * Checks import-cell validation: a numeric attribute gives a non-empty reason for the text fast
 * and an empty one for 12, while a text attribute accepts fast, so an empty result means valid.
 */
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using TypicalManager.UnitTesting.Reports;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    public class ValueSetImportCellTests
    {
        [Fact]
        public void AnImportedCellForANumericAttributeMustBeANumberWhileATextOneTakesAnyText()
        {
            ReportKernel.Start();
            using (var uow = ReportKernel.NewStore())
            {
                var numeric = new AttributeNumeric(uow);

                Assert.NotEmpty(numeric.GetReasonInvalidValue("fast"));
                Assert.Empty(numeric.GetReasonInvalidValue("12"));
                Assert.Empty(new AttributeText(uow).GetReasonInvalidValue("fast"));
            }
        }
    }
}
