using System.Data;

namespace Fentavex.TypicalManager.Interface.ImportExport
{
    /// <summary>
    /// The sheet read for an import, and whether its empty cells are imported too.
    /// </summary>
    public class ImportingDataSourceAndRulesDto
    {
        public ImportingDataSourceAndRulesDto(bool importEmptyValues, DataTable dataSource)
        {
            ImportEmptyValues = importEmptyValues;
            DataSource = dataSource;
        }

        public bool ImportEmptyValues { get; }
        public DataTable DataSource { get; }
    }

    /// <summary>
    /// One row of an I/O panel import merged with the panel data.
    /// </summary>
    public class ImportRowMergeIoPanelDto
    {
    }
}
