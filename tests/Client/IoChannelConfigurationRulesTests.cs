/*
 * Checks the IO channel configuration rules. Channels pass the check when they offer the same
 * configurations, in any order. A configuration chosen on one channel becomes the preference of
 * the others, and is then applied as each channel's selected IO type.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Controllers.Modules.IO;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using TypicalManager.UnitTesting.Reports;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    public class IoChannelConfigurationRulesTests
    {
        [Fact]
        public void AChosenConfigurationBecomesThePreferenceOfChannelsOfferingTheSameConfigurationsAndThenTheirTypes()
        {
            ReportKernel.Start();
            using (var uow = ReportKernel.NewStore())
            {
                var di = new IoType(uow) { Name = "DI" };
                var ai = new IoType(uow) { Name = "AI" };
                var signal = new IoSignalType(uow);
                // Local helper for a channel offering one configuration per given type, in that
                // order, all with the same signal type.
                IoChannel Channel(params IoType[] types)
                {
                    var channel = new IoChannel(uow);
                    foreach (var type in types)
                        channel.IoChannelConfigurations.Add(new IoChannelConfiguration(uow) { IoType = type, IoSignalType = signal });
                    return channel;
                }
                var first = Channel(di, ai);
                var second = Channel(ai, di);
                var rules = new IoChannelConfigurationRules();

                // DI+AI and AI+DI hold the same configurations, so the check finds nothing.
                Assert.Empty(rules.CheckIoChannel(new IIoChannel[] { first, second }));
                // A channel with DI alone differs from DI+AI, so the check reports something.
                Assert.NotEmpty(rules.CheckIoChannel(new IIoChannel[] { first, Channel(di) }));
                // first.IoChannelConfigurations[1] is the AI configuration, since first was built
                // as DI, AI.
                rules.SetToPreference(new List<IoChannel> { first, second }, first.IoChannelConfigurations[1]);
                rules.SetFromPreferenceToConfiguration(new[] { first, second });

                Assert.True(second.UsePreferenceConfigurationsOnly);
                // Applying the preference selects AI on the second channel as well.
                Assert.Same(ai, second.SelectedIoType);
                // The second channel was built as AI, DI, so index 1 is DI, which is not the
                // preference.
                Assert.False(second.IoChannelConfigurations[1].IsPreference);
            }
        }
    }
}
