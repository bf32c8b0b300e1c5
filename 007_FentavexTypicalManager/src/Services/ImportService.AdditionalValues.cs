/*
 * Imports the additional values of I/O channel configurations from a table: each row is matched to
 * a configuration by its four key cells, its cells are marked in an import container, and the
 * valid rows are handed to Write with an action that sets the values. Columns map to setters by
 * position, and the preference column is parsed on its own.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.ImportExport;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// The I/O channel configurations' additional values import, in the columns of their export: I/O unit, channel,
    /// I/O type and signal type name the configuration; terminal, preference and the ten additional values follow.
    /// </summary>
    internal sealed partial class ImportService
    {
        /// <summary>
        /// The index is the column minus four: index 0 (column 4) sets the terminal, index 1 is the
        /// preference column and stays null because that column never reaches the setter loop, and
        /// indices 2 to 11 (columns 6 to 15) set AdditionalValue01 to AdditionalValue10.
        /// </summary>
        private static readonly Action<IoChannelConfiguration, string>[] AdditionalValueSetters =
        {
            (c, v) => c.IoTerminal = v, null,
            (c, v) => c.AdditionalValue01 = v, (c, v) => c.AdditionalValue02 = v, (c, v) => c.AdditionalValue03 = v,
            (c, v) => c.AdditionalValue04 = v, (c, v) => c.AdditionalValue05 = v, (c, v) => c.AdditionalValue06 = v,
            (c, v) => c.AdditionalValue07 = v, (c, v) => c.AdditionalValue08 = v, (c, v) => c.AdditionalValue09 = v,
            (c, v) => c.AdditionalValue10 = v
        };

        /// <summary>
        /// A row whose keys name no configuration, or whose preference is no yes/no value, is shown and left out; an
        /// empty cell keeps the stored value unless empty values are imported.
        /// </summary>
        public void ImportAdditionalValues(DataTable table, Func<IImportMergeGuiPresentation, bool> afterValidation, bool importEmptyValues)
        {
            const int keyColumns = 4, preferenceColumn = keyColumns + 1;
            var container = new ImportContainer(table.Rows.Count, table.Columns.Count);
            // All configurations are loaded once, including those in the unit of work not yet
            // committed, and each row then searches them in memory.
            var configurations = new XPCollection<IoChannelConfiguration>(PersistentCriteriaEvaluationBehavior.InTransaction, ServiceLocator.Get<IDataService>().UnitOfWork, null).ToList();
            var rows = new List<(IoChannelConfiguration Target, Dictionary<int, string> Values, bool? Preference)>();
            for (var i = 0; i < table.Rows.Count; i++)
            {
                var row = table.Rows[i];
                var keys = Enumerable.Range(0, keyColumns).Select(c => CellText(row, c)).ToArray();
                // A configuration without a signal type matches an empty fourth key; when several
                // match, the first wins.
                var target = configurations.FirstOrDefault(c => c.IoChannel?.IoUnit?.Name == keys[0] && c.IoChannel.Channel.ToString() == keys[1]
                    && c.IoType?.Name == keys[2] && (c.IoSignalType?.Name ?? string.Empty) == keys[3]);
                for (var c = 0; c < keyColumns; c++)
                    SetCell(container, i, c, keys[c], target == null ? ImportValueStatus.Unknown : ImportValueStatus.OK, target == null ? MessageCatalog.Lookup("Error_ImportKeyNotFound") : null);
                var ok = target != null;
                var values = new Dictionary<int, string>();
                // Value cells are read and marked even for rows whose keys failed; such rows are
                // still never written.
                for (var c = keyColumns; c < keyColumns + AdditionalValueSetters.Length; c++)
                {
                    var text = CellText(row, c);
                    // An empty cell is skipped unless importEmptyValues is set, in which case it
                    // writes an empty string.
                    if (c == preferenceColumn || (!importEmptyValues && string.IsNullOrEmpty(text)))
                        continue;
                    values[c] = text;
                    SetCell(container, i, c, text, ImportValueStatus.ChangedValue);
                }
                var preferenceText = CellText(row, preferenceColumn);
                bool? preference = null;
                // bool.TryParse takes True or false in any case; an empty cell leaves the
                // preference null, so the stored one stays.
                if (bool.TryParse(preferenceText, out var isPreference))
                    preference = isPreference;
                else if (!string.IsNullOrEmpty(preferenceText))
                {
                    SetCell(container, i, preferenceColumn, preferenceText, ImportValueStatus.WrongValue, MessageCatalog.Lookup(App.ResourceKeys.Error_ImportNotAllowedValue));
                    ok = false;
                }
                if (ok)
                    rows.Add((target, values, preference));
            }
            Write(container, afterValidation, rows, r =>
            {
                foreach (var value in r.Values)
                    AdditionalValueSetters[value.Key - keyColumns](r.Target, value.Value);
                if (r.Preference.HasValue)
                    r.Target.IsPreference = r.Preference.Value;
            });
        }
    }
}
