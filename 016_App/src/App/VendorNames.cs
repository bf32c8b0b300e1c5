namespace App
{
	/// <summary>
	/// Maker and tool names as display strings with spaces, dashes and slashes; match them exactly.
	/// </summary>
	public static class VendorNames
	{
		public const string EplanP8EecOne = "Eplan P8 - EEC-One";

		/// <summary>
		/// The slash is part of the text.
		/// </summary>
		public const string EplanCogineer = "Eplan Cogineer/eBuild";

		public const string AutoCadName = "AutoCAD";

		public const string SeeElectricalName = "SEE Electrical";

		public const string SchneiderElectric = "Schneider Electric";

		public const string SiemensName = "Siemens";

		public const string PhoenixName = "Phoenix";

		public const string RockwellName = "Rockwell";

		public const string OmronName = "Omron";
	}
}
