/*
 * Two application values; TypicalManager is 0, the default.
 */
namespace Fentavex.TypicalManager.Utils.Analytics
{
	public enum FentavexApplication
	{
		TypicalManager,
		TypicalManagerControlCenter
	}
}
