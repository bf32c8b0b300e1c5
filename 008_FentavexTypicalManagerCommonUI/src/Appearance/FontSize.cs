/*
 * Font point sizes the look-and-feel helper accepts; each member's value is the size applied.
 */
namespace Fentavex.TypicalManager.Common.UI.Appearance
{
	public enum FontSize
	{
		Small = 7,

		Normal = 8,

		Large = 10,

		XLarge = 12
	}
}
