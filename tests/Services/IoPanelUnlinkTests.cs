/*
 * Exercises the module I/O provider's unlink, panel cleanup and divide on a panel built in a
 * per-test database. Unlinking clears the link on both the channel and the ModuleIo but leaves the
 * ModuleIo on its panel. The panel form of the call also removes module I/Os from the panel
 * itself. Dividing places a panel's module I/Os onto the channels of its units, reporting progress
 * per panel through a controller that can cancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.Api;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Services;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    /// <summary>
    /// The I/O position screen's unlink and "remove assigned I/O from panels" go through LinkChannelsToPanels, its divide
    /// by the grid's current sorting through DividePanels.
    /// </summary>
    public class IoPanelUnlinkTests
    {
        private readonly UnitOfWork fUow = new UnitOfWork(XpoDefault.GetDataLayer(MSSqlConnectionProvider.GetConnectionString("(local)", "P4u" + Guid.NewGuid()), AutoCreateOption.DatabaseAndSchema));
        private readonly Panel fPanel;

        public IoPanelUnlinkTests()
        {
            // Registers the API dependencies before the tests resolve IModuleIoProvider.
            ApiDependencyContainer.Instance.SetupApiDependencies();
            fPanel = new Panel(fUow);
        }

        /// <summary>
        /// Makes a ModuleIo on the test panel, linked both ways to a fresh channel, as a divided
        /// one would be.
        /// </summary>
        private ModuleIo Io(bool spare)
        {
            var channel = new IoChannel(fUow);
            var io = new ModuleIo(fUow) { Panel = fPanel, IsSpare = spare, IoChannel = channel };
            channel.ModuleIo = io;
            return io;
        }

        [Fact]
        public void UnlinkingChannelsFreesThemAndReturnsTheirModuleIos()
        {
            var io = Io(false);
            var channel = io.IoChannel;

            var unlinked = ServiceLocator.Resolve<IModuleIoProvider>().LinkChannelsToPanels(new IIoChannel[] { channel });

            Assert.Equal(new object[] { io }, unlinked);
            Assert.Null(io.IoChannel);
            Assert.Null(channel.ModuleIo);
            Assert.Same(fPanel, io.Panel);
        }

        [Fact]
        public void RemovingOnlySpareIoKeepsTheOtherIoOnThePanel()
        {
            var used = Io(false);
            var spare = Io(true);
            var service = ServiceLocator.Resolve<IModuleIoProvider>();

            // With true, only the spare ModuleIo leaves the panel and its channel; with false, the
            // rest go too.
            service.LinkChannelsToPanels(new[] { fPanel }, true);
            Assert.Equal(new[] { used }, fPanel.ModuleIos);
            Assert.Null(spare.IoChannel);

            service.LinkChannelsToPanels(new[] { fPanel }, false);
            Assert.Empty(fPanel.ModuleIos);
            Assert.Null(used.IoChannel);
        }

        [Fact]
        public void DividingByTheGridsSortingPlacesTheIoInItsOrder()
        {
            var di = new IoType(fUow);
            var unit = new IoUnit(fUow);
            fPanel.IoStations.Add(new IoStation(fUow));
            fPanel.IoStations[0].IoUnitBases.Add(unit);
            // The unit gets two DI channels, one for each ModuleIo below.
            unit.AddIoChannels(2, new[] { new IoChannelConfigurationDto(di) });
            new ModuleIo(fUow) { Name = "Low", Panel = fPanel, IoType = di, IoSymbolic = new IoSymbolic(fUow) { Priority = 1 } };
            new ModuleIo(fUow) { Name = "High", Panel = fPanel, IoType = di, IoSymbolic = new IoSymbolic(fUow) { Priority = 2 } };

            // Sorting by IoSymbolic.Priority descending puts High, priority 2, on the first
            // channel position and Low on the second.
            var result = ServiceLocator.Resolve<IModuleIoProvider>().DividePanels(new List<Panel> { fPanel }, new List<(string, MoreLinq.OrderByDirection)> { ("IoSymbolic.Priority", MoreLinq.OrderByDirection.Descending) });

            Assert.Equal(1, result.PanelsSucceed);
            Assert.Equal(new[] { "High", "Low" }, unit.IoChannels.OrderBy(c => c.Position).Select(c => c.ModuleIo.Name));
        }

        /// <summary>
        /// Each panel is reported as it is divided; a cancel stops the divide before the next panel, and the next divide
        /// starts afresh.
        /// </summary>
        [Fact]
        public void ACancelWhileDividingStopsBeforeTheNextPanel()
        {
            var di = new IoType(fUow);
            fPanel.Name = "+A1";
            var panels = new List<Panel> { fPanel, new Panel(fUow) { Name = "+A2" } };
            foreach (var panel in panels)
            {
                panel.IoStations.Add(new IoStation(fUow));
                panel.IoStations[0].IoUnitBases.Add(new IoUnit(fUow));
                ((IoUnit)panel.IoStations[0].IoUnitBases[0]).AddIoChannels(1, new[] { new IoChannelConfigurationDto(di) });
                new ModuleIo(fUow) { Panel = panel, IoType = di };
            }
            var service = ServiceLocator.Resolve<IModuleIoProvider>();
            var titles = new List<string>();
            // The handler records every title and cancels on the first one only, so the second
            // divide runs uncancelled.
            service.ProgressController.OnUpdate += (s, e) =>
            {
                titles.Add(e.RunningActionTitle);
                if (titles.Count == 1) service.ProgressController.CancelAction();
            };

            // The first divide reports +A1, is cancelled there, and never reaches +A2, whose
            // ModuleIo stays without a channel.
            Assert.Equal(1, service.DividePanels(panels, null).PanelsSucceed);
            Assert.Null(panels[1].ModuleIos.Single().IoChannel);
            Assert.Equal(1, service.DividePanels(panels, null).PanelsSucceed);
            // Titles read "Dividing the I/O of " plus the panel name and its place, such as "+A2
            // (2 of 2)".
            Assert.Equal(new[] { "+A1 (1 of 2)", "+A1 (1 of 2)", "+A2 (2 of 2)" }, titles.Select(t => t.Replace("Dividing the I/O of ", "")));
        }
    }
}
