/*
 * Routes every business-layer text lookup through AppResources.Get, which looks the key up in
 * MessageCatalog and appends any values. The wrapper classes and resource properties add nothing
 * of their own, so a change to Get changes every text.
 */
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer
{
    /// <summary>
    /// The Control Center's texts by key; without a translation table the key, followed by its values, is the text.
    /// </summary>
    internal static class AppResources
    {
        /// <summary>
        /// With args 3 and "db1", key K gives K's text followed by ": 3, db1". With no args the
        /// result is the text alone, without a colon.
        /// </summary>
        public static string Get(string key, params object[] args) => args.Length == 0 ? MessageCatalog.Lookup(key) : MessageCatalog.Lookup(key) + ": " + string.Join(", ", args);
    }

    internal static class LanguageHelper
    {
        public static string GetText(string key, params object[] args) => AppResources.Get(key, args);
    }

    internal static class TypicalManagerTexts
    {
        public static string GetLocalizedText(string key, params object[] args) => AppResources.Get(key, args);
    }

    internal static class ControlCenterExtensions
    {
        public static string GetControlCenterResource(this string key) => AppResources.Get(key);

        /// <summary>
        /// A direct cast, so an entity that does not derive from FentavexOid throws
        /// InvalidCastException.
        /// </summary>
        public static FentavexOid ToFentavexOid(this IFentavexOid entity) => (FentavexOid)entity;

        public static bool IsNotNullOrWhiteSpace(this string value) => !string.IsNullOrWhiteSpace(value);

        public static bool IsNullOrWhiteSpace(this string value) => string.IsNullOrWhiteSpace(value);

        /// <summary>
        /// Returns the value so it can be used in an assignment; a null value throws with the given
        /// name.
        /// </summary>
        public static T ThrowIfNull<T>(this T value, string name) where T : class => value ?? throw new System.ArgumentNullException(name);
    }
}

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Resources
{
    internal static class Resources
    {
        /// <summary>
        /// Each property uses its own name as the key and looks it up again on every read.
        /// </summary>
        public static string Error_InvalidAccesRightsToSQLServer => AppResources.Get(nameof(Error_InvalidAccesRightsToSQLServer));
        public static string Error_UnableToConnectToServer => AppResources.Get(nameof(Error_UnableToConnectToServer));
        public static string Input_InvalidUserNamePassword => AppResources.Get(nameof(Input_InvalidUserNamePassword));
    }
}

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Factory.Resources
{
    internal static class Resources
    {
        public static string DatabaseVersionDoesntMatch => AppResources.Get(nameof(DatabaseVersionDoesntMatch));
    }
}
