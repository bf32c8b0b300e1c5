using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// The permission checks of the client's menus on the logged-in user's profile.
    /// </summary>
    internal partial class CurrentUserContext
    {
        public bool HasPermission(UserPermission permission) => HasUserPermission(permission);

        public bool UserExists() => SessionUnitOfWork.GetObjectByKey<User>(serviceContainer.DataContext.LoggedIn.UserId) != null;

        public string LatestPermissions
            => SessionUnitOfWork.GetObjectByKey<User>(serviceContainer.DataContext.LoggedIn.UserId)?.UserProfile?.UserPermissions;

        public List<UserPermission> SetPermissionsForAnonymUser(string permissions)
            => ParsePermissions(permissions).Concat(new[] { UserPermission.Unknown }).ToList();

        /// <summary>
        /// The first part of the permission's description ("Library - Article" gives "Library"), whichever of its names
        /// carries it; its name when none does.
        /// </summary>
        public string GetModuleByUserPermission(UserPermission permission)
        {
            var description = typeof(UserPermission).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(f => (UserPermission)f.GetValue(null) == permission)
                .SelectMany(f => f.GetCustomAttributes(typeof(DescriptionAttribute), false).OfType<DescriptionAttribute>())
                .FirstOrDefault()?.Description;
            return description == null ? permission.ToString() : description.Split('-')[0].Trim();
        }
    }
}
