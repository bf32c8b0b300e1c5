/*
 * Turns a user profile's stored permission text into a list of permissions by way of
 * CurrentUserContext.ParsePermissions, giving each caller a new list.
 */
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// Reads a user profile's stored permissions.
    /// </summary>
    public static class Functions
    {
        public static List<UserPermission> GetUserPermissions(string userPermissions)
            => CurrentUserContext.ParsePermissions(userPermissions).ToList();
    }
}
