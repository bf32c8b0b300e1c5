using System;
using Language = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
	/// <summary>
	/// The text the user sees for a text key or an enum member.
	/// </summary>
	internal static class TextValue
	{
		internal static string Of(string name) => Language.GetString(name);

		internal static string Of(Enum value) => Core.GetEnumDescription(value);
	}
}
