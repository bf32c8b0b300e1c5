/*
 * Per-user settings stored through ApplicationSettingsBase. Default is one synchronized instance
 * for the whole program, and each property reads and writes the settings store under its own name.
 */
using System.Configuration;
using System.Drawing;

namespace Fentavex.TypicalManager.ControlCenter.Client.Properties {

    /// <summary>
    /// The main window's place and state and the skin, kept per user between runs.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase {
        /// <summary>
        /// Synchronized wraps the instance so that calls from several threads are serialized.
        /// </summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool IsMaximized {
            // Before any save, the value comes from the DefaultSettingValue attribute and is
            // converted to the property's type.
            get => (bool)this[nameof(IsMaximized)];
            // Changes stay in memory until Save is called on the instance.
            set => this[nameof(IsMaximized)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("0, 0, 0, 0")]
        public Rectangle WindowPosition {
            get => (Rectangle)this[nameof(WindowPosition)];
            set => this[nameof(WindowPosition)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ApplicationSkinName {
            get => (string)this[nameof(ApplicationSkinName)];
            set => this[nameof(ApplicationSkinName)] = value;
        }
    }
}
