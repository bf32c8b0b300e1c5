using System;

namespace Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects
{
    /// <summary>
    /// The import date of a row's product.
    /// </summary>
    public class ImportElementDate : ImportElementBase
    {
        public ImportElementDate(DateTime? importDate, int rowIndex) : base(importDate?.ToString(), -1, rowIndex)
        {
            ImportDate = importDate;
        }

        public DateTime? ImportDate { get; }
    }
}
