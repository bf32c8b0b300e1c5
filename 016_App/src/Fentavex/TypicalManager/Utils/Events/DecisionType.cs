/*
 * Default is 0, so an unset DecisionType reads as Default.
 */
namespace Fentavex.TypicalManager.Utils.Events
{
	public enum DecisionType
	{
		Default,
		Yes,
		No,
		Cancel
	}
}
