namespace Fentavex.TypicalManager.Client
{
    using LocalizationManager = Fentavex.TypicalManager.Client.Properties.Resources;

    /// <summary>
    /// The client's message texts by key (hidden strings: a message is its key as "[key]").
    /// </summary>
    internal static class ResourceMessages
    {
        internal static string Question_GotoProjectChangeActive => LocalizationManager.GetString(nameof(Question_GotoProjectChangeActive));

        internal static string WarningProjectNotFoundInFindAllReferences => LocalizationManager.GetString(nameof(WarningProjectNotFoundInFindAllReferences));

        internal static string Info_SelectedItemHasNoReferences => LocalizationManager.GetString(nameof(Info_SelectedItemHasNoReferences));
    }
}
