/*
 * Checks the client kernel that ClientKernel.Load sets up. It covers the controllers the kernel
 * builds, login with the main window and its ribbon, module permissions under a licence, and
 * refusal of a wrong password. Each test disposes the loaded kernel at its end; the licence scope
 * is nested inside it and disposed first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Client.Controllers.ModulesIO;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Services;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    public class ClientKernelTests
    {
        /// <summary>
        /// The start's kernel makes the AutoCAD tab of the electrical locations (electrical service, the API's CAD data
        /// set generator) and the module I/O properties (the API's company standard service).
        /// </summary>
        [Fact]
        public void TheClientsKernelMakesTheScreensThatNeedTheApisServices()
        {
            using (ClientKernel.Load())
            {
                // Resolving the interface must give this concrete controller, so the kernel was
                // able to build it with its services.
                Assert.IsType<ElectricalLocationTabAutoCadController>(ServiceLocator.Get<IElectricalLocationTabAutoCadController>());
                Assert.IsType<ModuleIoPropertiesController>(ServiceLocator.Get<IModuleIoPropertiesController>());
            }
        }

        [Fact]
        public void ALoginOpensTheMainWindowWhoseCompanyStandardItemOpensItsScreen()
        {
            using (ClientKernel.Load())
            {
                // On failure the recorded messages are joined into the assertion text to show why
                // login failed.
                Assert.True(ClientKernel.Login(ClientKernel.NewStore("anna", "secret")), string.Join("; ", ClientKernel.Messages));
                var main = ClientKernel.Application.FormController.MainForm;
                main.Show();

                Assert.Equal("anna", ClientKernel.Application.LoggedInUser.UserName);
                // Ribbon pages must appear in exactly this order.
                Assert.Equal(new[] { "Manager", "Library", "Project", "System" }, main.Ribbon.Pages.Cast<RibbonPage>().Select(p => p.Text));

                main.Ribbon.Items.First(i => i.Caption == "Company standard").PerformClick();
                // Apart from the skipped first entry, opening the screen must record no message.
                Assert.Empty(ClientKernel.Messages.Skip(1));
                Assert.Contains(ClientKernel.Descendants(main), c => c is CompanyStandardUC);
                main.Close();
            }
        }

        /// <summary>
        /// The login under a licence that holds one feature gives its user that feature's module and the basic one alone.
        /// </summary>
        [Fact]
        public void ALoginGivesItsUserTheModulesOfItsLicence()
        {
            using (ClientKernel.Load())
            using (ClientKernel.Licence("TM_ELECTRICAL"))
            {
                Assert.True(ClientKernel.Login(ClientKernel.NewStore("carl", "secret")), string.Join("; ", ClientKernel.Messages));

                // List equality is order-sensitive: Basic comes before the licensed module, and no
                // other module is granted.
                Assert.Equal(new List<ModulePermission> { ModulePermission.Basic, ModulePermission.Electrical }, ServiceLocator.Resolve<ICurrentUserContext>().ModulePermissions);
                // The main window that login opened is closed before the licence scope and kernel
                // are disposed.
                ClientKernel.Application.FormController.MainForm.Close();
            }
        }

        [Fact]
        public void AWrongPasswordIsRefusedWithTheProgramsMessage()
        {
            using (ClientKernel.Load())
            {
                var login = ClientKernel.NewStore("ben", "secret");
                // The store is made with one password and the login record is then given a
                // different one.
                login.UserPassword = "guess";

                Assert.False(ClientKernel.Login(login));
                // The refusal is recorded as the message's resource key.
                Assert.Contains("STRING_SYS_CORE_WRNG_LOGIN_SQL_USER_NAME_OR_PWD_NOT_VALID", ClientKernel.Messages);
            }
        }
    }
}
