/*
 * Holds string constants: file extensions with their leading dot, file-dialog filter strings, and
 * short action codes.
 */
namespace App
{
    public class FileFilters
    {
        /// <summary>
        /// These are const, so their values are compiled into every assembly that uses them;
        /// changing one requires rebuilding those callers.
        /// </summary>
        public const string XlsExtension = ".xls";
        public const string XlsxExtension = ".xlsx";
        public const string XlsmExtension = ".xlsm";
        public const string EmpExtension = ".emp";
        /// <summary>
        /// Filters follow the dialog format of display text and pattern separated by '|', with ';'
        /// between the patterns of one entry.
        /// </summary>
        public const string AllFilesFilter = "All files (*.*)|*.*";
        public const string XmlFilter = "XML File (*.xml)|*.xml";
        public const string XlsxFilter = "Excel (*.xlsx)|*.xlsx;";
        public const string XlsmFilter = "Excel with macro's (*.xlsm)|*.xlsm";
        /// <summary>
        /// Packs three entries into one filter, listed in this order: all types, then .xlsx, then
        /// .xlsm.
        /// </summary>
        public const string AllTypesFilter = "All types (*.xlsx;*.xlsm)|*.xlsx;*.xlsm|Excel (*.xlsx)|*.xlsx;|Excel with macro's (*.xlsm)|*.xlsm";
    }

    public class ActionCodes
    {
        /// <summary>
        /// The codes are compared as literal text wherever they are used, so renaming a value
        /// changes every match against it.
        /// </summary>
        public const string CalcEnforceConfirm = "CALC-ENF-CONF";
        public const string CalcRead = "CALC-READ";
        public const string CalcSave = "CALC-SAVE";
        public const string CalcGetItems = "CALC-GET-ITMS";
        public const string CalcSelect = "CALC-SLCT";
        public const string ElectricalDivision = "ELC-DIV";
        public const string ElectricalGenerate = "ELC-GEN";
        public const string ElectricalOpen = "ELC-OPEN";
        public const string EngineOpen = "ENG-OPEN";
        public const string IoMultiIndicator = "IO-MULT-INDL";
        public const string IoPanelOpen = "IO-PAN-OPEN";
        public const string IoPositionOpen = "IO-POS-OPEN";
        public const string LogDivision = "LOG-DIV";
        public const string LogGenerate = "LOG-GEN";
        public const string LogLocationOpen = "LOG-LOC-OPEN";
        public const string ScadaLocationOpen = "SCADA-LOC-OPEN";
        public const string ProjectStructureOpen = "PRJ-STR-OPEN";
        public const string PrintDashboard = "PRT-DASH";
    }
}
