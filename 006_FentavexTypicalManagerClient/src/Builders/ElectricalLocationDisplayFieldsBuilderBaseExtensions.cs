using System;
using System.Linq.Expressions;
using Fentavex.TypicalManager.Common.UI;

namespace Fentavex.TypicalManager.Client.Builders
{
    /// <summary>
    /// The header texts and bound property paths the electrical location builders ask themselves for.
    /// </summary>
    internal static class ElectricalLocationDisplayFieldsBuilderBaseExtensions
    {
        internal static string getTranslatedText(this ElectricalLocationDisplayFieldsBuilderBase builder, string key) =>
            Properties.Resources.GetString(key);

        internal static string GetPropertyName<T>(this ElectricalLocationDisplayFieldsBuilderBase builder, Expression<Func<T, object>> member) =>
            GridField.GetMemberPath(member.Body);
    }
}
