/*
 * Unknown is 0; Release_Candidate keeps its underscore in ToString.
 */
namespace Fentavex.TypicalManager.Utils.Helpers
{
	public enum ApplicationReleaseStatus
	{
		Unknown,
		Release,
		Release_Candidate,
		Beta,
		Alpha
	}
}
