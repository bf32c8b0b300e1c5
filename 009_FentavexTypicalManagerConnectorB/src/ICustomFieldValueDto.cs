/*
 * Holds one custom field value in typed slots next to its field definition; GetValueAsString gives
 * that value as text.
 */
using System;

namespace Fentavex.TypicalManager.Connector.BeeFinity.Interfaces
{
    public interface ICustomFieldValueDto
    {
        double? NumberValue { get; set; }
        string StringValue { get; set; }
        DateTimeOffset? DateValue { get; set; } 
        bool BooleanValue { get; set; }
        string[] StringValues { get; set; }
        CustomFieldDto CustomField { get; set; }

        string GetValueAsString();
    }
}
