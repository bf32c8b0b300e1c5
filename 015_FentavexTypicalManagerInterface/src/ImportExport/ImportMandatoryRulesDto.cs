using System.Collections.Generic;

namespace Fentavex.TypicalManager.Interface.ImportExport
{
    /// <summary>
    /// The column sets of which an import sheet must hold at least one whole set.
    /// </summary>
    public class ImportMandatoryRulesDto
    {
        public List<MandatoryColumnSetDto> Sets { get; } = new List<MandatoryColumnSetDto>();
    }

    /// <summary>
    /// A named set of column names that must all be in the sheet.
    /// </summary>
    public class MandatoryColumnSetDto
    {
        public string Name { get; set; }
        public List<string> ColumnsNames { get; } = new List<string>();
    }
}
