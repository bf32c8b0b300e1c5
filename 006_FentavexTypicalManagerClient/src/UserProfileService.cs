using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Client
{
	/// <summary>
	/// A profile's rights as it keeps them: the permissions' names separated by semicolons (read back by
	/// <see cref="DataAccessRightsService.ParseUsers"/> and at login).
	/// </summary>
	internal class UserProfileService
	{
		public string GetRights(UserPermission[] permissions) => string.Join(";", permissions);
	}
}
