namespace Fentavex.TypicalManager.Common.UI.Resources.Translations
{
    /// <summary>
    /// The UI texts of the common UI. Their translations are not in the checkout, so each text is
    /// a placeholder made of its key.
    /// </summary>
    public static class Language
    {
        public static string Error_Concurrency_Error => "[Error_Concurrency_Error]";
        public static string Error_File_Not_Found => "[Error_File_Not_Found] {0}";
        public static string Error_UnableToOpenDBError => "[Error_UnableToOpenDBError]";
        public static string Error_Unknown => "[Error_Unknown]";
        public static string ErrorDeadlockPleaseTryAgain => "[ErrorDeadlockPleaseTryAgain]";
        public static string Input_ValueIsInvalid => "[Input_ValueIsInvalid]";
    }
}
