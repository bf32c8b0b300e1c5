/*
 * Checks that the settings service writes a server login to its JSON settings file, and that the
 * file reads back as expected. The static constructor points the login-info path at a fresh
 * temporary file name before any service is created. The saved login becomes the last connected
 * server and keeps its SQL user name. Its user name is dropped, and its password is stored
 * encrypted.
 */
using System;
using System.IO;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Factory;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Interfaces;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Models;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Utils;
using Xunit;

namespace TypicalManager.UnitTesting.ControlCenter
{
    public class SettingsFactoryTests
    {
        static SettingsFactoryTests()
        {
            // A new Guid in the name gives every run its own login-info file under the temp
            // folder.
            AppDataPathResolver.LoginInfoFilePath = Path.Combine(Path.GetTempPath(), "K1" + Guid.NewGuid().ToString("N"));
        }

        [Fact]
        public void SavedServerLoginIsReadBackFromTheSettingsFile()
        {
            ISettingsService service = new SettingsFactory().CreateSettingsService();
            // A random server name lets Find pick out this run's entry even if the settings file
            // already holds other logins.
            var server = "srv" + Guid.NewGuid().ToString("N");
            service.SaveServerLogin(new DatabaseConnectionLogin { ServerName = server, AuthenticationMode = AuthenticationMode.SQL, SqlUserName = "sa", SqlUserPassword = "secret", UserName = "anna" });

            var read = new JsonProcessor().ReadFile<TypicalManagerControlCenterSettings>(SettingsFactory.SettingFile);
            var login = read.LoginSettings.Find(l => l.ServerName == server);
            Assert.Equal(server, read.LastConnectedServer);
            Assert.Equal("sa", login.SqlUserName);
            Assert.Null(login.UserName);
            // The stored password differs from the plain text, but DecryptData turns it back into
            // the original.
            Assert.NotEqual("secret", login.SqlUserPassword);
            Assert.Equal("secret", login.SqlUserPassword.DecryptData());
        }

        [Fact]
        public void MissingSettingsFileReadsAsNull()
        {
            // Reading a path that does not exist returns null rather than throwing.
            Assert.Null(new JsonProcessor().ReadFile<TypicalManagerControlCenterSettings>(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json")));
        }
    }
}
