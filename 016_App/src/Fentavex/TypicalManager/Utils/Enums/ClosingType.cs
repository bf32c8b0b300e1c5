/*
 * Unknown is 0, so default(ClosingType) is Unknown.
 */
namespace Fentavex.TypicalManager.Utils.Enums
{
	public enum ClosingType
	{
		Unknown,
		Consciously,
		Forced,
		Save
	}
}
