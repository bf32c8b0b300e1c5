using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Interface.ImportExport
{
    /// <summary>
    /// How one imported cell compares with the stored value.
    /// </summary>
    public class ImportCellMergeResultDto : IImportCellMergeResult
    {
        public string Value { get; set; }
        public int? Oid { get; set; }
        public ImportValueStatus Status { get; set; }
        public string StatusMessage { get; set; }
        public string DisplayField { get; set; }
    }
}
