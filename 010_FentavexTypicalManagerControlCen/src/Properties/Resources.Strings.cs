/*
 * Typed accessors for the Control Center's texts. Each looks up its own member name through
 * MessageCatalog.Lookup, so the property name is the key, and renaming a property changes the key.
 */
namespace Fentavex.TypicalManager.ControlCenter.Client.Properties {

    /// <summary>
    /// The Control Center's texts by key; without a translation table the key is the text.
    /// </summary>
    internal partial class Resources {
        /// <summary>
        /// Every property below goes through this one lookup, so swapping the catalogue affects
        /// them all together.
        /// </summary>
        internal static string GetString(string key) => MessageCatalog.Lookup(key);

        /// <summary>
        /// EditUsersConfirm and several keys further down also exist in AddUserForm_Resources,
        /// which uses Localizer; the two classes look up the same keys separately.
        /// </summary>
        internal static string EditUsersConfirm => GetString(nameof(EditUsersConfirm));
        internal static string InputRequiredFieldUserName => GetString(nameof(InputRequiredFieldUserName));
        internal static string InvalidWindowsUser => GetString(nameof(InvalidWindowsUser));
        /// <summary>
        /// Menu keys nest by underscore: Menu_Help_About extends Menu_Help.
        /// </summary>
        internal static string Menu_Help => GetString(nameof(Menu_Help));
        internal static string Menu_Help_About => GetString(nameof(Menu_Help_About));
        internal static string Menu_Support => GetString(nameof(Menu_Support));
        internal static string RibbonAddGroup => GetString(nameof(RibbonAddGroup));
        internal static string RibbonAddUser => GetString(nameof(RibbonAddUser));
        internal static string RibbonClearUserSettings => GetString(nameof(RibbonClearUserSettings));
        internal static string RibbonConfirmDeleteUser => GetString(nameof(RibbonConfirmDeleteUser));
        internal static string RibbonCopyUser => GetString(nameof(RibbonCopyUser));
        internal static string RibbonCopyUserSetting => GetString(nameof(RibbonCopyUserSetting));
        internal static string RibbonDatabases => GetString(nameof(RibbonDatabases));
        internal static string RibbonDisableUser => GetString(nameof(RibbonDisableUser));
        internal static string RibbonEditLookAndFeel => GetString(nameof(RibbonEditLookAndFeel));
        internal static string RibbonEditUser => GetString(nameof(RibbonEditUser));
        internal static string RibbonEnableUser => GetString(nameof(RibbonEnableUser));
        internal static string RibbonOpenSSMS => GetString(nameof(RibbonOpenSSMS));
        internal static string RibbonSyncAD => GetString(nameof(RibbonSyncAD));
        internal static string RibbonUserSettingExport => GetString(nameof(RibbonUserSettingExport));
        internal static string RibbonUserSettingImport => GetString(nameof(RibbonUserSettingImport));
        internal static string RibbonUsers => GetString(nameof(RibbonUsers));
        internal static string RibbonUsersSettings => GetString(nameof(RibbonUsersSettings));
        /// <summary>
        /// The lower-case verbs in RibbonexportUser and RibbonimportUser are part of the keys and
        /// must stay as written.
        /// </summary>
        internal static string RibbonexportUser => GetString(nameof(RibbonexportUser));
        internal static string RibbonimportUser => GetString(nameof(RibbonimportUser));
        internal static string StatusBarServerName => GetString(nameof(StatusBarServerName));
        internal static string StatusBarUserName => GetString(nameof(StatusBarUserName));
        /// <summary>
        /// The prefixes ToolTip_ and Tooltip_ both occur; each property's spelling must match its
        /// key exactly.
        /// </summary>
        internal static string ToolTip_TMCC_CleanDatabases_Title => GetString(nameof(ToolTip_TMCC_CleanDatabases_Title));
        internal static string ToolTip_TMCC_NewDatabase_Title => GetString(nameof(ToolTip_TMCC_NewDatabase_Title));
        internal static string ToolTip_TMCC_UpdateDatabases_Title => GetString(nameof(ToolTip_TMCC_UpdateDatabases_Title));
        internal static string Tooltip_TMCC_DeleteDatabase_Title => GetString(nameof(Tooltip_TMCC_DeleteDatabase_Title));
        internal static string Tooltip_TMCC_OptimizeDatabase_Title => GetString(nameof(Tooltip_TMCC_OptimizeDatabase_Title));
        internal static string Tooltip_TMCC_RenameDatabase_Title => GetString(nameof(Tooltip_TMCC_RenameDatabase_Title));
        internal static string UserAlreadyExists => GetString(nameof(UserAlreadyExists));
    }
}
