using System;
using System.ComponentModel;
using System.Reflection;

namespace Fentavex.TypicalManager.Client
{
	/// <summary>
	/// The text an enum member shows.
	/// </summary>
	internal static class Core
	{
		/// <summary>
		/// The member's [Description], or its name where it has none.
		/// </summary>
		internal static string GetEnumDescription(Enum value)
			=> value.GetType().GetField(value.ToString())?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? value.ToString();
	}
}
