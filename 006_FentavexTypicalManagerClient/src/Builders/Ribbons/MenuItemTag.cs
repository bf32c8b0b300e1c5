/*
 * Describes a menu item by its type, its group and the user permission it requires; a required
 * permission of Unknown means the item is unrestricted.
 */
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Client.Builders.Ribbons
{
    public class MenuItemTag
    {
        public const UserPermission NoPermission = UserPermission.Unknown;

        public MenuItemTag(MenuItemType menuItem, MenuGroupItemType group, UserPermission permission)
        {
            MenuItem = menuItem;
            Group = group;
            RequiredPermission = permission;
        }

        public UserPermission RequiredPermission { get; }

        public MenuItemType MenuItem { get; }

        /// <summary>
        /// This is false only when RequiredPermission equals UserPermission.Unknown; any other
        /// permission value counts as a restriction.
        /// </summary>
        public bool HasRestriction => RequiredPermission is not NoPermission;

        public MenuGroupItemType Group { get; }
    }
}
