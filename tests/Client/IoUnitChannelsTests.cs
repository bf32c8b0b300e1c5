/*
 * Checks how an IO unit adds channels and removes a configuration from them. Channels added in
 * later calls take the next positions after the last channel. Each channel offers the
 * configurations it was given, and removing DI from every channel leaves only AI.
 */
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Client.Controllers;
using TypicalManager.UnitTesting.Reports;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    public class IoUnitChannelsTests
    {
        [Fact]
        public void AddedChannelsFollowTheLastAndOfferTheChosenConfigurationsUntilOneIsRemoved()
        {
            ReportKernel.Start();
            using (var uow = ReportKernel.NewStore())
            {
                var unit = new IoStation(uow).AddIoUnit();
                var di = new IoType(uow);
                var ai = new IoType(uow);
                var configurations = new List<IoChannelConfigurationDto> { new IoChannelConfigurationDto(di), new IoChannelConfigurationDto(ai) };

                // One channel first, then two more, all offering the DI and AI configurations.
                unit.AddIoChannels(1, configurations);
                unit.AddIoChannels(2, configurations);
                foreach (var channel in unit.IoChannels)
                    channel.RemoveIoChannelConfiguration(configurations.Take(1));

                // Positions continue from the last channel: 1, then 2 and 3.
                Assert.Equal(new[] { 1, 2, 3 }, unit.IoChannels.Select(c => c.Position));
                // After the removal each channel offers exactly one configuration, of type AI.
                Assert.All(unit.IoChannels, c => Assert.Same(ai, c.IoChannelConfigurations.Single().IoType));
            }
        }
    }
}
