using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
	/// <summary>
	/// The value checks the product configuration views make on a configuration attribute.
	/// </summary>
	public static class ProductConfigurationAttributeValueExtensions
	{
		public static string GetAttributeValueString(this IAttributeBase attribute) => attribute.ValueAsText;

		/// <summary>
		/// Whether the attribute holds the given value.
		/// </summary>
		public static bool EqualsWithAttributeValue(this IAttributeBase attribute, object value) => Equals(attribute.ValueAsObject, value);

		/// <summary>
		/// Whether the attribute's value is calculated from its expression.
		/// </summary>
		public static bool IsCalculated(this IAttributeBase attribute) => attribute.IsFormula();
	}
}
