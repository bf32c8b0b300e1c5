using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// The column names of the tag levels in a tag code format's import and export file.
    /// </summary>
    internal class TagCode
    {
        internal string Level(int level) => $"Level {level}";
    }

    internal static class DataColumnCollectionExtensions
    {
        /// <summary>
        /// The names of the columns.
        /// </summary>
        internal static IEnumerable<string> AsEnumerable(this DataColumnCollection columns) => columns.Cast<DataColumn>().Select(c => c.ColumnName);
    }
}
