/*
 * Imports tag code format items. The first TagLevels columns of a row give codes along a path, and
 * the remaining columns named after languages give the path's last item its texts. Each row's path
 * is looked up with FindTagCode to mark its cells new or unchanged, and only rows with at least
 * one code are passed to Write. There FindOrAddTagCode creates any missing item along the path
 * before SetTranslation sets the texts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Dto;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.ImportExport;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// The tag code format import: each row holds the codes of the ten levels, then a text per language column.
    /// </summary>
    internal sealed partial class ImportService
    {
        /// <summary>
        /// Each row's codes name the path of an item (in a format fixed by level, its one code goes below that level's fixed item);
        /// missing items are made, and the last item takes the row's texts.
        /// </summary>
        public void ImportTagCodeFormat(DataTable table, TagCodeFormat format, Func<IImportMergeGuiPresentation, bool> afterValidation, bool importEmptyValues)
        {
            var levels = TagCodeFormat.TagLevels;
            var container = new ImportContainer(table.Rows.Count, table.Columns.Count);
            var languages = format.Session.Query<Language>().ToList();
            // Language columns start right after the level columns; a column that names no
            // language maps to null and is skipped.
            var columnLanguages = Enumerable.Range(levels, Math.Max(table.Columns.Count - levels, 0))
                .ToDictionary(c => c, c => languages.FirstOrDefault(l => l.Name == table.Columns[c].ColumnName));
            var rows = new List<(List<(int Level, string Code)> Path, Dictionary<Language, string> Texts)>();
            for (var i = 0; i < table.Rows.Count; i++)
            {
                var row = table.Rows[i];
                // Empty level cells are dropped and the rest keep their one-based level: codes
                // "A", "", "C" give the path (1, A), (3, C).
                var path = Enumerable.Range(0, Math.Min(levels, table.Columns.Count)).Select(c => (Level: c + 1, Code: CellText(row, c))).Where(p => !string.IsNullOrEmpty(p.Code)).ToList();
                var target = FindTagCode(format, path);
                // When any step of the path is not found, every code cell is marked new, not only
                // the missing ones.
                foreach (var step in path)
                    SetCell(container, i, step.Level - 1, step.Code, target == null ? ImportValueStatus.NewValue : ImportValueStatus.UnChangedValue);
                var texts = new Dictionary<Language, string>();
                foreach (var column in columnLanguages.Where(c => c.Value != null))
                {
                    var text = CellText(row, column.Key);
                    SetCell(container, i, column.Key, text, Compare(target == null, target?.GetTranslatedText(column.Value)?.TranslatedValue, text));
                    // An empty text is kept only with importEmptyValues, and writing it then
                    // replaces the stored translation with an empty one.
                    if (!string.IsNullOrEmpty(text) || importEmptyValues)
                        texts[column.Value] = text;
                }
                // A row with no codes is still shown but never written.
                if (path.Count > 0)
                    rows.Add((path, texts));
            }
            Write(container, afterValidation, rows, r =>
            {
                var item = FindOrAddTagCode(format, r.Path);
                foreach (var text in r.Texts)
                    SetTranslation(item, text.Key, text.Value);
            });
        }

        /// <summary>
        /// In a format fixed by level the search starts below the fixed item of the path's first
        /// level; otherwise it starts at the items without a parent.
        /// </summary>
        private static IList<TagCodeFormatItem> TopItems(TagCodeFormat format, List<(int Level, string Code)> path)
            => format.TagCodeFormatType == TagCodeFormatType.FixedByLevel
                ? (IList<TagCodeFormatItem>)format.TagCodeFormatItems.FirstOrDefault(i => i.IsTagLevel(path[0].Level))?.Children
                : format.TagCodeFormatItems.Where(i => i.Parent == null).ToList();

        private static TagCodeFormatItem FindTagCode(TagCodeFormat format, List<(int Level, string Code)> path)
        {
            TagCodeFormatItem item = null;
            var items = path.Count > 0 ? TopItems(format, path) : null;
            foreach (var step in path)
            {
                // Once a step is not found the candidate list becomes null, so the remaining steps
                // keep the result null.
                item = items?.FirstOrDefault(i => i.Code == step.Code);
                items = item?.Children;
            }
            return item;
        }

        private static TagCodeFormatItem FindOrAddTagCode(TagCodeFormat format, List<(int Level, string Code)> path)
        {
            // First expects the format to hold a fixed item for the first step's level; in any
            // other format the path starts at the items without a parent.
            TagCodeFormatItem parent = format.TagCodeFormatType == TagCodeFormatType.FixedByLevel ? format.TagCodeFormatItems.First(i => i.IsTagLevel(path[0].Level)) : null;
            foreach (var step in path)
            {
                var siblings = parent == null ? format.TagCodeFormatItems.Where(i => i.Parent == null).ToList() : parent.Children.ToList();
                var item = siblings.FirstOrDefault(i => i.Code == step.Code);
                if (item == null)
                {
                    // A new item is numbered after its siblings, so it is appended: two siblings
                    // give it 2.
                    item = new TagCodeFormatItem(format.Session) { Code = step.Code, SequenceNumber = siblings.Count };
                    if (parent == null) format.TagCodeFormatItems.Add(item); else parent.Children.Add(item);
                }
                parent = item;
            }
            return parent;
        }
    }
}
