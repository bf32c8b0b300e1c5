using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects
{
    /// <summary>
    /// One imported cell: its text, where it stood in the sheet and what the import made of it.
    /// </summary>
    public class ImportElementBase
    {
        public ImportElementBase(string value, int columnIndex, int rowIndex)
        {
            Value = value;
            ColumnIndex = columnIndex;
            RowIndex = rowIndex;
            Status = ImportValueStatus.Unknown;
        }

        /// <summary>
        /// An element that stands for no cell of the sheet.
        /// </summary>
        public ImportElementBase() : this(null, -1, -1)
        {
        }

        public string Value { get; }

        public int ColumnIndex { get; }

        public int RowIndex { get; }

        public string ColumnName { get; set; }

        public ImportValueStatus Status { get; private set; }

        public string StatusMessage { get; private set; }

        public bool IsEmpty => string.IsNullOrWhiteSpace(Value);

        public bool? BooleanValue => bool.TryParse(Value?.Trim(), out var b) ? b : Value?.Trim() == "1" ? true : Value?.Trim() == "0" ? false : (bool?)null;

        public void SetStatus(ImportValueStatus status, string message = null)
        {
            Status = status;
            StatusMessage = message;
        }
    }
}
