/*
 * Two imports into the I/O library. The first matches each row to a channel of one panel by
 * station, unit and channel positions, checks its I/O type and signal type against the channel's
 * configurations and collects its text cells; the second matches each row to a symbolic of the
 * active company standard by name and to one of its text items by translated text. Both mark every
 * read cell in an import container and pass the valid rows to Write with an action that applies
 * them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.ImportExport;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// The I/O library imports: the channel values of one panel, in the columns of the I/O position export, and the
    /// active company standard's symbolics with their text items, in the columns of the I/O symbolic export.
    /// </summary>
    internal sealed partial class ImportService
    {
        /// <summary>
        /// Columns read to find and type a channel; columns 1, 3, 5, 10 and 11 are not read by this
        /// import.
        /// </summary>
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

        /// <summary>
        /// Reads the stored value of each text column for comparison; its keys must match
        /// IoChannelTextColumns, whose keys Import uses to index it.
        /// </summary>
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
            // Keyed by (station position, unit position, channel position); only IoUnit units
            // count, and of duplicate keys the first channel is kept.
            var channels = panel.IoStations.SelectMany(s => s.IoUnitBases.OfType<IoUnit>().SelectMany(u => u.IoChannels.Select(c => (Key: (s.Position, u.Position, c.Position), Channel: c))))
                .GroupBy(c => c.Key).ToDictionary(g => g.Key, g => g.First().Channel);
            var rows = new List<(IoChannel Channel, IoChannelConfiguration Configuration, Dictionary<int, string> Texts)>();
            for (var i = 0; i < table.Rows.Count; i++)
            {
                var row = table.Rows[i];
                // A cell that does not parse leaves 0, so it looks up position 0; an empty station
                // cell with unit 1 and position 3 looks for (0, 1, 3).
                int.TryParse(CellText(row, StationColumn), out var station);
                int.TryParse(CellText(row, UnitColumn), out var unit);
                int.TryParse(CellText(row, PositionColumn), out var position);
                if (!channels.TryGetValue((station, unit, position), out var channel))
                {
                    // Only the position cell is marked for an unknown channel, and the row is
                    // skipped.
                    SetCell(container, i, PositionColumn, CellText(row, PositionColumn), ImportValueStatus.Unknown, MessageCatalog.Lookup("Error_ImportKeyNotFound"));
                    continue;
                }
                var ioType = CellText(row, IoTypeColumn);
                var signalType = CellText(row, SignalTypeColumn);
                var configuration = channel.IoChannelConfigurations.FirstOrDefault(c => c.IoType?.Name == ioType && c.IoSignalType?.Name == signalType);
                // A row is valid when a configuration matches both names, or when both cells are
                // empty, which leaves the selected types as they are.
                var ok = configuration != null || string.IsNullOrEmpty(ioType) && string.IsNullOrEmpty(signalType);
                var typeStatus = ok ? Compare(false, channel.SelectedIoType?.Name, ioType) : ImportValueStatus.WrongValue;
                SetCell(container, i, IoTypeColumn, ioType, typeStatus, ok ? null : MessageCatalog.Lookup(App.ResourceKeys.Error_ImportNotAllowedValue));
                // The signal type cell gets a status but no message.
                SetCell(container, i, SignalTypeColumn, signalType, ok ? Compare(false, channel.SelectedIoSignalType?.Name, signalType) : ImportValueStatus.WrongValue);
                var texts = new Dictionary<int, string>();
                foreach (var column in IoChannelTextColumns.Keys)
                {
                    var text = CellText(row, column);
                    // Text cells are compared and marked even when the row is invalid; only
                    // non-empty ones are kept unless empty values are imported.
                    SetCell(container, i, column, text, Compare(false, IoChannelTextValues[column](channel), text));
                    if (!string.IsNullOrEmpty(text) || importEmptyValues)
                        texts[column] = text;
                }
                if (ok)
                    rows.Add((channel, configuration, texts));
            }
            Write(container, afterValidation, rows, r =>
            {
                // Types are set only when a configuration matched; rows with both cells empty keep
                // them.
                if (r.Configuration != null)
                {
                    r.Channel.SelectedIoType = r.Configuration.IoType;
                    r.Channel.SelectedIoSignalType = r.Configuration.IoSignalType;
                }
                foreach (var text in r.Texts)
                    IoChannelTextColumns[text.Key](r.Channel, text.Value);
            });
        }

        private const int SymbolicNameColumn = 0, PriorityColumn = 1, EnabledColumn = 2, IsDefaultColumn = 3, FirstLanguageColumn = 4;

        /// <summary>
        /// A row names its symbolic (a new name adds one) and gives one of its text items by its texts: the text item
        /// that has one of the row's texts in that language, else a new one. A row without a name, or with a priority
        /// or flag that is not one, is marked and left out; an empty cell keeps the stored value.
        /// </summary>
        public void Import(DataTable table, Func<IImportMergeGuiPresentation, bool> afterValidation)
        {
            var company = (CompanyStandard)ServiceLocator.Resolve<ICompanyStandardRepository>().ActiveCompany;
            var languages = company.Session.Query<Language>().ToList();
            // Columns from 4 on name languages by column name, and those naming no language are
            // ignored. Math.Max keeps the count at zero for a table with fewer than four columns,
            // since Enumerable.Range rejects a negative count.
            var columnLanguages = Enumerable.Range(FirstLanguageColumn, Math.Max(table.Columns.Count - FirstLanguageColumn, 0))
                .Select(c => (Column: c, Language: languages.FirstOrDefault(l => l.Name == table.Columns[c].ColumnName))).Where(c => c.Language != null).ToList();
            var container = new ImportContainer(table.Rows.Count, table.Columns.Count);
            var rows = new List<(string Name, int? Priority, bool? Enabled, bool? IsDefault, Dictionary<Language, string> Texts)>();
            for (var i = 0; i < table.Rows.Count; i++)
            {
                var row = table.Rows[i];
                var name = CellText(row, SymbolicNameColumn);
                var symbolic = company.IoSymbolics.FirstOrDefault(s => s.Name == name);
                var ok = !string.IsNullOrEmpty(name);
                // An empty name is wrong, an unknown name is new and a known one is OK.
                SetCell(container, i, SymbolicNameColumn, name, ok ? symbolic == null ? ImportValueStatus.NewValue : ImportValueStatus.OK : ImportValueStatus.WrongValue);
                // The stored priority as text is what the cell is compared with; a new symbolic
                // has none.
                var priority = ReadCell(container, row, i, PriorityColumn, symbolic?.Priority.ToString(), text => int.TryParse(text, out var v) ? v : (int?)null, ref ok);
                var enabled = ReadCell(container, row, i, EnabledColumn, symbolic?.Enabled.ToString(), text => bool.TryParse(text, out var v) ? v : (bool?)null, ref ok);
                // Only non-empty language cells form the row's texts.
                var texts = columnLanguages.Where(c => !string.IsNullOrEmpty(CellText(row, c.Column))).ToDictionary(c => c.Language, c => CellText(row, c.Column));
                // Matched on any one translation: row texts English Start and German Anlauf find
                // an item whose English text is Start even if its German differs, and the write
                // then replaces the German text.
                var item = FindTextItem(symbolic, texts);
                var isDefault = ReadCell(container, row, i, IsDefaultColumn, item?.IsDefault.ToString(), text => bool.TryParse(text, out var v) ? v : (bool?)null, ref ok);
                foreach (var column in columnLanguages)
                    SetCell(container, i, column.Column, CellText(row, column.Column), Compare(item == null, item?.GetTranslatedText(column.Language)?.TranslatedValue, CellText(row, column.Column)));
                if (ok)
                    rows.Add((name, priority, enabled, isDefault, texts));
            }
            Write(container, afterValidation, rows, r =>
            {
                // Looked up again at write time, so a name new to the table is added by its first
                // row and later rows with that name reuse it.
                var symbolic = company.IoSymbolics.FirstOrDefault(s => s.Name == r.Name);
                if (symbolic == null)
                    company.IoSymbolics.Add(symbolic = new IoSymbolic(company.Session) { Name = r.Name });
                // A null parsed value keeps the stored one.
                symbolic.Priority = r.Priority ?? symbolic.Priority;
                symbolic.Enabled = r.Enabled ?? symbolic.Enabled;
                // A row with no texts and no default flag only updates the symbolic.
                if (r.Texts.Count == 0 && r.IsDefault == null)
                    return;
                // Matched against the symbolic as it now is; with no match a new text item is
                // added in the company's session.
                var item = FindTextItem(symbolic, r.Texts);
                if (item == null)
                    symbolic.IoTextItems.Add(item = new IoTextItem(company.Session));
                item.IsDefault = r.IsDefault ?? item.IsDefault;
                foreach (var text in r.Texts)
                    SetTranslation(item, text.Key, text.Value);
            });
        }

        /// <summary>
        /// Null when the symbolic is null or the row has no texts, since Any on an empty dictionary
        /// is false.
        /// </summary>
        private static IoTextItem FindTextItem(IoSymbolic symbolic, Dictionary<Language, string> texts)
            => symbolic?.IoTextItems.FirstOrDefault(t => texts.Any(text => t.GetTranslatedText(text.Key)?.TranslatedValue == text.Value));

        /// <summary>The cell's value read by parse; an empty cell gives null (kept), one that does not parse fails the row.</summary>
        private static T? ReadCell<T>(ImportContainer container, DataRow row, int rowIndex, int column, string current, Func<string, T?> parse, ref bool ok) where T : struct
        {
            var text = CellText(row, column);
            var value = parse(text);
            // Only a non-empty cell that fails to parse fails the row; ok is only ever set false
            // here, so one bad cell is enough.
            if (value == null && !string.IsNullOrEmpty(text))
            {
                SetCell(container, rowIndex, column, text, ImportValueStatus.WrongValue, MessageCatalog.Lookup(App.ResourceKeys.Error_ImportNotAllowedValue));
                ok = false;
                return null;
            }
            // Compared as text: a stored Enabled of true reads True, and a cell true parses and
            // also gives True, so the two match whatever the cell's case.
            SetCell(container, rowIndex, column, text, Compare(current == null, current, value?.ToString()));
            return value;
        }
    }
}
