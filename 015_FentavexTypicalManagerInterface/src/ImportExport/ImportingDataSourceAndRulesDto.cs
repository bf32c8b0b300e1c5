using System;
using System.Data;
using Fentavex.TypicalManager.Interface.Enum;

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
        // The matched I/O module (null when the row's key matched none), the panel name the row
        // gives and how it compares with the module's panel.
        public Guid? InstanceModuleGlobalId { get; set; }
        public string PanelName { get; set; }
        public ImportValueStatus PanelStatus { get; set; }
    }
}
