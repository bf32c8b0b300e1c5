/*
 * Parameterless delegate that returns a boolean for the before-copied-row check.
 */
namespace Fentavex.TypicalManager.Common.UI.Events
{
	public delegate bool BeforeCopiedRow();
}
