/*
 * Builds maps from MenuItemType to a bool flag, one map per case, plus a fixed list of three
 * support items. The sysadmin flag passed to the constructor is the only state. It sets the
 * Databases and SyncAD entries in every map that contains them. The other entries are fixed,
 * except one optimize entry that comes from a method argument.
 */
using Fentavex.TypicalManager.Interface.DataLayer;
using System.Collections.Generic;
using Fentavex.TypicalManager.ControlCenter.Client.Utils;

namespace Fentavex.TypicalManager.ControlCenter.Client.Controllers
{
    internal class MenuItemAccess
    {
        /// <summary>
        /// Set once in the constructor and never changed, so every map built by one instance gives
        /// the same answer for Databases and SyncAD.
        /// </summary>
        private readonly bool fIsSysAdminUser;

        internal MenuItemAccess(bool isSysAdminUser)
        {
            fIsSysAdminUser = isSysAdminUser;
        }

        /// <summary>
        /// Static and unaffected by the sysadmin flag. Each read allocates a new array, so a caller
        /// may change it without affecting later reads.
        /// </summary>
        internal static MenuItemType[] DefaultEnabled => new[]
        {
            MenuItemType.SupportAbout,
            MenuItemType.SupportHelp,
            MenuItemType.SupportInformation
        };

        /// <summary>
        /// Holds only five entries. Databases follows the sysadmin flag, while its New, Delete,
        /// Rename and Copy subitems are always true.
        /// </summary>
        internal Dictionary<MenuItemType, bool> UnknownDbVersion => new Dictionary<MenuItemType, bool>
        {
            { MenuItemType.Databases, fIsSysAdminUser },
            { MenuItemType.Databases_NewDatabase, true },
            { MenuItemType.Databases_DeleteDatabase, true },
            { MenuItemType.Databases_RenameDatabase, true },
            { MenuItemType.Databases_CopyDatabase, true }
        };

        /// <summary>
        /// The optimize entry is the only one that comes from the argument. For example, a
        /// non-admin instance called with true gives Databases false, SyncAD false and
        /// Databases_OptimizeDatabase true. Entries that act on a single user, such as EditUser or
        /// ExportUser, are false here, while Users, AddUser, ImportUser, AddGroup and OpenSSMS are
        /// true.
        /// </summary>
        internal Dictionary<MenuItemType, bool> KnownDbVersion(bool configurationOptimizeRequired) =>
            new Dictionary<MenuItemType, bool>
            {
                { MenuItemType.UserSettings, false },
                { MenuItemType.Users, true },
                { MenuItemType.AddUser, true },
                { MenuItemType.DeleteUser, false },
                { MenuItemType.EditUser, false },
                { MenuItemType.CopyUser, false },
                { MenuItemType.ExportUserSettings, false },
                { MenuItemType.ImportUserSettings, false },
                { MenuItemType.CopyUserSettings, false },
                { MenuItemType.ClearUserSettings, false },
                { MenuItemType.EnableUser, false },
                { MenuItemType.DisableUser, false },
                { MenuItemType.ExportUser, false },
                { MenuItemType.ImportUser, true },
                { MenuItemType.AddGroup, true },
                { MenuItemType.OpenSSMS, true },
                { MenuItemType.EditLookAndFeel, false },
                { MenuItemType.SyncAD, fIsSysAdminUser },
                { MenuItemType.Databases, fIsSysAdminUser },
                { MenuItemType.Databases_CleanDatabases, true },
                { MenuItemType.Databases_NewDatabase, true },
                { MenuItemType.Databases_UpdateDatabases, true },
                { MenuItemType.Databases_OptimizeDatabase, configurationOptimizeRequired },
                { MenuItemType.Databases_UpdateDatabases_Menu, true },
                { MenuItemType.Databases_DeleteDatabase, true },
                { MenuItemType.Databases_RenameDatabase, true },
                { MenuItemType.Databases_CopyDatabase, true }
            };

        /// <summary>
        /// Roughly the inverse of KnownDbVersion. Every user entry is true and every Databases
        /// subitem is false. Only Databases and SyncAD depend on the sysadmin flag.
        /// </summary>
        internal Dictionary<MenuItemType, bool> UserDetail => new Dictionary<MenuItemType, bool>
        {
            { MenuItemType.Users, true },
            { MenuItemType.AddUser, true },
            { MenuItemType.DeleteUser, true },
            { MenuItemType.EditUser, true },
            { MenuItemType.CopyUser, true },
            { MenuItemType.UserSettings, true },
            { MenuItemType.ExportUserSettings, true },
            { MenuItemType.ImportUserSettings, true },
            { MenuItemType.CopyUserSettings, true },
            { MenuItemType.ClearUserSettings, true },
            { MenuItemType.EnableUser, true },
            { MenuItemType.DisableUser, true },
            { MenuItemType.ExportUser, true },
            { MenuItemType.ImportUser, true },
            { MenuItemType.AddGroup, true },
            { MenuItemType.EditLookAndFeel, true },
            { MenuItemType.SyncAD, fIsSysAdminUser },
            { MenuItemType.OpenSSMS, true },
            { MenuItemType.Databases, fIsSysAdminUser },
            { MenuItemType.Databases_CleanDatabases, false },
            { MenuItemType.Databases_NewDatabase, false },
            { MenuItemType.Databases_UpdateDatabases, false },
            { MenuItemType.Databases_UpdateDatabases_Menu, false },
            { MenuItemType.Databases_DeleteDatabase, false },
            { MenuItemType.Databases_OptimizeDatabase, false },
            { MenuItemType.Databases_RenameDatabase, false },
            { MenuItemType.Databases_CopyDatabase, false }
        };

        /// <summary>
        /// Has seven entries, all true, and none depends on the sysadmin flag. Like the other maps,
        /// each read builds a new dictionary.
        /// </summary>
        internal Dictionary<MenuItemType, bool> UserTabView => new Dictionary<MenuItemType, bool>
        {
            { MenuItemType.Users, true },
            { MenuItemType.AddUser, true },
            { MenuItemType.DeleteUser, true },
            { MenuItemType.EditUser, true },
            { MenuItemType.EnableUser, true },
            { MenuItemType.DisableUser, true },
            { MenuItemType.EditLookAndFeel, true }
        };
    }
}
