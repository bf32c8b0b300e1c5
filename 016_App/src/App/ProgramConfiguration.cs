/*
 * Reads application settings. SettingsSourceBase uses an override NameValueCollection when its
 * field is non-null and otherwise the process AppSettings. Two sealed subclasses expose typed
 * properties: one for display names and API values, the other for retention days and feature
 * switches. Each property calls cdy or cdz with a decoded string on every read, and nothing is
 * cached in these classes. Two assembly-level attributes carry a database version string and a
 * release status.
 */
using System;
using System.Configuration;
using Fentavex.TypicalManager.Interface.Utils;
using Fentavex.TypicalManager.Utils.Helpers;

namespace App
{
    public abstract partial class SettingsSourceBase
    {
        /// <summary>
        /// Settings returns this collection when it is non-null and
        /// ConfigurationManager.AppSettings otherwise.
        /// </summary>
        private System.Collections.Specialized.NameValueCollection settingsOverride;

        protected SettingsSourceBase()
        {
        }

        protected SettingsSourceBase(System.Collections.Specialized.NameValueCollection settings)
        {
            SetSettingsOverride(settings);
        }

        private System.Collections.Specialized.NameValueCollection Settings
        {
            get {
                // Only null falls back, so an empty override collection still takes precedence
                // over AppSettings.
                return settingsOverride ?? ConfigurationManager.AppSettings;
            }
        }
    }

    public sealed class ApplicationSettings : SettingsSourceBase, IDisplayItem
    {
        internal const string ProductAppName = "QualaToApp";
        internal const string ProductApiName = "QualaToAPI";

        public ApplicationSettings()
        {
        }

        internal ApplicationSettings(System.Collections.Specialized.NameValueCollection settings) : base(settings)
        {
        }

        /// <summary>
        /// Both values are fixed constants rather than configured settings.
        /// </summary>
        public string DisplayName => ProductAppName;

        public string Description => ProductApiName;

        public string ApiEndpoint
        {
            get {
                // Calls cdy again on every access, so the API values are never stored in this
                // class.
                return cdy(ResourceDecoder.btu(80856));
            }
        }

        public string ApiSecret
        {
            get {
                return cdy(ResourceDecoder.btu(80881));
            }
        }
    }

    public sealed class ConfigurationSettings : SettingsSourceBase, IConfigurationSettingSystem
    {
        internal const string DaysBeforeUnusedLoginDataIsRemovedKey = "DaysBeforeUnusedLoginDataIsRemoved";
        internal const string RemoteCompatibilityModeKey = "RemoteCompatibilityMode";
        internal const string EnableCircularReferenceKey = "EnableCircularReference";
        internal const string CollectNetworkInfoKey = "CollectNetworkInfo";
        internal const string LicenseSpringOfflineKey = "LicenseSpringOffline";
        internal const string ShowIoPanelDetailsKey = "ShowIoPanelDetails";
        internal const string SystemAnalysisKey = "SystemAnalysis";
        /// <summary>
        /// The default of DaysBeforeUnusedLoginDataIsRemoved.
        /// </summary>
        internal const int DefaultDaysToKeepUnusedLogin = 90;

        public ConfigurationSettings()
        {
        }

        internal ConfigurationSettings(System.Collections.Specialized.NameValueCollection settings) : base(settings)
        {
        }

        public int DaysBeforeUnusedLoginDataIsRemoved
        {
            get {
                // The second argument is the 90-day constant. The boolean properties below pass
                // their defaults the same way, and only EnableCircularReferenceMessages passes
                // true.
                return cdy(ResourceDecoder.btu(80906), DefaultDaysToKeepUnusedLogin);
            }
        }

        public bool RemoteCompatibilityMode
        {
            get {
                return cdz(ResourceDecoder.btu(80975), false);
            }
        }

        public bool EnableCircularReferenceMessages
        {
            get {
                return cdz(ResourceDecoder.btu(81022), true);
            }
        }

        public bool LicenseSpringCollectNetworkInfo
        {
            get {
                return cdz(ResourceDecoder.btu(81069), false);
            }
        }

        public bool InUnitTestMode
        {
            get {
                // Reads no setting and is always false in this class.
                return false;
            }
        }

        public string LicenseSpringOfflineUri
        {
            get {
                return cdy(ResourceDecoder.btu(81106));
            }
        }

        public bool ShowIoPanelDetails
        {
            get {
                return cdz(ResourceDecoder.btu(81147), false);
            }
        }

        public bool SystemAnalysisEnabled
        {
            get {
                return cdz(ResourceDecoder.btu(81184), false);
            }
        }
    }

    /// <summary>
    /// Allowed only on assemblies and not inherited; AllowMultiple defaults to false, so an
    /// assembly can carry at most one instance.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, Inherited = false)]
    [System.Runtime.InteropServices.ComVisible(true)]
    public sealed class DatabaseVersionAttribute : Attribute
    {
        public DatabaseVersionAttribute(string databaseVersion)
        {
            DatabaseVersion = databaseVersion;
        }

        public string DatabaseVersion { get; }
    }

    /// <summary>
    /// Has the same constraints as DatabaseVersionAttribute, but states AllowMultiple explicitly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, Inherited = false, AllowMultiple = false)]
    [System.Runtime.InteropServices.ComVisible(true)]
    public sealed class ApplicationReleaseStatusAttribute : Attribute
    {
        public ApplicationReleaseStatusAttribute(ApplicationReleaseStatus applicationReleaseStatus)
        {
            ApplicationReleaseStatus = applicationReleaseStatus;
        }

        public ApplicationReleaseStatus ApplicationReleaseStatus { get; }
    }
}
