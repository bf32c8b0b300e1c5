using System;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.Api;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Services;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    /// <summary>
    /// The I/O position screen's unlink and "remove assigned I/O from panels" go through LinkChannelsToPanels.
    /// </summary>
    public class IoPanelUnlinkTests
    {
        private readonly UnitOfWork fUow = new UnitOfWork(XpoDefault.GetDataLayer(MSSqlConnectionProvider.GetConnectionString("(local)", "P4u" + Guid.NewGuid()), AutoCreateOption.DatabaseAndSchema));
        private readonly Panel fPanel;

        public IoPanelUnlinkTests()
        {
            ApiDependencyContainer.Instance.SetupApiDependencies();
            fPanel = new Panel(fUow);
        }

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

            service.LinkChannelsToPanels(new[] { fPanel }, true);
            Assert.Equal(new[] { used }, fPanel.ModuleIos);
            Assert.Null(spare.IoChannel);

            service.LinkChannelsToPanels(new[] { fPanel }, false);
            Assert.Empty(fPanel.ModuleIos);
            Assert.Null(used.IoChannel);
        }
    }
}
