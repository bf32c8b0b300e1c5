/*
 * Pairs a skin's internal name, used for matching, with its caption shown to users.
 */
namespace Fentavex.TypicalManager.Common.UI.Appearance
{
	public interface ISkin
	{
		string Name { get; }

		string DisplayName { get; }
	}
}
