namespace Fentavex.TypicalManager.Client
{
    /// <summary>
    /// The names of the client's user settings.
    /// </summary>
    internal static class UserSettings
    {
        internal static class Setting
        {
            internal const string ImportExportArticle_LastSelected = App.SettingKeys.ImportExportArticleLastSelected;
        }
    }
}
