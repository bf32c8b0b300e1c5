using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Client
{
	/// <summary>
	/// Reads a profile's rights: permissions as names or numbers, separated by semicolons or commas; unknown ones are
	/// left out.
	/// </summary>
	internal class DataAccessRightsService
	{
		public List<UserPermission> ParseUsers(string permissions)
		{
			var result = new List<UserPermission>();
			foreach (var text in (permissions ?? string.Empty).Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
			{
				if (Enum.TryParse(text.Trim(), out UserPermission permission))
				{
					result.Add(permission);
				}
			}
			return result;
		}
	}
}
