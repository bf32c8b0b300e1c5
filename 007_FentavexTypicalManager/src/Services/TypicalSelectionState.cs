/*
 * Turns typical variables into text: an attribute variable takes the value of the attribute with
 * the same name, and any other variable takes its default. CollectVariableNames saves the typical
 * and its variable names in instance fields, replacing them on every call, and reports empty or
 * repeated names.
 */
namespace Fentavex.TypicalManager.Services
{
    using System.Collections.Generic;
    using System.Linq;
    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

    internal sealed class TypicalSelectionState : ITypicalVariableResolver
    {
        private TypicalBase typical;
        private List<string> variableNames;

        public string ResolveVariableValue(ITypicalVariable typicalVariable, IReadOnlyCollection<IAttributeBase> attributes)
        {
            if (typicalVariable == null) return null;
            // The name match uses string ==, so it is ordinal and case-sensitive, and only the
            // first match counts. Null attributes also fall back to the default.
            var attribute = typicalVariable.Type == VariableTypes.Attribute ? attributes?.FirstOrDefault(a => a.Name == typicalVariable.Name) : null;
            // Example: for a variable named "Size" with default "10", an attribute Size holding 25
            // gives "25", and no attribute gives "10".
            return attribute != null ? AttributeValueAccess.GetValueAsText(attribute) : typicalVariable.Default;
        }

        public string ResolveVariableDisplay(ITypicalVariable typicalVariable, IReadOnlyCollection<IAttributeBase> attributes)
            => typicalVariable == null ? null : ResolveVariableValue(typicalVariable, attributes) + typicalVariable.SufFix;

        public void CollectVariableNames(ITypicalBase typicalBase, List<string> errors)
        {
            // Input that is not a TypicalBase leaves typical null and the name list empty, so no
            // errors are added.
            typical = typicalBase as TypicalBase;
            variableNames = typical?.TypicalVariables.Select(v => v.Name).ToList() ?? new List<string>();
            // Grouping adds each bad name once. For example, the names A, B, A and an empty name
            // add "A" and "" to errors.
            errors.AddRange(variableNames.GroupBy(n => n).Where(g => string.IsNullOrEmpty(g.Key) || g.Count() > 1).Select(g => g.Key));
        }
    }
}
