/*
 * Holds version parts beside a full version literal that matches them (5.1, 24, 02, 1 give
 * 5.1.2402.1) but is not built from them, so editing a part alone leaves it unchanged.
 */
namespace App
{
	internal static class BuildVersion2402
	{
		private const string MajorMinor = "5.1";

		private const string Year = "24";

		private const string Month = "02";

		private const string Revision = "1";

		internal const string FullVersion = "5.1.2402.1";
	}
}
