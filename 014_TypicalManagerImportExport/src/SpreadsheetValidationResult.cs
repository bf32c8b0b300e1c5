namespace TypicalManager.ImportExport
{
    using System.Collections.Generic;

    /// <summary>
    /// Class returned by spreadsheet validation (lists all importable/useable worksheets in the spreadsheet)
    /// </summary>
    public class SpreadsheetValidationResult
    {
        #region Fields

        /// <summary>
        /// Created once and never replaced, so callers reading WorksheetsToImport all share and can
        /// change this same list.
        /// </summary>
        private readonly List<string> worksheetsToImport = new List<string>();

        #endregion // Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SpreadsheetValidationResult"/> class.
        /// </summary>
        public SpreadsheetValidationResult()
        {
        }

        #endregion // Constructors

        /// <summary>
        /// A result whose system value columns (new, wrong, changed, unknown, obsolete) are all
        /// added, or none of them.
        /// </summary>
        public static SpreadsheetValidationResult Create(bool addValueSystemColumns) => new SpreadsheetValidationResult
        {
            AddNewValueSystemColumn = addValueSystemColumns,
            AddWrongValueSystemColumn = addValueSystemColumns,
            AddChangedValueSystemColumn = addValueSystemColumns,
            AddUnKnownValueSystemColumn = addValueSystemColumns,
            AddObsoleteValueSystemColumn = addValueSystemColumns
        };

        #region Properties

        /// <summary>
        /// Gets a value indicating whether a new value system column needs to be added.
        /// </summary>
        /// <value><c>true</c> if add new value system column; otherwise, <c>false</c>.</value>
        public bool AddNewValueSystemColumn { get; private set; }

        /// <summary>
        /// Gets a value indicating whether a wrong value system column needs to be added.
        /// </summary>
        /// <value><c>true</c> if [value] [AddWrongValueSystemColumn]; otherwise, <c>false</c>.</value>
        public bool AddWrongValueSystemColumn { get; private set; }

        /// <summary>
        /// Gets a value indicating whether a changed value system column needs to be added.
        /// </summary>
        /// <value><c>true</c> if [add changed value system column]; otherwise, <c>false</c>.</value>
        public bool AddChangedValueSystemColumn { get; private set; }

        /// <summary>
        /// Gets a value indicating whether an unknown value system column needs to be added.
        /// </summary>
        /// <value><c>true</c> if [add unknown value system column]; otherwise, <c>false</c>.</value>
        public bool AddUnKnownValueSystemColumn { get; private set; }

        /// <summary>
        /// Gets a value indicating whether an obsolete value system column needs to be added.
        /// </summary>
        /// <value><c>true</c> if [add obsolete value system column]; otherwise, <c>false</c>.</value>
        public bool AddObsoleteValueSystemColumn { get; private set; }

        /// <summary>
        /// Gets a list of names of worksheets that are valid for import.
        /// </summary>
        /// <value>The worksheets to import.</value>
        public List<string> WorksheetsToImport => worksheetsToImport;

        #endregion // Properties
    }
}
