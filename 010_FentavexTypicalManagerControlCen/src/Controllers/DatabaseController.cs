/*
 * Drives the databases screen: a master grid of Typical Manager databases, with an embedded Users
 * grid under each row, plus every database and user action reached from the ribbon (through
 * DoMenuAction) or from the grid's context menu. BuildTmDatabasesOverview must run first, because
 * it creates the DataBasesUC held in fDatabaseUC, which nearly every other method reads. Actions
 * find their target through the master grid's focused row (GetFocusedDatabase) and its first
 * detail view, then pass the work to DatabaseService, UserService and the factories, wrapping long
 * calls in ApplicationController's shared progress form. Dialog forms call back into this
 * controller through events such as OnCreateUser, OnImportUsers and OnEditLookAndFeel, and the
 * handlers close those forms by setting DialogResult to OK.
 */
using LoginInfo = Fentavex.TypicalManager.ControlCenter.BusinessLayer.Models.DatabaseConnectionLogin;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.DirectoryServices.AccountManagement;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using Tulpep.ActiveDirectoryObjectPicker;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Models;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Factory;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Helpers;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Interfaces;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Services;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Updater;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Utils;
using Fentavex.TypicalManager.ControlCenter.Client.ClientEntities;
using Fentavex.TypicalManager.ControlCenter.Client.Events;
using Fentavex.TypicalManager.ControlCenter.Client.Forms;
using Fentavex.TypicalManager.ControlCenter.Client.UserControls;
using Fentavex.TypicalManager.ControlCenter.Client.Utils;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Licensing;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using Fentavex.TypicalManager.Utils.Exceptions;
using Fentavex.TypicalManager.Utils.Logging;
using Fentavex.TypicalManager.Utils.Serialization;

namespace Fentavex.TypicalManager.ControlCenter.Client.Controllers
{
    /// <summary>
    /// Controller for the databases view. It derives from BaseController, overrides DoMenuAction
    /// and Dispose, and replaces its DataBasesUC each time BuildTmDatabasesOverview runs.
    /// </summary>
    public class DatabaseController : BaseController
    {
        /// <summary>
        /// Profile editors keyed by an int, handed to ProfileRepositoryHelper.GetEdit when the sync
        /// dialog's grid asks for a cell editor. CheckIfAllUsersExistInActiveDirectory empties it
        /// at the start of each sync, so editors from an earlier sync are not reused.
        /// </summary>
        private readonly Dictionary<int, RepositoryItem> fCachedProfiles;
        /// <summary>
        /// Shared DatabaseService used for database lookups (GetTmDatabases) and for group member
        /// queries (AllUsersInGroup). Several action methods create their own DatabaseService
        /// instead.
        /// </summary>
        private DatabaseService fService;
        /// <summary>
        /// Settings store. UpdateDatabases reads the log directory from it to prefill the confirm
        /// dialog and writes back the directory the user chose.
        /// </summary>
        private readonly ISettingsService fSettingsService;
        /// <summary>
        /// Created by InitializeDataBasesUC and null until BuildTmDatabasesOverview runs; almost
        /// every grid-based method dereferences it.
        /// </summary>
        private DataBasesUC fDatabaseUC;
        /// <summary>
        /// Menu enablement sets, built once in the constructor from the sysadmin check.
        /// </summary>
        private MenuItemAccess fMenuItemAccess;

        public DatabaseController()
        {
            fCachedProfiles = new Dictionary<int, RepositoryItem>();
            fService = new DatabaseService();
            fSettingsService = new SettingsFactory().CreateSettingsService();
            // IsSysAdmin queries the data layer once here, and that result decides which button
            // sets MenuItemAccess hands out for the rest of this controller's life.
            fMenuItemAccess = new MenuItemAccess(IsSysAdmin());
        }

        /// <summary>
        /// Columns of the Users detail grid. The two fields typed UnboundColumnType ("UserProfile!"
        /// and "isWindowsUser") have no backing property; OnCustomUnboundColumnData fills them for
        /// each row.
        /// </summary>
        private List<GridField> GetUserDisplayFields()
        {
            return new List<GridField>
            {
                new GridField(typeof(bool), "Enabled", "Enabled", sortable:true, resetSettings: true) {DisplayType = GridFieldDisplayFieldType.DxCheckBox},
                new GridField(typeof(string), "UserName", "User Name", sortable:true, sortOrder:ColumnSortOrder.Ascending, resetSettings: true),
                new GridField(typeof(string), "Name", "Display Name", sortable:true, sortOrder:ColumnSortOrder.None, resetSettings: true),
                new GridField(typeof(UnboundColumnType), "UserProfile!", "Profile", sortable: true, sortOrder:ColumnSortOrder.None, resetSettings: true),
                new GridField(typeof(UnboundColumnType), "isWindowsUser", "Is Windows User", sortable: true, sortOrder:ColumnSortOrder.None, resetSettings: true) { DisplayType = GridFieldDisplayFieldType.WarningDescriptionField },
                new GridField(typeof(bool), "SystemAccount", "Is system account", sortable:true, resetSettings: true) {DisplayType = GridFieldDisplayFieldType.WarningDescriptionField}
            };
        }

        /// <summary>
        /// Builds or rebuilds the whole overview in a fixed order: a new user control, the master
        /// grid of databases with a single "Users" detail level, the detail-view options, the
        /// persisted layouts, and last the filter for the database the user is logged into. Passing
        /// null for connectedDatabase shows all databases with no filter row.
        /// </summary>
        public void BuildTmDatabasesOverview(string connectedDatabase)
        {
            InitializeDataBasesUC();
            // "Users" is the only detail type, so relation index 0, which GetDetailView uses
            // elsewhere, always means this user list.
            GridController.DetailType userDetail = new GridController.DetailType("Users", "Users", GetUserDisplayFields());
            List<GridController.DetailType> detailTypes = new List<GridController.DetailType>(1) { userDetail };
            // The list is refreshed before it is read, so the grid shows the current server state
            // rather than an earlier cached list.
            DatabaseDataFactory.RefreshDatabases();
            BindingList<TypicalManagerDatabase> dataSource = DatabaseDataFactory.GetDatabases();
            List<GridField> fields = GetTmDatabaseGridFields();
            fDatabaseUC.GridController.BuildGrid(fDatabaseUC.GridView, dataSource, fields, detailTypes);
            // The first level node's LevelTemplate is the pattern view the grid clones for each
            // expanded detail, so options set on it apply to every user list opened later. If the
            // grid built no such GridView template, the method returns here and skips the layout
            // restore and the connected-database filter.
            GridView userTab = (((fDatabaseUC.GridView.GridControl.LevelTree.Nodes[0]).LevelTemplate) as GridView);
            if (userTab == null)
            {
                return;
            }

            userTab.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            userTab.OptionsBehavior.AllowIncrementalSearch = true;
            // ReadOnly blocks in-place cell editing, while row deletion stays allowed; actual user
            // removal goes through DeleteUser and its checks.
            userTab.OptionsBehavior.ReadOnly = true;
            userTab.OptionsSelection.MultiSelect = true;
            userTab.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
            userTab.OptionsView.ShowGroupExpandCollapseButtons = false;
            userTab.OptionsView.ShowGroupPanel = false;
            userTab.RowCellStyle += fDatabaseUC.GridController.GridView_RowCellStyle;
            fDatabaseUC.GridView.OptionsView.ColumnAutoWidth = true;
            DoViewChanged(fDatabaseUC);
            // The layout file path puts the control name plus the view name into the
            // SettingsSaveLocation format. When no file exists yet, the freshly built layout is
            // saved first, so the restore calls below always find a file. On later runs the
            // previously saved layout replaces these built defaults. The detail template follows
            // the same pattern under GridViewDetail's name.
            if (!File.Exists(string.Format(SettingsFactory.SettingsSaveLocation, fDatabaseUC.Name + fDatabaseUC.GridView.Name)))
            {
                fDatabaseUC.GridView.SaveLayoutToXml(string.Format(SettingsFactory.SettingsSaveLocation, fDatabaseUC.Name + fDatabaseUC.GridView.Name));
            }

            if (!File.Exists(string.Format(SettingsFactory.SettingsSaveLocation, fDatabaseUC.Name + fDatabaseUC.GridViewDetail.Name)))
            {
                userTab.SaveLayoutToXml(string.Format(SettingsFactory.SettingsSaveLocation, fDatabaseUC.Name + fDatabaseUC.GridViewDetail.Name));
            }

            // The restores run after BuildGrid, so the stored column layout is applied to the
            // columns BuildGrid has just created.
            fDatabaseUC.GridView.RestoreLayoutFromXml(string.Format(SettingsFactory.SettingsSaveLocation, fDatabaseUC.Name + fDatabaseUC.GridView.Name));
            userTab.RestoreLayoutFromXml(string.Format(SettingsFactory.SettingsSaveLocation, fDatabaseUC.Name + fDatabaseUC.GridViewDetail.Name));
            // Filtering runs after the layout restore, so the connected-database filter is the one
            // in effect when the view appears.
            SetDatabaseViewForTmLogin(connectedDatabase);
        }

        /// <summary>
        /// Creates a new DataBasesUC and connects its grid, menu and button events to this
        /// controller. Each call replaces fDatabaseUC with a new control.
        /// </summary>
        private void InitializeDataBasesUC()
        {
            fDatabaseUC = new DataBasesUC();
            fDatabaseUC.DoCustomUnboundColumnData += OnCustomUnboundColumnData;
            // Embedded mode shows a database's user list inside the master row instead of on a
            // separate tab level.
            fDatabaseUC.GridView.OptionsDetail.DetailMode = DetailMode.Embedded;
            fDatabaseUC.GridView.RowCellStyle += GridViewStyle;
            fDatabaseUC.GridViewDetail.FocusedRowChanged += OnUserDetailHasFocus;
            fDatabaseUC.GridViewDetail.RowCellStyle += UserTabStyle;
            fDatabaseUC.MultiSelect = true;
            fDatabaseUC.MultiSelectMode = GridMultiSelectMode.RowSelect;
            fDatabaseUC.OnAddUserForm += OnAddUserForm;
            fDatabaseUC.OnDeleteUserClick += OnDeleteUserForm;
            fDatabaseUC.OnRightClick += OnClickUser;
            fDatabaseUC.GridView.FocusedRowChanged += OnDatabaseHasFocus;
            // The wait cursor is set while the grid fetches a row's user list and reset once the
            // row has expanded.
            fDatabaseUC.GridView.MasterRowGetChildList += delegate { Cursor.Current = Cursors.WaitCursor; };
            fDatabaseUC.GridView.MasterRowExpanded += delegate { Cursor.Current = Cursors.Default; };
        }

        /// <summary>
        /// Given a database name, it filters the master grid to rows whose name equals that name
        /// and expands them. Given null, it clears any auto-filter and hides the filter row.
        /// </summary>
        private void SetDatabaseViewForTmLogin(string connectedDatabase)
        {
            if (connectedDatabase == null)
            {
                fDatabaseUC.GridView.ResetAutoFilterConditions();
                fDatabaseUC.GridView.OptionsView.ShowAutoFilterRow = false;
                return;
            }

            // The Name column is found by its localized caption, the same Gridheader_Name string
            // that GetTmDatabaseGridFields assigns. The filter row is shown so the filter stays
            // visible and can be changed. While that row is focused, GetFocusedDatabase returns
            // null.
            fDatabaseUC.GridView.SetAutoFilterValue(fDatabaseUC.GridView.Columns.First(column => string.Equals(column.Caption, Localizer.Active.GetString("Gridheader_Name"))), connectedDatabase, AutoFilterCondition.Equals);
            fDatabaseUC.GridView.OptionsView.ShowAutoFilterRow = true;
            ExpandMasterRowConnectedDatabase(connectedDatabase);
        }

        /// <summary>
        /// Expands every data row whose name cell equals connectedDatabase, visiting row indexes
        /// from 0 up to DataRowCount minus one.
        /// </summary>
        private void ExpandMasterRowConnectedDatabase(string connectedDatabase)
        {
            if (connectedDatabase == null)
            {
                return;
            }

            for (int i = 0; i < fDatabaseUC.GridView.DataRowCount; i++)
            {
                // The cell is read under the localized header text and compared with
                // string.Equals, which is ordinal and case-sensitive. A null cell gives a null
                // string and never matches a non-null name.
                if (string.Equals(connectedDatabase, fDatabaseUC.GridView.GetRowCellValue(i, Localizer.Active.GetString("Gridheader_Name"))?.ToString()))
                {
                    fDatabaseUC.GridView.ExpandMasterRow(i);
                }
            }
        }

        /// <summary>
        /// Every cell of the user lists gets a white background, whatever its content.
        /// </summary>
        private void UserTabStyle(object sender, RowCellStyleEventArgs e)
        {
            e.Appearance.BackColor = Color.White;
        }

        /// <summary>
        /// Colours master grid cells. Every cell starts white. A database whose Version is null or
        /// below MinimumVersion turns its whole row light grey. Otherwise only two columns can turn
        /// dark orange: ConfigurationStatus when ConfigurationOptimizeRequired is true, and
        /// VersionStatusAsString when the status is Cannot_Be_Updated.
        /// </summary>
        private void GridViewStyle(object sender, RowCellStyleEventArgs e)
        {
            e.Appearance.BackColor = Color.White;
            GridView view = sender as GridView;
            // Negative row handles belong to special rows such as group rows or the filter row,
            // which carry no database object.
            if (view == null || e.RowHandle < 0)
            {
                return;
            }

            // A direct cast, so every master row must implement IDatabaseInformation.
            IDatabaseInformation row = (IDatabaseInformation)view.GetRow(e.RowHandle);
            if (row.Version == null || row.Version < ControlCenterConfiguration.Database.MinimumVersion)
            {
                e.Appearance.BackColor = Color.LightGray;
                return;
            }

            // A case whose check passes reaches its break and falls out to the orange assignment
            // below. A failing check, or any other column, returns with the white background
            // already set.
            switch (e.Column.FieldName)
            {
                case "ConfigurationStatus":
                    if (!row.ConfigurationOptimizeRequired)
                    {
                        return;
                    }

                    break;
                case "VersionStatusAsString":
                    if (row.DatabaseVersionStatus != DatabaseVersionStatus.Cannot_Be_Updated)
                    {
                        return;
                    }

                    break;
                default:
                    return;
            }

            // Should be warning yellow, but white on orange easier to read and similar warning colored
            e.Appearance.BackColor = Color.DarkOrange;
        }

        /// <summary>
        /// When a user row gets focus, the buttons are first set from the parent database as for a
        /// master row. The UserDetail set is then applied on top, with null passed as the enable
        /// flag.
        /// </summary>
        private void OnUserDetailHasFocus(object sender, FocusedRowChangedEventArgs e)
        {
            OnDatabaseHasFocus(null, null);
            ApplicationController.FormController.SetEnableButtons(fMenuItemAccess.UserDetail, null);
        }

        private void OnDatabaseHasFocus(object sender, FocusedRowChangedEventArgs e)
        {
            SetMenuButtonsEnabled();
        }

        /// <summary>
        /// Enables ribbon buttons according to the focused database. With no database (the filter
        /// row focused) the buttons stay as they are and it returns false. A null version, or one
        /// at or below MinimumVersion, disables the UnknownDbVersion set and returns false.
        /// Otherwise it enables the KnownDbVersion set chosen by the database's optimize flag and
        /// returns true.
        /// </summary>
        private bool SetMenuButtonsEnabled()
        {
            IDatabaseInformation database = GetFocusedDatabase();
            if (database == null)
            {
                return false;
            }

            if (database.Version == null || database.Version <= ControlCenterConfiguration.Database.MinimumVersion)
            {
                ApplicationController.FormController.SetEnableButtons(fMenuItemAccess.UnknownDbVersion, false);
                return false;
            }

            ApplicationController.FormController.SetEnableButtons(fMenuItemAccess.KnownDbVersion(database.ConfigurationOptimizeRequired), true);
            return true;
        }

        /// <summary>
        /// Asks the data layer on every call without caching, so each context menu opening checks
        /// the rights again.
        /// </summary>
        private static bool IsSysAdmin()
        {
            return DataAccessFactoryDatabases.IsSysAdmin();
        }

        /// <summary>
        /// Single dispatcher for ribbon commands: it logs the command's display name, then runs the
        /// matching action. Both update-database items map to UpdateDatabases. Any menu item not
        /// listed throws NotSupportedException, so a new command must be added here before this
        /// controller can handle it.
        /// </summary>
        public override void DoMenuAction(MenuItemType menuItem)
        {
            DebugLogger.Active.Log($"Databases-{ApplicationController.FormController.GetMenuItemName(menuItem)}");
            switch (menuItem)
            {
                case MenuItemType.Databases_UpdateDatabases_Menu:
                case MenuItemType.Databases_UpdateDatabases:
                    UpdateDatabases();
                    break;
                case MenuItemType.Databases_NewDatabase:
                    CreateDatabase();
                    break;
                case MenuItemType.Databases_CleanDatabases:
                    CleanDatabases();
                    break;
                case MenuItemType.Databases_DeleteDatabase:
                    DeleteDatabase();
                    break;
                case MenuItemType.Databases_RenameDatabase:
                    RenameDatabase();
                    break;
                case MenuItemType.Databases_OptimizeDatabase:
                    OptimizeDatabase();
                    break;
                case MenuItemType.Databases_CopyDatabase:
                    CopyDatabase();
                    break;
                case MenuItemType.AddUser:
                    AddUserToDatabase();
                    break;
                case MenuItemType.DeleteUser:
                    DeleteUser();
                    break;
                case MenuItemType.EditUser:
                    EditUser();
                    break;
                case MenuItemType.CopyUser:
                    CopyUser();
                    break;
                case MenuItemType.ExportUserSettings:
                    ExportUserSettings();
                    break;
                case MenuItemType.ImportUserSettings:
                    ImportUserSettings();
                    break;
                case MenuItemType.CopyUserSettings:
                    CopyUserSettings();
                    break;
                case MenuItemType.ClearUserSettings:
                    ClearUserSettings();
                    break;
                case MenuItemType.EnableUser:
                    EnableUser();
                    break;
                case MenuItemType.DisableUser:
                    DisableUser();
                    break;
                case MenuItemType.ExportUser:
                    ExportUser();
                    break;
                case MenuItemType.ImportUser:
                    ImportUser();
                    break;
                case MenuItemType.AddGroup:
                    OpenGroupActiveDirectory();
                    break;
                case MenuItemType.OpenSSMS:
                    OpenSqlServerManagementStudio();
                    break;
                case MenuItemType.EditLookAndFeel:
                    EditLookAndFeel();
                    break;
                case MenuItemType.SyncAD:
                    ActiveDirectorySync();
                    break;
                default:
                    throw new NotSupportedException($"MenuItem: '{menuItem}'");
            }
        }

        /// <summary>
        /// These handlers and the ones below only forward to the action methods, so the context
        /// menu, the user control and the ribbon share one implementation of each action.
        /// </summary>
        private void OnAddUserForm(object sender, EventArgs e)
        {
            AddUserToDatabase();
        }

        private void OnDeleteUserForm(object sender, EventArgs e)
        {
            DeleteUser();
        }

        private void OnEditUserForm(object sender, EventArgs e)
        {
            EditUser();
        }

        private void OnCopyUserForm(object sender, EventArgs e)
        {
            CopyUser();
        }

        private void OnExportUserSettingsForm(object sender, EventArgs e)
        {
            ExportUserSettings();
        }

        private void OnImportUserSettingsForm(object sender, EventArgs e)
        {
            ImportUserSettings();
        }

        private void OnCopyUserSettingsForm(object sender, EventArgs e)
        {
            CopyUserSettings();
        }

        private void OnClearUserSettingsForm(object sender, EventArgs e)
        {
            ClearUserSettings();
        }

        private void OnEnableUserForm(object sender, EventArgs e)
        {
            EnableUser();
        }

        private void OnDisableUserForm(object sender, EventArgs e)
        {
            DisableUser();
        }

        private void OnExportUserForm(object sender, EventArgs e)
        {
            ExportUser();
        }

        private void OnImportUserForm(object sender, EventArgs e)
        {
            ImportUser();
        }

        private void OnAddGroupForm(object sender, EventArgs e)
        {
            OpenGroupActiveDirectory();
        }

        private void OnEditLookAndFeelItem(object sender, EventArgs e)
        {
            EditLookAndFeel();
        }

        private void OnSyncActiveDirectory(object sender, EventArgs e)
        {
            ActiveDirectorySync();
        }

        private void OnUpdateDatabase(object sender, EventArgs e)
        {
            UpdateDatabases();
        }

        private void OnNewDatabase(object sender, EventArgs e)
        {
            CreateDatabase();
        }

        private void OnCleanDatabase(object sender, EventArgs e)
        {
            CleanDatabases();
        }

        private void OnDeleteDatabase(object sender, EventArgs e)
        {
            DeleteDatabase();
        }

        private void OnRenameDatabase(object sender, EventArgs e)
        {
            RenameDatabase();
        }

        private void OnOptimizeDatabase(object sender, EventArgs e)
        {
            OptimizeDatabase();
        }

        private void OnCopyDatabase(object sender, EventArgs e)
        {
            CopyDatabase();
        }

        /// <summary>
        /// Builds the context menu for the master grid and for the user detail views. The items are
        /// recreated on every opening, so enablement always reflects the current focus and rights.
        /// Afterwards, when the click came from a detail view, the master grid's focus moves to
        /// that detail's parent row. Later actions that read the master focus or
        /// GetDetailView(FocusedRowHandle, 0) then act on the database the clicked user belongs to.
        /// </summary>
        private void OnClickUser(object sender, PopupMenuShowingEventArgs e)
        {
            GridView view = sender as GridView;
            // No menu is built for a missing view or while the filter row is focused.
            if (view == null || view.IsFilterRow(view.FocusedRowHandle))
            {
                return;
            }

            if (e.MenuType == GridMenuType.User)
            {
                // Removes the grid's default items so only this controller's commands appear.
                e.Menu.Items.Clear();
                DevExpress.Utils.Menu.DXMenuItem addUser = new DevExpress.Utils.Menu.DXMenuItem(Localizer.Active.GetString("RibbonAddUser"), OnAddUserForm);
                DevExpress.Utils.Menu.DXMenuItem deleteUser = new DevExpress.Utils.Menu.DXMenuItem(Localizer.Active.GetString("RibbonConfirmDeleteUser"), OnDeleteUserForm);
                DevExpress.Utils.Menu.DXMenuItem editUser = new DevExpress.Utils.Menu.DXMenuItem(Localizer.Active.GetString("RibbonEditUser"), OnEditUserForm);
                DevExpress.Utils.Menu.DXMenuItem copyUser = new DevExpress.Utils.Menu.DXMenuItem(Localizer.Active.GetString("RibbonCopyUser"), OnCopyUserForm);
                DevExpress.Utils.Menu.DXMenuItem enableUser = new DevExpress.Utils.Menu.DXMenuItem(Localizer.Active.GetString("RibbonEnableUser"), OnEnableUserForm);
                DevExpress.Utils.Menu.DXMenuItem disableUser = new DevExpress.Utils.Menu.DXMenuItem(Localizer.Active.GetString("RibbonDisableUser"), OnDisableUserForm);
                DevExpress.Utils.Menu.DXMenuItem exportItem = new DevExpress.Utils.Menu.DXMenuItem(Localizer.Active.GetString("RibbonexportUser"), OnExportUserForm);
                DevExpress.Utils.Menu.DXMenuItem importItem = new DevExpress.Utils.Menu.DXMenuItem(Localizer.Active.GetString("RibbonimportUser"), OnImportUserForm);
                DevExpress.Utils.Menu.DXMenuItem userSettingExport = new DevExpress.Utils.Menu.DXMenuItem(Localizer.Active.GetString("RibbonUserSettingExport"), OnExportUserSettingsForm);
                DevExpress.Utils.Menu.DXMenuItem userSettingImport = new DevExpress.Utils.Menu.DXMenuItem(Localizer.Active.GetString("RibbonUserSettingImport"), OnImportUserSettingsForm);
                // The user-specific items are enabled only when the menu's name differs from the
                // master view's name, that is, when the menu was raised on a user list. Add user
                // stays enabled in both grids.
                disableUser.Enabled = enableUser.Enabled = editUser.Enabled = userSettingImport.Enabled = userSettingExport.Enabled = copyUser.Enabled = deleteUser.Enabled = exportItem.Enabled = importItem.Enabled = e.Menu.Name != fDatabaseUC.GridView.Name;
                DevExpress.Utils.Menu.DXMenuItem copySettingsItem = new DevExpress.Utils.Menu.DXMenuItem(Localizer.Active.GetString("RibbonCopyUserSetting"), OnCopyUserSettingsForm);
                DevExpress.Utils.Menu.DXMenuItem clearUserSettings = new DevExpress.Utils.Menu.DXMenuItem(Localizer.Active.GetString("RibbonClearUserSettings"), OnClearUserSettingsForm);
                DevExpress.Utils.Menu.DXMenuItem addGroupItem = new DevExpress.Utils.Menu.DXMenuItem(Localizer.Active.GetString("RibbonAddGroup"), OnAddGroupForm);
                DevExpress.Utils.Menu.DXMenuItem databaseSsmsItem = new DevExpress.Utils.Menu.DXMenuItem(Localizer.Active.GetString("RibbonOpenSSMS"), OnOpenSqlServerManagementStudio);
                DevExpress.Utils.Menu.DXMenuItem lookAndFeelItem = new DevExpress.Utils.Menu.DXMenuItem(Localizer.Active.GetString("RibbonEditLookAndFeel"), OnEditLookAndFeelItem);
                DevExpress.Utils.Menu.DXMenuItem syncActiveDirectory = new DevExpress.Utils.Menu.DXMenuItem(Localizer.Active.GetString("RibbonSyncAD"), OnSyncActiveDirectory);
                // The sync item and the Database options submenu depend on the sysadmin check. The
                // copy settings, clear settings, look-and-feel, add group and SSMS items are
                // always enabled.
                syncActiveDirectory.Enabled = IsSysAdmin();
                // Each tag carries the enable flag its item stands for.
                disableUser.Tag = false;
                enableUser.Tag = true;
                e.Menu.Items.Add(addUser);
                e.Menu.Items.Add(deleteUser);
                e.Menu.Items.Add(editUser);
                e.Menu.Items.Add(copyUser);
                DevExpress.Utils.Menu.DXSubMenuItem importExportItems = new DevExpress.Utils.Menu.DXSubMenuItem("Import/Export options");
                importExportItems.Items.Add(importItem);
                importExportItems.Items.Add(exportItem);
                importExportItems.Items.Add(userSettingImport);
                importExportItems.Items.Add(userSettingExport);
                DevExpress.Utils.Menu.DXSubMenuItem userSettingItems = new DevExpress.Utils.Menu.DXSubMenuItem("User setting options");
                userSettingItems.Items.Add(copySettingsItem);
                userSettingItems.Items.Add(clearUserSettings);
                userSettingItems.Items.Add(lookAndFeelItem);
                // On the master grid selectedUser stays null, so neither Enable nor Disable is
                // added. On a user list only the opposite of the focused user's state is offered;
                // for example, an enabled user gets Disable.
                IUser selectedUser = null;
                if (e.Menu.Name != fDatabaseUC.GridView.Name)
                {
                    selectedUser = view.GetRow(view.FocusedRowHandle) as IUser;
                }

                if (selectedUser != null)
                {
                    e.Menu.Items.Add(selectedUser.Enabled ? disableUser : enableUser);
                }

                DevExpress.Utils.Menu.DXSubMenuItem databaseOptions = new DevExpress.Utils.Menu.DXSubMenuItem("Database options");
                // Non-administrators still see the Database options submenu, but disabled and with
                // no items.
                if (IsSysAdmin())
                {
                    databaseOptions.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(Localizer.Active.GetString("ToolTip_TMCC_UpdateDatabases_Title"), OnUpdateDatabase));
                    databaseOptions.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(Localizer.Active.GetString("ToolTip_TMCC_NewDatabase_Title"), OnNewDatabase));
                    databaseOptions.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(Localizer.Active.GetString("ToolTip_TMCC_CleanDatabases_Title"), OnCleanDatabase));
                    databaseOptions.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(Localizer.Active.GetString("Tooltip_TMCC_DeleteDatabase_Title"), OnDeleteDatabase));
                    databaseOptions.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(Localizer.Active.GetString("Tooltip_TMCC_RenameDatabase_Title"), OnRenameDatabase));
                    databaseOptions.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(Localizer.Active.GetString("Tooltip_TMCC_OptimizeDatabase_Title"), OnOptimizeDatabase));
                }
                else
                {
                    databaseOptions.Enabled = false;
                }

                e.Menu.Items.Add(importExportItems);
                e.Menu.Items.Add(userSettingItems);
                e.Menu.Items.Add(databaseOptions);
                e.Menu.Items.Add(addGroupItem);
                e.Menu.Items.Add(databaseSsmsItem);
                e.Menu.Items.Add(syncActiveDirectory);
            }

            // A cloned detail view's SourceRowHandle is the handle of the master row it belongs
            // to.
            if (view != fDatabaseUC.GridView)
            {
                fDatabaseUC.GridView.FocusedRowHandle = view.SourceRowHandle;
            }
        }

        /// <summary>
        /// Supplies values for unbound columns of both grids, chosen by field name. Each row is
        /// cast directly to DatabaseUser or IDatabaseInformation according to the column, so a
        /// field name may only appear in the grid whose rows have the matching type. Field names
        /// not listed leave e.Value untouched.
        /// </summary>
        private void OnCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Row == null)
            {
                return;
            }

            switch (e.Column.FieldName)
            {
                // A user without a profile leaves the cell empty.
                case "UserProfile!":
                    if (((DatabaseUser)e.Row).UserProfile != null)
                    {
                        e.Value = ((DatabaseUser)e.Row).UserProfile.Name;
                    }
                    break;
                // A version below MinimumVersion shows its text followed by the localized
                // not-supported text. A null version shows only that text, because
                // null?.ToString() yields null and string concatenation treats null as empty.
                case "Version!":
                    {
                        IDatabaseInformation database = (IDatabaseInformation)e.Row;
                        if (database.Version == null || database.Version < ControlCenterConfiguration.Database.MinimumVersion)
                        {
                            e.Value = database.Version?.ToString() + Localizer.Active.GetString("DatabaseVersionNotSupported");
                            break;
                        }

                        e.Value = database.Version.ToString();
                        break;
                    }

                // A null version gives an empty cell. Otherwise the ITypicalManagerVersion
                // service, resolved again for every cell request, maps the database version to its
                // product version text.
                case "TypicalManagerVersion!":
                    {
                        IDatabaseInformation database = (IDatabaseInformation)e.Row;
                        if (database.Version == null)
                        {
                            e.Value = string.Empty;
                            break;
                        }

                        ITypicalManagerVersion managerVersioning = ServiceLocator.Resolve<ITypicalManagerVersion>();
                        e.Value = managerVersioning.Get(database.Version);
                        break;
                    }

                // Evaluated per row through UserService.IsWindowsUser; no value is stored on the
                // user object.
                case "isWindowsUser":
                    {
                        e.Value = UserService.IsWindowsUser((DatabaseUser)e.Row);
                        break;
                    }
            }
        }

        /// <summary>
        /// Master grid columns. The Name column's caption is the localized Gridheader_Name string
        /// that SetDatabaseViewForTmLogin searches for. "Version!" and "TypicalManagerVersion!" are
        /// unbound and filled by OnCustomUnboundColumnData. ConfigurationStatus and
        /// VersionStatusAsString are the cells GridViewStyle may colour orange.
        /// </summary>
        private List<GridField> GetTmDatabaseGridFields()
        {
            string nameHeader = Localizer.Active.GetString("Gridheader_Name");
            string versionHeader = Localizer.Active.GetString("Gridheader_TMVersion");
            string statusVersionHeader = Localizer.Active.GetString("Gridheader_DataBaseVersionStatus");
            string statusSizeHeader = Localizer.Active.GetString("Gridheader_DataBaseSize");
            string activeConnectionHeader = Localizer.Active.GetString("Gridheader_ActiveConnections");
            return new List<GridField>
            {
                new GridField(typeof(string), "Name", nameHeader, sortable:true, sortOrder:ColumnSortOrder.Ascending, resetSettings: true),
                new GridField(typeof(UnboundColumnType), "Version!", versionHeader, sortable:true, resetSettings: true),
                new GridField(typeof(string), "VersionStatusAsString", statusVersionHeader, sortable:true, resetSettings: true),
                new GridField(typeof(UnboundColumnType), "TypicalManagerVersion!", "Typical Manager Version", sortable:true, sortOrder:ColumnSortOrder.None, displayType:GridFieldDisplayFieldType.DxTextEdit, resetSettings: true),
                new GridField(typeof(string), "ConfigurationStatus", "SQL Settings Status", sortable:true, resetSettings: true),
                new GridField(typeof(string), "DatabaseSizeAsString", statusSizeHeader, sortable:true, resetSettings: true),
                new GridField(typeof(string), "ActiveConnections", activeConnectionHeader, sortable:true, resetSettings: true)
            };
        }

        /// <summary>
        /// Updates all selected databases. Every database is validated before any work starts, and
        /// the first failure throws a FunctionalException with the service's message, so either
        /// every selected database goes on to the update or none does. The confirm dialog lists
        /// them with their product versions and lets the user choose the log directory, which is
        /// saved to settings only after OK.
        /// </summary>
        private void UpdateDatabases()
        {
            List<TypicalManagerDatabase> selectedDatabases = fDatabaseUC.GetSelectedRecords<TypicalManagerDatabase>();
            try
            {
                // Check for all databases before updating any because a log file will be created.
                IDatabaseConnectionLogin login = LoginController.LoginInfo;
                DatabaseService databaseService = new DatabaseService();
                // With an empty selection the loop does nothing and the confirm dialog opens with
                // an empty list.
                foreach (TypicalManagerDatabase database in selectedDatabases)
                {
                    ValidationResultDto info = databaseService.ValidateCanUpdateDatabase(database, login);
                    if (info != null)
                    {
                        throw new FunctionalException(info.Message);
                    }
                }

                ITypicalManagerVersion typicalManagerVersion = ServiceLocator.Resolve<ITypicalManagerVersion>();

                // typicalManagerVersion.Get is passed as a method group, so the dialog maps
                // database versions to product versions itself.
                using (ConfirmDatabaseUpdateForm confirmDialog = new ConfirmDatabaseUpdateForm(selectedDatabases, typicalManagerVersion.Get))
                {
                    confirmDialog.LogDirectory = fSettingsService.LogFileDirectory;
                    if (confirmDialog.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    fSettingsService.LogFileDirectory = confirmDialog.LogDirectory;

                    ApplicationController.ShowProgressForm(WaitAction.Updating);
                    // The service reports progress through GuiProgress. RefreshData then redraws
                    // the rows so the new versions appear.
                    databaseService.UpgradeDatabases(login, selectedDatabases, GuiProgress, confirmDialog.LogDirectory);
                    fDatabaseUC.GridView.RefreshData();
                }
            }
            finally
            {
                // The finally block closes the progress form on every exit, including a validation
                // throw or a cancelled dialog, where the form was never shown.
                ApplicationController.CloseProgressForm();
            }
        }

        /// <summary>
        /// Follows the same validate-all-then-act pattern as UpdateDatabases, without a confirm
        /// dialog. CanDatabaseBeCleaned must return null for every selected database before
        /// CleanDatabases runs on the whole list.
        /// </summary>
        private void CleanDatabases()
        {
            List<TypicalManagerDatabase> selectedDatabases = fDatabaseUC.GetSelectedRecords<TypicalManagerDatabase>();
            try
            {
                DatabaseService service = new DatabaseService();
                foreach (var database in selectedDatabases)
                {
                    ValidationResultDto info = service.CanDatabaseBeCleaned(database);
                    if (info != null)
                    {
                        throw new FunctionalException(info.Message);
                    }
                }

                ApplicationController.ShowProgressForm(WaitAction.Cleaning);
                service.CleanDatabases(selectedDatabases, GuiProgress);
                fDatabaseUC.GridView.RefreshData();
            }
            finally
            {
                ApplicationController.CloseProgressForm();
            }
        }

        /// <summary>
        /// Copies the focused database under a new name entered in CopyDatabaseForm, which
        /// validates that name through ValidateDatabaseName. After the copy the database list is
        /// reloaded from the server so the new database appears.
        /// </summary>
        private void CopyDatabase()
        {
            IDatabaseInformation database = GetFocusedDatabase();
            if (database == null)
            {
                return;
            }

            string currentDBName = database.Name;

            using (CopyDatabaseForm copyDatabaseForm = new CopyDatabaseForm())
            {
                copyDatabaseForm.DoValidateNewDatabaseName += ValidateDatabaseName;
                copyDatabaseForm.TextEditSelectedDB.Text = currentDBName;
                if (copyDatabaseForm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                string newName = copyDatabaseForm.TextEditNewNameDB.Text;

                ApplicationController.UpdateProgressForm("Copying database ...");
                ApplicationController.ShowProgressForm(WaitAction.Cleaning);
                try
                {
                    // Runs with the current login. If the copy throws, the exception propagates
                    // after the progress form closes and the reload below is skipped.
                    DatabaseDataFactoryService.CopyTMDatabase(LoginController.LoginInfo, currentDBName, newName);
                }
                finally
                {
                    ApplicationController.CloseProgressForm();
                }

                ReloadDataSource();
            }
        }

        /// <summary>
        /// Renames the focused database. The dialog starts with the current name and checks the new
        /// one through ValidateDatabaseName; after the rename the list is reloaded so the new name
        /// appears.
        /// </summary>
        private void RenameDatabase()
        {
            IDatabaseInformation database = GetFocusedDatabase();
            if (database == null)
            {
                return;
            }

            using (RenameDatabaseForm renameDatabaseForm = new RenameDatabaseForm())
            {
                renameDatabaseForm.DoValidateNewDatabaseName += ValidateDatabaseName;
                renameDatabaseForm.TextEditNewName.Text = database.Name;
                if (renameDatabaseForm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                string newName = renameDatabaseForm.TextEditNewName.Text;
                ApplicationController.ShowProgressForm(WaitAction.Updating);
                ApplicationController.UpdateProgressForm(Localizer.Active.GetString("RenamingDatabase"));

                try
                {
                    DatabaseDataFactoryService.RenameTMDatabase(database.Name, newName);
                }
                finally
                {
                    ApplicationController.CloseProgressForm();
                }

                ReloadDataSource();
            }
        }

        /// <summary>
        /// Optimizes the database.
        /// </summary>
        private void OptimizeDatabase()
        {
            // Optimizes every selected database after one confirmation that lists their names
            // joined with ", ", for example "DbA, DbB". An empty selection does nothing.
            List<TypicalManagerDatabase> selectedDatabases = fDatabaseUC.GetSelectedRecords<TypicalManagerDatabase>();
            if (!selectedDatabases.Any())
            {
                return;
            }

            bool confirmation = FormDialog.ShowWarningCancelableDialog(Localizer.Active.GetString("QuestionOptimizeDatabase", string.Join(", ", selectedDatabases.Select(s => s.Name).ToList()))) == DialogResult.OK;
            if (!confirmation)
            {
                return;
            }

            try
            {
                DatabaseService databaseService = new DatabaseService();
                ApplicationController.ShowProgressForm(WaitAction.Processing);
                // The list is reloaded from the server rather than just redrawn, so status columns
                // such as ConfigurationStatus are read again after optimizing.
                databaseService.OptimizeDatabases(selectedDatabases, GuiProgress);
                ReloadDataSource();
            }
            finally
            {
                ApplicationController.CloseProgressForm();
            }
        }

        /// <summary>
        /// Deletes the focused database after a warning confirmation that names it, then reloads
        /// the list.
        /// </summary>
        private void DeleteDatabase()
        {
            IDatabaseInformation database = GetFocusedDatabase();
            if (database == null)
            {
                return;
            }

            string databaseName = database.Name;

            bool ok = FormDialog.ShowWarningCancelableDialog(Localizer.Active.GetString("DeleteDatabase", databaseName)) == DialogResult.OK;
            if (!ok)
            {
                return;
            }

            ApplicationController.ShowProgressForm(WaitAction.Updating);
            ApplicationController.UpdateProgressForm(Localizer.Active.GetString("DeletingDatabase"));
            try
            {
                // If the delete throws, the exception propagates after the finally block and the
                // reload below is skipped.
                DatabaseDataFactoryService.DeleteTMDatabase(databaseName);
            }
            finally
            {
                ApplicationController.CloseProgressForm();
                FormDialog.ShowInformationDialog(Localizer.Active.GetString("DatabaseDeleted"));
            }

            ReloadDataSource();
        }

        /// <summary>
        /// Progress callback passed to DatabaseService methods; each message replaces the text on
        /// the shared progress form.
        /// </summary>
        public void GuiProgress(string message)
        {
            ApplicationController.UpdateProgressForm(message);
        }

        /// <summary>
        /// Creates a database. The server login names are fetched first so the form can offer them
        /// as initial users. On OK, a copy of the current login with DatabaseName set to the new
        /// name is passed to CreateDatabase together with the chosen user names.
        /// </summary>
        private void CreateDatabase()
        {
            List<string> viableUsernames = DatabaseDataFactoryService.GetServerLoginNames();
            try
            {
                using (NewDatabaseForm createDbForm = new NewDatabaseForm(viableUsernames))
                {
                    createDbForm.DoValidateNewDatabaseName += ValidateDatabaseName;

                    if (createDbForm.ShowDialog() == DialogResult.OK)
                    {
                        IDatabaseConnectionLogin login = new DatabaseConnectionLogin(LoginController.LoginInfo) { DatabaseName = createDbForm.DatabaseName };
                        var viableUsersToAdd2Database = createDbForm.SelectedUserNames;
                        ApplicationController.ShowProgressForm(WaitAction.Creating);
                        ApplicationController.UpdateProgressForm(Localizer.Active.GetString("CreatNewDatabase_CreatingDatabase", login.DatabaseName));
                        DatabaseService databaseService = new DatabaseService();
                        databaseService.CreateDatabase(login, viableUsersToAdd2Database);
                    }
                }

                // The list reloads even when the dialog was cancelled.
                ReloadDataSource();
            }
            finally
            {
                ApplicationController.CloseProgressForm();
            }
        }

        /// <summary>
        /// Validation callback for the new, copy and rename database forms. It returns the
        /// localized message of the first failing check, or an empty string when the name is
        /// acceptable. The checks run in order: present, unique on the server, allowed characters.
        /// A name that already exists and also contains invalid characters therefore reports only
        /// the uniqueness error.
        /// </summary>
        private string ValidateDatabaseName(string databaseName)
        {
            if (string.IsNullOrEmpty(databaseName))
            {
                return Localizer.Active.GetString("Input_RequiredField");
            }

            if (!DatabaseDataFactoryService.IsDatabaseNameUniqueInSqlServer(databaseName))
            {
                return Localizer.Active.GetString("Error_DatabaseNameNotUniqueInServer");
            }

            // The anchored pattern must match the whole name; letters, digits, spaces, underscores
            // and dots are accepted. For example, "Sales_2" passes and "Sales#2" fails.
            Regex databaseRegex = new Regex("^[a-zA-Z-0-9  _.]*$");
            if (!databaseRegex.IsMatch(databaseName))
            {
                return Localizer.Active.GetString("Input_ValueHasInvalidCharacters", Localizer.Active.GetString("Input_ValidCharactersDatabaseName"));
            }

            return string.Empty;
        }

        /// <summary>
        /// Asks the factory to reload from the server and binds the new list as the grid's data
        /// source, replacing the old one.
        /// </summary>
        private void ReloadDataSource()
        {
            DatabaseDataFactory.RefreshDatabases();
            BindingList<TypicalManagerDatabase> dataSource = DatabaseDataFactory.GetDatabases();
            fDatabaseUC.GridControl.DataSource = dataSource;
        }

        /// <summary>
        /// The user control is disposed together with the controller.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                fDatabaseUC.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Opens AddUserForm for the focused database, offering that database's roles. The form
        /// raises OnCreateUser, handled by CreateUser, and OnActiveDirectory to pick a directory
        /// account.
        /// </summary>
        private void AddUserToDatabase()
        {
            IDatabaseInformation database = GetFocusedDatabase();
            if (database == null)
            {
                return;
            }

            using (AddUserForm addUserForm = new AddUserForm(database))
            {
                addUserForm.OnActiveDirectory += OpenActiveDirectory;
                addUserForm.Text = Localizer.Active.GetString("RibbonAddUser");
                addUserForm.OnCreateUser += CreateUser;
                addUserForm.ComboBoxRoles.DataSource = UserProfileFactory.GetRolesOfDatabase(database.Name);
                addUserForm.ComboBoxRoles.DisplayMember = "Name";
                addUserForm.ShowDialog();
            }
        }

        /// <summary>
        /// Handles OnCreateUser from AddUserForm. The progress form is shown while UserService
        /// creates the user, and any AccessValidationMessage the service puts on the DTO is shown
        /// as a warning. The form is then closed through DialogResult, and the user list of the
        /// focused database is refreshed.
        /// </summary>
        private void CreateUser(object sender, CreateUserEventArgs e)
        {
            // Form cannot be opened twice, this will lead to critical crash of application, so don't close the form before AD is done

            ApplicationController.ShowProgressForm(WaitAction.Inserting);

            // Group stays null for a single user; AddGroup and the sync path set it to the group
            // SID.
            NewUserDto newUserDto = new NewUserDto
            {
                UserName = e.UserName,
                Password = e.Password,
                Database = e.Database,
                UserProfile = e.UserProfile,
                DisplayName = e.DisplayName,
                Group = null
            };

            UserService.CreateUser(newUserDto);

            ApplicationController.CloseProgressForm();
            if (!string.IsNullOrEmpty(newUserDto.AccessValidationMessage))
            {
                FormDialog.ShowWarningDialog(newUserDto.AccessValidationMessage);
            }

            if (!(e.Form is AddUserForm form))
            {
                return;
            }

            form.DialogResult = DialogResult.OK;
            (fDatabaseUC.GridView.GetDetailView(fDatabaseUC.GridView.FocusedRowHandle, 0) as GridView)?.RefreshData();
        }

        /// <summary>
        /// Opens AddUserForm in copy mode for the focused user. The target database list holds only
        /// databases with the same Version as the source, with the source preselected. Changing the
        /// target reloads the roles through ComboBoxDatabaseSelectedIndexChangedCopyUser. The form
        /// raises OnCopyUser, handled by the CopyUser overload below.
        /// </summary>
        private void CopyUser()
        {
            if (!(fDatabaseUC.GridView.GetDetailView(fDatabaseUC.GridView.FocusedRowHandle, 0) is GridView detail))
            {
                return;
            }

            DatabaseUser user = (DatabaseUser)detail.GetFocusedRow();
            DatabaseService service = new DatabaseService();

            // The source database is found by the user's DatabaseName; First throws when no listed
            // database has that name.
            TypicalManagerDatabase database = service.GetTmDatabases().First(x => x.Name == user.DatabaseName);
            using (AddUserForm addUserForm = new AddUserForm(database, user, true))
            {
                addUserForm.OnActiveDirectory += OpenActiveDirectory;
                addUserForm.OnCopyUser += CopyUser;

                List<IUserProfile> userRoles = UserProfileFactory.GetRolesOfDatabase(user.DatabaseName);
                addUserForm.ComboBoxRoles.DataSource = userRoles;

                List<TypicalManagerDatabase> databases = service.GetTmDatabases().Where(x => x.Version == database.Version).ToList();
                addUserForm.ComboBoxDatabases.DropDownStyle = ComboBoxStyle.DropDownList;
                addUserForm.ComboBoxDatabases.DataSource = databases;
                // SelectedItem comes from the same list instance that is bound as DataSource, so
                // the combo box finds it among its items.
                addUserForm.ComboBoxDatabases.SelectedItem = databases.First(x => x.Name == database.Name);
                addUserForm.ComboBoxDatabases.DisplayMember = "Name";
                addUserForm.ComboBoxDatabases.SelectedIndexChanged += ComboBoxDatabaseSelectedIndexChangedCopyUser;

                addUserForm.ComboBoxRoles.DisplayMember = "Name";

                addUserForm.Text = Localizer.Active.GetString("RibbonCopyUser");
                addUserForm.ShowDialog();
            }
        }

        /// <summary>
        /// When the target database changes, reloads the roles for it. The user's current profile
        /// stays selected when a role with the same name exists there; otherwise the first role is
        /// selected.
        /// </summary>
        private static void ComboBoxDatabaseSelectedIndexChangedCopyUser(object sender, EventArgs e)
        {
            ComboBox comboBoxControl = (ComboBox)sender;
            Form parentForm = comboBoxControl.FindForm();
            if (!(parentForm is AddUserForm form))
            {
                return;
            }

            List<IUserProfile> roles = UserProfileFactory.GetRolesOfDatabase(((IDatabaseInformation)comboBoxControl.SelectedItem).Name);
            form.ComboBoxRoles.DataSource = roles;
            form.ComboBoxRoles.SelectedItem = roles.FirstOrDefault(x => x.Name == form.User.UserProfile.Name) ?? roles[0];
        }

        /// <summary>
        /// Handles OnCopyUser. It runs UserService.CopyUser with the DTO from the form, shows any
        /// access warning the service sets on it, and closes the form through DialogResult.
        /// </summary>
        private void CopyUser(object sender, CopyUserDto e)
        {
            ApplicationController.ShowProgressForm(WaitAction.Copying);

            UserService.CopyUser(e);

            ApplicationController.CloseProgressForm();
            if (!string.IsNullOrEmpty(e.AccessValidationMessage))
            {
                FormDialog.ShowWarningDialog(e.AccessValidationMessage);
            }

            if (!(e.Form is AddUserForm form))
            {
                return;
            }

            form.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Opens AddUserForm in edit mode for the focused user of the focused database. Saving is
        /// done by UserHelper.EditUser through OnEditUser rather than by this controller. The
        /// Windows authentication box is preset from UserService.IsWindowsUser.
        /// </summary>
        private void EditUser()
        {
            if (!(fDatabaseUC.GridView.GetDetailView(fDatabaseUC.GridView.FocusedRowHandle, 0) is GridView detail))
            {
                return;
            }

            DatabaseUser user = (DatabaseUser)detail.GetFocusedRow();

            IDatabaseInformation database = GetFocusedDatabase();
            if (database == null)
            {
                return;
            }

            using (AddUserForm editForm = new AddUserForm(database, user))
            {
                editForm.OnActiveDirectory += OpenActiveDirectory;
                editForm.Text = Localizer.Active.GetString("RibbonEditUser");
                editForm.OnEditUser += UserHelper.EditUser;
                editForm.SetSourceDatabase(database.Name);
                editForm.ComboBoxRoles.DataSource = UserProfileFactory.GetRolesOfDatabase(database.Name);
                editForm.CheckBoxWindowsAuth.Checked = UserService.IsWindowsUser(user);
                editForm.ComboBoxRoles.DisplayMember = "Name";
                editForm.ShowDialog();
            }
        }

        /// <summary>
        /// Deletes the selected users from the focused database's user list after confirmation. A
        /// fixed or system account anywhere in the selection, or as the focused row, blocks the
        /// whole deletion with one error. With two or more selected rows, RemoveUsers runs after a
        /// multi-user confirmation; otherwise only the focused user is removed.
        /// </summary>
        private void DeleteUser()
        {
            if (!(fDatabaseUC.GridView.GetDetailView(fDatabaseUC.GridView.FocusedRowHandle, 0) is GridView detail))
            {
                return;
            }

            // The focused handle is kept so focus and selection can return to that position after
            // the removal.
            int focusedRow = detail.FocusedRowHandle;
            DatabaseUser user = (DatabaseUser)detail.GetFocusedRow();
            IDatabaseInformation dataBase = GetFocusedDatabase();
            if (dataBase == null)
            {
                return;
            }

            List<DatabaseUser> rows = detail.GetSelectedRows().Select(row => (DatabaseUser)detail.GetRow(row)).ToList();
            if (user.IsFixed || user.SystemAccount || rows.Any(r => r.IsFixed || r.SystemAccount))
            {
                // When trying to delete these users
                FormDialog.ShowErrorDialog(Localizer.Active.GetString("Is_System_Account"));
                return;
            }

            if (rows.Count > 1)
            {
                if (FormDialog.ShowWarningCancelableDialog(Localizer.Active.GetString("Confirm_DeleteMultipleUsersMessage")) == DialogResult.OK)
                {
                    UserService.RemoveUsers(rows, dataBase);
                }
            }
            else if (FormDialog.ShowWarningCancelableDialog(Localizer.Active.GetString("ConfirmDeleteUserMessage")) == DialogResult.OK)
            {
                UserService.RemoveUser(user, dataBase);
            }

            detail.Focus();
            detail.SelectRow(focusedRow);
        }

        /// <summary>
        /// Enables every selected user in the detail view, with one service call per user. Each row
        /// is refreshed at once, and each non-empty error message is shown in its own dialog, so
        /// several failures produce several dialogs. A row that is not a DatabaseUser ends the
        /// method at that point.
        /// </summary>
        private void EnableUser()
        {
            if (!(fDatabaseUC.GridView.GetDetailView(fDatabaseUC.GridView.FocusedRowHandle, 0) is GridView detail))
            {
                return;
            }

            foreach (int row in detail.GetSelectedRows())
            {
                DatabaseUser user = detail.GetRow(row) as DatabaseUser;
                if (user == null)
                {
                    return;
                }

                string errorMessage = UserService.EnableDisableUser(user.DatabaseName, user, true);
                detail.RefreshRow(row);
                if (errorMessage != string.Empty)
                {
                    FormDialog.ShowErrorDialog(errorMessage);
                }
            }

            detail.UpdateCurrentRow();
            detail.Focus();
        }

        /// <summary>
        /// Works like EnableUser, but passes false to EnableDisableUser.
        /// </summary>
        private void DisableUser()
        {
            if (!(fDatabaseUC.GridView.GetDetailView(fDatabaseUC.GridView.FocusedRowHandle, 0) is GridView detail))
            {
                return;
            }

            foreach (int row in detail.GetSelectedRows())
            {
                DatabaseUser user = detail.GetRow(row) as DatabaseUser;
                if (user == null)
                {
                    return;
                }

                string errorMessage = UserService.EnableDisableUser(user.DatabaseName, user, false);
                detail.RefreshRow(row);
                if (errorMessage != string.Empty)
                {
                    FormDialog.ShowErrorDialog(errorMessage);
                }
            }

            detail.UpdateCurrentRow();
            detail.Focus();
        }

        /// <summary>
        /// Exports the selected users to one file. The database and the suggested file name come
        /// from the first selected user: for a single user, for example, "user1_DbA_" followed by
        /// the version, and for several users "MultipleUsers_DbA_" followed by the version. The
        /// service reports success and a message, and the message is shown only on success.
        /// </summary>
        private void ExportUser()
        {
            if (!(fDatabaseUC.GridView.GetDetailView(fDatabaseUC.GridView.FocusedRowHandle, 0) is GridView detail))
            {
                return;
            }

            List<DatabaseUser> users = detail.GetSelectedRows().Select(row => (DatabaseUser)detail.GetRow(row)).ToList();
            TypicalManagerDatabase dataBase = fService.GetTmDatabases().First(x => x.Name == users[0].DatabaseName);
            SaveFileDialog saveFileDialog = new SaveFileDialog { Filter = Localizer.Active.GetString("TMUFile_Type"), FileName = users.Count == 1 ? $"{users[0].UserName}_{dataBase.Name}_{dataBase.Version}" : $"MultipleUsers_{dataBase.Name}_{dataBase.Version}" };

            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            ApplicationController.ShowProgressForm(WaitAction.Exporting);

            bool success = UserService.ExportUser(users, saveFileDialog.FileName, dataBase.Name, out string notificationMessage);
            ApplicationController.CloseProgressForm();
            if (success)
            {
                FormDialog.ShowInformationDialog(notificationMessage);
            }
        }

        /// <summary>
        /// On import user from other manager.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ImportUserEventArgs"/> instance containing the event data.</param>
        private void OnImportUser(object sender, ImportUserEventArgs e)
        {
            // Only events raised by an AddUserForm are handled, since that form is closed through
            // its DialogResult at the end.
            if (!(e.Form is AddUserForm form))
            {
                return;
            }

            ApplicationController.ShowProgressForm(WaitAction.Inserting);

            form.Text = Localizer.Active.GetString("RibbonimportUser");

            // Importing happens in two steps: CreateUser creates the account with its password and
            // profile, then ImportUserSettings writes the exported settings to the new user.
            NewUserDto newUserDto = new NewUserDto
            {
                UserName = e.UserName,
                Password = e.Password,
                Database = e.Database,
                UserProfile = e.UserProfile,
                DisplayName = e.DisplayName,
                Group = null
            };

            // Will handle password and profile
            IUser user = UserService.CreateUser(newUserDto);
            ApplicationController.CloseProgressForm();

            if (!string.IsNullOrEmpty(newUserDto.AccessValidationMessage))
            {
                FormDialog.ShowWarningDialog(newUserDto.AccessValidationMessage);
            }

            ApplicationController.ShowProgressForm(WaitAction.Importing);

            // Will handle UserSettings
            GridView detail = fDatabaseUC.GridView.GetDetailView(fDatabaseUC.GridView.FocusedRowHandle, 0) as GridView;
            // The settings are passed along with the version recorded in the import file.
            UserSettingsDto userSettingsDto = new UserSettingsDto { UserSettings = e.UserSettings, Version = e.Version };
            int importedUserSettings = UserSettingsFactory.ImportUserSettings(user, userSettingsDto, e.Database);
            detail?.RefreshData();
            ApplicationController.CloseProgressForm();
            // The message reports imported settings against the total in the file, for example 8
            // of 10.
            FormDialog.ShowInformationDialog(string.Format(Localizer.Active.GetString("Imported_UsersWithUS"), importedUserSettings, e.UserSettings.Count));
            e.Form.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Imports users from a file into a database chosen by focus. If the focused row is a user,
        /// the user's database is used; otherwise the focused master database is. Nothing happens
        /// when no databases exist.
        /// </summary>
        private void ImportUser()
        {
            if (!(fDatabaseUC.GridControl.FocusedView is GridView focusedRow) || !fService.GetTmDatabases().Any())
            {
                return;
            }

            IDatabaseInformation dataBase;
            // Type equality means only rows that are exactly DatabaseUser count as users; anything
            // else falls back to the master focus.
            if (focusedRow.GetRow(focusedRow.FocusedRowHandle).GetType() == typeof(DatabaseUser))
            {
                DatabaseUser user = (DatabaseUser)focusedRow.GetRow(focusedRow.FocusedRowHandle);
                dataBase = fService.GetTmDatabases().First(x => x.Name == user.DatabaseName);
            }
            else
            {
                dataBase = GetFocusedDatabase();
                if (dataBase == null)
                {
                    return;
                }
            }

            string dataBaseName = dataBase.Name;
            OpenFileDialog openFileDialog = new OpenFileDialog { Filter = Localizer.Active.GetString("TMUFile_Type") };
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            ApplicationController.ShowProgressForm(WaitAction.Importing);

            List<UserExportDto> userExportDtos = UserService.ImportUser(dataBase, openFileDialog.FileName);

            // An empty result from UserService.ImportUser is reported as a file without a version.
            if (!userExportDtos.Any())
            {
                // version is not provided and will be taken from database.
                FormDialog.ShowErrorDialog(Localizer.Active.GetString("Database_VersionHasNoVersion"));
                ApplicationController.CloseProgressForm();
                return;
            }

            ApplicationController.CloseProgressForm();
            GridView detail = fDatabaseUC.GridView.GetDetailView(fDatabaseUC.GridView.FocusedRowHandle, 0) as GridView;
            // A file exported from a newer database version than the target is refused, while
            // equal or older versions go on. Only the first entry's version is compared.
            if (userExportDtos[0].Version > dataBase.Version)
            {
                FormDialog.ShowErrorDialog(string.Format(Localizer.Active.GetString("DatabaseVersionDoesntMatch"), dataBase.Version, userExportDtos[0].Version));
                return;
            }

            // A single user goes through AddUserForm, so name, password and profile can be
            // reviewed. Several users go through ImportUsersForm, whose event is handled by
            // OnImportUsers.
            if (userExportDtos.Count == 1)
            {
                using (AddUserForm addUserForm = new AddUserForm(dataBase, userExportDtos[0]))
                {
                    addUserForm.OnImportUser += OnImportUser;
                    addUserForm.OnActiveDirectory += OpenActiveDirectory;

                    // The role list starts with a DatabaseUserProfile built from the database
                    // name, followed by the database's roles. The exported profile is preselected
                    // by name, and nothing is selected when no role matches.
                    List<IUserProfile> rolesOfDatabase = new List<IUserProfile> { new DatabaseUserProfile(dataBase.Name) };
                    rolesOfDatabase.AddRange(UserProfileFactory.GetRolesOfDatabase(dataBaseName));
                    addUserForm.ComboBoxRoles.DataSource = rolesOfDatabase;
                    addUserForm.ComboBoxRoles.SelectedItem = rolesOfDatabase.FirstOrDefault(x => x.Name == userExportDtos[0].Profile);
                    addUserForm.ComboBoxRoles.DisplayMember = "Name";
                    addUserForm.Text = Localizer.Active.GetString("RibbonimportUser");
                    addUserForm.ShowDialog();
                }
            }
            else
            {
                // list of users
                ApplicationController.ShowProgressForm(WaitAction.Inserting);

                // Null display names become empty strings before the list is bound to
                // ImportUsersForm.
                userExportDtos.ForEach(x => x.Name = x.Name ?? string.Empty);

                using (ImportUsersForm importUsersForm = new ImportUsersForm(dataBase, userExportDtos))
                {
                    importUsersForm.OnImportUsers += OnImportUsers;
                    importUsersForm.ShowDialog();
                }
            }

            detail?.RefreshData();
        }

        /// <summary>
        /// Handles OnImportUsers. For each user it looks up the profile by its exported name in the
        /// target database, creates the user, imports that user's settings and records the counts
        /// for the result form. The progress counter is 1-based, so the first message reads, for
        /// example, 1 of 3, together with that user's setting count.
        /// </summary>
        private void OnImportUsers(object sender, ImportUsersEventArgs e)
        {
            if (!(sender is ImportUsersForm form))
            {
                return;
            }

            ApplicationController.ShowProgressForm(WaitAction.Importing);
            int counter = 1;
            GridView detail = fDatabaseUC.GridView.GetDetailView(fDatabaseUC.GridView.FocusedRowHandle, 0) as GridView;
            List<UserImportDto> importedUsers = new List<UserImportDto>();

            foreach (UserExportDto userExportDto in e.Users)
            {
                IUserProfile profile = UserProfileFactory.GetProfileByName(userExportDto.Profile, e.Database.Name);

                // create user
                IUser user = UserService.CreateUser(userExportDto.UserName, userExportDto.Password, e.Database, profile, userExportDto.Name);
                ApplicationController.UpdateProgressForm(string.Format(Localizer.Active.GetString("Import_Progress"), counter, e.Users.Count, userExportDto.UserSettings.Count));

                // import user settings
                UserSettingsDto userSettingsDto = new UserSettingsDto { UserSettings = userExportDto.UserSettings, Version = userExportDto.Version };
                int importedUserSettings = UserSettingsFactory.ImportUserSettings(user, userSettingsDto, e.Database);
                importedUsers.Add(new UserImportDto { Username = user.UserName, SettingCount = userExportDto.UserSettings.Count, ImportedSettingCount = importedUserSettings });
                counter++;
            }

            ApplicationController.CloseProgressForm();

            ImportUserResultForm resultForm = new ImportUserResultForm(importedUsers);
            resultForm.ShowDialog();

            detail?.RefreshData();
            form.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Starts SQL Server Management Studio from the executable path registered under "sql",
        /// passing -S with the server of the current connection. An empty path, or a path to a file
        /// that does not exist, shows an error instead.
        /// </summary>
        private void OpenSqlServerManagementStudio()
        {
            RegistryReader registryManager = new RegistryReader();
            string exePath = registryManager.GetRegisteredApplicationExe("sql");
            if (string.IsNullOrEmpty(exePath) || !File.Exists(exePath))
            {
                FormDialog.ShowErrorDialog(Localizer.Active.GetString("ExeFileSsmsNotFound"));
                return;
            }

            IDatabaseConnectionLogin login = SqlConnectionFactory.GetCurrentConnectionDetails();
            Process.Start(exePath, "-S " + login.ServerName);
        }

        /// <summary>
        /// Exports the focused user's settings. The suggested file name is user, database and
        /// version joined by underscores, for example "user1_DbA_" followed by the version.
        /// </summary>
        private void ExportUserSettings()
        {
            if (!(fDatabaseUC.GridView.GetDetailView(fDatabaseUC.GridView.FocusedRowHandle, 0) is GridView detail))
            {
                return;
            }

            DatabaseUser user = (DatabaseUser)detail.GetFocusedRow();
            TypicalManagerDatabase database = fService.GetTmDatabases().First(x => x.Name == user.DatabaseName);

            SaveFileDialog saveFileDialog = new SaveFileDialog { Filter = Localizer.Active.GetString("TMUSFile_Type"), FileName = $"{user.UserName}_{user.DatabaseName}_{database.Version}" };
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            ApplicationController.ShowProgressForm(WaitAction.Exporting);

            UserSettingsFactory.ExportUserSettings(user, saveFileDialog.FileName, user.DatabaseName);
            ApplicationController.CloseProgressForm();
        }

        /// <summary>
        /// Imports a settings file into every selected user of the user list. A file with no
        /// settings counts as a request to clear: after a Yes, the settings of all selected users
        /// are cleared. Otherwise the user confirms the number of settings, and the settings are
        /// imported into each user's own database.
        /// </summary>
        private void ImportUserSettings()
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog { Filter = Localizer.Active.GetString("TMUSFile_Type") })
            {
                if (!(fDatabaseUC.GridView.GetDetailView(fDatabaseUC.GridView.FocusedRowHandle, 0) is GridView detail))
                {
                    return;
                }

                List<DatabaseUser> users = detail.GetSelectedRows().Select(row => (DatabaseUser)detail.GetRow(row)).ToList();

                if (openFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                string path = openFileDialog.FileName;
                try
                {
                    UserSettingsDto userSettings = XmlSerializerHelper.DeserializeFromXmlFile<UserSettingsDto>(path);

                    if (!userSettings.UserSettings.Any())
                    {
                        ApplicationController.CloseProgressForm();

                        DialogResult dialogResult = FormDialog.ShowQuestionDialog(Localizer.Active.GetString("UserSettingsEmptyDeleteConfirm"));
                        ApplicationController.ShowProgressForm(WaitAction.Importing);
                        if (dialogResult != DialogResult.Yes)
                        {
                            return;
                        }

                        ApplicationController.ShowProgressForm(WaitAction.Importing);
                        foreach (DatabaseUser user in users)
                        {
                            UserSettingsFactory.ClearUserSettings(user, user.DatabaseName);
                        }

                        return;
                    }

                    // settingsCountReal first holds the number of entries in the file for the
                    // confirmation. The loop overwrites it for each user, so the success message
                    // reports the count returned for the last selected user, then the file total
                    // and the number of users.
                    int settingsCountReal = userSettings.UserSettings.Count;

                    DialogResult dialog = FormDialog.ShowQuestionDialog(string.Format(Localizer.Active.GetString("UserSettingsImportConfirm"), settingsCountReal));
                    ApplicationController.ShowProgressForm(WaitAction.Importing);
                    if (dialog == DialogResult.Yes)
                    {
                        foreach (DatabaseUser user in users)
                        {
                            // Create temp table with users user settings.
                            // Insert into actual table only the data from temp table where user setting does not exist in actual table
                            // Inserted user settings = settingsCountTemp - settingsCountActual
                            settingsCountReal = UserSettingsFactory.ImportUserSettings(user, userSettings, fService.GetTmDatabases().FirstOrDefault(x => x.Name == user.DatabaseName));
                        }

                        FormDialog.ShowInformationDialog(string.Format(Localizer.Active.GetString("UserSettingsImport_Success"), settingsCountReal, userSettings.UserSettings.Count, users.Count));
                    }
                }
                finally
                {
                    // Closes the progress form on every exit, including a cancel and the return
                    // after clearing.
                    ApplicationController.CloseProgressForm();
                }
            }
        }

        /// <summary>
        /// Opens CopyUserSettingsForm for the focused user, once it is checked that the user has at
        /// least one setting. The targets start as the other users of the same database; the source
        /// user is removed with Single, which throws unless exactly one user has that name. The
        /// target database list holds only databases of the same version.
        /// </summary>
        private void CopyUserSettings()
        {
            if (!(fDatabaseUC.GridView.GetDetailView(fDatabaseUC.GridView.FocusedRowHandle, 0) is GridView detail))
            {
                return;
            }

            DatabaseUser user = (DatabaseUser)detail.GetFocusedRow();
            IDatabaseInformation database = GetFocusedDatabase();
            if (database == null)
            {
                return;
            }

            if (UserSettingsFactory.GetUserSettings(user.DatabaseName, user).Count <= 0)
            {
                FormDialog.ShowErrorDialog(Localizer.Active.GetString("No_UserSettingsCopy"));
                return;
            }

            using (CopyUserSettingsForm copyUserSettingsForm = new CopyUserSettingsForm(user.DatabaseName, user))
            {
                copyUserSettingsForm.OnCopySettings += CopyUserSettings;
                BindingList<IUser> users = UserService.GetUsersInDatabase(user.DatabaseName);
                IUser self = users.Single(r => r.UserName == user.UserName);
                users.Remove(self);
                copyUserSettingsForm.UserList.DataSource = users;
                List<TypicalManagerDatabase> databases = fService.GetTmDatabases().Where(x => x.Version == database.Version).ToList();
                TypicalManagerDatabase first = (databases.First(x => x.Name == user.DatabaseName));
                copyUserSettingsForm.ComboBoxDatabase.DropDownStyle = ComboBoxStyle.DropDownList;
                copyUserSettingsForm.ComboBoxDatabase.DataSource = databases;
                copyUserSettingsForm.ComboBoxDatabase.SelectedItem = first;
                copyUserSettingsForm.ComboBoxDatabase.DisplayMember = "Name";

                copyUserSettingsForm.ComboBoxDatabase.SelectedIndexChanged += ComboBoxDatabaseSelectedIndexChangedCopyUserSettings;
                copyUserSettingsForm.ShowDialog();
            }
        }

        /// <summary>
        /// Handles OnCopySettings: it copies the source user's settings to each destination in
        /// turn, then closes the form.
        /// </summary>
        private static void CopyUserSettings(object sender, CopyUserSettingsEventArgs e)
        {
            ApplicationController.ShowProgressForm(WaitAction.Importing);

            foreach (IUser dest in e.Destination)
            {
                // Each destination is cast with as, so a destination that is not a DatabaseUser is
                // passed as null.
                UserSettingsFactory.CopyUserSettings(e.Source, dest as DatabaseUser);
            }

            ApplicationController.CloseProgressForm();
            e.Form.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Rebinds the target user list when the target database changes. The source user is
        /// removed when the selected database equals form.DatabaseName, which is set to the new
        /// selection only afterwards.
        /// </summary>
        private void ComboBoxDatabaseSelectedIndexChangedCopyUserSettings(object sender, EventArgs e)
        {
            ComboBox comboBoxControl = (ComboBox)sender;
            Form parentForm = comboBoxControl.FindForm();
            if (!(parentForm is CopyUserSettingsForm form))
            {
                return;
            }

            IDatabaseInformation selectedDatabase = (IDatabaseInformation)comboBoxControl.SelectedItem;
            BindingList<IUser> users = UserService.GetUsersInDatabase(selectedDatabase.Name);
            if (form.DatabaseName == selectedDatabase.Name)
            {
                IUser self = users.Single(r => r.UserName == form.User.UserName);
                users.Remove(self);
            }

            form.UserList.DataSource = users;
            form.DatabaseName = selectedDatabase.Name;
        }

        /// <summary>
        /// Clears the focused user's settings after a confirmation. The confirmation is asked
        /// before checking for an open user list, so it can appear even when there is no user to
        /// clear.
        /// </summary>
        private void ClearUserSettings()
        {
            if (FormDialog.ShowWarningCancelableDialog(Localizer.Active.GetString("Confirm_ClearUserSettings")) != DialogResult.OK)
            {
                return;
            }

            if (!(fDatabaseUC.GridView.GetDetailView(fDatabaseUC.GridView.FocusedRowHandle, 0) is GridView detail))
            {
                return;
            }

            DatabaseUser user = (DatabaseUser)detail.GetFocusedRow();

            string errorMessage = UserSettingsFactory.ClearUserSettings(user, user.DatabaseName);
            if (!string.IsNullOrEmpty(errorMessage))
            {
                FormDialog.ShowErrorDialog(errorMessage);
            }
        }

        /// <summary>
        /// Opens the look-and-feel editor. With the user list focused, the targets are the selected
        /// users and the focused user supplies the current values. Otherwise all users of the
        /// focused database are targets and the first of them supplies the current values; First
        /// throws for a database without users.
        /// </summary>
        private void EditLookAndFeel()
        {
            IDatabaseInformation dataBase = GetFocusedDatabase();
            if (dataBase == null)
            {
                return;
            }

            DatabaseUser user;
            List<IUser> users = new List<IUser>();
            if (fDatabaseUC.GridView.GetDetailView(fDatabaseUC.GridView.FocusedRowHandle, 0) is GridView detail && detail.IsFocusedView)
            {
                user = (DatabaseUser)detail.GetFocusedRow();
                users.AddRange(detail.GetSelectedRows().Select(row => (DatabaseUser)detail.GetRow(row)));
            }
            else
            {
                users = UserService.GetUsersInDatabase(dataBase.Name).ToList();
                user = users.First() as DatabaseUser;
            }

            ApplicationController.ShowProgressForm(WaitAction.Reading);

            using (EditLookAndFeelForm editLookAndFeelForm = new EditLookAndFeelForm(users, dataBase))
            {
                // These handlers capture the user chosen above, so the current font size and skin
                // always come from that one user, even when several users are targeted.
                editLookAndFeelForm.OnGetCurrentFontSize += (sender, e) => { e.Value = UserSettingsFactory.GetUserFontSize(user); };
                editLookAndFeelForm.OnGetCurrentSkin += (sender, e) => { e.Value = UserSettingsFactory.GetCurrentUserSkin(user); };

                editLookAndFeelForm.OnEditLookAndFeel += OnEditLookAndFeel;
                ApplicationController.CloseProgressForm();
                editLookAndFeelForm.ShowDialog();
            }
        }

        /// <summary>
        /// Returns the master grid's focused database, or null while the auto-filter row is
        /// focused. Every database action goes through this method, and OnClickUser keeps the
        /// master focus on the parent row of a right-clicked user.
        /// </summary>
        private IDatabaseInformation GetFocusedDatabase()
        {
            if (fDatabaseUC.GridView.IsFilterRow(fDatabaseUC.GridView.FocusedRowHandle))
            {
                return null;
            }

            return (IDatabaseInformation)fDatabaseUC.GridView.GetRow(fDatabaseUC.GridView.FocusedRowHandle);
        }

        /// <summary>
        /// Handles OnEditLookAndFeel. It asks for confirmation, naming the number of users, applies
        /// the font size and skin to each user and then closes the form.
        /// </summary>
        private void OnEditLookAndFeel(object sender, EditLookAndFeelEventArgs e)
        {
            if (!(sender is EditLookAndFeelForm form))
            {
                return;
            }

            if (FormDialog.ShowQuestionDialog(string.Format(Localizer.Active.GetString("confirm_EditLookAndFeel"), e.Users.Count)) != DialogResult.Yes)
            {
                return;
            }

            ApplicationController.ShowProgressForm(WaitAction.Importing);
            foreach (IUser user in e.Users)
            {
                UserSettingsFactory.EditLookAndFeel(user as DatabaseUser, e.FontSize, e.Skin);
            }

            ApplicationController.CloseProgressForm();
            form.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Link handler on AddUserForm. It opens the directory picker for a single user, defaulting
        /// to the joined domain, and writes the picked account's first fetched attribute,
        /// sAMAccountName, the first one requested, into the form's UserName.
        /// </summary>
        private static void OpenActiveDirectory(object sender, EventArgs e)
        {
            if (!(((LinkLabel)sender).FindForm() is AddUserForm form))
            {
                return;
            }

            DirectoryObjectPickerDialog pickerDialog = new DirectoryObjectPickerDialog
            {
                AllowedObjectTypes = Tulpep.ActiveDirectoryObjectPicker.ObjectTypes.Users,
                DefaultObjectTypes = Tulpep.ActiveDirectoryObjectPicker.ObjectTypes.Users,
                AllowedLocations = Tulpep.ActiveDirectoryObjectPicker.Locations.All,
                DefaultLocations = Tulpep.ActiveDirectoryObjectPicker.Locations.JoinedDomain,
                MultiSelect = false,
                ShowAdvancedView = true,
                AttributesToFetch = new System.Collections.ObjectModel.Collection<string>()
            };

            pickerDialog.AttributesToFetch.Add("sAMAccountName");
            pickerDialog.AttributesToFetch.Add("objectSid");

            if (pickerDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            DirectoryObject[] results = pickerDialog.SelectedObjects;
            DirectoryObject result = results[0];
            form.UserName = ((object[])result.FetchedAttributes)[0] as string;
        }

        /// <summary>
        /// Lets the user pick one directory group and, on OK, passes its name and SID to AddGroup.
        /// Only objectSid is fetched, so attribute 0 holds the SID bytes, which SecurityIdentifier
        /// converts to its string form (S-1-...).
        /// </summary>
        private void OpenGroupActiveDirectory()
        {
            if (GetFocusedDatabase() == null)
            {
                return;
            }

            DirectoryObjectPickerDialog pickerDialog = new DirectoryObjectPickerDialog
            {
                AllowedObjectTypes = Tulpep.ActiveDirectoryObjectPicker.ObjectTypes.Groups,
                DefaultObjectTypes = Tulpep.ActiveDirectoryObjectPicker.ObjectTypes.Groups,
                AllowedLocations = Tulpep.ActiveDirectoryObjectPicker.Locations.All,
                DefaultLocations = Tulpep.ActiveDirectoryObjectPicker.Locations.JoinedDomain,
                MultiSelect = false,
                ShowAdvancedView = true,
                AttributesToFetch = new System.Collections.ObjectModel.Collection<string>()
            };

            pickerDialog.AttributesToFetch.Add("objectSid");

            if (pickerDialog.ShowDialog() == DialogResult.OK)
            {
                AddGroup(pickerDialog.SelectedObjects[0].Name, new SecurityIdentifier((byte[])pickerDialog.SelectedObjects[0].FetchedAttributes[0], 0).Value);
            }
        }

        /// <summary>
        /// Adds a Windows group to the focused database. It shows the group's member count and lets
        /// the user pick a role, registers a server login and a database authentication for the
        /// group SID, then creates one database user per member with that role, an empty password
        /// and Group set to the SID.
        /// </summary>
        private void AddGroup(string groupName, string sid)
        {
            int failedUsers = 0;
            GridView detail = fDatabaseUC.GridView.GetDetailView(fDatabaseUC.GridView.FocusedRowHandle, 0) as GridView;

            List<UserPrincipal> userPrincipals = fService.AllUsersInGroup(sid);
            List<UserPrincipal> invalidUsers = new List<UserPrincipal>();
            List<string> users = new List<string>();

            IDatabaseInformation dataBase = GetFocusedDatabase();
            if (dataBase == null)
            {
                return;
            }

            string database = dataBase.Name;

            using (AddGroupForm form = new AddGroupForm())
            {
                ApplicationController.ShowProgressForm(WaitAction.Reading);

                form.selectedGroup.Text = groupName;

                List<IUserProfile> viableRolesAtDatabase = UserProfileFactory.GetRolesOfDatabase(dataBase.Name);
                form.roleComboBox.DataSource = viableRolesAtDatabase;
                form.roleComboBox.DisplayMember = "Name";
                form.UserCount.Text = userPrincipals.Count.ToString();

                foreach (UserPrincipal userPrincipal in userPrincipals)
                {
                    string displayName = userPrincipal.DisplayName;
                    users.Add(displayName);
                }

                // The tooltip listing member display names is attached only when the count label's
                // cursor is the arrow cursor.
                if (form.UserCount.Cursor == Cursors.Arrow)
                {
                    string userList = string.Join(Environment.NewLine, users.ToArray());
                    ToolTip toolTip1 = new ToolTip();
                    toolTip1.SetToolTip(form.UserCount, userList);
                }

                ApplicationController.CloseProgressForm();
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                ApplicationController.ShowProgressForm(WaitAction.Reading);

                // With no ValueMember set, SelectedValue is the bound IUserProfile item itself,
                // read here through an as cast.
                IUserProfile profile = form.roleComboBox.SelectedValue as IUserProfile;

                // log in of created windows user group
                UserService.AddWindowsGroupLogin(sid);

                // user group in database
                UserService.CreateWindowsGroupDatabaseAuthentication(database, sid);

                try
                {
                    string accessWarningMessage = string.Empty;

                    // invalidUsers collects each member whose CreateUser call returned without
                    // throwing, and its count drives the progress text and the final message.
                    // failedUsers counts the calls that threw. Progress is reported before each
                    // call, so the first message shows 0. Only the first access warning is kept,
                    // and it leads to one general warning after the summary.
                    foreach (UserPrincipal userPrincipal in userPrincipals)
                    {
                        ApplicationController.UpdateProgressForm(Localizer.Active.GetString("AddingGroupUsers", invalidUsers.Count, userPrincipals.Count));

                        NewUserDto newUserDto = new NewUserDto
                        {
                            UserName = userPrincipal.SamAccountName,
                            Password = string.Empty,
                            Database = dataBase,
                            UserProfile = profile,
                            DisplayName = string.Empty,
                            Group = sid
                        };

                        try
                        {
                            UserService.CreateUser(newUserDto);
                            invalidUsers.Add(userPrincipal);

                            if (!string.IsNullOrEmpty(newUserDto.AccessValidationMessage) && string.IsNullOrEmpty(accessWarningMessage))
                            {
                                accessWarningMessage = newUserDto.AccessValidationMessage;
                            }
                        }
                        catch
                        {
                            failedUsers++;
                        }
                    }

                    ApplicationController.CloseProgressForm();

                    // If any calls failed, the message reports the added and failed counts, for
                    // example 7 and 2 for a group of 9 members; with no failures a fixed success
                    // text is shown.
                    FormDialog.ShowInformationDialog(failedUsers > 0 ? string.Format(Localizer.Active.GetString("AddGroupUsersSuccess"), invalidUsers.Count, failedUsers) : Localizer.Active.GetString("AddGroupUsers_SuccessNoDuplicates"));

                    if (!string.IsNullOrEmpty(accessWarningMessage))
                    {
                        FormDialog.ShowWarningDialog(Localizer.Active.GetString("UsersPossibleWithoutSqlAccessCreated"));
                    }
                }
                finally
                {
                    // The user list captured at the start is refreshed whether the loop finished
                    // or threw.
                    detail?.RefreshData();
                }
            }
        }

        /// <summary>
        /// Sync new group members to database.
        /// </summary>
        public void ActiveDirectorySync()
        {
            // Requires a focused database and a Yes to the start question; the comparison itself
            // happens in CheckIfAllUsersExistInActiveDirectory.
            if (GetFocusedDatabase() == null)
            {
                return;
            }

            if (FormDialog.ShowQuestionDialog(Localizer.Active.GetString("Start_ADSyncMessage")) == DialogResult.Yes)
            {
                CheckIfAllUsersExistInActiveDirectory();
            }
        }

        /// <summary>
        /// Compares each Windows group stored for the focused database with its current directory
        /// membership. SIDs found in the directory but not among the database's Windows users
        /// become additions. Group members stored in the database but no longer in the directory
        /// group become removals. Both lists are shown in SyncActiveDirectoryForm, and after OK the
        /// additions are created first and the removals deleted afterwards.
        /// </summary>
        private void CheckIfAllUsersExistInActiveDirectory()
        {
            ApplicationController.ShowProgressForm(WaitAction.Synchronizing);
            ApplicationController.UpdateProgressForm(Localizer.Active.GetString("Synchronizing_Start"));

            IDatabaseInformation database = GetFocusedDatabase();
            if (database == null)
            {
                return;
            }

            string databaseName = database.Name;
            using (SyncActiveDirectoryForm form = new SyncActiveDirectoryForm(databaseName))
            {
                GridView detail = form.AddedUsersGrid.DefaultView as GridView;
                if (detail == null)
                {
                    return;
                }

                // Cells in the added-users grid get their editor from
                // GridView1_CustomRowCellEditForEditing, which draws on the shared profile cache.
                detail.CustomRowCellEditForEditing += GridView1_CustomRowCellEditForEditing;
                fCachedProfiles.Clear();
                List<UserSidProfileDto> userSidProfileDtos = new List<UserSidProfileDto>();
                List<DatabaseUser> removes = new List<DatabaseUser>();

                List<WindowsGroup> groupTables = GroupFactory.GetAllGroupsFromTable(databaseName);

                foreach (WindowsGroup group in groupTables)
                {
                    // Worked example: directory members are {A, B, C}, group members in the
                    // database are {A, D}, and all Windows users in the database are {A, D, E}.
                    // The additions are {B, C} and the removals start as {D}. A SID that already
                    // belongs to a user anywhere in the database, such as E, is never added again.
                    List<string> activeDirectoryUserSids = fService.AllUsersInGroup(group.Sid).Select(x => x.Sid.Value).ToList();
                    List<string> databaseWindowsUserSids = WindowsUserFactory.GetAllInGroup(databaseName, group).Select(x => x.Sid).ToList();
                    List<string> windowsUserSids = WindowsUserFactory.GetAll(databaseName).Select(x => x.Sid).ToList(); // all tables
                    List<string> newGroupSids = activeDirectoryUserSids.Except(windowsUserSids).ToList();
                    databaseWindowsUserSids.Except(activeDirectoryUserSids).ToList().ForEach(x =>
                    {
                        removes.Add(WindowsUserFactory.GetBySid(x, databaseName).User);
                    });

                    foreach (string sid in newGroupSids)
                    {
                        string username = WindowsUserFactory.GetUserPrincipalName(sid);
                        // A SID reached through several groups is added only once, keeping the
                        // first group's SID as GroupSid.
                        if (userSidProfileDtos.All(x => x.Sid != sid))
                        {
                            UserSidProfileDto userSidProfileDto = new UserSidProfileDto
                            {
                                Sid = sid,
                                UserName = username,
                                ProfileName = string.Empty,
                                GroupSid = group.Sid
                            };

                            userSidProfileDtos.Add(userSidProfileDto);
                        }

                        // not remove user if the user is in another group that is maintained in the database
                        removes = removes.Except(removes.Where(x => x.UserName == username)).ToList();
                    }
                }

                // When there is nothing to add or remove, an information message is shown and the
                // dialog never opens.
                if (userSidProfileDtos.Count <= 0 && removes.Count <= 0)
                {
                    ApplicationController.CloseProgressForm();
                    FormDialog.ShowInformationDialog(Localizer.Active.GetString("No_SyncChangesMessage"));
                    return;
                }

                // to be removed display grid
                form.GridController.BuildGrid(form.RemoveUsersGrid.DefaultView as GridView, removes, GetDisplayFieldsRemovedUsers());

                // to be added display grid
                form.AddedUsersGrid.DataSource = userSidProfileDtos;

                ApplicationController.CloseProgressForm();
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // The added list is read back from the grid's DataSource, so the profile names
                // chosen in the dialog are the ones used to create the users.
                string accessWarningMessage = SyncActiveDirectory((List<UserSidProfileDto>)form.AddedUsersGrid.DataSource, database, databaseName);

                int counter = 0;
                // The removal progress counter starts at 0, so the first message shows 0 of the
                // total.
                foreach (DatabaseUser user in removes)
                {
                    ApplicationController.UpdateProgressForm(string.Format(Localizer.Active.GetString("removing_Users"), counter, removes.Count));
                    UserService.RemoveUser(user, database);
                    counter++;
                }

                ApplicationController.CloseProgressForm();

                if (!string.IsNullOrEmpty(accessWarningMessage))
                {
                    FormDialog.ShowWarningDialog(Localizer.Active.GetString("UsersPossibleWithoutSqlAccessCreated"));
                }
            }
        }

        /// <summary>
        /// Creates each pending user from the sync grid with an empty password, the group SID as
        /// Group, and the profile looked up by the chosen name. Each creation runs as a task that
        /// GetAwaiter().GetResult() waits on before the next one starts. The creations therefore
        /// run one after another, exceptions come back to this method, and only one task at a time
        /// writes the captured warning variable. Returns the first access warning met, or an empty
        /// string.
        /// </summary>
        private static string SyncActiveDirectory(List<UserSidProfileDto> userSidProfileDtos, IDatabaseInformation database, string databaseName)
        {
            ApplicationController.ShowProgressForm(WaitAction.Synchronizing);
            int counter = 0;
            int usersToBeCreated = userSidProfileDtos.Count;
            string accessWarningMessage = string.Empty;

            foreach (UserSidProfileDto user in userSidProfileDtos)
            {
                ApplicationController.UpdateProgressForm(string.Format(Localizer.Active.GetString("createUsers"), counter, usersToBeCreated));

                // register (in login) new WindowsUser
                Task.Factory.StartNew(() =>
                {
                    NewUserDto newUserDto = new NewUserDto
                    {
                        UserName = user.UserName,
                        Database = database,
                        Group = user.GroupSid,
                        Password = string.Empty,
                        UserProfile = UserProfileFactory.GetProfileByName(user.ProfileName, databaseName)
                    };

                    UserService.CreateUser(newUserDto);

                    if (!string.IsNullOrEmpty(newUserDto.AccessValidationMessage) && string.IsNullOrEmpty(accessWarningMessage))
                    {
                        accessWarningMessage = newUserDto.AccessValidationMessage;
                    }
                }).GetAwaiter().GetResult();

                counter++;
            }

            return accessWarningMessage;
        }

        /// <summary>
        /// Editor request from the sync dialog's added-users grid. When the grid sits on a
        /// SyncActiveDirectoryForm, ProfileRepositoryHelper supplies the editor for the form's
        /// database, using the shared fCachedProfiles.
        /// </summary>
        private void GridView1_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            if (!(sender is GridView view && view.GridControl.FindForm() is SyncActiveDirectoryForm form))
            {
                return;
            }

            ProfileRepositoryHelper.GetEdit(fCachedProfiles, form.GridController, sender as GridView, form.DatabaseName, e);
        }

        private void OnOpenSqlServerManagementStudio(object sender, EventArgs e)
        {
            OpenSqlServerManagementStudio();
        }

        /// <summary>
        /// The single column of the sync dialog's removal list, sorted ascending by user name.
        /// </summary>
        private List<GridField> GetDisplayFieldsRemovedUsers()
        {
            return new List<GridField>
            {
                new GridField(typeof(string), "UserName", Localizer.Active.GetString("Gridheader_UserUserName"), sortable:true, sortOrder:ColumnSortOrder.Ascending, resetSettings: true)
            };
        }
    }
}
