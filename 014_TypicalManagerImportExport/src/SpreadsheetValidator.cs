namespace TypicalManager.ImportExport
{
    using System.Collections.Generic;
    using DevExpress.Spreadsheet;

    /// <summary>
    /// Class that validates a spreadsheet
    /// </summary>
    public class SpreadsheetValidator
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SpreadsheetValidator"/> class.
        /// </summary>
        public SpreadsheetValidator()
        {
        }

        #endregion // Constructors

        #region Properties

        /// <summary>
        /// Gets the errors to stop the import
        /// </summary>
        private IList<string> StopImportErrors
            => new[]
                {
                    ResourceStrings.Get(186)
                    , ResourceStrings.Get(197)
                }
        /// <summary>
        /// A new array is built on every read, so each access re-reads both resource strings.
        /// </summary>
        ;

        #endregion // properties

        #region Nested types

        /// <summary>
        /// enum to easily address the error messages
        /// </summary>
        private enum ErrorMessage
        {
            /// <summary>
            /// unknown error message
            /// </summary>
            Unknown,

            /// <summary>
            /// Wrong sheet count
            /// </summary>
            WrongSheetCount,

            /// <summary>
            /// Missing sys body
            /// </summary>
            MissingSystemBody
        }

        #endregion // Nested types
    }
}
