/*
 * Same layout for a later build: 5.1, 24, 07 and 0 match the literal 5.1.2407.0, but it is not
 * computed from them, so the parts and the literal must be edited together.
 */
namespace App
{
	internal static class BuildVersion2407
	{
		private const string MajorMinor = "5.1";

		private const string Year = "24";

		private const string Month = "07";

		private const string Revision = "0";

		internal const string ReleaseFullVersion = "5.1.2407.0";
	}
}
