/*
 * Per-user settings store built on ApplicationSettingsBase. Each property reads and writes the
 * base indexer under its own name. Values reach the user's configuration only when Save is called.
 * Every string defaults to empty, and WindowsAuthentication defaults to true.
 */
using System.Configuration;

namespace Fentavex.TypicalManager.AddIn.AutoCAD.Core.Properties
{
    /// <summary>
    /// The add-in's connection choices, kept per user.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so indexer access is locked across threads. The cast
        /// restores the derived type.
        /// </summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting, DefaultSettingValue("")]
        public string Server { get => (string)this[nameof(Server)]; set => this[nameof(Server)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string Servers { get => (string)this[nameof(Servers)]; set => this[nameof(Servers)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string Database { get => (string)this[nameof(Database)]; set => this[nameof(Database)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string Databases { get => (string)this[nameof(Databases)]; set => this[nameof(Databases)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string Username { get => (string)this[nameof(Username)]; set => this[nameof(Username)] = value; }

        /// <summary>
        /// Stored as entered, like every other value here.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string Password { get => (string)this[nameof(Password)]; set => this[nameof(Password)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string SqlUsername { get => (string)this[nameof(SqlUsername)]; set => this[nameof(SqlUsername)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string SqlPassword { get => (string)this[nameof(SqlPassword)]; set => this[nameof(SqlPassword)] = value; }

        /// <summary>
        /// Default values are text. "True" is converted to the property's bool type on first read.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool WindowsAuthentication { get => (bool)this[nameof(WindowsAuthentication)]; set => this[nameof(WindowsAuthentication)] = value; }
    }
}
