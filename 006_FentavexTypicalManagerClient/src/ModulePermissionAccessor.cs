using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client
{
	/// <summary>
	/// The modules the logged-in user's licence grants.
	/// </summary>
	internal class ModulePermissionAccessor
	{
		public IEnumerable<ModulePermission> ModulePermissions => ServiceLocator.Get<ICurrentUserContext>().ModulePermissions;
	}
}
