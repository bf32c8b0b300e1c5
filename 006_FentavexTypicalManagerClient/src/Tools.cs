using System;
using System.Linq.Expressions;
using Fentavex.TypicalManager.Common.UI;

namespace Fentavex.TypicalManager.Client
{
    /// <summary>
    /// The client's texts under the name Tools.GetLocalizedText, and member names taken from expressions under
    /// Tools.Lambda&lt;T&gt;, as callers use them.
    /// </summary>
    internal static class Tools
    {
        internal static string GetLocalizedText(string key) => Methods.GetLanguageText(key);

        internal static class Lambda<T>
        {
            /// <summary>The dotted property path the expression reads, such as "Product.Id".</summary>
            internal static string PropertyName(Expression<Func<T, object>> member) => ExpressionTools.GetProperty(member);
        }
    }
}
