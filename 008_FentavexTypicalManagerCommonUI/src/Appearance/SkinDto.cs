/*
 * Immutable skin record created by the look-and-feel helper, holding the internal name and the
 * shortened display name.
 */
namespace Fentavex.TypicalManager.Common.UI.Appearance
{
	internal class SkinDto : ISkin
	{
		internal SkinDto(string name, string displayName)
		{
			Name = name;
			DisplayName = displayName;
		}

		public string Name { get; }

		public string DisplayName { get; }
	}
}
