namespace App
{
	/// <summary>
	/// Three one-word labels.
	/// </summary>
	public static class MenuLabels
	{
		public const string HelpLabel = "Help";

		public const string AboutLabel = "About";

		public const string SupportLabel = "Support";
	}
}
