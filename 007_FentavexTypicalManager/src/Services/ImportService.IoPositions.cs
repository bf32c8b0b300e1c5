using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.ImportExport;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// The I/O position import: the channel values of one panel, in the columns of the I/O position export.
    /// </summary>
    internal sealed partial class ImportService
    {
        private const int StationColumn = 0, UnitColumn = 2, PositionColumn = 4, IoTypeColumn = 6, SignalTypeColumn = 7;

        /// <summary>The text columns written to the channel: address, terminal and the ten additional values.</summary>
        private static readonly Dictionary<int, Action<IoChannel, string>> IoChannelTextColumns = new Dictionary<int, Action<IoChannel, string>>
        {
            [8] = (c, v) => c.Address = v, [9] = (c, v) => c.IoTerminal = v,
            [12] = (c, v) => c.IoAdditionalValue01 = v, [13] = (c, v) => c.IoAdditionalValue02 = v, [14] = (c, v) => c.IoAdditionalValue03 = v,
            [15] = (c, v) => c.IoAdditionalValue04 = v, [16] = (c, v) => c.IoAdditionalValue05 = v, [17] = (c, v) => c.IoAdditionalValue06 = v,
            [18] = (c, v) => c.IoAdditionalValue07 = v, [19] = (c, v) => c.IoAdditionalValue08 = v, [20] = (c, v) => c.IoAdditionalValue09 = v,
            [21] = (c, v) => c.IoAdditionalValue10 = v,
        };

        private static readonly Dictionary<int, Func<IoChannel, string>> IoChannelTextValues = new Dictionary<int, Func<IoChannel, string>>
        {
            [8] = c => c.Address, [9] = c => c.IoTerminal, [12] = c => c.IoAdditionalValue01, [13] = c => c.IoAdditionalValue02,
            [14] = c => c.IoAdditionalValue03, [15] = c => c.IoAdditionalValue04, [16] = c => c.IoAdditionalValue05, [17] = c => c.IoAdditionalValue06,
            [18] = c => c.IoAdditionalValue07, [19] = c => c.IoAdditionalValue08, [20] = c => c.IoAdditionalValue09, [21] = c => c.IoAdditionalValue10,
        };

        /// <summary>
        /// A row whose positions name no channel of the panel, or whose I/O type or signal type no configuration of the
        /// channel offers, is marked and left out; an empty cell keeps the stored value unless empty values are imported.
        /// </summary>
        public void Import(DataTable table, Panel panel, bool importEmptyValues, Func<IImportMergeGuiPresentation, bool> afterValidation)
        {
            var container = new ImportContainer(table.Rows.Count, table.Columns.Count);
            var channels = panel.IoStations.SelectMany(s => s.IoUnitBases.OfType<IoUnit>().SelectMany(u => u.IoChannels.Select(c => (Key: (s.Position, u.Position, c.Position), Channel: c))))
                .GroupBy(c => c.Key).ToDictionary(g => g.Key, g => g.First().Channel);
            var rows = new List<(IoChannel Channel, IoChannelConfiguration Configuration, Dictionary<int, string> Texts)>();
            for (var i = 0; i < table.Rows.Count; i++)
            {
                var row = table.Rows[i];
                int.TryParse(CellText(row, StationColumn), out var station);
                int.TryParse(CellText(row, UnitColumn), out var unit);
                int.TryParse(CellText(row, PositionColumn), out var position);
                if (!channels.TryGetValue((station, unit, position), out var channel))
                {
                    SetCell(container, i, PositionColumn, CellText(row, PositionColumn), ImportValueStatus.Unknown, MessageCatalog.Lookup("Error_ImportKeyNotFound"));
                    continue;
                }
                var ioType = CellText(row, IoTypeColumn);
                var signalType = CellText(row, SignalTypeColumn);
                var configuration = channel.IoChannelConfigurations.FirstOrDefault(c => c.IoType?.Name == ioType && c.IoSignalType?.Name == signalType);
                var ok = configuration != null || string.IsNullOrEmpty(ioType) && string.IsNullOrEmpty(signalType);
                var typeStatus = ok ? Compare(false, channel.SelectedIoType?.Name, ioType) : ImportValueStatus.WrongValue;
                SetCell(container, i, IoTypeColumn, ioType, typeStatus, ok ? null : MessageCatalog.Lookup(App.ResourceKeys.Error_ImportNotAllowedValue));
                SetCell(container, i, SignalTypeColumn, signalType, ok ? Compare(false, channel.SelectedIoSignalType?.Name, signalType) : ImportValueStatus.WrongValue);
                var texts = new Dictionary<int, string>();
                foreach (var column in IoChannelTextColumns.Keys)
                {
                    var text = CellText(row, column);
                    SetCell(container, i, column, text, Compare(false, IoChannelTextValues[column](channel), text));
                    if (!string.IsNullOrEmpty(text) || importEmptyValues)
                        texts[column] = text;
                }
                if (ok)
                    rows.Add((channel, configuration, texts));
            }
            Write(container, afterValidation, rows, r =>
            {
                if (r.Configuration != null)
                {
                    r.Channel.SelectedIoType = r.Configuration.IoType;
                    r.Channel.SelectedIoSignalType = r.Configuration.IoSignalType;
                }
                foreach (var text in r.Texts)
                    IoChannelTextColumns[text.Key](r.Channel, text.Value);
            });
        }
    }
}
