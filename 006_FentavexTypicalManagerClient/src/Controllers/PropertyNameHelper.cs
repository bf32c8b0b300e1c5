using System;
using System.Linq.Expressions;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// The dotted property path of a lambda such as x => x.IoSignalType.Name ("IoSignalType.Name"), as grid columns name it.
    /// </summary>
    internal static class PropertyNameHelper<T>
    {
        public static string GetPropertyName<TValue>(Expression<Func<T, TValue>> expression)
        {
            string path = null;
            for (var member = expression.Body as MemberExpression; member != null; member = member.Expression as MemberExpression)
            {
                path = path == null ? member.Member.Name : member.Member.Name + "." + path;
            }
            return path;
        }
    }
}
