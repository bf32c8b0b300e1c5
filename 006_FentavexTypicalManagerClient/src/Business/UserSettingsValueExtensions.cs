namespace Fentavex.TypicalManager.Client
{
    using Fentavex.TypicalManager.Services;

    /// <summary>
    /// A user setting's text by name, under the names the controllers read and write it.
    /// </summary>
    public static class UserSettingsValueExtensions
    {
        public static string GetUserSettingsValue(this IUserSettingsStore store, string name) => store.GetSettingValue(name);

        public static void UpdateUserSetting(this IUserSettingsStore store, string name, string value) => store.SetSettingText(name, value);
    }
}
