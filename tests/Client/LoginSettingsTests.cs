using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.Client.Interfaces;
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
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "UserSettings.json");
            var processor = new ConvertJsonProcessorBase<LoginSettings>();

            Assert.Null(processor.GetSetting<LoginSettings>(file));
            Assert.Equal("{}", File.ReadAllText(file));

            var login = new LoginInfo { ServerName = "srv", DatabaseName = "db", AuthenticationMode = AuthenticationMode.Sqlserver, UserName = "anna" };
            var settings = new LoginSettings { LastSavedSettings = login };
            settings.LoginSettings.Add(login);
            processor.SetSetting(settings);

            var read = new ConvertJsonProcessorBase<LoginSettings>().GetSetting<LoginSettings>(file);
            Assert.Equal("db", read.LastSavedSettings.DatabaseName);
            Assert.False(read.LastSavedSettings.IsAuthenticationModeWindows);
            Assert.Equal("srv", Assert.Single(read.LoginSettings).ServerName);
            Directory.Delete(Path.GetDirectoryName(file), true);
        }

        /// <summary>
        /// A server name that the list does not hold filters the list and opens it after each key; the keys keep going to
        /// the server box, so the whole name lands there.
        /// </summary>
        [Fact]
        public void AServerNameIsTypedWholeWhileTheServerListIsOpen()
        {
            using (ClientKernel.Load())
            {
                var form = (Form)ServiceLocator.Get<IFormBuilder>().BuilderLoginForm(new LoginSettings(), string.Empty);
                form.Show();
                var server = (ComboBoxEdit)form.Controls.Find("comboBoxEditServer", true).Single();
                var box = server.Controls.OfType<TextBox>().Single();
                box.Focus();
                foreach (var key in "localhost")
                {
                    Assert.True(box.Focused);
                    box.SelectedText = key.ToString();
                    Application.DoEvents();
                }
                Assert.True(server.IsPopupOpen && box.Focused);
                Assert.Equal("localhost", server.Text);
                form.Close();
            }
        }
    }
}
