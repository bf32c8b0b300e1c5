using System;
using System.Linq.Expressions;

namespace Fentavex.TypicalManager.Common.UI
{
    /// <summary>
    /// A property path of a row type, read from a member expression such as x => x.IoType.Name.
    /// </summary>
    public sealed class PropertyPath
    {
        private readonly string fPath;

        private PropertyPath(string path)
        {
            fPath = path;
        }

        public static PropertyPath Create<T>(Expression<Func<T, object>> member) => new PropertyPath(ExpressionTools.GetProperty(member));

        /// <summary>
        /// The path as a grid field name, such as "IoType.Name".
        /// </summary>
        public string AsPropertyName() => fPath;
    }
}
