using System.Collections.Specialized;

namespace App
{
    public abstract partial class SettingsSourceBase
    {
        private void SetSettingsOverride(NameValueCollection settings)
        {
            settingsOverride = settings;
        }

        /// <summary>
        /// The value of a setting, or null when it is absent.
        /// </summary>
        protected string cdy(string key)
        {
            return Settings[key];
        }

        /// <summary>
        /// The setting as a number; an absent or unreadable value gives defaultValue.
        /// </summary>
        protected int cdy(string key, int defaultValue)
        {
            return int.TryParse(cdy(key), out int value) ? value : defaultValue;
        }

        /// <summary>
        /// The setting as true or false (any case); an absent or unreadable value gives defaultValue.
        /// </summary>
        protected bool cdz(string key, bool defaultValue)
        {
            return bool.TryParse(cdy(key), out bool value) ? value : defaultValue;
        }
    }
}
