/*
 * Message texts; the first two are composite format strings with numbered placeholders that are
 * filled with string.Format, the rest are used as they stand.
 */
namespace App
{
	public static class ErrorMessages
	{
		/// <summary>
		/// With 'Source' and 'Target', string.Format turns this into: 'Source' and 'Target' can't
		/// both be NULL.
		/// </summary>
		public const string ErrorBothNull = "'{0}' and '{1}' can't both be NULL";

		/// <summary>
		/// Also has two placeholders, filled in the same order as the format arguments are passed.
		/// </summary>
		public const string ErrorMandatoryProperties = "One of the mandatory properties: '{0}' or '{1}' should be NULL";

		public const string ErrorWrongMethod = "Wrong method called!";

		public const string ErrorRelationTypeChange = "Cannot change relation type of take over relation.";

		public const string ErrorUnknownType = "Unknown type";

		public const string ErrorUnknownLinkType = "Unknown object link type";

		public const string ErrorObjectNotFound = "Object not found";

		public const string ErrorUnknownField = "Unknown data field or property";

		public const string ErrorFixedValue = "Can not change a fixed value";

		public const string ErrorCollectionType = "Type not accepted into collection";

		public const string ErrorRootType = "Only IRootDerived Root objects accepted";

		public const string ErrorProductMapping = "An inconcystensy was found when mapping a product to its orignal product";

		public const string ErrorMixedSources = "Cannot link list of sources from different base classes";

		public const string ErrorAttributeNotReady = "Cannot calculate Attribute values when configuration is not yet ready";
	}
}
