/*
 * Exports and imports a tag code format as a flat table: the tree of TagCodeFormatItem codes plus
 * their translated texts. Each row holds ten level columns, named by a scratch TagCode's Level(1)
 * to Level(10), followed by one column per language. Export walks the item tree depth-first and
 * writes each item before its children. For a Fix format, the root emits no row, and each item
 * fills only the level column chosen by its parent's tag level. Other formats fill every level
 * from the item up to the root. Import requires the first level column and hands the table to
 * ImportService.ImportTagCodeFormat.
 */
using DevExpress.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.ImportExport;
using Fentavex.TypicalManager.Interface.Utils.Dto;

namespace Fentavex.TypicalManager.Client.Controllers.ImportExportOld;

internal class ImportExportTagCodeFormatController : ImportExportController
{
    private readonly IEnumerable<ILanguage> fLanguages;

    private readonly TagCodeFormat fCurrentFormat;

    /// <summary>
    /// Used only to produce level column names.
    /// </summary>
    private readonly TagCode fTagCode;

    private List<GridField> fGridFields;

    /// <summary>
    /// The field list is built on first use and cached, so its language columns come from the
    /// languages given to the constructor.
    /// </summary>
    protected override List<GridField> GridFields => fGridFields ?? (fGridFields = GetDisplayFields());

    protected override bool AllowImportEmptyValues => true;

    public ImportExportTagCodeFormatController(TagCodeFormat currentFormat, IEnumerable<ILanguage> languages)
        : base(TmForms.ImportAdditionalValuesForm, true)
    {
        fTagCode = new TagCode();
        fLanguages = languages;
        fCurrentFormat = currentFormat;
        CustomSortModePlaceNullValuesAtBottom = true;
        FormTitle = "Caption_ImportTagCodeFormat".Localize();
    }

    protected override ValidationResultDto ValidateMandatoryKeys(DataTable data)
    {
        IEnumerable<string> columnNames = data.Columns.AsEnumerable();
        string level1 = fTagCode.Level(1);
        // Column names are compared ignoring case. A missing first-level column yields an error
        // message naming it, and null means the check passed.
        if (!columnNames.Any((string x) => x.Equals(level1, StringComparison.OrdinalIgnoreCase)))
        {
            return new ValidationResultDto("Error_ImportFile_DoesntHaveColumn".Localize(level1));
        }

        return null;
    }

    protected override ImportMandatoryRulesDto GetMandatoryRules()
    {
        // Declares the same single mandatory column that ValidateMandatoryKeys checks, so the two
        // must change together.
        MandatoryColumnSetDto mandatoryColumnSet = new MandatoryColumnSetDto { ColumnsNames = { fTagCode.Level(1) } };
        return new ImportMandatoryRulesDto
        {
            Sets = { mandatoryColumnSet }
        };
    }

    protected override void DoImport(DataTable table, bool importEmptyValues)
    {
        ImportService.ImportTagCodeFormat(table, fCurrentFormat, ShowStatusOverviewBeforeImport, importEmptyValues);
    }

    internal protected override string GetExportFileName()
    {
        return "Export_TagCodeFormat".Localize();
    }

    private List<GridField> GetDisplayFields()
    {
        List<GridField> gridFields = new List<GridField>();
        // Exactly ten level columns are created. AddTagCodeFormatItemToDataTable writes levelNames[0] to
        // levelNames[9] by position, so both counts must agree.
        for (int i = 0; i < 10; i++)
        {
            string levelName = fTagCode.Level(i + 1);
            // Every level column is a key column sorted ascending.
            gridFields.Add(new GridField(typeof(string), levelName, levelName, isKeyColumn: true)
            {
                SortOrder = ColumnSortOrder.Ascending
            });
        }

        // Language columns follow the levels in the order of fLanguages, and the export writes
        // translations into them by position.
        foreach (string languageName in fLanguages.Select((ILanguage l) => l.Name))
        {
            gridFields.Add(new GridField(typeof(string), languageName, languageName, isKeyColumn: false));
        }

        return gridFields;
    }

    protected override object GetDataObjectForExport()
    {
        DataTable table = CreateTableFromGridFields();
        AddTagCodeFormatItemToDataTable(fCurrentFormat.TagCodeFormatItems, table);
        return table;
    }

    private void AddTagCodeFormatItemToDataTable(IEnumerable<TagCodeFormatItem> items, DataTable table)
    {
        foreach (TagCodeFormatItem item in items)
        {
            AddTagCodeFormatItemToDataTable(item, table);
        }
    }

    private void AddTagCodeFormatItemToDataTable(TagCodeFormatItem item, DataTable table)
    {
        List<string> levelNames;
        if (fCurrentFormat.TagCodeFormatType == TagCodeFormatType.Fix)
        {
            // In a Fix format the item without a parent produces no row; only its descendants are
            // written.
            if (item.Parent == null)
            {
                AddTagCodeFormatItemToDataTable(item.Children, table);
                return;
            }

            levelNames = GetFixedLevelNamesFromTagCodeFormatItem(item);
        }
        else
        {
            levelNames = GetLevelNamesFromTagCodeFormatItem(item);
        }

        DataRow row = table.NewRow();
        // Sized to the table's column count, which is ten levels plus one per language. Cells left
        // unset stay null.
        object[] cells = new object[row.ItemArray.Length];
        int columnIndex = 0;
        cells[columnIndex++] = levelNames[0];
        cells[columnIndex++] = levelNames[1];
        cells[columnIndex++] = levelNames[2];
        cells[columnIndex++] = levelNames[3];
        cells[columnIndex++] = levelNames[4];
        cells[columnIndex++] = levelNames[5];
        cells[columnIndex++] = levelNames[6];
        cells[columnIndex++] = levelNames[7];
        cells[columnIndex++] = levelNames[8];
        cells[columnIndex++] = levelNames[9];
        // Translations are placed by position after the tenth column. Item.TextTranslatedValues
        // must therefore follow the order of fLanguages and be no longer than it.
        foreach (TextTranslatedValue textTranslatedValue in item.TextTranslatedValues)
        {
            cells[columnIndex++] = textTranslatedValue.TranslatedValue;
        }

        row.ItemArray = cells;
        table.Rows.Add(row);
        // Children are written right after their parent, giving a depth-first, parent-first row
        // order.
        AddTagCodeFormatItemToDataTable(item.Children, table);
    }

    private static List<string> GetLevelNamesFromTagCodeFormatItem(TagCodeFormatItem item)
    {
        string[] levelNames = new string[10];
        // Starts at the item's own level and walks up through the parents, filling one slot per
        // ancestor toward index 0. Example: an item at level 3 with code C, under B, under root A,
        // gives A, B, C followed by seven nulls. Level must be from 1 to 10, and the parent chain
        // must be no longer than the level, or the index leaves the array.
        int levelIndex = item.Level - 1;
        for (TagCodeFormatItem current = item; current != null; current = current.Parent)
        {
            levelNames[levelIndex--] = current.Code;
        }

        return levelNames.ToList();
    }

    private static List<string> GetFixedLevelNamesFromTagCodeFormatItem(TagCodeFormatItem item)
    {
        string[] levelNames = new string[10];
        // Only one of the ten slots is filled: the one at the parent's tag level minus one.
        // Example: an item whose parent is at tag level 3 puts its code at index 2, the third
        // level column. If the parent matches no level from 1 to 10, all ten slots stay null.
        TagCodeFormatItem parent = item.Parent;
        if (parent.IsTagLevel(1))
        {
            levelNames[0] = item.Code;
        }
        else if (parent.IsTagLevel(2))
        {
            levelNames[1] = item.Code;
        }
        else if (parent.IsTagLevel(3))
        {
            levelNames[2] = item.Code;
        }
        else if (parent.IsTagLevel(4))
        {
            levelNames[3] = item.Code;
        }
        else if (parent.IsTagLevel(5))
        {
            levelNames[4] = item.Code;
        }
        else if (parent.IsTagLevel(6))
        {
            levelNames[5] = item.Code;
        }
        else if (parent.IsTagLevel(7))
        {
            levelNames[6] = item.Code;
        }
        else if (parent.IsTagLevel(8))
        {
            levelNames[7] = item.Code;
        }
        else if (parent.IsTagLevel(9))
        {
            levelNames[8] = item.Code;
        }
        else if (parent.IsTagLevel(10))
        {
            levelNames[9] = item.Code;
        }

        return levelNames.ToList();
    }

    protected override string EventName()
    {
        return "Tag Code Format";
    }

    /// <summary>
    /// Neither export nor import is cancelled by a preliminary check.
    /// </summary>
    protected override bool CancelBeforeExport()
    {
        return false;
    }

    protected override bool CancelBeforeImport()
    {
        return false;
    }
}
