/*
 * Reads and stores take-over values for an attribute. The read side fetches the original value
 * from a target container and, when an expression is set, evaluates that expression with it. The
 * write side ignores repeated values, only marks the attribute as initialized on the first new
 * value, and refreshes the relation or the attribute on later changes.
 */
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
#pragma warning disable CS1591

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    internal static class AttributeExtensionsTakeOverValue
    {
        internal static string GetTakeOverValueText(this IAttributeTakeOver attributeTakeOver, IAttributeContainer target)
        {
            if (target == null)
            {
                return string.Empty;
            }

            // The original value may be null here, and then null is passed on.
            var value = attributeTakeOver.GetOriginalTakeOverValue(target)?.ToString();

            if (StringChecks.IsNullOrEmptyText(attributeTakeOver.Expression))
            {
                return value;
            }

            return StringChecks.IsBlank(AttributeValueAccess.EvaluateExpression(attributeTakeOver, value));
        }

        internal static void SetTakeOverValue(this IAttributeTakeOver e, string v)
        {
            // If the new value equals the stored one, nothing is stored or refreshed.
            if (v == e.PreviousValue)
            {
                return;
            }
            e.PreviousValue = v;
            // The first differing value is stored without a refresh. For example, with
            // PreviousValue null, "5" only sets ValueInitialized, and a later "7" triggers a
            // refresh.
            if (!e.ValueInitialized)
            {
                e.ValueInitialized = true;
                return;
            }
            // An attribute with a relation refreshes all of the relation's attribute bases instead
            // of just itself.
            if (e.HasRelation)
            {
                AttributeRelationExtensions.RefreshAttributeBases(e.AttributeRelation);
                return;
            }
            AttributeExtensions.RefreshAttribute(e);
        }
    }
}
