/*
 * Shows users against databases in a grid and carries out user actions on it: each row is a
 * UserDatabasesDto, there is one user-name column, and there is one checkbox column per database
 * whose value is computed on request. Context menu items, keys, double-clicks and ribbon menu
 * actions call add, edit, copy, enable/disable, delete and look-and-feel operations. These work
 * through UserService and the factories and then reload the grid from UserService.GetAllUsers.
 * BuildTmUsersOverView must run first, because most methods read fUsersUC. Selection is per cell,
 * so most operations treat each selected cell's row as a user and its column caption as a database
 * name.
 */
namespace Fentavex.TypicalManager.ControlCenter.Client.Controllers
{
    #region Using Directives

    using Fentavex.TypicalManager.Interface.DataLayer;
    using DevExpress.Data;
    using DevExpress.Utils.Extensions;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Security.Principal;
    using System.Windows.Forms;
    using Tulpep.ActiveDirectoryObjectPicker;
    using Fentavex.TypicalManager.Common.UI;
    using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces;
    using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataTransferObjects;
    using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Factory;
    using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Services;
    using Fentavex.TypicalManager.ControlCenter.Client.ClientEntities;
    using Fentavex.TypicalManager.ControlCenter.Client.Events;
    using Fentavex.TypicalManager.ControlCenter.Client.Forms;
    using Fentavex.TypicalManager.ControlCenter.Client.UserControls;
    using Fentavex.TypicalManager.ControlCenter.Client.Utils;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
    using Fentavex.TypicalManager.Interface.Enum;

    #endregion

    /// <summary>
    /// Controller for the users tab; it creates the users control and handles every grid, menu and
    /// form event raised from it.
    /// </summary>
    internal class UserController : BaseController
    {
        #region fields

        /// <summary>
        /// Created by BuildTmUsersOverView and stays null until then; the grid view, grid control
        /// and grid controller are all reached through it.
        /// </summary>
        private UsersUC fUsersUC;

        /// <summary>
        /// Used only to find the database information object for a database name through
        /// GetTmDatabases when users are created.
        /// </summary>
        private readonly DatabaseService fService = new DatabaseService();

        #endregion

        #region construction and destruction

        public UserController()
        {
        }

        #endregion

        #region methods

        /// <summary>
        /// Loads all users, builds the column list, creates a new UsersUC, wires its events and
        /// restores the saved grid layout.
        /// </summary>
        internal void BuildTmUsersOverView()
        {
            BindingList<UserDatabasesDto> users = UserService.GetAllUsers();

            List<GridField> fields = GetDisplayFieldsUsers();

            fUsersUC = new UsersUC();
            // Hooks the unbound-column handler before BuildGrid runs, so cell values requested
            // while the grid is built go through DoManageCustomUnboundColumnData.
            this.SetEvents(fUsersUC);
            fUsersUC.GridController.BuildGrid(fUsersUC.GridView, users, fields);

            // Cell selection with the row indicator lets the user pick single user/database pairs.
            // The focused row and focused cell appearances are turned off, so only the selection
            // colouring from GridView_RowCellStyle marks the chosen cells.
            fUsersUC.GridView.OptionsSelection.MultiSelect = true;
            fUsersUC.GridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
            fUsersUC.GridView.OptionsSelection.UseIndicatorForSelection = true;
            fUsersUC.GridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            fUsersUC.GridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            fUsersUC.GridView.OptionsSelection.EnableAppearanceHideSelection = false;
            fUsersUC.GridView.OptionsDetail.EnableMasterViewMode = false;

            fUsersUC.GridView.PopupMenuShowing += UserGrid_PopupMenuShowing;
            fUsersUC.GridView.RowCellStyle += GridView_RowCellStyle;
            fUsersUC.GridView.KeyDown += this.OnKeydown;
            fUsersUC.GridView.DoubleClick += OnEditUser;
            fUsersUC.GridView.FocusedRowChanged += this.OnUserHasFocus;

            fUsersUC.GridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.DoViewChanged(fUsersUC);

            fUsersUC.GridView.OptionsBehavior.AllowIncrementalSearch = true;

            // The layout file path comes from the SettingsSaveLocation format filled with the
            // control name plus the view name. If no file exists yet, the current layout is
            // written first, so the restore below always finds a file.
            if (!File.Exists(string.Format(SettingsFactory.SettingsSaveLocation, fUsersUC.Name + fUsersUC.GridView.Name)))
            {
                fUsersUC.GridView.SaveLayoutToXml(string.Format(SettingsFactory.SettingsSaveLocation, fUsersUC.Name + fUsersUC.GridView.Name));
            }

            fUsersUC.GridView.RestoreLayoutFromXml(string.Format(SettingsFactory.SettingsSaveLocation, fUsersUC.Name + fUsersUC.GridView.Name));
            this.SetMenuButtonsEnabled();
        }

        private void OnUserHasFocus(object sender, EventArgs e)
        {
            this.SetMenuButtonsEnabled();
        }

        /// <summary>
        /// Builds a MenuItemAccess with true and passes its user-tab button set to the form
        /// controller with false. This runs after the grid is built and on every focused-row
        /// change.
        /// </summary>
        private void SetMenuButtonsEnabled()
        {
            _ = fUsersUC.GridView.GetRow(fUsersUC.GridView.FocusedRowHandle);

            MenuItemAccess menuItemAccess = new MenuItemAccess(true);
            ApplicationController.FormController.SetEnableButtons(menuItemAccess.UserTabView, false);
        }

        private void OnKeydown(object sender, KeyEventArgs e)
        {
            // Only a plain Delete key, without Ctrl or Alt, starts a delete; DeleteUser still asks
            // for confirmation before removing anything.
            if (e.KeyCode == Keys.Delete && !e.Control && !e.Alt)
            {
                this.DeleteUser();
            }
        }

        /// <summary>
        /// Colours selected cells light yellow. Unselected cells in columns whose handle is above 1
        /// are reset to white, so columns with handles 0 and 1 keep their default back colour when
        /// not selected.
        /// </summary>
        private void GridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (!(sender is GridView view))
            {
                return;
            }

            if (view.IsCellSelected(e.RowHandle, e.Column))
            {
                e.Appearance.BackColor = Color.FromArgb(255, 255, 192);
            }

            if (e.Column.ColumnHandle > 1 && !view.IsCellSelected(e.RowHandle, e.Column))
            {
                e.Appearance.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Writes the translated menu item name to the debug log and then dispatches the action. An
        /// item type that is not handled here only closes the progress form.
        /// </summary>
        public override void DoMenuAction(MenuItemType menuItem)
        {
            Debug.WriteMethodName("Users-" + ApplicationController.FormController.GetMenuItemName(menuItem));
            switch (menuItem)
            {
                case MenuItemType.AddUser:
                    this.AddUserClick();
                    break;

                case MenuItemType.DeleteUser:
                    this.DeleteUser();
                    break;

                case MenuItemType.EditUser:
                    this.EditUser();
                    break;

                case MenuItemType.EnableUser:
                    this.EnableUsers();
                    break;
                case MenuItemType.DisableUser:
                    this.DisableUsers();
                    break;
                case MenuItemType.EditLookAndFeel:
                    this.OnEditLookAndFeel();
                    break;

                default: ApplicationController.CloseProgressForm();
                    break;
            }
        }

        private void OnEnableUserClick(object sender, EventArgs e)
        {
            this.EnableUsers();
        }

        /// <summary>
        /// Enables the user in the database of each selected cell. For each cell, the row gives the
        /// user and the column caption gives the database name.
        /// </summary>
        private void EnableUsers()
        {
            GridView view = fUsersUC.GridControl.FocusedView as GridView;
            foreach (GridCell cell in view.GetSelectedCells())
            {
                UserDatabasesDto user = view.GetRow(cell.RowHandle) as UserDatabasesDto;
                string databaseName = cell.Column.Caption;
                // Skips the user-name column and any database the user is not a member of, so
                // selecting an empty cell has no effect.
                if (databaseName != "Username" && user.Databases.Any(x => x.Name == databaseName))
                {
                    IDatabaseUser dbUser = UserService.GetUserData(user.User.UserName, databaseName);
                    UserService.EnableDisableUser(databaseName, dbUser, true);
                    // Refreshing the row makes the grid request the unbound values again, so the
                    // checkbox shows the new enabled state.
                    view.RefreshRow(cell.RowHandle);
                }
            }
        }

        private void OnDisableUserClick(object sender, EventArgs e)
        {
            this.DisableUsers();
        }

        /// <summary>
        /// Same walk over selected cells as EnableUsers, but passes false to disable the user in
        /// each chosen database.
        /// </summary>
        private void DisableUsers()
        {
            GridView view = fUsersUC.GridControl.FocusedView as GridView;
            foreach (GridCell cell in view.GetSelectedCells())
            {
                UserDatabasesDto user = view.GetRow(cell.RowHandle) as UserDatabasesDto;
                string databaseName = cell.Column.Caption;
                if (databaseName != "Username" && user.Databases.Any(x => x.Name == databaseName))
                {
                    IDatabaseUser dbUser = UserService.GetUserData(user.User.UserName, databaseName);
                    UserService.EnableDisableUser(databaseName, dbUser, false);
                    view.RefreshRow(cell.RowHandle);
                }
            }
        }

        /// <summary>
        /// Copies the focused user into databases the user is not yet a member of. The user is read
        /// from the focused row before the check for more than one selected row.
        /// </summary>
        private void OnCopyUser(object sender, EventArgs e)
        {
            if (!(fUsersUC.GridControl.FocusedView is GridView view))
            {
                return;
            }

            List<string> userSelectedDatabaseNames = new List<string>();
            DatabaseUser databaseUser = ((UserDatabasesDto)view.GetRow(view.FocusedRowHandle)).User as DatabaseUser;

            // Selecting cells in more than one row is rejected, so every chosen database belongs
            // to the one focused user.
            if (view.GetSelectedRows().Length > 1)
            {
                FormDialog.ShowErrorDialog("selectOnlyOneRow".Translate());
                return;
            }

            var cells = view.GetSelectedCells();
            for (int i = 0; i < cells.Length; i++)
            {
                var cell = cells[i];
                // Keeps only cells whose column the user is not a member of, leaving out the
                // user-name column. For example, a user in A with cells A and B selected yields
                // just B.
                if (((UserDatabasesDto)view.GetRow(cell.RowHandle)).Databases.All(x => x.Name != cell.Column.Caption) && cell.Column.Caption != "Username")
                {
                    userSelectedDatabaseNames.Add(cell.Column.Caption);
                }
            }

            if (!userSelectedDatabaseNames.Any())
            {
                FormDialog.ShowErrorDialog("NoDatabasesSelected".Translate());
                return;
            }

            // The form raises CopyUsers to do the work and OnSetDefaultProfile to fill in default
            // roles; both are handled below.
            CopyUserForm form = new CopyUserForm(databaseUser, userSelectedDatabaseNames);
            form.CopyUsers += this.CopyUser;
            form.OnSetDefaultProfile += this.DoSetDefaultProfile;
            form.Text = "RibbonAddUser".Translate();
            form.ShowDialog();
        }

        /// <summary>
        /// For each row of the copy form's grid, the profile cell is set to the first role returned
        /// for that row's database. Columns are found by their translated captions, and First
        /// throws if no column matches or the database has no roles.
        /// </summary>
        private void DoSetDefaultProfile(GridView gridView)
        {
            for (int i = 0; i < gridView.RowCount; i++)
            {
                string databaseName = gridView.GetRowCellValue(i, gridView.Columns.First(c => c.Caption == "GridHeader_DatabaseName".Translate())).ToString();
                gridView.SetRowCellValue(i, gridView.Columns.First(c => c.Caption == "GridHeader_Profile".Translate()), UserProfileFactory.GetRolesOfDatabase(databaseName).First().Name);
            }
        }

        /// <summary>
        /// Creates the copied user in each database chosen on the copy form, reusing the source
        /// user's user name, password and display name with no group. The progress text counts up,
        /// for example "Creating 1 of 3", then "2 of 3".
        /// </summary>
        private void CopyUser(object sender, CopyUsersEventArgs e)
        {
            ApplicationController.ShowProgressForm(WaitAction.Loading);
            DatabaseUser databaseUser = e.User as DatabaseUser;
            BindingList<UserDatabasesDto> dto = fUsersUC.GridView.DataSource as BindingList<UserDatabasesDto>;

            int i = 1;
            foreach (DatabaseProfileDto database in e.Databases)
            {
                ApplicationController.UpdateProgressForm(string.Format("Creating {0} of {1}", i, e.Databases.Count));
                IUserProfile profile = UserProfileFactory.GetProfileByName(database.ProfileName, database.DatabaseName);
                IUser createdUser = UserService.CreateUser(databaseUser.UserName, databaseUser.Password, fService.GetTmDatabases().First(x => x.Name == database.DatabaseName), profile, databaseUser.Name, null);
                if (createdUser != null)
                {
                    // After a successful create, the database is added to the matching user's row
                    // in the current data source. The grid data source is then replaced with a
                    // fresh list after the loop anyway.
                    dto.First(x => x.User.UserName == createdUser.UserName).Databases.Add(fService.GetTmDatabases().First(x => x.Name == database.DatabaseName));
                }

                i++;
            }

            fUsersUC.GridControl.DataSource = UserService.GetAllUsers();
            fUsersUC.GridView.RefreshData();
            ApplicationController.CloseProgressForm();
            // Setting DialogResult closes the copy form that raised the event.
            e.Form.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Only the row context menu is changed: its default items are replaced by the seven user
        /// actions, each of which calls the same method as the matching menu action.
        /// </summary>
        private void UserGrid_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            if (e.MenuType != GridMenuType.Row) return;

            e.Menu.Items.Clear();
            e.Menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("RibbonAddUser".Translate(), OnAddUserClick));
            e.Menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("RibbonEnableUser".Translate(), OnEnableUserClick));
            e.Menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("RibbonDisableUser".Translate(), OnDisableUserClick));
            e.Menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("CopyUserToDatabase".Translate(), OnCopyUser));
            e.Menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("RibbonEditUser".Translate(), OnEditUser));
            e.Menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("RibbonConfirmDeleteUser".Translate(), OnDeleteUser));
            e.Menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("RibbonEditLookAndFeel".Translate(), OnEditLookAndFeel));
        }

        private void OnEditLookAndFeel(object sender, EventArgs e)
        {
            this.OnEditLookAndFeel();
        }

        /// <summary>
        /// Opens the look-and-feel form for the focused row. The form asks for the current font
        /// size and skin through events, and each answer is computed by GetUserLayout over all of
        /// that user's databases.
        /// </summary>
        private void OnEditLookAndFeel()
        {
            GridView grid = fUsersUC.GridControl.FocusedView as GridView;

            using (EditLookAndFeelDatabasesForm form = new EditLookAndFeelDatabasesForm(grid.GetRow(grid.FocusedRowHandle) as UserDatabasesDto))
            {
                form.EditLookAndFeel += this.EditLookAndFeel;
                var userDatabasesDto = grid.GetRow(grid.FocusedRowHandle) as UserDatabasesDto;
                form.OnGetCurrentFontSize += (sender, e) =>
                {
                    e.Value = GetUserLayout(userDatabasesDto, "ApplicationLetterSize");
                };
                form.OnGetCurrentSkin += (sender, e) =>
                {
                    e.Value = GetUserLayout(userDatabasesDto, "ApplicationSkin");
                };
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Gathers one stored setting named dataType across the user's databases and reduces it to
        /// one display value. For each database, the user is matched by user name, and the Data of
        /// the setting with that name is read.
        /// </summary>
        private string GetUserLayout(UserDatabasesDto userDatabasesDto, string dataType)
        {
            List<string> layoutResults = new List<string>();
            foreach (IDatabaseInformation database in userDatabasesDto.Databases)
            {
                IUser user = database.Users?.FirstOrDefault(x => x.UserName == userDatabasesDto.User.UserName);
                layoutResults.Add(UserSettingsFactory.GetUserSettings(database.Name, user)?.FirstOrDefault(x => x.Name == dataType)?.Data);
            }

            // Drops missing or empty values and duplicates. For example, skins "Blue", "Blue" and
            // empty reduce to "Blue", while "Blue" and "Dark" give two values.
            layoutResults = layoutResults.Where(item => !string.IsNullOrEmpty(item)).Distinct().ToList();

            // No value returns null, one value is returned as is, and differing values return the
            // translated "DifferentValue" text.
            switch (layoutResults.Count)
            {
                case 0: return null;
                case 1: return layoutResults[0];
                default: return "DifferentValue".Translate();
            }
        }

        /// <summary>
        /// Applies the chosen font size and skin to the user in each selected database, reports how
        /// many databases were updated, and closes the sending form. The sender is expected to be a
        /// Form.
        /// </summary>
        private void EditLookAndFeel(object sender, EditLookAndFeelDatabasesEventArgs e)
        {
            ApplicationController.ShowProgressForm(WaitAction.Loading);
            foreach (var database in e.Databases)
            {
                UserSettingsFactory.EditLookAndFeel(UserService.GetUserData(e.User.UserName, database.Name) as DatabaseUser, e.FontSize, e.Skin);
            }

            ApplicationController.CloseProgressForm();

            Form form = sender as Form;
            FormDialog.ShowInformationDialog(string.Format("UpdatedLookAndFeelUsers".Translate(), e.Databases.Count));
            form.DialogResult = DialogResult.OK;
        }

        private void OnAddUserClick(object sender, EventArgs e)
        {
            this.AddUserClick();
        }

        /// <summary>
        /// Opens an empty add-user form. AddUsers does the creating; if the form ends with OK, the
        /// grid is reloaded with all users.
        /// </summary>
        private void AddUserClick()
        {
            using (var form = new AddUsersToDatabasesForm())
            {
                form.OnActiveDirectory += this.OpenActiveDirectory;
                form.AddUsers += this.AddUsers;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    fUsersUC.GridControl.DataSource = UserService.GetAllUsers();
                    fUsersUC.GridView.RefreshData();
                }
            }
        }

        /// <summary>
        /// Checks the form input in order and shows only the first failing message. An empty
        /// database list is rejected only when OriginalDatabases is null, which is the add case.
        /// When editing, an empty list passes, and DoEditUser then removes the user from all of its
        /// databases. Every selected database must also have a profile name.
        /// </summary>
        private bool CheckUser(CreateUserMultipleDatabasesEventArgs e)
        {
            if (string.IsNullOrEmpty(e.UserName))
            {
                FormDialog.ShowErrorDialog("InputRequiredFieldUserName".Translate());
                return false;
            }

            if (e.Databases.Count == 0 && e.OriginalDatabases == null)
            {
                FormDialog.ShowErrorDialog("NoDatabasesSelected".Translate());
                return false;
            }

            if (e.Databases.Any(x => x.ProfileName == null))
            {
                FormDialog.ShowErrorDialog("NoRolesSelected".Translate());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Creates the user in each selected database. An exception for one database is recorded,
        /// and the loop goes on to the next database.
        /// </summary>
        private void AddUsers(object sender, CreateUserMultipleDatabasesEventArgs e)
        {
            if (!CheckUser(e))
            {
                return;
            }

            ApplicationController.ShowProgressForm(WaitAction.Loading);
            List<string> errors = new List<string>();
            string accessValidationMessage = string.Empty;
            foreach (DatabaseProfileDto database in e.Databases)
            {
                try
                {
                    IUserProfile profile = UserProfileFactory.GetProfileByName(database.ProfileName, database.DatabaseName);
                    NewUserDto newUser = new NewUserDto
                    {
                        UserName = e.UserName,
                        Password = e.Password,
                        Database = fService.GetTmDatabases().First(x => x.Name == database.DatabaseName),
                        UserProfile = profile,
                        DisplayName = e.DisplayName,
                        Group = null
                    };
                    UserService.CreateUser(newUser);

                    // Only the first access-validation message is kept, since it only decides
                    // whether the single warning below is shown.
                    if (!string.IsNullOrEmpty(newUser.AccessValidationMessage) && string.IsNullOrEmpty(accessValidationMessage))
                    {
                        accessValidationMessage = newUser.AccessValidationMessage;
                    }
                }
                catch (Exception exception)
                {
                    errors.Add(exception.Message);
                }
            }

            // The cached database data is refreshed once after all creates, before results are
            // shown.
            DatabaseDataFactory.RefreshDatabases();
            ApplicationController.CloseProgressForm();
            if (!string.IsNullOrEmpty(accessValidationMessage))
            {
                FormDialog.ShowWarningDialog("UsersPossibleWithoutSqlAccessCreated".Translate());
            }

            // Reports successes as the total minus the failures; for example, 4 databases with 1
            // exception gives 3 of 4. Setting OK closes the form, which makes AddUserClick reload
            // the grid.
            FormDialog.ShowInformationDialog(string.Format("createUsers".Translate(), e.Databases.Count - errors.Count, e.Databases.Count));
            e.Form.DialogResult = DialogResult.OK;
        }

        private void OnEditUser(object sender, EventArgs e)
        {
            this.EditUser();
        }

        /// <summary>
        /// Opens the add-user form filled with the focused user, with its submit event routed to
        /// EditUsers instead of AddUsers. If no row is focused, nothing happens. The grid is
        /// reloaded inside DoEditUser, not after the dialog closes.
        /// </summary>
        private void EditUser()
        {
            var view = fUsersUC.GridControl.FocusedView as GridView;
            UserDatabasesDto userDatabasesDto = view.GetRow(view.FocusedRowHandle) as UserDatabasesDto;

            if (userDatabasesDto == null)
            {
                return;
            }

            using (AddUsersToDatabasesForm form = new AddUsersToDatabasesForm(userDatabasesDto))
            {
                form.OnActiveDirectory += this.OpenActiveDirectory;
                form.AddUsers += this.EditUsers;
                form.ShowDialog();
            }
        }

        /// <summary>
        /// The sender must be a LinkLabel on an AddUsersToDatabasesForm. The picker allows one
        /// directory user, and the fetched attributes arrive in the order requested.
        /// </summary>
        private void OpenActiveDirectory(object sender, EventArgs e)
        {
            AddUsersToDatabasesForm form = (sender as LinkLabel).FindForm() as AddUsersToDatabasesForm;

            DirectoryObjectPickerDialog directoryObjectPicker = new DirectoryObjectPickerDialog
            {
                AllowedObjectTypes = ObjectTypes.Users,
                DefaultObjectTypes = ObjectTypes.Users,
                AllowedLocations = Locations.All,
                DefaultLocations = Locations.JoinedDomain,
                MultiSelect = false,
                ShowAdvancedView = true,
                AttributesToFetch = new System.Collections.ObjectModel.Collection<string> { "sAMAccountName", "objectSid" }
            };

            if (directoryObjectPicker.ShowDialog() == DialogResult.OK)
            {
                var result = directoryObjectPicker.SelectedObjects;
                // Index 0 is the account name. Index 1 holds the objectSid bytes, which are turned
                // into the SID string form, and Windows authentication is ticked on the form.
                form.UserName = result[0].FetchedAttributes[0] as string;
                form.Sid = new System.Security.Principal.SecurityIdentifier((byte[])result[0].FetchedAttributes[1], 0).Value;
                form.CheckBoxWindowsAuth.Checked = true;
            }
        }

        /// <summary>
        /// The focused row is captured first, because DoEditUser reads that row's old database list
        /// and refocuses it after the reload.
        /// </summary>
        private void EditUsers(object sender, CreateUserMultipleDatabasesEventArgs e)
        {
            GridView view = fUsersUC.GridControl.FocusedView as GridView;
            int row = view.FocusedRowHandle;

            if (!CheckUser(e))
            {
                return;
            }

            DialogResult result;
            // Confirmation is asked only when the set of databases changed. For example, original
            // {A, B} and new {A, C} have equal counts, but CompareDatabaseList returns true, so
            // the question is shown. An unchanged set goes straight to the edit.
            if (e.Databases.Count != e.OriginalDatabases.Count || this.CompareDatabaseList(e))
            {
                result = FormDialog.ShowQuestionDialog("EditUsersConfirm".Translate());
            }
            else
            {
                result = DialogResult.Yes;
            }

            if (result == DialogResult.Yes)
            {
                this.DoEditUser(e, view, row);
            }
        }

        /// <summary>
        /// True when the two name lists differ in either direction. For new {A, C} and old {A, B},
        /// C and B each count once, giving 2. Except works on sets, so repeated names do not change
        /// the result.
        /// </summary>
        private bool CompareDatabaseList(CreateUserMultipleDatabasesEventArgs e)
        {
            List<string> newList = new List<string>();
            List<string> oldList = new List<string>();
            e.Databases.ForEach(x => newList.Add(x.DatabaseName));
            e.OriginalDatabases.ForEach(x => oldList.Add(x.Name));
            return newList.Except(oldList).Count() + oldList.Except(newList).Count() != 0;
        }

        /// <summary>
        /// Updates or creates the user in each selected database. It then removes the user from
        /// databases that were on the row but are no longer selected, and reloads the grid.
        /// </summary>
        private void DoEditUser(CreateUserMultipleDatabasesEventArgs e, GridView view, int row)
        {
            ApplicationController.ShowProgressForm(WaitAction.Loading);
            List<string> errors = new List<string>();
            foreach (DatabaseProfileDto db in e.Databases)
            {
                IUserProfile profile = UserProfileFactory.GetProfileByName(db.ProfileName, db.DatabaseName);
                // The lookup uses the old user name, so a rename finds the existing entry. If no
                // entry exists, the database is new for this user and the user is created there
                // instead.
                DatabaseUser user = UserService.GetUserData(e.OldUserName, db.DatabaseName) as DatabaseUser;
                if (user != null)
                {
                    user.UserName = e.UserName;
                    user.Name = e.DisplayName;
                    user.UserProfile = profile as DatabaseUserProfile;
                    user.Password = e.Password;
                    UserService.EditUser(user);
                }
                else
                {
                    if (UserService.CreateUser(e.UserName, e.Password, fService.GetTmDatabases().First(x => x.Name == db.DatabaseName), profile, e.DisplayName, null) == null)
                    {
                        errors.Add("FailedToCreateDatabaseUser".Translate());
                    }
                }
            }

            int count = 0;
            // The row's database list is read from the grid before the data source is replaced, so
            // it still shows the memberships that existed before the edit.
            foreach (IDatabaseInformation database in ((UserDatabasesDto)view.GetRow(row)).Databases)
            {
                if (e.Databases.All(x => x.DatabaseName != database.Name))
                {
                    UserService.RemoveUser(UserService.GetUserData(e.OldUserName, database.Name), database);
                    count++;
                }
            }

            ApplicationController.CloseProgressForm();
            // The message shows the created or edited count (total minus failed creates), the
            // total, and the number of databases the user was removed from.
            FormDialog.ShowInformationDialog(string.Format("createEditUsers".Translate(), e.Databases.Count - errors.Count, e.Databases.Count, count));
            fUsersUC.GridControl.DataSource = UserService.GetAllUsers();
            fUsersUC.GridView.RefreshData();
            fUsersUC.GridView.FocusedRowHandle = row;
            e.Form.DialogResult = DialogResult.OK;
        }

        private void OnDeleteUser(object sender, EventArgs e)
        {
            this.DeleteUser();
        }

        /// <summary>
        /// Asks for confirmation before looking at the selection. If OK, it removes the user from
        /// the database of each selected cell whose column the user belongs to.
        /// </summary>
        private void DeleteUser()
        {
            GridView view = fUsersUC.GridControl.FocusedView as GridView;
            DialogResult result = FormDialog.ShowWarningCancelableDialog("ConfirmDeleteUserMessage".Translate());
            // The row of the first selected cell, or 0 when nothing is selected, is refocused
            // after the grid is reloaded.
            int row = view.GetSelectedCells().FirstOrDefault()?.RowHandle ?? 0;

            if (result == DialogResult.OK)
            {
                GridCell[] cells = view.GetSelectedCells();
                foreach (GridCell cell in cells)
                {
                    UserDatabasesDto user = view.GetRow(cell.RowHandle) as UserDatabasesDto;
                    string databaseName = cell.Column.Caption;
                    if (databaseName != "Username" && user.Databases.Any(x => x.Name == databaseName))
                    {
                        IDatabaseInformation database = user.Databases.First(x => x.Name == databaseName);
                        UserService.RemoveUser(UserService.GetUserData(user.User.UserName, databaseName), database);
                    }

                    view.RefreshRow(cell.RowHandle);
                }

                fUsersUC.GridControl.DataSource = UserService.GetAllUsers();
                fUsersUC.GridView.RefreshData();
                fUsersUC.GridView.FocusedRowHandle = row;
            }
        }

        /// <summary>
        /// The first column is the user name, bound to "UserName" and sorted ascending. It is
        /// followed by one bool-edit column per database, ordered by name.
        /// </summary>
        private List<GridField> GetDisplayFieldsUsers()
        {
            List<GridField> result = new List<GridField>
            {
                new GridField(typeof(UnboundColumnType), "UserName", "Username", true, ColumnSortOrder.Ascending, true) { BestFit = true },
            };

            foreach (var database in BusinessLayer.Factory.DatabaseDataFactory.GetTypicalManagerDatabases().OrderBy(o => o.Name).ToList())
            {
                // Both names are the database name. DoManageCustomUnboundColumnData matches on the
                // field name, while the cell operations match on the caption, so the two must stay
                // equal.
                result.Add(new GridField(typeof(UnboundColumnType), database.Name, database.Name, true, true) { BestFit = true, DisplayType = GridFieldDisplayFieldType.BoolEdit});
            }

            return result;
        }

        private void SetEvents(UsersUC usersUC)
        {
            usersUC.GridController.DoCustomUnboundColumnData += this.DoManageCustomUnboundColumnData;
        }

        /// <summary>
        /// Supplies unbound cell values. The user-name column gets the user's name. A database
        /// column gets the user's enabled flag, with a missing database user shown as true. A
        /// database the user is not a member of gets no value.
        /// </summary>
        internal void DoManageCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Column.FieldName == "UserName")
            {
                e.Value = ((e.Row as UserDatabasesDto).User as IUser).UserName;
            }
            else
            {
                List<IDatabaseInformation> databases = (e.Row as UserDatabasesDto).Databases.Where(p => p.Name == e.Column.FieldName).ToList();
                if (e.IsGetData && databases.Count > 0)
                {
                    // Each value request for a membership cell makes one UserService lookup for
                    // that user and database.
                    IDatabaseUser dbUser = UserService.GetUserData(((e.Row as UserDatabasesDto).User as IUser).UserName, databases[0].Name);
                    e.Value = dbUser == null ? true : dbUser.Enabled;
                }
            }
        }

        #endregion
    }
}
