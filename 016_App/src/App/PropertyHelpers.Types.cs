using System;

namespace App
{
    public static partial class PropertyHelpers
    {
        /// <summary>
        /// True for a simple value type: primitives, enums, string, decimal, date, Guid and their
        /// nullable forms.
        /// </summary>
        private static bool IsSimpleType(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                   || type == typeof(DateTime) || type == typeof(Guid);
        }
    }
}
