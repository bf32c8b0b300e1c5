using System;
using System.Linq.Expressions;

namespace Fentavex.TypicalManager.Common.UI
{
    /// <summary>
    /// Grid field names of a row type taken from member expressions.
    /// </summary>
    public static class PropertyHelper<T>
    {
        public static string GetPropertyName(Expression<Func<T, object>> member) => ExpressionTools.GetProperty(member);
    }
}
