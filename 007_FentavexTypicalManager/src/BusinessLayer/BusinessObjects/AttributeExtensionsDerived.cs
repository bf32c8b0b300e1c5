/*
 * Pushes a change made on one attribute out to its derived copies. The methods that take an old
 * value rewrite only the copies that still hold that old expression, description or filter string.
 * The two "ForAll" methods set the value type or main type on every copy. GetDerivedCopies picks
 * where the copies come from: the panel definition, then the project definition, then the root
 * provider for root attributes, then the resolver for derived attributes, and otherwise an empty
 * list.
 */
using System.Collections;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Services;
	
namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    internal static class AttributeExtensionsDerived
    {
        /// <summary>
        /// The checks run in a fixed order and the first that matches decides the source, so an
        /// attribute with a panel definition never reaches the project or root lookups.
        /// </summary>
        private static IList GetDerivedCopies(this AttributeBase attribute)
        {
            IList derivedAttributes;
            if (attribute.PanelDefinition != null)
            {
                derivedAttributes = attribute.PanelDefinition.GetDerivedAttributes(attribute);
            }
            else if (attribute.ProjectDefinition != null)
            {
                derivedAttributes = attribute.ProjectDefinition.GetDerivedAttributes(attribute);
            }
            else if (attribute.IsRoot)
            {
                derivedAttributes = RootProviderLocator.GetDerivedAttributes((IRootDerived)attribute);
            }
            else if (attribute.IsDerived)
            {
                derivedAttributes = DerivedAttributeResolver.GetDerivedAttributes((IHierarchyNode)attribute);
            }
            else
            {
                derivedAttributes = new List<AttributeBase>();
            }

            // A null from any source becomes an empty list, so callers can loop over the result
            // without a null check.
            return derivedAttributes ?? new List<AttributeBase>();
        }

        internal static void SetExpressionWhereExpressionMatches(this AttributeBase attribute, string newExpression, string oldExpression)
        {
            foreach (object item in GetDerivedCopies(attribute))
            {
                AttributeBase derived = (AttributeBase)item;
                // A copy whose expression was edited on its own is left alone. With old "A+1" and
                // new "A+2", only copies still holding exactly "A+1" change.
                if (derived.Expression == oldExpression)
                {
                    derived.SetExpressionValue(newExpression);
                }
            }
        }

        internal static void SetDescriptionWhereDescriptionMatches(this AttributeBase attribute, string newDescription, string oldDescription)
        {
            foreach (AttributeBase derived in GetDerivedCopies(attribute))
            {
                if (derived.Description == oldDescription)
                {
                    derived.SetDescriptionValue(newDescription);
                }
            }
        }

        internal static void SetFilterStringWhereFilterStringMatches(this AttributeCount attribute, string newFilterString, string oldFilterString)
        {
            foreach (object item in GetDerivedCopies(attribute))
            {
                // Each copy must be an AttributeCount, or this cast throws InvalidCastException
                // and stops the loop partway.
                AttributeCount derived = (AttributeCount)item;
                if (derived.FilterString == oldFilterString)
                {
                    derived.SetFilterStringValue(newFilterString);
                }
            }
        }

        /// <summary>
        /// There is no old-value comparison here, so every copy is overwritten, including ones set
        /// differently on their own.
        /// </summary>
        internal static void SetValueTypeForAll(this AttributeCount attribute, AttributeCountValueType valueType)
        {
            foreach (object item in GetDerivedCopies(attribute))
            {
                ((AttributeCount)item).SetValueTypeValue(valueType);
            }
        }

        internal static void SetMainTypeForAll(this AttributeCount attribute, AttributeCountMainType mainType)
        {
            foreach (object item in GetDerivedCopies(attribute))
            {
                ((AttributeCount)item).SetMainTypeValue(mainType);
            }
        }
    }
}
