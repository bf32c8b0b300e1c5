namespace App
{
	/// <summary>
	/// Four two-word labels; three of them end in 'obsolete'.
	/// </summary>
	public static class ObsoleteActions
	{
		public const string KeepObsolete = "Keep obsolete";

		public const string DeleteObsolete = "Delete obsolete";

		public const string ReplaceObsolete = "Replace obsolete";

		public const string AllRows = "All rows";
	}
}
