/*
 * Reads and updates the attributes and selection typicals of a module. UpdateAttributeValues
 * copies values from a value set into the module's configured attributes. The one-argument form
 * uses the module's own ValueSet. GetOwnerProject and GetSelectionTypicals find related objects by
 * walking owners or by switching on the module's concrete interface.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public static class ModuleBaseExtensions
    {
        [CanBeNull]
        public static IAttributeBase FindAttribute([CanBeNull] this IModuleBase e, [NotNull] string attributeName)
        {
            // Name matching uses ==, so it is exact and case-sensitive; the first match wins, and
            // no match gives null.
            return e.Attributes
                    .FirstOrDefault(x => x.Name == attributeName);
        }

        [CanBeNull]
        public static IProject GetOwnerProject([CanBeNull] this IModuleBase e)
        {
            if (e == null)
            {
                return null;
            }

            // The walk starts at the module itself, so a module that is an IProject is returned as
            // is.
            ILinked x = e;
            while (!(x is IProject))
            {
                x = x.GetOwner() as ILinked;
                // The walk ends with null when an owner is not ILinked, or when the chain ends
                // before a project.
                if (x == null)
                {
                    return null;
                }
            }

            return x as IProject;
        }

        internal static void ProcessAttributes([CanBeNull] this IModuleBase e)
        {
            // Nothing is done without a value set, since the value-set attributes come from it.
            if (e?.ValueSet == null)
            {
                return;
            }

            // Configured attributes come first, then value-set attributes, and both go to
            // CollectionHelper2.AddRange with AttributeExtensions.Clear as the callback.
            CollectionHelper2.AddRange(AttributeExtensionsValueSet.GetConfiguredAttributes(e).Concat(AttributeExtensionsValueSet.GetValueSetAttributes(e)), x => AttributeExtensions.Clear(x));
        }

        internal static void UpdateAttributeValues([CanBeNull] this IModuleBase e)
        {
            // A null module passes a null value set, and the overload then returns without work.
            e.UpdateAttributeValues(e?.ValueSet);
        }

        internal static void UpdateAttributeValues([CanBeNull] this IModuleBase e, [CanBeNull] IValueSet valueSet)
        {
            if (e == null || valueSet == null)
            {
                return;
            }

            foreach (var t in AttributeExtensionsValueSet.GetConfiguredAttributes(e, valueSet))
            {
                // Attributes with a relation are skipped unless their evaluation is ignored.
                // Attributes without a relation are always copied.
                if (t.HasRelation && AttributeExtensions.IsEvaluationIgnored(t) == false)
                {
                    continue;
                }
                var sourceValue = AttributeExtensionsValueSet.GetValueSetAttributeValue(t, e, valueSet);
                // When the value set has no matching value, the attribute's value is set to null
                // rather than left unchanged.
                t.ValueAsObject = sourceValue?.ValueAsObject;

                if (t is IAttributeArticle x)
                {
                    // Counts are copied only when both the target and the source are article
                    // attributes; otherwise the count stays as it was.
                    if (sourceValue is IAttributeArticle y)
                    {
                        x.Count = y.Count;
                    }
                }
            }
        }
        internal static IEnumerable<IAttributeBase> GetSelectedAttributes([CanBeNull] this IModuleBase e)
        {
            // The query is lazy, so Selected is read when it is enumerated; a null module gives an
            // empty sequence.
            return e?.Attributes.Where(x => x.Selected) ??
                   Enumerable.Empty<IAttributeBase>();
        }

        [NotNull]
        [ItemNotNull]
        internal static IEnumerable<ISelectionTypicalBase> GetSelectionTypicals([CanBeNull] this IModuleBase e)
        {
            // Unlike the other helpers here, a null module throws.
            _ = e ?? throw new ArgumentNullException(nameof(e));

            return e switch
            {
                IModuleElectrical x => x.SelectionTypicalElectricals,
                IModuleLogical x => x.SelectionTypicalLogicals,
                IModuleScada x => x.SelectionTypicalScadas,
                IModuleDocument x => x.SelectionTypicalDocuments,
                ITemplateElectrical x => x.TypicalElectricals.Concat<ISelectionTypicalElectrical>(new ISelectionTypicalElectrical[] { x.TemplateTypical }.Where(t => t != null)),
                ITemplateDocument x => new ISelectionTypicalDocument[] { x.TemplateTypical }.Where(t => t != null),
                ITemplateSoftware x => x.TypicalSoftwares.Concat<ISelectionTypicalSoftware>(new ISelectionTypicalSoftware[] { x.TemplateTypical }.Where(t => t != null)),
                _ => Enumerable.Empty<ISelectionTypicalBase>()
            };
        }
    }
}
