/*
 * Exercises the client's System screens and related dialogs as xUnit tests, each inside a
 * ClientKernel.Load scope. Most tests log in through Open, click ribbon items by caption, and find
 * controls by type across every open form, reaching designer-made private fields by reflection.
 * Modal forms block the click that opens them, so a WinForms Timer ticking inside the modal loop
 * reads those forms and closes them. Castle DynamicProxy interceptors (Licence and Script) stand
 * in for the licence manager, help controller, dialog controller and application controller, and
 * record what the code under test calls. Assertions compare ClientKernel.Messages with the message
 * texts each action should produce.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ninject;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client;
using Fentavex.TypicalManager.Client.Exceptions;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Common.UI.Exceptions;
using Fentavex.TypicalManager.Utils.Exceptions;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Models;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Dto;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Licensing;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Services;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    public class SystemScreenTests
    {
        /// <summary>
        /// Walks every open form's descendants in order and keeps the last control of type T, so a
        /// screen opened later wins over an earlier one of the same type; Last throws
        /// InvalidOperationException when no such control exists.
        /// </summary>
        private static T Find<T>() => Application.OpenForms.Cast<Form>().SelectMany(ClientKernel.Descendants).OfType<T>().Last();

        /// <summary>
        /// Logs in as a new store user, activates the "Acme" standard, shows the main form and
        /// clears Messages, so later assertions see only messages from the screen under test. A
        /// null caption clicks nothing, which leaves room to grant permissions or rebind services
        /// before the screen opens.
        /// </summary>
        private static MainForm Open(string caption)
        {
            Assert.True(ClientKernel.Login(ClientKernel.NewStore("anna", "secret")));
            ClientKernel.ActivateNewCompanyStandard("Acme");
            var main = ClientKernel.Application.FormController.MainForm;
            main.Show();
            ClientKernel.Messages.Clear();
            if (caption != null)
                Click(main, caption);
            return main;
        }

        /// <summary>
        /// Clicks the first ribbon item with this caption, whether or not it is enabled.
        /// </summary>
        private static void Click(MainForm main, string caption) => main.Ribbon.Items.First(i => i.Caption == caption).PerformClick();

        /// <summary>
        /// Flattens a tree depth-first, each node before its children. It walks the Nodes
        /// collections, not what is expanded, so collapsed nodes are included.
        /// </summary>
        private static IEnumerable<TreeListNode> Nodes(TreeListNodes nodes) => nodes.Cast<TreeListNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));

        /// <summary>
        /// The store holds a single user profile, and it must be grid row 0. The DefineUserProfiles
        /// right starts with state image 1, a Space key on the focused node takes it off, and after
        /// the save the parsed permissions no longer hold that right but still hold
        /// UserMaintenance.
        /// </summary>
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
                // OnKeyDown is protected on Control, so it is invoked by reflection to feed the
                // key straight to the tree's handler without a real keyboard.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { new KeyEventArgs(Keys.Space) });
                Find<AccessRightsUC>().SaveModifications();

                // The parse reads the same profile object the unit of work returned before the
                // save, so the assertion relies on the save writing to that instance.
                Assert.DoesNotContain(UserPermission.DefineUserProfiles, new DataAccessRightsService().ParseUsers(profile.UserPermissions));
                Assert.Contains(UserPermission.UserMaintenance, new DataAccessRightsService().ParseUsers(profile.UserPermissions));
                main.Close();
            }
        }

        /// <summary>
        /// System › Users: a click on a right's tick box (its state image, before its text) takes the right off, greys its
        /// group, whose other right stays ticked, and is saved on the profile; a right at the bottom of the scrolled tree,
        /// clicked three times, stays in view and focused, and the profile holds each state.
        /// </summary>
        [Fact]
        public void SystemUsersTogglesARightWhoseTickBoxIsClicked()
        {
            using (ClientKernel.Load())
            {
                var main = Open("Users");
                var profile = ServiceLocator.Resolve<IDataService>().UnitOfWork.Query<UserProfile>().Single();
                Find<SystemUsersUC>().GridView.FocusedRowHandle = 0;
                var tree = Find<TreeList>();
                var node = Nodes(tree.Nodes).First(n => (int)n.Tag == (int)UserPermission.AdjustCompanyStandard);
                node.ParentNode.Expanded = true;
                void ClickTickBox(TreeListNode n)
                {
                    // Aims the click 10 pixels left of the node's cell bounds at half its height,
                    // where the state image sits before the text. The event goes to the view's
                    // protected OnMouseDown, and every click is saved at once so the profile
                    // tracks each state.
                    var bounds = n.ViewNode.Bounds;
                    typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree.View, new object[] { new MouseEventArgs(MouseButtons.Left, 1, bounds.Left - 10, bounds.Top + bounds.Height / 2, 0) });
                    Find<AccessRightsUC>().SaveModifications();
                }
                ClickTickBox(node);

                // After the click the node shows state image 0 and its group shows 2, and the
                // sibling SelectCompanyStandard stays in the parsed permissions.
                Assert.Equal((0, 2), (node.StateImageIndex, node.ParentNode.StateImageIndex));
                Assert.DoesNotContain(UserPermission.AdjustCompanyStandard, new DataAccessRightsService().ParseUsers(profile.UserPermissions));
                Assert.Contains(UserPermission.SelectCompanyStandard, new DataAccessRightsService().ParseUsers(profile.UserPermissions));

                // A right at the bottom of the scrolled tree stays in view and focused through each toggle.
                tree.FocusedNode = tree.Nodes.FirstNode;
                // Expands every group, then scrolls so the last visible row is the top one, which
                // pushes the SystemSettings node toward the bottom of the view.
                tree.ExpandAll();
                tree.TopVisibleNodeIndex = tree.VisibleNodesCount - 1;
                var low = Nodes(tree.Nodes).First(n => (int)n.Tag == (int)UserPermission.SystemSettings);
                // SystemSettings starts ticked, so three clicks take it through off, on, off. Each
                // pass checks that the node's top-left corner is still inside the view and that
                // the node kept focus.
                foreach (var ticked in new[] { false, true, false })
                {
                    ClickTickBox(low);
                    Assert.True(tree.View.ClientRectangle.Contains(low.ViewNode.Bounds.Location));
                    Assert.Same(low, tree.FocusedNode);
                    Assert.Equal(ticked, new DataAccessRightsService().ParseUsers(profile.UserPermissions).Contains(UserPermission.SystemSettings));
                }
                main.Close();
            }
        }

        /// <summary>
        /// Picking XLarge in the options combo stores the letter size at once, with no separate
        /// save.
        /// </summary>
        [Fact]
        public void SystemOptionsSavesTheUsersFontSizeWhenItIsPicked()
        {
            using (ClientKernel.Load())
            {
                var main = Open("Options");
                // Searches each child control and its descendants for the one ComboBoxEdit; Single
                // throws if the panel holds none or more than one.
                Find<SystemUserGeneralSettingsUC>().Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(ClientKernel.Descendants(c))).OfType<DevExpress.XtraEditors.ComboBoxEdit>().Single().EditValue = Fentavex.TypicalManager.Common.UI.Appearance.FontSize.XLarge;

                // The default of 0 makes a missing setting fail rather than pass; XLarge must be
                // stored as 12.
                Assert.Equal(12, ServiceLocator.Resolve<IUserSettingsStore>().GetSettingOrDefault("ApplicationLetterSize", 0));
                main.Close();
            }
        }

        /// <summary>
        /// System › Options: New on the Logical and on the Scada node adds a plug-in setting, named in its panel; leaving it
        /// puts the name on its node, and the screen opened again lists each plug-in under its own node.
        /// </summary>
        [Fact]
        public void SystemOptionsAddsNamedLogicalAndScadaPluginsUnderTheirNodes()
        {
            using (ClientKernel.Load())
            {
                // The Logical PLC/DCS and SCADA module rights are granted before Options opens, so
                // the screen builds the Logical and Scada nodes.
                var main = Open(null);
                new[] { ModulePermission.Logical_plc_dcs, ModulePermission.SCADA }.ToList().ForEach(ServiceLocator.Resolve<ICurrentUserContext>().GrantModulePermission);
                Click(main, "Options");
                // Both local functions look the tree up again on each call, because reopening
                // Options creates new controls and Find returns the newest.
                TreeList Tree() => Field<TreeList>(Find<SystemOptionsUC>(), "treeViewUserSettings");
                IEnumerable<string> Plugins(string group) => Tree().Nodes.Cast<TreeListNode>().Single(n => (string)n.GetValue("Name") == group).Nodes.Cast<TreeListNode>().Select(n => (string)n.GetValue("Name"));
                foreach (var (group, name) in new[] { ("Logical", "TIA Portal"), ("Scada", "WinCC") })
                {
                    Tree().FocusedNode = Tree().Nodes.Cast<TreeListNode>().Single(n => (string)n.GetValue("Name") == group);
                    // New adds a child under the focused group; focusing that last child then
                    // shows its panel, where the name is typed.
                    Field<Button>(Find<SystemOptionsUC>(), "simpleButton_New").PerformClick();
                    Tree().FocusedNode = Tree().FocusedNode.Nodes.Cast<TreeListNode>().Last();
                    Field<Control>(Find<SystemOptionsLogicalUC>(), "textEditName").Text = name;
                    // Moving focus back to the first top node leaves the plug-in panel, which puts
                    // the typed name on the node.
                    Tree().FocusedNode = Tree().Nodes[0];
                    Assert.Equal(new[] { name }, Plugins(group));
                }
                // Switching to another screen and back rebuilds Options from stored data, so the
                // final checks show both plug-ins were kept, each under its own group.
                Click(main, "Company standard");
                Click(main, "Options");

                Assert.Equal(new[] { "TIA Portal" }, Plugins("Logical"));
                Assert.Equal(new[] { "WinCC" }, Plugins("Scada"));
                main.Close();
            }
        }

        /// <summary>
        /// The settings navigation with the electrical settings lists the Electrical group and its drawing tools for a user
        /// with the Electrical module, and hides them for one without.
        /// </summary>
        [Fact]
        public void SettingsNavigationShowsTheElectricalSettingsOnlyWithTheElectricalModule()
        {
            // Builds the navigation control directly, with no login, once with the Electrical
            // module and once with no modules, and requires every node in its flattened tree to
            // match the expected visibility.
            foreach (var (permissions, visible) in new[] { (new List<ModulePermission> { ModulePermission.Electrical }, true), (new List<ModulePermission>(), false) })
                using (var uc = new SettingsNavigationUC(new List<SettingsNavigationUC.SettingType> { SettingsNavigationUC.SettingType.Electrical }, permissions))
                    Assert.All(Nodes(Field<TreeList>(uc, "treeListSettingItems").Nodes), n => Assert.Equal(visible, n.Visible));
        }

        /// <summary>
        /// Reads a private instance field by name, the way designer-generated controls are stored.
        /// GetField returns null for an unknown name, so a wrong name ends in a
        /// NullReferenceException.
        /// </summary>
        internal static T Field<T>(object control, string name) => (T)control.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control);

        /// <summary>
        /// System › License configuration shows what the program's own licence manager, which refuses every key, reports.
        /// </summary>
        [Fact]
        public void LicenceInformationShowsWhatTheRefusingLicenceManagerReports()
        {
            // The real licence manager is taken from the container with the modules loaded, before
            // the kernel scope begins. It is bound back as a constant after login so the licence
            // screen uses it.
            ClientKernel.Application.LoadModules();
            var real = ServiceLocator.Get<ITMLicenseManager>();
            using (ClientKernel.Load())
            {
                var main = Open(null);
                ServiceLocator.Singleton.Rebind<ITMLicenseManager>().ToConstant(real);
                var shown = new List<string>();
                // The click opens a modal form and does not return until that form closes. The 100
                // ms timer ticks inside the modal loop, copies the two labels and the module row
                // count, and closes the form; using disposes the timer afterwards.
                using (var close = new Timer { Interval = 100, Enabled = true })
                {
                    close.Tick += (s, e) => Application.OpenForms.OfType<LicenseeInformationForm>().ToList().ForEach(f =>
                    {
                        var modules = ClientKernel.Descendants(f).OfType<Fentavex.TypicalManager.Client.UserControls.Base.BaseGridUC>().Single().GridView;
                        shown.AddRange(ClientKernel.Descendants(f).Where(c => c.Name == "labelControlCompanyNameValue" || c.Name == "labelControlKeyIdValue").Select(c => c.Text));
                        shown.Add(modules.RowCount.ToString());
                        f.Close();
                    });
                    Click(main, "License configuration");
                }
                // A manager that refuses every key leaves the company name and key id empty and
                // lists no module rows.
                Assert.Equal(new[] { "", "", "0" }, shown);
                main.Close();
            }
        }

        /// <summary>
        /// License configuration lists the modules of the licensee's licence under the modules' own names.
        /// </summary>
        [Fact]
        public void LicenceInformationListsTheLicencesModulesUnderTheirNames()
        {
            using (ClientKernel.Load())
            {
                var main = Open(null);
                var licensee = new LicenseInfo { CompanyName = "Acme", KeyId = "K1" };
                // A proxy without a target routes every call to the Licence interceptor, so the
                // screen sees the licensee "Acme" and default answers for everything else.
                ServiceLocator.Singleton.Rebind<ITMLicenseManager>().ToConstant(new Castle.DynamicProxy.ProxyGenerator().CreateInterfaceProxyWithoutTarget<ITMLicenseManager>(new Licence(licensee)));
                foreach (var module in new[] { ModulePermission.Basic, ModulePermission.Electrical, ModulePermission.Logical_plc_dcs, ModulePermission.DashBoard })
                    ServiceLocator.Resolve<ICurrentUserContext>().GrantModulePermission(module);
                var shown = new List<string>();
                using (var close = new Timer { Interval = 100, Enabled = true })
                {
                    close.Tick += (s, e) => Application.OpenForms.OfType<LicenseeInformationForm>().ToList().ForEach(f =>
                    {
                        var modules = ClientKernel.Descendants(f).OfType<Fentavex.TypicalManager.Client.UserControls.Base.BaseGridUC>().Single().GridView;
                        shown.AddRange(ClientKernel.Descendants(f).Where(c => c.Name == "labelControlCompanyNameValue").Select(c => c.Text));
                        shown.AddRange(Enumerable.Range(0, modules.RowCount).Select(i => (string)modules.GetRowCellValue(i, "Module")));
                        f.Close();
                    });
                    Click(main, "License configuration");
                }
                // The modules are expected in grant order, with underscores in the enum name shown
                // as spaces (Logical_plc_dcs becomes "Logical plc dcs").
                Assert.Equal(new[] { "Acme", "Basic", "Electrical", "Logical plc dcs", "DashBoard" }, shown);
                main.Close();
            }
        }

        /// <summary>
        /// A licence manager whose licence is the given licensee's; other answers are their type's default.
        /// </summary>
        private sealed class Licence : Castle.DynamicProxy.IInterceptor
        {
            /// <summary>
            /// The licensee handed back for every call whose return type is LicenseInfo.
            /// </summary>
            private readonly LicenseInfo fLicensee;

            public Licence(LicenseInfo licensee) => fLicensee = licensee;

            /// <summary>
            /// Picks the answer from the return type alone. LicenseInfo gets the stored licensee, a
            /// non-void value type gets its default from Activator.CreateInstance (a bool method
            /// returns false, an int 0), and reference types and void get null.
            /// </summary>
            public void Intercept(Castle.DynamicProxy.IInvocation invocation)
                => invocation.ReturnValue = invocation.Method.ReturnType == typeof(LicenseInfo) ? fLicensee
                    : invocation.Method.ReturnType.IsValueType && invocation.Method.ReturnType != typeof(void) ? Activator.CreateInstance(invocation.Method.ReturnType) : null;
        }

        /// <summary>
        /// Project view › Reload needs an active project (its calculation reads 012's T-SQL and runs up to SQL Server).
        /// </summary>
        [Fact]
        public void ProjectViewReloadNeedsAnActiveProject()
        {
            using (ClientKernel.Load())
            {
                var main = Open(null);
                var reload = main.Ribbon.Items.First(i => i.Caption == "Reload");
                // The cast to the concrete ProjectService2 reaches its DataContext, where
                // SetProject(null) clears the active project set up by the login.
                var projects = (ProjectService2)ServiceLocator.Resolve<IProjectService>();
                projects.Services.DataContext.SetProject(null);
                // RefreshRibbon recomputes which items are enabled: with no project Reload is off,
                // and after a new project is activated and the ribbon is refreshed again, it is
                // on.
                main.RefreshRibbon();
                Assert.False(reload.Enabled);
                ClientKernel.ActivateNewProject("P");
                main.RefreshRibbon();

                Assert.True(reload.Enabled);

                main.Close();
            }
        }

        /// <summary>
        /// About shows the program's version and the server and database of the login, each after its text's key (hidden
        /// texts: their keys).
        /// </summary>
        [Fact]
        public void AboutShowsTheVersionAndTheLoginsDatabase()
        {
            using (ClientKernel.Load())
            {
                var main = Open(null);
                var shown = new List<string>();
                using (var close = new Timer { Interval = 100, Enabled = true })
                {
                    // Collects the Text of every descendant of the About form, then closes it from
                    // the timer tick.
                    close.Tick += (s, e) => Application.OpenForms.OfType<AboutForm>().ToList().ForEach(f => { shown.AddRange(ClientKernel.Descendants(f).Select(c => c.Text)); f.Close(); });
                    Click(main, "About");
                }
                // The version line must start with its text key, a space and at least two
                // dot-separated numbers; the server line must read "(local)".
                Assert.Contains(shown, t => System.Text.RegularExpressions.Regex.IsMatch(t, @"^\[About_ApplicationVersion\] \d+\.\d+"));
                Assert.Contains("[About_DataBaseName] " + ClientKernel.Application.LoginParameter.DatabaseName, shown);
                Assert.Contains("[About_ServerName] (local)", shown);
                main.Close();
            }
        }

        /// <summary>
        /// Help and Support open the user and support forums through the help controller.
        /// </summary>
        [Fact]
        public void HelpAndSupportOpenTheirForums()
        {
            // A Script with no queued answers records each help-controller call by method name, in
            // call order.
            var script = new Script();
            using (ClientKernel.Load())
            {
                var main = Open(null);
                // Outside this using, the help controller is not replaced.
                using (new ClientKernel.Replaced(script, typeof(Fentavex.TypicalManager.Client.Interfaces.IHelpController)))
                {
                    Click(main, "Help");
                    Click(main, "Support");
                }
                Assert.Equal(new[] { "OpenTypicalManagerUserForums", "OpenTypicalManagerSupportForums" }, script.Called);
                main.Close();
            }
        }

        /// <summary>
        /// The handler shows a functional fault as a warning and any other as an error with the program's text.
        /// </summary>
        [Fact]
        public void TheExceptionHandlerShowsFaultsAsTheirKindAsks()
        {
            using (ClientKernel.Load())
            {
                // The three exceptions are handled in turn, so Messages holds one entry each, in
                // the same order. The functional and technical texts come through unchanged, and
                // the InvalidOperationException's text follows the unknown-error key.
                TmExceptionHandler.ManageException(new FunctionalException("[Functional]"));
                TmExceptionHandler.ManageException(new InvalidOperationException("broken"));
                TmExceptionHandler.ManageException(new TechnicalException("[Technical]"));
                Assert.Equal("[Functional]", ClientKernel.Messages[0]);
                Assert.StartsWith("[Error_Unknown]", ClientKernel.Messages[1]);
                Assert.Contains("broken", ClientKernel.Messages[1]);
                Assert.Equal("[Technical]", ClientKernel.Messages[2]);
            }
        }

        /// <summary>
        /// Manage users starts the Control Center with the login coded as its start reads it back.
        /// </summary>
        [Fact]
        public void TheControlCentersArgumentIsTheLoginItsStartReads()
        {
            // Codes a full SQL login into the Control Center argument and decodes it back. Every
            // text field must come back unchanged, and the SQL mode must not read back as Windows
            // authentication.
            var login = new LoginInfo { ServerName = "srv", DatabaseName = "TM", UserName = "anna", SqlUserName = "sa", SqlUserPassword = "pw", AuthenticationMode = AuthenticationMode.SQL, LicenseKey = "k" };
            var read = DatabaseConnectionLogin.FromCodedString(new TptTerminationMode(false).MakeCodedString(login));
            Assert.Equal(new[] { "srv", "TM", "anna", "sa", "pw", "k" }, new[] { read.ServerName, read.DatabaseName, read.UserName, read.SqlUserName, read.SqlUserPassword, read.LicenseKey });
            Assert.False(read.IsAuthenticationModeWindows);
        }
    
        /// <summary>
        /// Project view › Log shows the project's changes (none yet) in the program's own message dialog; Reload runs the
        /// calculation up to 012's T-SQL, whose connection a server that refuses at once fails (the error is logged).
        /// </summary>
        [Fact]
        public void TheProjectViewLogShowsNoChangesAndReloadStopsAtTheSqlServerConnection()
        {
            using (ClientKernel.Load())
            {
                var login = ClientKernel.NewStore("anna", "secret", "127.0.0.1,1");
                login.SqlUserName = "sa";
                login.SqlUserPassword = "pw";
                Assert.True(ClientKernel.Login(login));
                ClientKernel.ActivateNewCompanyStandard("Acme");
                ClientKernel.ActivateNewProject("P");
                var main = ClientKernel.Application.FormController.MainForm;
                main.Show();
                main.RefreshRibbon();
                // A trace listener writing into a StringWriter captures the error the Reload
                // failure logs. It is removed right after the clicks, so later tests do not write
                // into this log.
                var log = new System.IO.StringWriter();
                var listener = new System.Diagnostics.TextWriterTraceListener(log);
                System.Diagnostics.Trace.Listeners.Add(listener);
                using (Screens.CloseMessages())
                {
                    Click(main, "Log");
                    Click(main, "Reload");
                }
                System.Diagnostics.Trace.Listeners.Remove(listener);
                Assert.Equal("- No changes -", ClientKernel.Messages.Last().Trim());
                // The logged error must name the SqlClient connect stage, which shows that Reload
                // got as far as opening the connection.
                Assert.Contains("Snix_Connect", log.ToString());
                main.Close();
            }
        }
    
        /// <summary>
        /// A licence fault shows the refusing manager's message with Retry: a retry validates again (still refused, so the
        /// wrong-key message follows), and any other answer quits the program (the test's application controller records
        /// the quit instead of ending the message loop).
        /// </summary>
        [Fact]
        public void ALicenceFaultAsksToRetryAndQuitsWhenTheUserGivesUp()
        {
            ClientKernel.Application.LoadModules();
            var real = ServiceLocator.Get<ITMLicenseManager>();
            // The dialog answers are queued Retry then Cancel: Retry makes the handler validate
            // again, which still fails, and Cancel on the second message leads to the quit.
            var script = new Script(DialogResult.Retry, DialogResult.Cancel);
            using (ClientKernel.Load())
            {
                Assert.True(ClientKernel.Login(ClientKernel.NewStore("anna", "secret")));
                // Three replacements hold only for this call. The real licence manager refuses the
                // key, the target-less Script records the dialog texts and answers them, and a
                // proxy with ClientKernel.Application as target passes application-controller
                // calls through, except that Script records QuitApplication instead of ending the
                // message loop.
                using (new ClientKernel.Replaced(_ => real, typeof(ITMLicenseManager)))
                using (new ClientKernel.Replaced(script, typeof(Fentavex.TypicalManager.Common.UI.Interfaces.IFormDialogController)))
                using (new ClientKernel.Replaced(_ => new Castle.DynamicProxy.ProxyGenerator().CreateInterfaceProxyWithTarget<Fentavex.TypicalManager.Client.Interfaces.ITmClientApplicationController>(ClientKernel.Application, script), typeof(Fentavex.TypicalManager.Client.Interfaces.ITmClientApplicationController)))
                    TmExceptionHandler.ManageException(new LicenseException("[Refused]"));
                // The first dialog text is the exception's message followed on a new line by the
                // key id; the second is the wrong-key message shown after the retry.
                Assert.StartsWith("[Refused]" + Environment.NewLine + "Key Id: ", script.Shown[0]);
                Assert.StartsWith("[License_Wrong_Key_Detected]", script.Shown[1]);
                Assert.True(script.Quit);
                ClientKernel.Application.FormController.MainForm.Close();
            }
        }

        /// <summary>
        /// Interceptor used both with and without a target. QuitApplication only sets Quit, calls
        /// with a target proceed unchanged, and target-less calls are logged and answered.
        /// </summary>
        private sealed class Script : Castle.DynamicProxy.IInterceptor
        {
            /// <summary>
            /// Answers handed out in order, one for each target-less call that returns
            /// DialogResult; Dequeue throws InvalidOperationException once the queue is empty.
            /// </summary>
            private readonly Queue<DialogResult> fAnswers;
            public readonly List<string> Shown = new List<string>(), Called = new List<string>();
            public bool Quit;

            public Script(params DialogResult[] answers) => fAnswers = new Queue<DialogResult>(answers);

            public void Intercept(Castle.DynamicProxy.IInvocation invocation)
            {
                if (invocation.Method.Name == "QuitApplication")
                    Quit = true;
                else if (invocation.InvocationTarget != null)
                    invocation.Proceed();
                else
                {
                    // Keeps the method name in Called and every string argument in Shown, which is
                    // how the tests read the texts the dialogs would have shown.
                    Called.Add(invocation.Method.Name);
                    Shown.AddRange(invocation.Arguments.OfType<string>());
                    if (invocation.Method.ReturnType == typeof(DialogResult)) invocation.ReturnValue = fAnswers.Dequeue();
                }
            }
        }
    
        /// <summary>
        /// An attribute's "Find all references" (the grid's context menu) lists what refers to it in the references
        /// form; one that nothing refers to gives the program's message. One on a value set's configuration and taken on
        /// the project definition (a derived copy) is listed under both owners with their kinds; Go to on the value set
        /// opens the Value set screen.
        /// </summary>
        [Fact]
        public void FindAllReferencesListsWhatRefersToAnAttribute()
        {
            using (ClientKernel.Load())
            {
                var main = Open("Attributes");
                var uc = Find<Fentavex.TypicalManager.Client.UserControls.Base.BaseGridUC>();
                var data = ServiceLocator.Resolve<IDataService>();
                // The attributes are set up so that length is referred to only by an attribute
                // relation's value, width by nothing, and power by a value set's configuration and
                // the project definition.
                var length = new AttributeText(data.UnitOfWork) { CompanyStandard = CompanyStandard.Standard };
                var width = new AttributeText(data.UnitOfWork) { CompanyStandard = CompanyStandard.Standard };
                new AttributeRelation(data.UnitOfWork) { ValueAttribute = length };
                var power = new AttributeText(data.UnitOfWork) { CompanyStandard = CompanyStandard.Standard };
                // The name is written into the private fName field directly, so power's reference
                // rows can be matched by "Power".
                typeof(AttributeBase).GetField("fName", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(power, "Power");
                var motor = new ValueSet(data.UnitOfWork) { Name = "Motor", CompanyStandard = CompanyStandard.Standard };
                var linker = ServiceLocator.Resolve<ILinkerService>();
                linker.Link(motor.Config, new List<ILinked> { power }, 0);
                linker.Link(CompanyStandard.Standard.ProjectDefinition, new List<ILinked> { power }, 0);
                data.CommitAll();
                // Reloads the grid from AttributeBase.GetAll so the attributes just committed get
                // rows that FindRow can locate.
                uc.GridController.Reload(AttributeBase.GetAll());
                var findReferences = uc.GetContextPopupMenu().ItemLinks.Cast<DevExpress.XtraBars.BarItemLink>().Select(l => l.Item).Single(i => i.Name == "barButtonItemFindReferences");
                // The first pass, on length, opens the references form with its one row; the
                // second, on width, finds nothing and gives the no-references message.
                foreach (var attribute in new[] { length, width })
                {
                    uc.GridView.FocusedRowHandle = uc.GridView.FindRow(attribute);
                    findReferences.PerformClick();
                }

                var form = Application.OpenForms.OfType<FindReferencesForm>().Single();
                var references = ClientKernel.Descendants(form).OfType<Fentavex.TypicalManager.Client.UserControls.Base.BaseGridUC>().Single();
                Assert.Equal(1, references.GridView.RowCount);
                // The list the form puts into its client panel lies in front of the dialog's (empty) content panel.
                Assert.Same(references, references.Parent.GetChildAtPoint(new System.Drawing.Point(references.Left + references.Width / 2, references.Top + references.Height / 2)));
                Assert.Equal("[Info_SelectedItemHasNoReferences]", ClientKernel.Messages.Last());

                uc.GridView.FocusedRowHandle = uc.GridView.FindRow(power);
                findReferences.PerformClick();
                form = Application.OpenForms.OfType<FindReferencesForm>().Single();
                var view = form.FindReferencesUC.GridView;
                // Each grid row is a DataRowView whose EntityColumn holds the Reference behind
                // that row.
                var rows = Enumerable.Range(0, view.RowCount).Select(i => (Reference)((System.Data.DataRowView)view.GetRow(i))["EntityColumn"]).ToList();
                // The pairs are sorted by EntityType before comparison, so the form's row order
                // does not matter; the project definition row is named "ProjectDefinition".
                Assert.Equal(new[] { (EntityType.ValueSet, "Motor"), (EntityType.ProjectDefinition, "ProjectDefinition") }, rows.Select(r => (r.EntityType, (string)r.IdentifyingProperties[ResourceGridHeaders.Gridheader_Name])).OrderBy(r => r.EntityType));
                view.FocusedRowHandle = rows.FindIndex(r => r.EntityType == EntityType.ValueSet);
                // The Go to button is found by its caption key; with the value set row focused, it
                // must open the Value set screen.
                ClientKernel.Descendants(form).OfType<DevExpress.XtraEditors.SimpleButton>().Single(b => b.Text == "[Caption_GoToReferencedView]").PerformClick();
                Assert.NotNull(Screens.Find<ValueSetMaintenanceUC>(main));
                // Messages was cleared when the screen opened, so its only entry is the one from
                // width, and Go to added none.
                Assert.Single(ClientKernel.Messages);
                form.Close();
                main.Close();
            }
        }
    }
}
