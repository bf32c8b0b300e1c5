/*
 * Groups license-related text constants into nested static classes: a message key, file names and
 * dialog filters, two key fields, and one folder name. Filters use the 'description|pattern' pairs
 * that WinForms file dialogs take.
 */
using App;

namespace App
{
	public static class LicenseFiles
	{
		public static class LicenseMessages
		{
			public const string OfflineLicenseActiveKey = "OFFLINE_LICENSE_STILL_ACTIVE";
		}

		public static class LicenseFileNames
		{
			public const string ActivationRequestFile = "ls_activation.req";

			public const string DeactivationRequestFile = "ls_deactivation.req";

			public const string LicenseKeyFile = "TypicalManager.key";

			public const string FailOverKeyFile = "TypicalManager_FailOver.key";

			/// <summary>
			/// The pattern list ends with a semicolon after '*.req'.
			/// </summary>
			public const string RequestFileFilter = "LicenseSpring (*.req)|*.req;";

			/// <summary>
			/// Same text as RequestFileFilter, character for character.
			/// </summary>
			public const string RequestFileFilterLegacy = "LicenseSpring (*.req)|*.req;";

			/// <summary>
			/// No trailing semicolon here, unlike the two request filters.
			/// </summary>
			public const string LicenseFileFilter = "LicenseSpring files (*.lic)|*.lic";
		}

		public static class LicenseKeys
		{
			public const string ApiKey = "YOUR_LICENSE_API_KEY";

			public const string ProductToken = "YOUR_LICENSE_PRODUCT_TOKEN";
		}

		/// <summary>
		/// Lower-case, unlike the mixed-case key file names above.
		/// </summary>
		public const string ApplicationFolder = "typicalmanager";
	}
}
