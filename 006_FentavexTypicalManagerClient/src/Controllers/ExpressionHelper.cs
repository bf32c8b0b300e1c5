using System;
using System.Linq.Expressions;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// The property path of an expression under the name ExpressionHelper.GetMemberName that callers use.
    /// </summary>
    internal static class ExpressionHelper<T>
    {
        public static string GetMemberName<TValue>(Expression<Func<T, TValue>> expression) => PropertyNameHelper<T>.GetPropertyName(expression);
    }
}
