/*
 * Tests I/O address assignment on a new SQL Server database for each test-class instance. The
 * constructor builds DI and AI types and one format whose elements render a code, a decimal byte,
 * a "." separator and a decimal bit capped at 7. DI is described as Bool with code "I", and AI as
 * Word with code "IW". Most tests build units with Unit and call AssignAddresses. The controller
 * tests reach IoPositionController's non-public methods through reflection on an instance created
 * without running its constructor.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Linq;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Business;
using Fentavex.TypicalManager.Client.ClientEntity;
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils.Exceptions;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    /// <summary>
    /// An I/O unit's channels addressed through the address map: one cursor per I/O type, moved by the type's data size,
    /// written in the format's "code byte.bit" form.
    /// </summary>
    public class IoAddressingTests
    {
        /// <summary>
        /// A new Guid in the database name gives each instance its own database, created together
        /// with its schema.
        /// </summary>
        private readonly UnitOfWork fUow = new UnitOfWork(XpoDefault.GetDataLayer(MSSqlConnectionProvider.GetConnectionString("(local)", "P4io" + Guid.NewGuid()), AutoCreateOption.DatabaseAndSchema));
        private readonly IoType fDi, fAi;
        private readonly IoFormat fFormat;

        public IoAddressingTests()
        {
            fDi = new IoType(fUow) { Name = "DI" };
            fAi = new IoType(fUow) { Name = "AI" };
            fFormat = new IoFormat(fUow);
            var config = new IoFormatConfig(fUow);
            fFormat.IoFormatConfigs.Add(config);
            // The sequence numbers fix the order of the parts: code, byte, separator, bit.
            Element(config, 0, IoFormatConfigType.Code);
            Element(config, 1, IoFormatConfigType.Decimal);
            Element(config, 2, IoFormatConfigType.Separator).LiteralValue = ".";
            // The bit range of 0 to 7 makes a Bool cursor roll over into the next byte, as in I4.7
            // followed by I5.0.
            Element(config, 3, IoFormatConfigType.Decimal).RangeMax = 7;
            fFormat.IoFormatDescriptions.Add(new IoFormatDescription(fUow) { IoType = fDi, Code = "I", IoDataType = IoDataType.Bool, IoFormatConfig = config });
            // A Word advances the cursor by two bytes. That is why the AI addresses in the first
            // test go IW0.0, then IW2.0.
            fFormat.IoFormatDescriptions.Add(new IoFormatDescription(fUow) { IoType = fAi, Code = "IW", IoDataType = IoDataType.Word, IoFormatConfig = config });
        }

        private IoFormatConfigElement Element(IoFormatConfig config, int sequence, IoFormatConfigType type)
        {
            var element = new IoFormatConfigElement(fUow) { ConfigType = type, Length = 1 };
            // The sequence is set through SetSequenceNumber before the element is added to the
            // configuration.
            element.SetSequenceNumber(sequence);
            config.IoFormatConfigElements.Add(element);
            return element;
        }

        /// <summary>
        /// Channels are created in argument order, and a null type is allowed so that the failing
        /// case can be built.
        /// </summary>
        private IoUnit Unit(params IoType[] types)
        {
            var unit = new IoUnit(fUow);
            foreach (var type in types)
                unit.IoChannels.Add(new IoChannel(fUow) { SelectedIoType = type });
            return unit;
        }

        [Fact]
        public void EachTypeCountsFromItsStartAndWordsTakeTwoBytes()
        {
            var unit = Unit(fDi, fAi, fDi, fAi, fDi);
            var map = new IoAddressMap { IoFormat = fFormat };
            // With the DI cursor set to byte 4, bit 6, the first DI channel itself receives I4.6.
            // AI has no cursor set, so it starts at 0.
            map.SetLast(fDi, 4, 6);

            unit.AssignAddresses(map);

            // The interleaved types show that each type keeps its own cursor. DI goes 4.6, 4.7,
            // 5.0, and AI goes 0, then 2.
            Assert.Equal(new[] { "I4.6", "IW0.0", "I4.7", "IW2.0", "I5.0" }, unit.IoChannels.Select(c => c.Address));
        }

        [Fact]
        public void AChannelWithoutTypeOrAnIncompleteFormatStopsTheRefreshBeforeAnyAddress()
        {
            var unit = Unit(fDi, null);
            Assert.Throws<FunctionalException>(() => unit.AssignAddresses(new IoAddressMap { IoFormat = fFormat }));
            // The typed first channel still has no address, so validation fails before any address
            // is written.
            Assert.Null(unit.IoChannels[0].Address);

            // This description has no code, data type or configuration. A unit using only DI still
            // fails, so the whole format is checked, not only the types in use.
            fFormat.IoFormatDescriptions.Add(new IoFormatDescription(fUow) { IoType = new IoType(fUow) { Name = "DO" } });
            Assert.Throws<FunctionalException>(() => Unit(fDi).AssignAddresses(new IoAddressMap { IoFormat = fFormat }));
        }

        /// <summary>
        /// The I/O position screen's addressing dialog confirmed on a CPU: its format and start addresses are set, and the
        /// CPU's channels, then those of the units above it up to the next CPU, get their addresses.
        /// </summary>
        [Fact]
        public void OkOnACpusStartAddressesAddressesItsChannelsThenTheUnitsAboveIt()
        {
            var station = new IoStation(fUow);
            var above = Unit(fDi, fAi);
            var cpu = new IoUnitCpu(fUow);
            cpu.IoChannels.Add(new IoChannel(fUow) { SelectedIoType = fDi });
            cpu.SetSequenceNumber(1);
            station.IoUnitBases.Add(above);
            // The unit above is added before the CPU, yet the CPU's channels are addressed first.
            station.IoUnitBases.Add(cpu);
            // Calling Start runs ReportKernel's static constructor, which loads the modules before
            // BusinessLayerServices is created.
            TypicalManager.UnitTesting.Reports.ReportKernel.Start();
            // The constructor is skipped, so only the BusinessServices field set next is filled.
            var controller = FormatterServices.GetUninitializedObject(typeof(IoPositionController));
            typeof(ClientControllerContext).GetField("BusinessServices", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(controller, new BusinessLayerServices());
            var starts = new List<IoStartAddress> { new IoStartAddress("DI", "", 4, fDi), new IoStartAddress("AI", "", 10, fAi) };

            typeof(IoPositionController).GetMethod("SetAddresses", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(controller, new object[] { cpu, fFormat, starts });

            // The CPU's DI channel takes I4.0 from start 4. The unit above continues the same
            // cursors with I4.1 and, from start 10, IW10.0.
            Assert.Equal(new[] { "I4.0", "I4.1", "IW10.0" }, cpu.IoChannels.Concat(above.IoChannels).Select(c => c.Address));
            Assert.Equal(new long[] { 4, 10 }, cpu.IoTypeStartAddresses.Select(a => a.StartAddress));
        }

        /// <summary>
        /// The I/O position screen's symbolic editor offers no disabled symbolic but the channel's own, however many there are.
        /// </summary>
        [Fact]
        public void TheSymbolicEditorDropsEveryDisabledSymbolicButTheChannelsOwn()
        {
            var current = new IoSymbolic(fUow) { Name = "Own" };
            var symbolics = new List<Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject.IIoSymbolic>
                { new IoSymbolic(fUow) { Name = "On", Enabled = true }, new IoSymbolic(fUow) { Name = "Off1" }, new IoSymbolic(fUow) { Name = "Off2" }, current };
            // The list itself is the data source, so removals in the editor show up in symbolics.
            var editor = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit { DataSource = symbolics };
            var controller = FormatterServices.GetUninitializedObject(typeof(IoPositionController));

            typeof(IoPositionController).GetMethod("RemoveDisabledIOSymbolic", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(controller, new object[] { editor, current });

            // Both disabled symbolics are removed, while the enabled one and the channel's own
            // stay in their original order.
            Assert.Equal(new[] { "On", "Own" }, symbolics.Select(s => s.Name));
        }
    }
}
