/*
 * Docking side for a detail panel: Default is -1 and the four sides are 0 to 3.
 */
namespace Fentavex.TypicalManager.Common.UI.Enums
{
	public enum DetailDockingType
	{
		Default = -1,

		Top = 0,

		Right = 1,

		Bottom = 2,

		Left = 3
	}
}
