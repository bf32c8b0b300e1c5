/*
 * Builds display text for configuration attribute values and compares an attribute's value with
 * another object, using the text form for look-up attributes.
 */
using JetBrains.Annotations;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
	public static class ProductConfigurationValueExtension
	{
		[CanBeNull]
		public static string GetAttributeDisplayText([NotNull] this IProductConfigurationAttributeBase e)
			=> e?.ValueAsText switch
			{
				"" => "not set",
				null => "not set".Localize(),
				var x => x
			};

		/// <summary>
		/// is equal between 2 values
		/// </summary>
		/// <param name="e">this</param>
		/// <param name="x">the other</param>
		/// <returns></returns>
		public static bool HasEqualValue([NotNull] this IProductConfigurationAttributeBase e, object x)
		{
			if (object.Equals(e.ValueAsObject, x))
			{
				return true;
			}

			// Only look-up attributes get a text comparison. With ValueAsText "5" and x = 5,
			// Convert.ToString(5) gives "5", so the values are equal. Blank text also counts as
			// equal to a null x.
			return e is IProductConfigurationAttributeLookUp self
				// null is null
				&& (System.String.IsNullOrWhiteSpace(self.ValueAsText) && x is null
					|| object.Equals(self.ValueAsText, System.Convert.ToString(x)));
		}
	}
}
