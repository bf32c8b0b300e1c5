/*
 * Checks the panel overview, which sets the I/O a panel's module I/Os need against the channels of
 * the units in its stations. Also checks the library lists of stations and units belonging to the
 * active company standard.
 */
using System;
using System.Linq;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils.Enums;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    /// <summary>
    /// The hardware configuration's and I/O panel's overview: I/O the panel holds against the channels of its units.
    /// </summary>
    public class IoOverviewTests
    {
        [Fact]
        public void EachTypeAndSignalTypeCountsNeedAgainstChannelsAndTotalsCountAChannelOnce()
        {
            var uow = new UnitOfWork(XpoDefault.GetDataLayer(MSSqlConnectionProvider.GetConnectionString("(local)", "R7io" + Guid.NewGuid()), AutoCreateOption.DatabaseAndSchema));
            var di = new IoType(uow) { Name = "DI" };
            var volt = new IoSignalType(uow) { Name = "24V" };
            var namur = new IoSignalType(uow) { Name = "NAMUR" };
            var panel = new Panel(uow);
            var station = new IoStation(uow);
            panel.IoStations.Add(station);
            var unit = new IoUnit(uow);
            station.IoUnitBases.Add(unit);
            var open = new IoChannel(uow);
            // This channel has no selected type but two configurations, so it can serve either 24V
            // or NAMUR; the next channel is fixed to DI 24V.
            open.IoChannelConfigurations.Add(new IoChannelConfiguration(uow) { IoType = di, IoSignalType = volt });
            open.IoChannelConfigurations.Add(new IoChannelConfiguration(uow) { IoType = di, IoSignalType = namur });
            unit.IoChannels.Add(open);
            unit.IoChannels.Add(new IoChannel(uow) { SelectedIoType = di, SelectedIoSignalType = volt });
            // Each ModuleIo joins the panel through its Panel property: one needs 24V and two need
            // NAMUR.
            foreach (var signalType in new[] { volt, namur, namur })
                new ModuleIo(uow) { Panel = panel, IoType = di, IoSignalType = signalType };

            var rows = panel.GetPanelIoRecords();

            // Trace: 24V needs 1 and both channels can take it, so 2 are available and 1 is spare.
            // NAMUR needs 2 with only the open channel, so spare is -1. The total needs 3 against
            // 2 channels, counting the open channel once, and has an empty signal type.
            Assert.Equal(new[] { "24V 1/2 1", "NAMUR 2/1 -1", " 3/2 -1 total" },
                rows.Select(r => $"{r.SignalType} {r.Amount}/{r.AvailableAsString} {r.Spare}{(r.IsTotalRecord ? " total" : "")}"));
            // Percent is need over available: 1 of 2 gives 50.
            Assert.Equal(50, rows[0].Percent);
        }

        /// <summary>
        /// The hardware configuration's library tabs: the active standard's stations and units in no panel or station.
        /// </summary>
        [Fact]
        public void TheLibraryTabsListTheStandardsFreeStationsAndTheUnitsOfOneKind()
        {
            var data = ServiceStore.Open();
            var uow = data.UnitOfWork;
            var standard = new CompanyStandard(uow) { Name = "CS" };
            ServiceLocator.Resolve<ICompanyStandardRepository>().SetActiveCompany(standard);
            var panel = new Panel(uow);
            foreach (var (name, enabled, placed) in new[] { ("S1", true, false), ("S2", false, false), ("S3", true, true) })
                standard.IoStations.Add(new IoStation(uow) { Name = name, Enabled = enabled, Panel = placed ? panel : null });
            standard.IoUnitBases.Add(new IoUnit(uow) { Name = "U" });
            standard.IoUnitBases.Add(new IoUnitCpu(uow) { Name = "CPU" });
            standard.IoUnitBases.Add(new IoUnitUtility(uow) { Name = "Power" });

            // With true, only S1, the enabled station in no panel, is listed; with false, two of
            // the three are.
            Assert.Equal(new[] { "S1" }, IoStation.GetAll(true).Select(s => s.Name));
            Assert.Equal(2, IoStation.GetAll(false).Count);
            // Units are listed by kind: the CPU and the plain unit each appear only in their own
            // list, and the utility unit in neither.
            Assert.Equal(new[] { "CPU" }, IoUnitBase.GetAll(IoUnitType.CPU, false).Select(u => u.Name));
            Assert.Equal(new[] { "U" }, IoUnitBase.GetAll(IoUnitType.IoUnit, false).Select(u => u.Name));
        }
    }
}
