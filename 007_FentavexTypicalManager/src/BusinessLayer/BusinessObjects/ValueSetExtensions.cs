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
        public static IList<IValueSetConfigAttribute> GetSelectedConfigAttributes(this IValueSet e)
        {
            return e.Config.GetSelectedConfigAttributes();
        }

        /// <summary>
        /// Only attributes whose ConfigType is Selectable count as selected.
        /// </summary>
        public static IList<IValueSetConfigAttribute> GetSelectedConfigAttributes(this IValueSetConfig e)
        {
            return e.ValueSetConfigAttributes.Where(f => f.ConfigType == global::Fentavex.TypicalManager.Interface.BusinessLayer.Enum.ValueSetConfigType.Selectable).ToList();
        }

        public static String GetSelectedAttributeNames(this IValueSetConfig e)
        {
            return String.Join(ResourceStrings.GetMessage(17109), SequenceNumbers.OrderBySequence<IValueSetConfigAttribute>(e.GetSelectedConfigAttributes()).Select(f => f.Attribute.Name));
        }

        public static String GetUnselectedAttributeNames(this IValueSetConfig e)
        {
            // Except is a set operation, so attributes that appear more than once are listed only
            // once.
            return String.Join(ResourceStrings.GetMessage(17109), SequenceNumbers.OrderBySequence<IValueSetConfigAttribute>(e.ValueSetConfigAttributes.Except<IValueSetConfigAttribute>(e.GetSelectedConfigAttributes())).Select(f => f.Attribute.Name));
        }

        internal static Guid CombineValueSetGlobalId(this IModuleBase e)
        {
            // Selectable instances combine with their definition's id, so all instances of one
            // definition get the same value.
            if (e is ISelectableInstance x)
            {
                return GuidHelper.Combine(e.ValueSet.GlobalId, x.DefinitionGlobalId);
            }

            return GuidHelper.Combine(e.ValueSet.GlobalId, e.GlobalId);
        }
    }
}
