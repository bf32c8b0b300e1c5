using System;

namespace Fentavex.TypicalManager.DataLayer.Dtos
{
    /// <summary>
    /// A column of a bulk insert: its name (the column enum member) and its value type.
    /// </summary>
    internal sealed class BulkColumn
    {
        public BulkColumn(System.Enum column, Type type)
        {
            Name = column.ToString();
            Type = Nullable.GetUnderlyingType(type) ?? type;
        }

        public string Name { get; }
        public Type Type { get; }
    }
}
