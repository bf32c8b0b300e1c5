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

    /// <summary>
    /// The same member path under the names the template screens use.
    /// </summary>
    public static class Members<T>
    {
        public static string Name(Expression<Func<T, object>> member) => ExpressionTools.GetProperty(member);
    }

    public static class ReflectionHelper
    {
        public static string GetMemberName<T>(Expression<Func<T, object>> member) => ExpressionTools.GetProperty(member);
    }

    public static class TypeSupport<T>
    {
        public static string PropertyName(Expression<Func<T, object>> member) => ExpressionTools.GetProperty(member);
    }

    public static class DataMember<T>
    {
        public static string GetPropertyName(Expression<Func<T, object>> member) => ExpressionTools.GetProperty(member);
    }

    public static class SafeProperties<T>
    {
        public static string GetName(Expression<Func<T, object>> member) => ExpressionTools.GetProperty(member);
    }

    public static class ReflectionUtils
    {
        /// <summary>The dotted member path the expression picks, as grid fields bind it.</summary>
        public static string GetPropertyPath<T>(Expression<Func<T, object>> member) => ExpressionTools.GetProperty(member);
    }
}
