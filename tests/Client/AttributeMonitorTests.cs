/*
 * Checks that AttributeMonitor collects what the shared attribute value notifier records between
 * Start and Stop. An action for a kind and item, applied again from inside an action already
 * running for the same kind and item, leaves a message that the monitor reports after Stop. A
 * later Start clears it, so a run with one unnested action leaves neither monitor nor notifier
 * with a message.
 */
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Helpers;
using Fentavex.TypicalManager.Services;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    public class AttributeMonitorTests
    {
        [Fact]
        public void ARepeatedActionDuringAScreenBuildIsReadAfterStopAndForgottenAtTheNextStart()
        {
            Reports.ReportKernel.Start();
            var notifier = SharedProjectCache<AttributeValueMonitor, IAttributeValueNotifier>.Instance;
            var monitor = new AttributeMonitor();
            using (var uow = Reports.ReportKernel.NewStore())
            {
                var item = new Language(uow);
                monitor.Start();
                // The inner ApplyAction runs within the outer one for the same kind and item; that
                // repetition is what the monitor reports.
                notifier.ApplyAction(AttributeChangeKind.ProductConfiguration, item, i => notifier.ApplyAction(AttributeChangeKind.ProductConfiguration, i, _ => true));
                monitor.Stop();
                Assert.True(monitor.HasMessage);
                Assert.NotEmpty(monitor.GetMessage());

                monitor.Start();
                notifier.ApplyAction(AttributeChangeKind.ProductConfiguration, item, _ => true);
                monitor.Stop();
                Assert.False(monitor.HasMessage);
                Assert.False(notifier.HasMonitorMessages);
            }
        }
    }
}
