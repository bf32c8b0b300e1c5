using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Models;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.Enum;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    public class SystemScreenTests
    {
        private static IEnumerable<Control> Descendants(Control control) => control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));

        private static T Find<T>() => Application.OpenForms.Cast<Form>().SelectMany(Descendants).OfType<T>().Last();

        private static Form Open(string caption)
        {
            Assert.True(ClientKernel.Login(ClientKernel.NewStore("anna", "secret")));
            ClientKernel.ActivateNewCompanyStandard("Acme");
            var main = ClientKernel.Application.FormController.MainForm;
            main.Show();
            ClientKernel.Messages.Clear();
            if (caption != null)
                main.Ribbon.Items.First(i => i.Caption == caption).PerformClick();
            return main;
        }

        private static IEnumerable<TreeListNode> Nodes(TreeListNodes nodes) => nodes.Cast<TreeListNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));

        [Fact]
        public void SystemUsersShowsTheProfilesAndARightTakenOffIsSavedOnTheProfile()
        {
            using (ClientKernel.Load())
            {
                var main = Open("Users");
                var users = Find<SystemUsersUC>();
                var profile = ServiceLocator.Resolve<IDataService>().UnitOfWork.Query<UserProfile>().Single();
                Assert.Same(profile, users.GridView.GetRow(0));
                users.GridView.FocusedRowHandle = 0;

                var tree = Find<TreeList>();
                var node = Nodes(tree.Nodes).First(n => (int)n.Tag == (int)UserPermission.DefineUserProfiles);
                Assert.Equal(1, node.StateImageIndex);
                tree.FocusedNode = node;
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { new KeyEventArgs(Keys.Space) });
                Find<AccessRightsUC>().SaveModifications();

                Assert.DoesNotContain(UserPermission.DefineUserProfiles, new DataAccessRightsService().ParseUsers(profile.UserPermissions));
                Assert.Contains(UserPermission.UserMaintenance, new DataAccessRightsService().ParseUsers(profile.UserPermissions));
                main.Close();
            }
        }

        /// <summary>
        /// Manage users starts the Control Center with the login coded as its start reads it back.
        /// </summary>
        [Fact]
        public void TheControlCentersArgumentIsTheLoginItsStartReads()
        {
            var login = new LoginInfo { ServerName = "srv", DatabaseName = "TM", UserName = "anna", SqlUserName = "sa", SqlUserPassword = "pw", AuthenticationMode = AuthenticationMode.SQL, LicenseKey = "k" };
            var read = DatabaseConnectionLogin.FromCodedString(new TptTerminationMode(false).MakeCodedString(login));
            Assert.Equal(new[] { "srv", "TM", "anna", "sa", "pw", "k" }, new[] { read.ServerName, read.DatabaseName, read.UserName, read.SqlUserName, read.SqlUserPassword, read.LicenseKey });
            Assert.False(read.IsAuthenticationModeWindows);
        }
    }
}
