/*
 * Identifies the menu commands for databases, user settings, users and help; Unknown is 0, so it
 * is the default value.
 */
namespace Fentavex.TypicalManager.ControlCenter.Client.Utils
{
    public enum MenuItemType
    {
        Unknown,
        Databases,
        Databases_UpdateDatabases_Menu,
        Databases_UpdateDatabases,
        Databases_NewDatabase,
        Databases_DeleteDatabase,
        Databases_CleanDatabases,
        Databases_RenameDatabase,
        Databases_CopyDatabase,
        Databases_OptimizeDatabase,
        ExportUserSettings,
        ImportUserSettings,
        CopyUserSettings,
        ClearUserSettings,
        Users,
        AddUser, 
        DeleteUser,
        EditUser,
        CopyUser,
        UserSettings,
        EnableUser,
        ExportUser,
        ImportUser,
        AddGroup,
        OpenSSMS,
        DisableUser,
        EditLookAndFeel,
        SyncAD,
        About,
        Help,
        /// <summary>
        /// Members are numbered implicitly from Unknown = 0, so Support is 30; inserting or
        /// reordering members changes the numbers of every member after that point.
        /// </summary>
        Support
    }
}
