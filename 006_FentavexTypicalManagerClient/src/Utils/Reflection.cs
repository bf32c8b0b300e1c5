using System;
using System.Linq.Expressions;

namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// Names of the members that lambda expressions pick, as grid fields bind them.
    /// </summary>
    public static class Reflection
    {
        /// <summary>
        /// The dotted member path of the expression, such as "ModuleIo.Product.Id"; a conversion around the
        /// member is looked through.
        /// </summary>
        public static string GetMemberName<T, TResult>(Expression<Func<T, TResult>> expression)
        {
            var body = expression.Body is UnaryExpression unary ? unary.Operand : expression.Body;
            var path = string.Empty;
            while (body is MemberExpression member)
            {
                path = path.Length == 0 ? member.Member.Name : member.Member.Name + "." + path;
                body = member.Expression;
            }
            return path;
        }
    }
}
