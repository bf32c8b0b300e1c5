/*
 * Reads the value set config attributes whose type is Selectable, and the remaining ones, and
 * joins their attribute names in sequence order with the resource 17109 separator. It also derives
 * a combined global id for a module's value set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    internal static class ValueSetExtensions
    {
        public static IList<IValueSetConfigAttribute> GetSelectedConfigAttributes(this IValueSet valueSet)
        {
            return valueSet.Config.GetSelectedConfigAttributes();
        }

        public static IList<IValueSetConfigAttribute> GetSelectedConfigAttributes(this IValueSetConfig valueSetConfig)
        {
            // The selection is computed on each call from the config type; nothing is cached.
            return valueSetConfig.ValueSetConfigAttributes.Where(f => f.ConfigType == global::Fentavex.TypicalManager.Interface.BusinessLayer.Enum.ValueSetConfigType.Selectable).ToList();
        }

        public static String GetSelectedAttributeNames(this IValueSetConfig valueSetConfig)
        {
            return String.Join(ResourceStrings.GetMessage(17109), SequenceNumbers.OrderBySequence<IValueSetConfigAttribute>(valueSetConfig.GetSelectedConfigAttributes()).Select(f => f.Attribute.Name));
        }

        public static String GetUnselectedAttributeNames(this IValueSetConfig valueSetConfig)
        {
            // Except returns the distinct config attributes that are not Selectable before they
            // are ordered and joined.
            return String.Join(ResourceStrings.GetMessage(17109), SequenceNumbers.OrderBySequence<IValueSetConfigAttribute>(valueSetConfig.ValueSetConfigAttributes.Except<IValueSetConfigAttribute>(valueSetConfig.GetSelectedConfigAttributes())).Select(f => f.Attribute.Name));
        }

        /// <summary>
        /// A selectable instance combines the value set id with its definition's global id, so the
        /// result depends on the definition, not on the instance. Other modules use their own
        /// GlobalId.
        /// </summary>
        internal static Guid CombineValueSetGlobalId(this IModuleBase moduleBase)
        {
            if (moduleBase is ISelectableInstance x)
            {
                return GuidHelper.Combine(moduleBase.ValueSet.GlobalId, x.DefinitionGlobalId);
            }

            return GuidHelper.Combine(moduleBase.ValueSet.GlobalId, moduleBase.GlobalId);
        }
    }
}
