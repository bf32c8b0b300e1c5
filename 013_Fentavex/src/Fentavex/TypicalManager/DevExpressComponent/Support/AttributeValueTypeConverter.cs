/*
 * Binds the shared enum converter base to ReportAttributeField.AttributeReportValueType.
 */
namespace Fentavex.TypicalManager.DevExpressComponent.Support
{
    public class AttributeValueTypeConverter : AttributeFieldEnumTypeConverter
    {
        public AttributeValueTypeConverter() : base(typeof(ReportAttributeField.AttributeReportValueType)) { }
    }
}
