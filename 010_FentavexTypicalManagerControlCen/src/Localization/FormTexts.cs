/*
 * Named accessors for user dialog texts. Each passes its own member name as the key to
 * Localizer.GetString, so renaming a property changes the key it looks up.
 */
namespace Fentavex.TypicalManager.ControlCenter.Client
{
    /// <summary>
    /// Texts of the user dialogs by key; without a translation table the key is the text.
    /// </summary>
    internal static class Strings
    {
        /// <summary>
        /// Keys must match the names exactly, including the lower-case "i" in RibbonimportUser.
        /// </summary>
        public static string DifferentValue => Localizer.GetString(nameof(DifferentValue));
        public static string ExplainEqualUser => Localizer.GetString(nameof(ExplainEqualUser));
        public static string ExplainEqualUsers => Localizer.GetString(nameof(ExplainEqualUsers));
        public static string Imported_UserSettings => Localizer.GetString(nameof(Imported_UserSettings));
        public static string UserSetting_Count => Localizer.GetString(nameof(UserSetting_Count));
    }

    /// <summary>
    /// Same pattern for the add user form. Several of these keys also appear in
    /// Properties.Resources, which looks them up through MessageCatalog rather than Localizer.
    /// </summary>
    internal static class AddUserForm_Resources
    {
        public static string EditUsersConfirm => Localizer.GetString(nameof(EditUsersConfirm));
        public static string InputRequiredFieldUserName => Localizer.GetString(nameof(InputRequiredFieldUserName));
        public static string InvalidWindowsUser => Localizer.GetString(nameof(InvalidWindowsUser));
        public static string RibbonCopyUser => Localizer.GetString(nameof(RibbonCopyUser));
        public static string RibbonEditUser => Localizer.GetString(nameof(RibbonEditUser));
        public static string RibbonimportUser => Localizer.GetString(nameof(RibbonimportUser));
        public static string UserAlreadyExists => Localizer.GetString(nameof(UserAlreadyExists));
    }
}
