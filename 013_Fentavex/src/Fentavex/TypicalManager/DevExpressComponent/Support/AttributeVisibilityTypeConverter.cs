/*
 * Binds the shared enum converter base to ReportAttributeField.VisibilityType.
 */
namespace Fentavex.TypicalManager.DevExpressComponent.Support
{
    public class AttributeVisibilityTypeConverter : AttributeFieldEnumTypeConverter
    {
        public AttributeVisibilityTypeConverter() : base(typeof(ReportAttributeField.VisibilityType)) { }
    }
}
