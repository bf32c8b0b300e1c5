/*
 * Fixed command labels as public string constants; several contain spaces or a dash, so
 * comparisons must use the exact text.
 */
namespace App
{
	public static class CommandNames
	{
		public const string Divide = "Divide";

		public const string Save = "Save";

		public const string Generate = "Generate";

		public const string Calculate = "Calculate";

		public const string Import = "Import";

		/// <summary>
		/// Differs from Import by a space and a second word, so the two never compare equal.
		/// </summary>
		public const string ImportAction = "Import action";

		/// <summary>
		/// OptOut and OptIn are single words with no space, unlike the two-word labels around them.
		/// </summary>
		public const string OptOut = "OptOut";

		public const string OptIn = "OptIn";

		public const string ShowArticlesBeeFinity = "Show Articles - BeeFinity";

		public const string ShowArticlesLocal = "Show Articles - Local";

		public const string Find = "Find";

		public const string GoTo = "Go To";

		public const string Refresh = "Refresh";

		public const string CountHelp = "Count help";

		public const string LicenseSpringLogin = "LicenseSpring Login";

		public const string AttributeValueLoopDetected = "Attribute value loop detected";
	}
}
