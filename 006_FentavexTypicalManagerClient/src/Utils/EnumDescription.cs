/*
 * Gives an enum value its display text by reflection, reading the Description attribute on the
 * field of the same name.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// A value with no field of its own, such as a flags combination "A, B" or an undefined 5, gets
    /// null from GetField and falls back to that text.
    /// </summary>
    public static class EnumDescription
    {
        /// <summary>The value's Description attribute text, else its name.</summary>
        public static string GetDescription(this Enum value) =>
            value.GetType().GetField(value.ToString())?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? value.ToString();
    }
}
