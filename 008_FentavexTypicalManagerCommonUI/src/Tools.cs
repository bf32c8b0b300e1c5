using System;
using System.Linq.Expressions;

namespace Fentavex.TypicalManager.Common.UI
{
    /// <summary>
    /// Member names taken from expressions, under the name Tools.Lambda&lt;T&gt; that callers use.
    /// </summary>
    public static class Tools
    {
        public static class Lambda<T>
        {
            /// <summary>The dotted property path the expression reads, such as "Product.Id".</summary>
            public static string PropertyName(Expression<Func<T, object>> member) => ExpressionTools.GetProperty(member);
        }
    }
}
