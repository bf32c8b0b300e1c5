/*
 * Adds nothing to EnumConverter; it converts values of the given enum type to and from their
 * names.
 */
using System;
using System.ComponentModel;

namespace Fentavex.TypicalManager.DevExpressComponent.Support
{
    public class AttributeFieldEnumTypeConverter : EnumConverter
    {
        public AttributeFieldEnumTypeConverter(Type enumType) : base(enumType) { }
    }
}
