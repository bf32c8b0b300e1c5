using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Castle.DynamicProxy;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Client;
using Fentavex.TypicalManager.Client.Interfaces.Logon;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.Licensing;
using Fentavex.TypicalManager.Interface.DataLayerXpo;
using Ninject;

namespace TypicalManager.UnitTesting.Client
{
    /// <summary>
    /// The client's kernel as its start loads it, behind the licence: the test's own licence manager takes every key
    /// (GUIDE.md "The licence"), and the dialogs record their texts instead of waiting for a click.
    /// </summary>
    internal static class ClientKernel
    {
        public static readonly List<string> Messages = new List<string>();

        /// <summary>
        /// The answer the question dialogs give.
        /// </summary>
        public static DialogResult Answer = DialogResult.Yes;

        public static TmClientApplicationController Application => (TmClientApplicationController)TmClientApplicationController.Instance;

        public static void Load()
        {
            Application.LoadModules();
            var proxies = new ProxyGenerator();
            ServiceLocator.Singleton.Rebind<ITMLicenseManager>().ToConstant(proxies.CreateInterfaceProxyWithoutTarget<ITMLicenseManager>(new Recorder()));
            ServiceLocator.Singleton.Rebind<IFormDialogController>().ToConstant(proxies.CreateInterfaceProxyWithoutTarget<IFormDialogController>(new Recorder()));
            Messages.Clear();
        }

        /// <summary>
        /// A new store with one user, named by a login that the login controller's path connects to.
        /// </summary>
        public static LoginInfo NewStore(string userName, string password)
        {
            var login = new LoginInfo { ServerName = "(local)", DatabaseName = "C" + Guid.NewGuid().ToString("N"), UserName = userName, UserPassword = password, LicenseKey = "test", AuthenticationMode = AuthenticationMode.SqlServer };
            ServiceLocator.Resolve<IXpoConnectorService>().SetConnectionString(MSSqlConnectionProvider.GetConnectionString(login.ServerName, login.DatabaseName));
            ServiceLocator.Resolve<IDataLayerSession>().UpdateSchema(AutoCreateOption.DatabaseAndSchema);
            using (var uow = new UnitOfWork(XpoDefault.DataLayer))
            {
                new User(uow) { UserName = userName, Password = password, Enabled = true };
                uow.CommitChanges();
            }
            return login;
        }

        /// <summary>
        /// Logs in as the login form's OK does and opens the main form, as the start does after the login.
        /// </summary>
        public static bool Login(LoginInfo login)
        {
            var loginController = ServiceLocator.Get<ILoginController>();
            return loginController.CanToAssignApplication(login) && Application.OpenMainForm(loginController, login);
        }

        private sealed class Recorder : IInterceptor
        {
            public void Intercept(IInvocation invocation)
            {
                Messages.AddRange(invocation.Arguments.OfType<string>());
                if (invocation.Method.ReturnType == typeof(DialogResult))
                    invocation.ReturnValue = Answer;
            }
        }
    }
}
