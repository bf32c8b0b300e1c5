using System;

namespace Fentavex.TypicalManager.Interface.Utils
{
	/// <summary>
	/// Configuration settings
	/// </summary>
	public interface IConfigurationSettingSystem
	{
		/// <summary>
		/// Removes unused login data older then this setting.
		/// </summary>
		int DaysBeforeUnusedLoginDataIsRemoved { get; }

		/// <summary>
		/// Indicates if remote compatibility mode is used
		/// </summary>
		bool RemoteCompatibilityMode { get; }

		/// <summary>
		/// Indicates if circular reference messages will be shown
		/// </summary>
		bool EnableCircularReferenceMessages { get; }

		/// <summary>
		/// Indicates if network details are collected
		/// </summary>
		bool LicenseSpringCollectNetworkInfo { get; }

		/// <summary>
		/// Indicates if tool is in unit testing mode
		/// </summary>
		bool InUnitTestMode { get; }

		/// <summary>
		/// file uri to pass offline licenses
		/// </summary>
		String LicenseSpringOfflineUri { get; }

        /// <summary>
        /// if false, the IoPanelByTypes does not fill IoPanelTypeByIoTypeNames.
        /// This leads to a simpler input screen. Also overall performance will improve significantly.
        /// </summary>
        bool ShowIoPanelDetails { get; }
    }
}
