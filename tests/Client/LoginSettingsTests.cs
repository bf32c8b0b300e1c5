/*
 * Round-trips login settings through ConvertJsonProcessorBase: a read of a missing file creates it
 * with "{}" and returns null. A saved LoginSettings is then read back by a second processor from
 * the same path.
 */
using System.IO;
using Fentavex.TypicalManager.Client;
using Fentavex.TypicalManager.Client.JsonHelpers;
using Fentavex.TypicalManager.Interface.Enum;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    public class LoginSettingsTests
    {
        [Fact]
        public void AnAbsentSettingsFileIsCreatedEmptyAndASavedLoginIsReadBack()
        {
            // The random folder name is not present yet, so the first read meets neither the
            // folder nor the file.
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "UserSettings.json");
            var processor = new ConvertJsonProcessorBase<LoginSettings>();

            Assert.Null(processor.GetSetting<LoginSettings>(file));
            // The file holding "{}" right after the read shows that the read itself created the
            // folder and the file.
            Assert.Equal("{}", File.ReadAllText(file));

            var login = new LoginInfo { ServerName = "srv", DatabaseName = "db", AuthenticationMode = AuthenticationMode.Sqlserver, UserName = "anna" };
            var settings = new LoginSettings { LastSavedSettings = login };
            settings.LoginSettings.Add(login);
            // SetSetting takes no path; the later read by a new processor shows it writes to the
            // file this processor read.
            processor.SetSetting(settings);

            var read = new ConvertJsonProcessorBase<LoginSettings>().GetSetting<LoginSettings>(file);
            Assert.Equal("db", read.LastSavedSettings.DatabaseName);
            // Sqlserver authentication makes IsAuthenticationModeWindows false after the round
            // trip.
            Assert.False(read.LastSavedSettings.IsAuthenticationModeWindows);
            Assert.Equal("srv", Assert.Single(read.LoginSettings).ServerName);
            // The whole random folder is deleted recursively, along with the settings file.
            Directory.Delete(Path.GetDirectoryName(file), true);
        }
    }
}
