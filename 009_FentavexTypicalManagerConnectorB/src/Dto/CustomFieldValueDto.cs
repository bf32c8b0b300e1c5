/*
 * One custom field value, with a slot for each kind of value and the field it belongs to, rendered
 * as culture-independent text for the article mapper.
 */
using System;
using System.Globalization;
using Fentavex.TypicalManager.Connector.BeeFinity.Interfaces;

namespace Fentavex.TypicalManager.Connector.BeeFinity
{
    public class CustomFieldValueDto : ICustomFieldValueDto
    {
        public double? NumberValue { get; set; }
        public string StringValue { get; set; }
        public DateTimeOffset? DateValue { get; set; }
        public bool BooleanValue { get; set; }
        public string[] StringValues { get; set; }
        public CustomFieldDto CustomField { get; set; }

        /// <summary>
        /// A boolean field gives its flag; any other gives the first typed value that is set, or null.
        /// </summary>
        public string GetValueAsString()
        {
            // Boolean is checked first because BooleanValue is not nullable and would otherwise
            // always count as set; the type name matches in any letter case.
            if (string.Equals(CustomField?.Type, "Boolean", StringComparison.OrdinalIgnoreCase))
                return BooleanValue.ToString(CultureInfo.InvariantCulture);
            // Number takes precedence, then text, then date, then list. The invariant culture
            // keeps 2.5 as "2.5" in every locale, a date drops its time and offset, and ["a","b"]
            // becomes "a, b".
            return NumberValue?.ToString(CultureInfo.InvariantCulture)
                ?? StringValue
                ?? DateValue?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
                ?? (StringValues == null ? null : string.Join(", ", StringValues));
        }
    }
}
