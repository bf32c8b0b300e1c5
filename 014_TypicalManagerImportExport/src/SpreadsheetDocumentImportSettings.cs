namespace TypicalManager.ImportExport
{
    /// <summary>
    /// Class to encapsulate import settings in a spreadsheet
    /// </summary>
    public class SpreadsheetDocumentImportSettings
    {
        #region Fields

        /// <summary>
        /// The parameterless constructor fills this with a result created by Create(false); the
        /// other constructor stores the passed value as given, null included.
        /// </summary>
        private readonly SpreadsheetValidationResult checker;

        #endregion // Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SpreadsheetDocumentImportSettings"/> class.
        /// </summary>
        public SpreadsheetDocumentImportSettings() => checker = SpreadsheetValidationResult.Create(false);

        /// <summary>
        /// Initializes a new instance of the <see cref="SpreadsheetDocumentImportSettings"/> class.
        /// </summary>
        /// <param name="checker">The checker.</param>
        public SpreadsheetDocumentImportSettings(SpreadsheetValidationResult checker) => this.checker = checker;

        #endregion // Constructors
    }
}
