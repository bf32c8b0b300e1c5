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

/// <summary>
/// Exports a tag code format as rows holding ten level codes followed by one translation column per
/// language, and imports such a grid back.
/// </summary>
internal class ImportExportTagCodeFormatController : ImportExportController
{
    private readonly IEnumerable<ILanguage> fLanguages;

    private readonly TagCodeFormat fCurrentFormat;

    private readonly TagCode fTagCode;

    private List<GridField> fGridFields;

    /// <summary>
    /// Built once on first use. The language columns therefore reflect the languages passed to the
    /// constructor.
    /// </summary>
    protected override List<GridField> GridFields => fGridFields ?? (fGridFields = GetDisplayFields());

    protected override bool AllowImportEmptyValues => true;

    public ImportExportTagCodeFormatController(TagCodeFormat currentFormat, IEnumerable<ILanguage> languages)
        : base(TmForms.ImportAdditionalValuesForm, true)
    {
        // Level column names come from fTagCode.Level(n), both for the grid and for the
        // mandatory-column check.
        fTagCode = new TagCode();
        fLanguages = languages;
        fCurrentFormat = currentFormat;
        CustomSortModePlaceNullValuesAtBottom = true;
        FormTitle = "Caption_ImportTagCodeFormat".Localize();
    }

    protected override ValidationResultDto ValidateMandatoryKeys(DataTable data)
    {
        // Header matching ignores case. Only the level 1 column is required; deeper levels may be
        // missing from the file.
        IEnumerable<string> enumerable = data.Columns.AsEnumerable();
        string level1 = fTagCode.Level(1);
        if (!enumerable.Any((string x) => x.Equals(level1, StringComparison.OrdinalIgnoreCase)))
        {
            return new ValidationResultDto("Error_ImportFile_DoesntHaveColumn".Localize(level1));
        }

        return null;
    }

    protected override ImportMandatoryRulesDto GetMandatoryRules()
    {
        // This is the same single mandatory column that ValidateMandatoryKeys checks. Keep the two
        // in step.
        MandatoryColumnSetDto item = new MandatoryColumnSetDto { ColumnsNames = { fTagCode.Level(1) } };
        return new ImportMandatoryRulesDto
        {
            Sets = { item }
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
        List<GridField> list = new List<GridField>();
        // Exactly ten level columns are created. AddTagCodeFormatItemToDataTable writes list[0] to
        // list[9] by position, so both counts must agree.
        for (int i = 0; i < 10; i++)
        {
            string text = fTagCode.Level(i + 1);
            list.Add(new GridField(typeof(string), text, text, isKeyColumn: true)
            {
                SortOrder = ColumnSortOrder.Ascending
            });
        }

        // Translation columns follow the order of fLanguages. Translated values are written by
        // position in TextTranslatedValues order, so both orders must match. An item with more
        // translations than there are language columns overruns the row array.
        foreach (string item in fLanguages.Select((ILanguage l) => l.Name))
        {
            list.Add(new GridField(typeof(string), item, item, isKeyColumn: false));
        }

        return list;
    }

    protected override object GetDataObjectForExport()
    {
        DataTable val = CreateTableFromGridFields();
        AddTagCodeFormatItemToDataTable(fCurrentFormat.TagCodeFormatItems, val);
        return val;
    }

    /// <summary>
    /// Walks the items depth first, writing each parent row before its children.
    /// </summary>
    private void AddTagCodeFormatItemToDataTable(IEnumerable<TagCodeFormatItem> items, DataTable table)
    {
        foreach (TagCodeFormatItem item in items)
        {
            AddTagCodeFormatItemToDataTable(item, table);
        }
    }

    private void AddTagCodeFormatItemToDataTable(TagCodeFormatItem item, DataTable table)
    {
        List<string> list;
        if (fCurrentFormat.TagCodeFormatType == TagCodeFormatType.Fix)
        {
            // In a Fix format a root item gets no row of its own; only its children are exported.
            if (item.Parent == null)
            {
                AddTagCodeFormatItemToDataTable(item.Children, table);
                return;
            }

            list = GetFixedLevelNamesFromTagCodeFormatItem(item);
        }
        else
        {
            list = GetLevelNamesFromTagCodeFormatItem(item);
        }

        DataRow val = table.NewRow();
        // The array is sized to the table's column count. Cells that are not assigned below stay
        // null.
        object[] array = new object[val.ItemArray.Length];
        int num = 0;
        array[num++] = list[0];
        array[num++] = list[1];
        array[num++] = list[2];
        array[num++] = list[3];
        array[num++] = list[4];
        array[num++] = list[5];
        array[num++] = list[6];
        array[num++] = list[7];
        array[num++] = list[8];
        array[num++] = list[9];
        foreach (TextTranslatedValue textTranslatedValue in item.TextTranslatedValues)
        {
            array[num++] = textTranslatedValue.TranslatedValue;
        }

        val.ItemArray = array;
        table.Rows.Add(val);
        AddTagCodeFormatItemToDataTable(item.Children, table);
    }

    /// <summary>
    /// Walks up the parent chain, writing each code at its own level index. Example: an item at
    /// Level 3 with code C, parent B and grandparent A gives [A, B, C, null, …]. Level must be 1 to
    /// 10, and each parent must be exactly one level lower, or the index goes out of range.
    /// </summary>
    private static List<string> GetLevelNamesFromTagCodeFormatItem(TagCodeFormatItem item)
    {
        string[] array = new string[10];
        int num = item.Level - 1;
        for (TagCodeFormatItem val = item; val != null; val = val.Parent)
        {
            array[num--] = val.Code;
        }

        return array.ToList();
    }

    private static List<string> GetFixedLevelNamesFromTagCodeFormatItem(TagCodeFormatItem item)
    {
        // A Fix format writes only the item's own code, in the slot of its parent's tag level
        // minus one. Example: a parent at tag level 2 puts the code at index 1. A parent matching
        // no level leaves all ten slots null.
        string[] array = new string[10];
        TagCodeFormatItem parent = item.Parent;
        if (parent.IsTagLevel(1))
        {
            array[0] = item.Code;
        }
        else if (parent.IsTagLevel(2))
        {
            array[1] = item.Code;
        }
        else if (parent.IsTagLevel(3))
        {
            array[2] = item.Code;
        }
        else if (parent.IsTagLevel(4))
        {
            array[3] = item.Code;
        }
        else if (parent.IsTagLevel(5))
        {
            array[4] = item.Code;
        }
        else if (parent.IsTagLevel(6))
        {
            array[5] = item.Code;
        }
        else if (parent.IsTagLevel(7))
        {
            array[6] = item.Code;
        }
        else if (parent.IsTagLevel(8))
        {
            array[7] = item.Code;
        }
        else if (parent.IsTagLevel(9))
        {
            array[8] = item.Code;
        }
        else if (parent.IsTagLevel(10))
        {
            array[9] = item.Code;
        }

        return array.ToList();
    }

    protected override string EventName()
    {
        return "Tag Code Format";
    }

    protected override bool CancelBeforeExport()
    {
        return false;
    }

    protected override bool CancelBeforeImport()
    {
        return false;
    }
}
