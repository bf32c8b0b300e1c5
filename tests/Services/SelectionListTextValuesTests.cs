/*
 * Checks that inserting a text value into a selection list at an occupied sequence position places
 * it there and pushes the later values back. Two values take positions 1 and 2, a third is added
 * at 2, and reading the list back yields first, inserted, last.
 */
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using TypicalManager.UnitTesting.Reports;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    /// <summary>
    /// The text values of a selection list as the selection list screen reads and inserts them.
    /// </summary>
    public class SelectionListTextValuesTests
    {
        [Fact]
        public void AValuePutInAtAPositionStandsThereAndTheValuesBehindMoveOn()
        {
            ReportKernel.Start();
            using (var uow = ReportKernel.NewStore())
            {
                var list = new AttributeLookUpItemListText(uow);
                var first = new AttributeLookUpItemValueText(uow);
                var last = new AttributeLookUpItemValueText(uow);
                var inserted = new AttributeLookUpItemValueText(uow);
                var service = ServiceLocator.Resolve<IDataService>().AttributeLookUpTextItemValueService;
                service.AddSequence(list, first, 1);
                service.AddSequence(list, last, 2);

                // Position 2 is already held by last, so last has to move behind inserted for the
                // expected order to hold.
                service.AddSequence(list, inserted, 2);

                Assert.Equal(new[] { first, inserted, last }, service.GetByAttributeLookUpText(list));
            }
        }
    }
}
