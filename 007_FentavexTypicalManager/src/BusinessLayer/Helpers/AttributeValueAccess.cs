/*
 * Reads and writes the stored value of any attribute object by reflection, without needing a
 * shared type. Reads walk the type chain for a Value property or an fValue field, while writes
 * first try an Apply(object) method. The text and number readers all build on the raw read, and
 * the alias methods return exactly what the Get methods return.
 */
using System;
using System.Globalization;
using System.Reflection;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
	/// <summary>
	/// Reads an attribute's stored value: its <c>Value</c> property, else the <c>fValue</c> field its subclasses keep.
	/// </summary>
	internal static class AttributeValueAccess
	{
		private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;

		public static object GetValueAsObject(object attribute)
		{
			// Goes from the runtime type down through its bases, checking only the members each
			// level declares. The most derived declaration therefore wins, so a derived fValue
			// field beats a base Value property. A null attribute gives null.
			for (var t = attribute?.GetType(); t != null; t = t.BaseType)
			{
				var p = t.GetProperty("Value", Members | BindingFlags.DeclaredOnly);
				// Indexers named Value are skipped, since they would need arguments to read.
				if (p != null && p.GetIndexParameters().Length == 0) return p.GetValue(attribute);
				var f = t.GetField("fValue", Members | BindingFlags.DeclaredOnly);
				if (f != null) return f.GetValue(attribute);
			}
			return null;
		}

		/// <summary>
		/// Writes through the attribute's <c>Apply</c>, else its <c>Value</c> property, else its <c>fValue</c> field.
		/// </summary>
		public static void SetValueAsObject(object attribute, object value)
		{
			// Apply is looked up across the whole hierarchy and must take exactly one object
			// parameter; when it is found, nothing else is written. A null attribute makes the
			// whole method do nothing.
			var apply = attribute?.GetType().GetMethod("Apply", Members, null, new[] { typeof(object) }, null);
			if (apply != null) { apply.Invoke(attribute, new[] { value }); return; }
			for (var t = attribute?.GetType(); t != null; t = t.BaseType)
			{
				var p = t.GetProperty("Value", Members | BindingFlags.DeclaredOnly);
				// A value of another type is converted to the property's type, or to the
				// underlying type of a nullable one, using the current culture. For example, "3,5"
				// set on a double? Value under a German culture stores 3.5, and an unconvertible
				// value makes Convert.ChangeType throw.
				if (p != null && p.CanWrite && p.GetIndexParameters().Length == 0) { p.SetValue(attribute, value == null || p.PropertyType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType, CultureInfo.CurrentCulture)); return; }
				var f = t.GetField("fValue", Members | BindingFlags.DeclaredOnly);
				// The field is set without conversion, so the value must already fit the field's
				// type.
				if (f != null) { f.SetValue(attribute, value); return; }
			}
		}

		/// <summary>
		/// Numbers and enums convert directly, so int 7 gives 7.0. Strings are parsed with the
		/// current culture, so "1.5" can fail under a comma-decimal culture and give null. A bool
		/// goes through its text "True", which does not parse, so it also gives null.
		/// </summary>
		public static double? GetValueAsNumeric(object attribute) => GetValueAsObject(attribute) switch
		{
			null => null,
			IConvertible c when !(c is string) && !(c is bool) => c.ToDouble(CultureInfo.InvariantCulture),
			var v => double.TryParse(v.ToString(), NumberStyles.Float, CultureInfo.CurrentCulture, out var d) ? d : (double?)null,
		};

		/// <summary>
		/// Formats with the current culture, while GetValueOriginal uses the invariant one: 1.5
		/// reads as "1,5" here and "1.5" there under a German culture. A missing value gives an
		/// empty string.
		/// </summary>
		public static string GetValueAsText(object attribute) => Convert.ToString(GetValueAsObject(attribute), CultureInfo.CurrentCulture) ?? string.Empty;

		public static string GetValueOriginal(object attribute) => Convert.ToString(GetValueAsObject(attribute), CultureInfo.InvariantCulture) ?? string.Empty;

		public static string GetValueOriginalAsString(object attribute) => GetValueOriginal(attribute);

		public static string GetValueFormattedAsString(object attribute) => GetValueAsText(attribute);

		public static object ValueAsObject(object attribute) => GetValueAsObject(attribute);

		public static double? ValueAsNumeric(object attribute) => GetValueAsNumeric(attribute);

		public static string ValueAsText(object attribute) => GetValueAsText(attribute);

		public static string ValueOriginal(object attribute) => GetValueOriginal(attribute);

		public static object EvaluateExpression(Interface.BusinessLayer.Attribute.IAttributeBase attribute, string value) =>
			AttributeExtensionsExpression.EvaluateExpression(attribute, value);
	}
}
