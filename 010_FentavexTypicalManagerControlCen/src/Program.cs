/*
 * Entry point of the Control Center. It prepares Windows Forms, loads the dependency modules and
 * gets a login, either from the command line or from the login form. The main window runs only
 * when the login succeeded. The modules and the settings binding are in place before any login is
 * attempted.
 */
using System;
using System.Windows.Forms;
using Fentavex.TypicalManager.BusinessLayer;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Models;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Services;
using Fentavex.TypicalManager.ControlCenter.Client.Controllers;
using Fentavex.TypicalManager.ControlCenter.Client.Forms;
using Fentavex.TypicalManager.ControlCenter.Client.Interfaces;
using Fentavex.TypicalManager.DataLayerXpo;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Utils.IoC;
using Ninject;

namespace Fentavex.TypicalManager.ControlCenter.Client
{
    internal static class Program
    {
        /// <summary>
        /// Started from the main program, the first argument is its login and the Control Center opens on that database;
        /// otherwise the login form asks for a server.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            try
            {
                // A native call that may be missing on some systems; only a missing library or
                // entry point is ignored, and startup goes on.
                NativeMethods.DisableProcessWindowsGhosting();
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
            {
            }

            // Both settings must be made before any window is created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            DependencyContainer.Instance.LoadSingleModule(new DependencyModuleDataLayerXpo());
            DependencyContainer.Instance.LoadSingleModule(new DependencyModuleBusiness());
            DependencyContainer.Instance.LoadSingleModule(new DependencyModuleControlCenterBusiness());
            ServiceLocator.Singleton.Bind<IApplicationSettingsService>().To<ApplicationSettingsService>();

            // Only the first argument is read; any further arguments are ignored.
            var login = args.Length > 0 ? CommandLineLogin(args[0]) : new LoginController().ManageLogin();
            // A null login, or any result other than Ok, ends the program without opening a
            // window.
            if (login?.LoginResult != LoginResult.Ok)
                return;

            // The window gets true for a normal start and false for an indirect one; it is
            // disposed when Run returns.
            using (var mainForm = new MainForm(!login.IsIndirectLogin))
            {
                // The dialog controller is tied to the main window before Start and Run use it.
                ControlCenterDialogController.Instance.Initialize(mainForm);
                ApplicationController.Start(mainForm, login);
                Application.Run(mainForm);
            }
        }

        private static DatabaseConnectionLogin CommandLineLogin(string codedLogin)
        {
            var login = DatabaseConnectionLogin.FromCodedString(codedLogin);
            // Marks the start as indirect, so the main window shows only this login's database.
            login.IsIndirectLogin = true;
            // Made the current login on LoginController before the connection is tried.
            LoginController.LoginInfo = login;
            var result = DatabaseDataFactoryService.ConnectToSqlServer(login);
            // ConnectToSqlServer returns null on success and an error object otherwise. A failure
            // is shown, and the login returns as Failed, so Main exits.
            login.LoginResult = result == null ? LoginResult.Ok : LoginResult.Failed;
            if (result != null)
                ControlCenterDialogController.Instance.ShowErrorDialog(result.Message);
            return login;
        }
    }
}
