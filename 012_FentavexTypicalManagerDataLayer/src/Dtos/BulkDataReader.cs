/*
 * Base for the IDataReader sources that are given to SqlBulkCopy. A subclass supplies the row
 * cursor and the values; this class answers all column metadata from the BulkColumn array passed
 * at construction. A column's position in that array is its ordinal for GetName, GetFieldType and
 * GetValue, so the subclass must return values in the same order. Schema tables, nested readers
 * and streamed byte or char reads throw NotSupportedException.
 */
using System;
using System.Data;

namespace Fentavex.TypicalManager.DataLayer.Dtos
{
    /// <summary>
    /// Forward-only reader over in-memory rows for a bulk insert; the columns are given in the order
    /// of GetValue's index. A null value reads as DBNull.
    /// </summary>
    internal abstract class BulkDataReader : IDataReader
    {
        /// <summary>
        /// The array is kept as given. When the caller passes an existing array, later changes to
        /// it show through in every metadata call.
        /// </summary>
        private readonly BulkColumn[] fColumns;

        protected BulkDataReader(params BulkColumn[] columns)
        {
            fColumns = columns;
        }

        public abstract int RecordsAffected { get; }
        public abstract object this[int i] { get; }
        public abstract void Dispose();
        public abstract void Close();
        public abstract bool NextResult();
        public abstract bool Read();
        public abstract object GetValue(int i);

        public int FieldCount => fColumns.Length;
        public int Depth => 0;
        public bool IsClosed => false;
        public object this[string name] => GetValue(GetOrdinal(name));
        public string GetName(int i) => fColumns[i].Name;
        public Type GetFieldType(int i) => fColumns[i].Type;
        public string GetDataTypeName(int i) => fColumns[i].Type.Name;
        /// <summary>
        /// The name must match exactly, including letter case. An unknown name gives -1.
        /// </summary>
        public int GetOrdinal(string name) => Array.FindIndex(fColumns, c => c.Name == name);
        /// <summary>
        /// Only a null from GetValue counts as missing here.
        /// </summary>
        public bool IsDBNull(int i) => GetValue(i) == null;
        public DataTable GetSchemaTable() => throw new NotSupportedException();
        public IDataReader GetData(int i) => throw new NotSupportedException();

        public int GetValues(object[] values)
        {
            // Copies no more than both lengths allow. With a 3-slot buffer and 5 columns, 3 values
            // are copied and 3 is returned.
            int count = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < count; i++)
            {
                // Null becomes DBNull, so GetValues never hands out a null.
                values[i] = GetValue(i) ?? DBNull.Value;
            }
            return count;
        }

        /// <summary>
        /// The typed getters unbox directly, so the stored type must match exactly: a boxed int
        /// read through GetInt64 throws InvalidCastException.
        /// </summary>
        public bool GetBoolean(int i) => (bool)GetValue(i);
        public byte GetByte(int i) => (byte)GetValue(i);
        public char GetChar(int i) => (char)GetValue(i);
        public DateTime GetDateTime(int i) => (DateTime)GetValue(i);
        public decimal GetDecimal(int i) => (decimal)GetValue(i);
        public double GetDouble(int i) => (double)GetValue(i);
        public float GetFloat(int i) => (float)GetValue(i);
        public Guid GetGuid(int i) => (Guid)GetValue(i);
        public short GetInt16(int i) => (short)GetValue(i);
        public int GetInt32(int i) => (int)GetValue(i);
        public long GetInt64(int i) => (long)GetValue(i);
        public string GetString(int i) => (string)GetValue(i);
        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferOffset, int length) => throw new NotSupportedException();
        public long GetChars(int i, long fieldOffset, char[] buffer, int bufferOffset, int length) => throw new NotSupportedException();
    }
}
