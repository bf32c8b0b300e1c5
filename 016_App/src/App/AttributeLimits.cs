/*
 * Two integer limits and one dotted text prefix, all compile-time constants.
 */
namespace App
{
	public static class AttributeLimits
	{
		public const int MaxNameLength = 26;

		public const int MaxDisplayLength = 25;

		public const string AttributePrefix = "Product.Attribute.";
	}
}
