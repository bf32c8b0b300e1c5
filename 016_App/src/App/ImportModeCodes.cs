namespace App
{
	/// <summary>
	/// Integer mode codes from 0 to 5.
	/// </summary>
	public static class ImportModeCodes
	{
		public const int ModeOne = 1;

		public const int ModeTwo = 2;

		public const int ModeThree = 3;

		public const int ModeFour = 4;

		public const int ModeFive = 5;

		public const int ModeNone = 0;

		/// <summary>
		/// ModeDefault is 1, the same as ModeOne, so one switch cannot have case labels for both.
		/// </summary>
		public const int ModeDefault = 1;
	}
}
