/*
 * Returns an enum value's DescriptionAttribute text, or its ToString name when there is none.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace Fentavex.TypicalManager.AddIn.AutoCAD.Core.Utils
{
    public static class EnumHelper
    {
        public static string GetDescription(this Enum en)
        {
            // A combined flags value such as "A, B" matches no member, so the joined name string
            // is returned.
            var memberInfo = en.GetType().GetMember(en.ToString());

            if (memberInfo != null && memberInfo.Any())
            {
                var attributes = memberInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);

                if (attributes != null && attributes.Any())
                {
                    return ((DescriptionAttribute)attributes[0]).Description;
                }
            }

            return en.ToString();
        }
    }
}
