using System;
using System.Collections.Generic;
using System.Linq;

namespace Fentavex.TypicalManager.Client.Controllers
{
	internal static class ControllerHelper
	{
		/// <summary>
		/// Each member of the enum type with the text the user sees for it, in declaration order.
		/// </summary>
		internal static List<KeyValuePair<Enum, string>> EnumToDictionary(Type enumType)
			=> Enum.GetValues(enumType).Cast<Enum>().Select(value => new KeyValuePair<Enum, string>(value, TextValue.Of(value))).ToList();
	}
}
