/*
 * Upper-case keys with underscores, plus three mixed-case words, all public string constants.
 */
namespace App
{
	public static class MacroSettingKeys
	{
		public const string TargetProjectName = "TARGET_PROJECT_NAME";

		public const string MacroProjectName = "MACRO_PROJECT_NAME";

		public const string ConfigurationName = "CONFIGURATION_NAME";

		public const string Window = "WINDOW";

		public const string CloseEplanAfterGeneration = "CLOSE_EPLAN_AFTER_GENERATION";

		public const string ShowWarnings = "SHOW_WARNINGS";

		public const string BreakOnError = "BREAK_ON_ERROR";

		public const string CreateNewMacro = "CREATE_NEW_MACRO";

		/// <summary>
		/// These three are mixed-case words, not underscore keys like those above, so compare them
		/// by this exact spelling.
		/// </summary>
		public const string Hidden = "Hidden";

		public const string Minimized = "Minimized";

		public const string Maximized = "Maximized";
	}
}
