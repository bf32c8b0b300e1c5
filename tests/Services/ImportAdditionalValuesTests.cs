using System.Data;
using System.Linq;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.ImportExport;
using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;
using Fentavex.TypicalManager.Interface.Enum;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    public class ImportAdditionalValuesTests
    {
        /// <summary>
        /// A row names its configuration by unit, channel, I/O type and signal type; its terminal, preference and
        /// additional values are set; a row naming no configuration is shown unknown and changes nothing.
        /// </summary>
        [Fact]
        public void TheRowsSetTheValuesOfTheConfigurationTheirKeysName()
        {
            var uow = ServiceStore.Open().UnitOfWork;
            var channel = new IoChannel(uow) { Channel = 3, IoUnit = new IoUnit(uow) { Name = "U1" } };
            var configuration = new IoChannelConfiguration(uow) { IoChannel = channel, IoType = new IoType(uow) { Name = "DI" }, AdditionalValue02 = "kept" };
            var table = new DataTable();
            for (var c = 0; c < 16; c++)
                table.Columns.Add("C" + c);
            table.Rows.Add("U1", "3", "DI", "", "X1:4", "True", "24V");
            table.Rows.Add("U9", "3", "DI", "", "X9");
            ImportContainer shown = null;

            ServiceLocator.Resolve<IImportService>().ImportAdditionalValues(table, c => (shown = (ImportContainer)c) != null, false);

            Assert.Equal(("X1:4", true, "24V", "kept"), (configuration.IoTerminal, configuration.IsPreference, configuration.AdditionalValue01, configuration.AdditionalValue02));
            Assert.Equal(ImportValueStatus.Unknown, shown.GetCell(1, 0).Status);
            Assert.Equal(ImportValueStatus.OK, shown.GetCell(0, 0).Status);
        }
    }
}
