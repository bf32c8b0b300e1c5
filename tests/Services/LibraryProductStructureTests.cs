/*
 * Checks that library products added at position 0 push the earlier ones down, and that a product
 * can take sub-products only once another root exists.
 */
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using TypicalManager.UnitTesting.Reports;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    public class LibraryProductStructureTests
    {
        [Fact]
        public void ANewRootProductTakesItsPlaceAndSubProductsComeFromTheOtherRoots()
        {
            ReportKernel.Start();
            using (var uow = ReportKernel.NewStore())
            {
                var standard = new CompanyStandard(uow);
                var pump = standard.AddLibraryProduct(0);
                // With no other root there is nothing to link, so the check fails with a message.
                Assert.False(pump.CanLinkSubProducts(out var failMessage));
                Assert.False(string.IsNullOrWhiteSpace(failMessage));

                var motor = standard.AddLibraryProduct(0);
                var saved = false;
                motor.OnSaved += (s, e) => saved = true;
                uow.CommitChanges();

                Assert.True(saved);
                // Motor, added at 0, takes the first place and pump moves to 1.
                Assert.Equal(new[] { 1, 0 }, new[] { pump.SequenceNumber, motor.SequenceNumber });
                Assert.Same(motor, motor.GetOriginalVersion());
                Assert.True(pump.CanLinkSubProducts(out failMessage));
                Assert.Equal(new[] { motor }, pump.GetAvailableSubProducts());
            }
        }
    }
}
