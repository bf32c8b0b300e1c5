/*
 * Runs the Control Center's main window after login. Start stores the window and login, creates
 * the FormController, hooks the window's ribbon and view events, then shows the database overview.
 * Switching views makes the users or databases controller the active one; each is created once and
 * reused. Ribbon clicks other than the support items go to whichever controller is active. Views,
 * the progress dialog and ribbon state are reached through static members that read fields set in
 * Start, so Start must run before any of them.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Fentavex.TypicalManager.Common.UI.Controller;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Services;
using Fentavex.TypicalManager.ControlCenter.Client.Events;
using Fentavex.TypicalManager.ControlCenter.Client.Forms;
using Fentavex.TypicalManager.ControlCenter.Client.Utils;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.ControlCenter.Client.Controllers
{
    /// <summary>
    /// The running Control Center: its main window, the login it runs under, the progress form,
    /// and the dispatch of a ribbon item's MenuItemType to the controller of the view shown.
    /// </summary>
    internal static class ApplicationController
    {
        private static MainForm fMainForm;
        private static IDatabaseConnectionLogin fLogin;
        /// <summary>
        /// Created on first use and kept, so returning to the databases view reuses it.
        /// </summary>
        private static DatabaseController fDatabaseController;
        /// <summary>
        /// Created the first time the users view is chosen and reused after that.
        /// </summary>
        private static UserController fUserController;
        /// <summary>
        /// Receives menu actions; null until the first view is shown, which Start does.
        /// </summary>
        private static BaseController fActiveController;

        /// <summary>
        /// Set by Start; null before it runs.
        /// </summary>
        public static FormController FormController { get; private set; }

        /// <summary>
        /// Windows authentication reports the login's UserName, SQL authentication its SqlUserName;
        /// null before Start.
        /// </summary>
        public static string LoggedInUserName => fLogin == null ? null : fLogin.IsAuthenticationModeWindows ? fLogin.UserName : fLogin.SqlUserName;

        public static string ConnectedSqlServer => DatabaseDataFactoryService.GetConnectedSQLServerName();

        /// <summary>
        /// Joins the main window to the controllers and shows the databases, or the one database of an indirect start.
        /// </summary>
        public static void Start(MainForm mainForm, IDatabaseConnectionLogin login)
        {
            fMainForm = mainForm;
            fLogin = login;
            FormController = new FormController(mainForm);
            // The handlers are added on every call, so calling Start twice with the same window
            // would run each click twice.
            mainForm.OnGenericToolBarButtonClickEvent += OnMenuItemClick;
            mainForm.OnViewTypeChanged += OnViewTypeChanged;
            // Must come after fLogin is set, because ShowDatabases reads IsIndirectLogin from it.
            ShowDatabases();
        }

        private static void OnViewTypeChanged(object sender, MainViewTypeChangedEventArgs e)
        {
            // View types other than Users and Databases leave the active controller unchanged.
            if (e.ViewType == MainViewType.Users)
            {
                fUserController = fUserController ?? new UserController();
                fActiveController = fUserController;
                fUserController.BuildTmUsersOverView();
            }
            else if (e.ViewType == MainViewType.Databases)
            {
                ShowDatabases();
            }
        }

        private static void ShowDatabases()
        {
            fDatabaseController = fDatabaseController ?? new DatabaseController();
            fActiveController = fDatabaseController;
            // Null asks for every database on the server.
            fDatabaseController.BuildTmDatabasesOverview(fLogin.IsIndirectLogin ? fLogin.DatabaseName : null);
        }

        private static void OnMenuItemClick(object sender, ItemClickEventArgs e)
        {
            // Ribbon items whose Tag is not a MenuItemType are ignored.
            if (!(e.Item.Tag is MenuItemType menuItem))
                return;
            switch (menuItem)
            {
                case MenuItemType.SupportAbout:
                case MenuItemType.SupportHelp:
                case MenuItemType.SupportInformation:
                    // All three support items show the same dialog: the item's name followed by
                    // this assembly's version.
                    ControlCenterDialogController.Instance.ShowInformationDialog(FormController.GetMenuItemName(menuItem) + " " + typeof(ApplicationController).Assembly.GetName().Version);
                    break;
                default:
                    // Every other item goes to the active view's controller; nothing happens while
                    // none is active.
                    fActiveController?.DoMenuAction(menuItem);
                    break;
            }
        }

        public static void ShowView(Control view)
        {
            // Clearing removes the previous view from the panel without disposing it.
            fMainForm.ContentPanel.Controls.Clear();
            // Fill docking makes the view take the whole content panel.
            view.Dock = DockStyle.Fill;
            fMainForm.ContentPanel.Controls.Add(view);
        }

        public static void ShowProgressForm(WaitAction action)
        {
            // Owned by the main window, so Start must have set fMainForm first.
            DialogProgressController.Instance.ShowForm(fMainForm, action);
        }

        public static void UpdateProgressForm(string text)
        {
            DialogProgressController.Instance.SetText(text);
        }

        public static void CloseProgressForm()
        {
            DialogProgressController.Instance.CloseForm();
        }
    }

    /// <summary>
    /// The ribbon's enabled state and item names, kept by the main window.
    /// </summary>
    internal sealed class FormController
    {
        private readonly MainForm fMainForm;

        public FormController(MainForm mainForm)
        {
            fMainForm = mainForm;
        }

        public void SetEnableButtons(Dictionary<MenuItemType, bool> list, bool? remainingButtonEnabled)
        {
            // Passes straight to the main window, which holds the ribbon items.
            fMainForm.SetEnabledMenuButtons(list, remainingButtonEnabled);
        }

        public string GetMenuItemName(MenuItemType menuItem) => fMainForm.GetMenuItemName(menuItem);
    }
}
