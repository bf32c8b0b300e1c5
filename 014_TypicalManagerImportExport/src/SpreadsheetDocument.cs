namespace TypicalManager.ImportExport
{
    using System;
    using DevExpress.Spreadsheet;

    /// <summary>
    /// Class that represents an XLSX file
    /// </summary>
    public class SpreadsheetDocument : IDisposable
    {
        #region Fields

        /// <summary>
        /// Only the workbook is released in Dispose; the worksheet reference is left as it is.
        /// </summary>
        private Workbook workbook;
        private Worksheet worksheet;

        #endregion // Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SpreadsheetDocument"/> class.
        /// </summary>
        public SpreadsheetDocument()
        {
        }

        #endregion // Constructors

        #region Methods

        /// <summary>
        /// Releases the workbook held by this document.
        /// </summary>
        public void Dispose()
        {
            // The null check and the reset below make repeated Dispose calls harmless.
            if (workbook != null)
            {
                workbook.Dispose();
                // Cleared so a second Dispose call does not dispose the workbook again.
                workbook = null;
            }
        }
        #endregion
    }
}
