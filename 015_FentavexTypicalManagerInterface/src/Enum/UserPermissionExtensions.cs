using System.ComponentModel;
using System.Linq;

namespace Fentavex.TypicalManager.Interface.Enum
{
	public static class UserPermissionExtensions
	{
		/// <summary>
		/// The permission's description ("Library - Article"), its name when it has none.
		/// </summary>
		public static string GetDescriptionText(this UserPermission permission)
			=> typeof(UserPermission).GetField(permission.ToString())?.GetCustomAttributes(typeof(DescriptionAttribute), false).OfType<DescriptionAttribute>().FirstOrDefault()?.Description ?? permission.ToString();
	}
}
