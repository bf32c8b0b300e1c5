/*
 * Process is 0, so default(ImportState) is Process, not Wait or Abort.
 */
namespace Fentavex.TypicalManager.Utils.Enums
{
	public enum ImportState
	{
		Process,
		Wait,
		Abort
	}
}
