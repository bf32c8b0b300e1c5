/*
 * Decides whether an attribute's effects reach beyond its own module, and finds the attributes in
 * a module whose expressions mention another attribute by bracketed name. AffectsOutsideModule
 * checks the attribute's relation, take-over attributes in the same module, and the attributes
 * that reference it. The last two checks call AffectsOutsideModule again on other attributes, so a
 * shared static locker marks each attribute while it is being checked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
#pragma warning disable CS1591

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    internal static class AttributeExtensionsRelatedAttributes
    {
        /// <summary>
        /// Static and shared by every call, so an attribute marked during one outer check stays
        /// marked through the whole recursive walk until its own finally unlocks it.
        /// </summary>
        private static readonly FentavexBaseLocker fAffectOutSideModuleLocker = new FentavexBaseLocker();

        internal static bool AffectsOutsideModule(this IAttributeBase attributeBase)
        {
            // An attribute already marked by an outer call counts as not affecting anything, which
            // stops cycles such as A referencing B referencing A from recursing forever.
            if (attributeBase?.Module == null || fAffectOutSideModuleLocker.IsLocked(attributeBase))
            {
                return false;
            }

            // The lock is taken before any recursion can reach this attribute again, and the
            // finally below releases it on every return path and on exceptions.
            fAffectOutSideModuleLocker.Lock(attributeBase);
            try
            {
                if (attributeBase.HasRelation)
                {
                    if (HasRelationOutsideModule(attributeBase.AttributeRelation, attributeBase.Module))
                    {
                        return true;
                    }
                }

                // The TakeOver check looks at the whole module, not at this attribute's own
                // relation.
                if (attributeBase.ValueSetType == AttributeValueSetType.TakeOver)
                {
                    if (HasTakeOverIgnoringOutsideModule(attributeBase.Module))
                    {
                        return true;
                    }
                }

                if (HasReferencingAttributeOutsideModule(attributeBase))
                {
                    return true;
                }

                return false;
            }
            finally
            {
                fAffectOutSideModuleLocker.Unlock(attributeBase);
            }
        }

        private static bool HasRelationOutsideModule(IAttributeRelation attributeRelation, IModuleBase module)
        {
            // A relation counts as external when any of its attribute bases belongs to another
            // module, or when it holds any selection product interface attribute.
            if (attributeRelation.AttributeBases.Any(attribute => attribute.Module != module))
            {
                return true;
            }

            if (attributeRelation.Attributes.OfType<ISelectionProductInterfaceAttribute>().Any())
            {
                return true;
            }

            return false;
        }

        private static bool HasTakeOverIgnoringOutsideModule(IModuleBase moduleBase)
        {
            // Each RelationTakeOverIgnoring attribute in the module is checked recursively,
            // stopping at the first one that affects another module.
            return moduleBase.Attributes
                .Where(attribute => attribute.ValueSetType == AttributeValueSetType.RelationTakeOverIgnoring)
                .Any(AffectsOutsideModule);
        }

        private static bool HasReferencingAttributeOutsideModule(IAttributeBase attributeBase)
        {
            return attributeBase.GetSameNameAttributes()
                .Any(AffectsOutsideModule);
        }

        internal static IEnumerable<IAttributeBase> GetSameNameAttributes(this IAttributeBase attributeBase)
        {
            ArgumentGuard.CastAs<IAttributeBase>(attributeBase, ResourceStrings.GetMessage(546));
            // Spaces are removed and an opening bracket is added, so "Net Price" becomes
            // "[NetPrice", which is then found anywhere in another expression, ignoring case under
            // the current culture.
            var searchValue = $"[{attributeBase.Name.Replace(" ", string.Empty)}";
            return attributeBase.Module.Attributes
                .Where(attribute => StringChecks.IsBlank(attribute.Expression) && attribute.Expression.IndexOf(searchValue, StringComparison.CurrentCultureIgnoreCase) > -1 && attribute != attributeBase);
        }

        internal static IEnumerable<IAttributeBase> GetAttributesReferencingName(this IAttributeBase attributeBase)
        {
            ArgumentGuard.CastAs<IAttributeBase>(attributeBase, ResourceStrings.GetMessage(546));
            // An attribute with no expression text references nothing, so it gets an empty list
            // rather than a module scan.
            if (StringChecks.IsNullOrEmptyText(attributeBase.Expression))
            {
                return new List<IAttributeBase>();
            }
            // This is the reverse of GetSameNameAttributes: it scans this attribute's expression
            // for each module attribute's bracketed name, and it does not exclude the attribute
            // itself.
            return attributeBase.Module.Attributes
                .Where(attribute => attributeBase.Expression.IndexOf($"[{attribute.Name.Replace(" ", string.Empty)}", StringComparison.CurrentCultureIgnoreCase) > -1);
        }
    }
}
