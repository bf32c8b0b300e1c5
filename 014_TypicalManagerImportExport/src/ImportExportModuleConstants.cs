namespace TypicalManager.ImportExport
{
    using System;

    /// <summary>
    /// Module constants for the ImportExport module
    /// </summary>
    public static class ImportExportModuleConstants
    {
        #region Fields

        /// <summary>
        /// AdditionalProperty for a wrong cell
        /// </summary>
        public const String HasWrongCell = @"HasWrongCell";

        /// <summary>
        /// AdditionalProperty for an unknown cell
        /// </summary>
        public const String HasUnknownCell = @"HasUnknownCell";

        /// <summary>
        /// AdditionalProperty for a changed cell
        /// </summary>
        public const String HasChangedCell = @"HasChangedCell";

        /// <summary>
        /// AdditionalProperty for a new cell
        /// </summary>
        public const String HasNewCell = @"HasNewCell";

        /// <summary>
        /// AdditionalProperty for an obsolete cell
        /// </summary>
        public const string HasObsoleteCell = @"HasObsoleteCell";

        /// <summary>
        /// AdditionalProperty containing the name of the system sheet associated with the spreadsheet cell
        /// </summary>
        public const String SystemSheet = @"SystemSheet";

        /// <summary>
        /// AdditionalProperty containing the system sheet index of the spreadsheet row
        /// </summary>
        public const String SystemRowIdx = @"SystemRowIdx";

        #endregion

        #region Properties

        /// <summary>
        /// Gets the column names for system value columns
        /// </summary>
        /// <value>
        /// The system value column names.
        /// </value>
        public static string[] SystemValueColumnNames
            => new[]
            {
                ResourceStrings.Get(383)

                , ResourceStrings.Get(437)

                , ResourceStrings.Get(408)

                , ResourceStrings.Get(362)

                , ResourceStrings.Get(466)

                , ResourceStrings.Get(339)

                , ResourceStrings.Get(642)
            };

        #endregion // Properties
    }
}
