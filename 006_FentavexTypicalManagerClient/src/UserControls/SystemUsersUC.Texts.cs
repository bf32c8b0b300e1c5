namespace Fentavex.TypicalManager.Client.UserControls
{
    public partial class SystemUsersUC
    {
        /// <summary>
        /// A button's text by its name.
        /// </summary>
        private static string LanguageSimpleButton(string name) => Properties.Resources.GetString(name);
    }
}
