/*
 * Imports the values of numeric and text selection lists and holds the progress, pause and cancel
 * state used while any of the service's imports writes. Each import reads its rows once and marks
 * every cell in an ImportContainer through TryFindTarget, Compare and SetCell, collecting only
 * rows that passed. Write then shows the container and applies those rows, creating items through
 * AddNumeric or AddText when a row has no key. CancelImport, PauseImport and ContinueImport only
 * flip the flags that Write polls between rows, so they take effect before the next row and never
 * inside one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Dto;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.ImportExport;
using Fentavex.TypicalManager.Utils;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// The selection lists' value import, and the progress, pause and cancel of a running import.
    /// </summary>
    internal sealed partial class ImportService
    {
        private readonly ProgressController fProgress = new ProgressController();
        /// <summary>
        /// Volatile so the row loop in Write sees a change made on another thread instead of a
        /// cached value.
        /// </summary>
        private volatile bool fCancelled;
        private volatile bool fPaused;

        public IGuiProgressController OnProgressUpdate => fProgress;

        public void CancelImport()
        {
            fCancelled = true;
            // The cancel is also passed to the progress controller exposed through
            // OnProgressUpdate.
            fProgress.CancelAction();
        }

        public void PauseImport() => fPaused = true;

        public void ContinueImport() => fPaused = false;

        public void ImportNumericValues(DataTable table, Func<IImportMergeGuiPresentation, bool> afterValidation, AttributeLookUpItemListNumeric list)
        {
            // The numeric sheet has a fixed layout: value first, then description, then the item's
            // GlobalId.
            const int valueColumn = 0, descriptionColumn = 1, idColumn = 2;
            var container = new ImportContainer(table.Rows.Count, table.Columns.Count);
            var byId = list.NumericAttributeLookUpItemValues.ToDictionary(v => v.GlobalId);
            var rows = new List<(AttributeLookUpItemValueNumeric Target, double Value, string Description)>();
            for (var i = 0; i < table.Rows.Count; i++)
            {
                var row = table.Rows[i];
                // A bad key fails the row, yet its value and description are still checked so
                // every cell shows a status.
                var ok = TryFindTarget(container, row, i, idColumn, byId, out var target);
                var text = CellText(row, valueColumn);
                // NumberStyles.Any in the current culture accepts group separators, signs,
                // currency symbols and exponents; text that does not parse fails the row.
                if (double.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out var value))
                {
                    SetCell(container, i, valueColumn, text, target == null ? ImportValueStatus.NewValue
                        : target.Value == value ? ImportValueStatus.UnChangedValue : ImportValueStatus.ChangedValue);
                }
                else
                {
                    SetCell(container, i, valueColumn, text, ImportValueStatus.WrongValue, MessageCatalog.Lookup(App.ResourceKeys.Error_ImportNotAllowedValue));
                    ok = false;
                }
                var description = CellText(row, descriptionColumn);
                SetCell(container, i, descriptionColumn, description, Compare(target == null, target?.Description, description));
                if (ok)
                {
                    rows.Add((target, value, description));
                }
            }
            Write(container, afterValidation, rows, r =>
            {
                // A row without a target appends a new item at the end of the list.
                var item = r.Target ?? AddNumeric(list);
                item.Value = r.Value;
                // An empty description keeps the stored one, matching how Compare marks that cell.
                if (!string.IsNullOrEmpty(r.Description))
                {
                    item.Description = r.Description;
                }
            });
        }

        public void CreateAttributeLookUpItemValueTextsFromDataTable(DataTable table, Func<IImportMergeGuiPresentation, bool> afterValidation, AttributeLookUpItemListText list)
        {
            // The text sheet puts one column per language first, then description, GlobalId and
            // sequence number as its last three non-system columns: with five such columns the
            // description is 2, the id 3, the sequence 4, and columns 0 and 1 are languages. With
            // fewer than three columns the indices go negative, which CellText reads as empty and
            // SetCell leaves out.
            var descriptionColumn = table.Columns.Cast<DataColumn>().Count(c => !ExcelImporter.SystemColumnNames.Contains(c.ColumnName)) - 3;
            var idColumn = descriptionColumn + 1;
            var sequenceColumn = descriptionColumn + 2;
            var container = new ImportContainer(table.Rows.Count, table.Columns.Count);
            var languages = list.Session.Query<Language>().ToList();
            var columnLanguages = Enumerable.Range(0, Math.Max(descriptionColumn, 0))
                .ToDictionary(c => c, c => languages.FirstOrDefault(l => l.Name == table.Columns[c].ColumnName));
            var byId = list.TextAttributeLookUpItemValues.ToDictionary(v => v.GlobalId);
            var rows = new List<(AttributeLookUpItemValueText Target, Dictionary<Language, string> Texts, string Description, int? Sequence)>();
            for (var i = 0; i < table.Rows.Count; i++)
            {
                var row = table.Rows[i];
                var ok = TryFindTarget(container, row, i, idColumn, byId, out var target);
                var texts = new Dictionary<Language, string>();
                foreach (var column in columnLanguages)
                {
                    var text = CellText(row, column.Key);
                    if (column.Value == null)
                    {
                        // A column that names no language is shown and left out.
                        SetCell(container, i, column.Key, text, ImportValueStatus.Unknown);
                        continue;
                    }
                    SetCell(container, i, column.Key, text, Compare(target == null, target?.AttributeLookUpTextItem?.GetTranslatedText(column.Value)?.TranslatedValue, text));
                    // Empty language cells add no text, so the stored translation stays.
                    if (!string.IsNullOrEmpty(text))
                    {
                        texts[column.Value] = text;
                    }
                }
                var description = CellText(row, descriptionColumn);
                SetCell(container, i, descriptionColumn, description, Compare(target == null, target?.Description, description));
                var sequenceText = CellText(row, sequenceColumn);
                int? sequence = null;
                // int.TryParse uses the current culture; an empty cell leaves the sequence as it
                // is without failing the row.
                if (int.TryParse(sequenceText, out var number))
                {
                    sequence = number;
                }
                else if (!string.IsNullOrEmpty(sequenceText))
                {
                    SetCell(container, i, sequenceColumn, sequenceText, ImportValueStatus.WrongValue, MessageCatalog.Lookup(App.ResourceKeys.Error_ImportNotAllowedValue));
                    ok = false;
                }
                // Skipped after a parse failure so the WrongValue cell set above is not
                // overwritten.
                if (sequence.HasValue || string.IsNullOrEmpty(sequenceText))
                {
                    SetCell(container, i, sequenceColumn, sequenceText, Compare(target == null, target?.SequenceNumber.ToString(CultureInfo.CurrentCulture), sequenceText));
                }
                if (ok)
                {
                    rows.Add((target, texts, description, sequence));
                }
            }
            Write(container, afterValidation, rows, r =>
            {
                var item = r.Target ?? AddText(list);
                foreach (var text in r.Texts)
                {
                    SetTranslation(item.AttributeLookUpTextItem, text.Key, text.Value);
                }
                // A new item, or one without a base text, takes the first imported translation as
                // its LanguageValue; with no texts it becomes null.
                if (string.IsNullOrEmpty(item.AttributeLookUpTextItem.LanguageValue))
                {
                    item.AttributeLookUpTextItem.LanguageValue = r.Texts.Values.FirstOrDefault();
                }
                if (!string.IsNullOrEmpty(r.Description))
                {
                    item.Description = r.Description;
                }
                if (r.Sequence.HasValue)
                {
                    item.SetSequenceNumber(r.Sequence.Value);
                }
            });
        }

        /// <summary>
        /// Shows the checked cells; when they are agreed to, writes the rows one by one, holding while paused and stopping
        /// when cancelled.
        /// </summary>
        private void Write<T>(ImportContainer container, Func<IImportMergeGuiPresentation, bool> afterValidation, IList<T> rows, Action<T> write)
        {
            // Both flags are reset at the start of each write, so a pause or cancel left from an
            // earlier import does not carry over.
            fCancelled = false;
            fPaused = false;
            // A null callback writes without asking; a false answer writes nothing.
            if (afterValidation != null && !afterValidation(container))
            {
                return;
            }
            for (var i = 0; i < rows.Count; i++)
            {
                // A pause waits in 20 ms steps; a cancel ends both the wait and the import, and
                // rows already written stay written.
                while (fPaused && !fCancelled)
                {
                    Thread.Sleep(20);
                }
                if (fCancelled)
                {
                    return;
                }
                // The title counts from one, for example "Importing row 3 of 10".
                fProgress.OnUpdate?.Invoke(this, new GuiActionProgress { WaitAction = WaitAction.Saving, RunningActionTitle = $"Importing row {i + 1} of {rows.Count}" });
                write(rows[i]);
            }
        }

        /// <summary>
        /// An empty key makes a new item; a key that names no item of the list fails the row.
        /// </summary>
        private static bool TryFindTarget<T>(ImportContainer container, DataRow row, int rowIndex, int column, Dictionary<Guid, T> byId, out T target) where T : class
        {
            // A null target with a true result means the row is to make a new item.
            target = null;
            var text = CellText(row, column);
            if (string.IsNullOrEmpty(text))
            {
                SetCell(container, rowIndex, column, text, ImportValueStatus.NewValue);
                return true;
            }
            if (Guid.TryParse(text, out var id) && byId.TryGetValue(id, out target))
            {
                SetCell(container, rowIndex, column, text, ImportValueStatus.OK);
                return true;
            }
            SetCell(container, rowIndex, column, text, ImportValueStatus.Unknown, MessageCatalog.Lookup("Error_ImportKeyNotFound"));
            return false;
        }

        /// <summary>
        /// An empty cell keeps the stored value.
        /// </summary>
        private static ImportValueStatus Compare(bool isNew, string current, string imported)
            => isNew ? ImportValueStatus.NewValue
                : string.IsNullOrEmpty(imported) || imported == current ? ImportValueStatus.UnChangedValue : ImportValueStatus.ChangedValue;

        /// <summary>
        /// Out-of-range columns read as empty, a DBNull cell converts to an empty string, and
        /// surrounding spaces are trimmed before any comparison.
        /// </summary>
        private static string CellText(DataRow row, int column)
            => column >= 0 && column < row.Table.Columns.Count ? Convert.ToString(row[column], CultureInfo.CurrentCulture).Trim() : string.Empty;

        private static void SetCell(ImportContainer container, int row, int column, string value, ImportValueStatus status, string message = null)
        {
            // Cells outside the container, such as a negative column index, are dropped silently.
            if (column >= 0 && column < container.Columns)
            {
                container.SetCell(row, column, new ImportCellMergeResultDto { Value = value, Status = status, StatusMessage = message });
            }
        }

        private static AttributeLookUpItemValueNumeric AddNumeric(AttributeLookUpItemListNumeric list)
        {
            var item = new AttributeLookUpItemValueNumeric(list.Session);
            // The new item's sequence number is the count before adding, so it lands last: a list
            // of four values gives it 4.
            item.SetSequenceNumber(list.NumericAttributeLookUpItemValues.Count);
            list.NumericAttributeLookUpItemValues.Add(item);
            return item;
        }

        private static AttributeLookUpItemValueText AddText(AttributeLookUpItemListText list)
        {
            var session = list.Session;
            // The new text item is tied to its list through LookUpListId.
            var item = new AttributeLookUpItemValueText(session) { AttributeLookUpTextItem = new AttributeLookUpTextItem(session) { LookUpListId = list.GlobalId } };
            item.SetSequenceNumber(list.TextAttributeLookUpItemValues.Count);
            list.TextAttributeLookUpItemValues.Add(item);
            return item;
        }

        private static void SetTranslation(TextItem item, Language language, string text)
        {
            // A language with no translation yet gets one added before the text is set.
            var translated = item.GetTranslatedText(language);
            if (translated == null)
            {
                translated = new TextTranslatedValue(item.Session) { Language = language };
                item.TextTranslatedValues.Add(translated);
            }
            translated.TranslatedValue = text;
        }
    }
}
