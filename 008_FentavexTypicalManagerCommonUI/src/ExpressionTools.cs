using System;
using System.Linq.Expressions;

namespace Fentavex.TypicalManager.Common.UI
{
    /// <summary>
    /// Grid field names taken from member expressions.
    /// </summary>
    public static class ExpressionTools
    {
        /// <summary>
        /// The dotted property path of the member the expression reads, such as "TypicalScada.Name".
        /// </summary>
        public static string GetProperty<T>(Expression<Func<T, object>> member) => GridField.GetMemberPath(member.Body);
    }
}
