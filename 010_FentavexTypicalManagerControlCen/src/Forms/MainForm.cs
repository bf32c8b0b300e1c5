/*
 * Builds a ribbon-driven main window in code and relays its actions to outside listeners. The
 * constructor adds a Databases page, an optional Users page, a Help page and a status bar. Every
 * button and sub-menu is tagged with a MenuItemType. Every button click goes out through
 * OnGenericToolBarButtonClickEvent, and picking the Databases or Users page raises
 * OnViewTypeChanged. Callers then use those tags to toggle items with SetEnabledMenuButtons or to
 * look up captions with GetMenuItemName. Window skin, maximized state and bounds are saved to user
 * settings on close and restored on load.
 */
using Fentavex.TypicalManager.Interface.DataLayer;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using MoreLinq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Fentavex.TypicalManager.ControlCenter.Client.Controllers;
using Fentavex.TypicalManager.ControlCenter.Client.Events;
using Fentavex.TypicalManager.ControlCenter.Client.Properties;
using Fentavex.TypicalManager.ControlCenter.Client.Utils;
using Fentavex.TypicalManager.Common.UI.Extensions;

namespace Fentavex.TypicalManager.ControlCenter.Client.Forms;

public class MainForm : BaseTMForm
{
  /// <summary>
  /// Appended to the end of both status-bar captions as trailing padding.
  /// </summary>
  private const string STATUS_BAR_SPACE = "    ";

  private IContainer? components = null;
  /// <summary>
  /// Source of sequential button Ids: starts at 0 and grows by one for each button built by the
  /// core CreateNewBarButtonItem; sub-menus never consume a value.
  /// </summary>
  private int buttonCounter = 0;
  private BarStaticItem? barStaticItemUser;
  private BarStaticItem? barStaticItemSQLServer;
  /// <summary>
  /// Page fields are matched by reference in IsViewChanged; ribbonPageUsers stays null when the
  /// user page is not built.
  /// </summary>
  private RibbonPage? ribbonPageDatabases;
  private RibbonPage? ribbonPageUsers;
  private RibbonPage? ribbonPageHelp;
  private RibbonPageGroup? ribbonPageGroup_Databases;
  private BarSubItem? barSubItem_Databases_Users;
  private BarSubItem? barSubItem_Databases_UserSettings;
  private BarSubItem? barSubItem_Databases_Databases;
  private RibbonPageGroup? ribbonPageGroup_Users;
  private BarSubItem? barSubItem_User_Users;
  private RibbonPageGroup? ribbonPageGroupHelp;

  /// <summary>
  /// Order matters: InitializeComponent configures ribbon and panel first, CreateRibbon then adds
  /// pages, and only afterwards does InitializeSettings subscribe to SelectedPageChanged, so page
  /// additions during construction never reach Ribbon_SelectedPageChanged.
  /// </summary>
  public MainForm(bool isUserPageVisible) : base()
  {
    InitializeComponent();

    CreateRibbon(isUserPageVisible);

    InitializeSettings();
  }

  /// <summary>
  /// Exposes the inherited client panel so callers can host their views below the ribbon.
  /// </summary>
  public PanelControl ContentPanel => ClientPanel;

  /// <summary>
  /// One event for all generated buttons; the event args carry the clicked item, whose Tag holds
  /// its MenuItemType, so a single subscriber can dispatch every command.
  /// </summary>
  internal event ItemClickEventHandler? OnGenericToolBarButtonClickEvent;
  /// <summary>
  /// Raised when the Databases or Users ribbon page becomes selected.
  /// </summary>
  internal event MainViewTypeChangedEventHandler? OnViewTypeChanged;

  /// <summary>
  /// Shared handler attached to every button; it relays the click unchanged and does nothing when
  /// no one has subscribed.
  /// </summary>
  private void GenericBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
  {
    OnGenericToolBarButtonClickEvent?.Invoke(sender, e);
  }

  // Event handler for the form's Load event.
  private void MainForm_Load(Object sender, EventArgs e)
  {
    // Runs the restore logic through Invoke on the form's own thread; when IsMaximized is false
    // and the saved rectangle is not fully visible, nothing is changed and the default start
    // position and size apply.
    Invoke(new Action(() =>
    {
      // Check if the form should be maximized.
      if (Settings.Default.IsMaximized)
      {
        // Set the window state to maximized.
        WindowState = FormWindowState.Maximized;
      }
      else
      {
        // Check if the form is fully visible.
        if (FormHelper.IsFormFullyVisible(Settings.Default.WindowPosition))
        {
          // Set the form's start position to manual.
          StartPosition = FormStartPosition.Manual;
          // Set the form's bounds to the saved window position.
          DesktopBounds = Settings.Default.WindowPosition;
          // Set the window state to normal.
          WindowState = FormWindowState.Normal;
        }
      }
    }));
  }

  /// <summary>
  /// Writes back the three values that the next start reads: skin, maximized flag and bounds;
  /// MainForm_Load consumes IsMaximized and WindowPosition.
  /// </summary>
  private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
  {
    // Save the application skin name to user settings.
    Settings.Default["ApplicationSkinName"] = UserLookAndFeel.Default.SkinName;
    Settings.Default.IsMaximized = WindowState == FormWindowState.Maximized;
    Settings.Default.WindowPosition = DesktopBounds;
    Settings.Default.Save();
  }

  /// <summary>
  /// Subscribing here, after CreateRibbon, keeps construction-time page changes out of
  /// OnViewTypeChanged.
  /// </summary>
  private void InitializeSettings()
  {
    // Set Ribbon Style
    ribbon.SetDefaultRibbonStyle();
    ribbon.DrawGroupCaptions = DefaultBoolean.True;
    ribbon.SelectedPageChanged += Ribbon_SelectedPageChanged;
    ShowInTaskbar = true;
  }

  private void Ribbon_SelectedPageChanged(object? sender, EventArgs e)
  {
    // Only Databases and Users selections produce an event; any other page is silent.
    if (IsViewChanged(out MainViewType viewType))
    {
      OnViewTypeChanged?.Invoke(this, new MainViewTypeChangedEventArgs(viewType));
    }
  }

  /// <summary>
  /// Compares the selected page with the stored page fields by reference and does not look at the
  /// previous page, so it returns true on every selection of Databases or Users. Help or any other
  /// page gives None and false.
  /// </summary>
  private bool IsViewChanged(out MainViewType viewType)
  {
    if (ribbon.SelectedPage == ribbonPageDatabases)
    {
      viewType = MainViewType.Databases;
      return true;
    }

    if (ribbon.SelectedPage == ribbonPageUsers)
    {
      viewType = MainViewType.Users;
      return true;
    }

    viewType = MainViewType.None;
    return false;
  }

  /// <summary>
  /// The container is disposed only on an explicit dispose and only if one exists, then the base
  /// form releases its own resources.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
    if (disposing && components != null)
    {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  /// <summary>
  /// Fixed layout numbers: the ribbon is 123 high and the client panel starts at y 123, directly
  /// under it; 123 + 437 = 560 of the 591 client height leaves 31 pixels below the panel.
  /// </summary>
  private void InitializeComponent()
  {
    SuspendLayout();

    // RibbonControl
    RibbonControl.ApplicationIcon = Resources.button_256x256_TypMan_CC_48;
    RibbonControl.DrawGroupsBorderMode = DefaultBoolean.False;
    RibbonControl.ExpandCollapseItem.Id = 0;
    RibbonControl.MaxItemId = 4;
    RibbonControl.Size = new Size(742, 123);

    // ClientPanel
    ClientPanel.Appearance.BackColor = Color.Transparent;
    ClientPanel.Appearance.BackColor2 = Color.WhiteSmoke;
    ClientPanel.Appearance.GradientMode = LinearGradientMode.ForwardDiagonal;
    ClientPanel.Appearance.Options.UseBackColor = true;
    ClientPanel.Location = new Point(0, 123);
    ClientPanel.LookAndFeel.SkinName = "Black";
    ClientPanel.Size = new Size(742, 437);

    // MainForm
    AutoScaleDimensions = new SizeF(6F, 13F);
    AutoScaleMode = AutoScaleMode.Inherit;
    ClientSize = new Size(742, 591);
    Name = "MainForm";
    Text = "Typical Manager Control Center";
    FormClosing += MainForm_FormClosing;
    Load += MainForm_Load;

    ResumeLayout(false);
    PerformLayout();
  }

  /// <summary>
  /// Call order sets the tab order: Databases, then Users when allowed, then Help, with the status
  /// bar added last.
  /// </summary>
  private void CreateRibbon(bool isUserPageVisible)
  {
    CreateDatabaseTabPage();

    if (isUserPageVisible) CreateUserPage();

    CreateHelpPage();

    CreateStatusBar();
  }

  /// <summary>
  /// Builds one group with three drop-down sub-menus. Their MenuItemType tags (Users, AddUser,
  /// EditLookAndFeel and more) are reused on the Users page, so the same type can appear twice in
  /// ribbon.Items.
  /// </summary>
  private void CreateDatabaseTabPage()
  {
    ribbonPageDatabases = new RibbonPage(Resources.RibbonDatabases);
    ribbon.Pages.Add(ribbonPageDatabases);

    ribbonPageGroup_Databases = CreateNewGroup(Resources.RibbonDatabases);
    ribbonPageDatabases.Groups.Add(ribbonPageGroup_Databases);

    // Databases sub-menu: every database command, plus the entry that opens SSMS, hangs under this
    // one drop-down.
    barSubItem_Databases_Databases =
      CreateBarSubItem(ribbonPageGroup_Databases,
      Resources.RibbonDatabases,
      MenuItemType.Databases,
      Resources.database_16,
      Resources.database_48);

    // Databases SubMenu
    // NEW Update Database
    CreateNewBarButtonItem(barSubItem_Databases_Databases,
      Resources.ToolTip_TMCC_UpdateDatabases_Title,
      MenuItemType.Databases_UpdateDatabases,
      Resources.database_up_16,
      Resources.database_up_48);

    CreateNewBarButtonItem(barSubItem_Databases_Databases,
      Resources.ToolTip_TMCC_NewDatabase_Title,
      MenuItemType.Databases_NewDatabase,
      Resources.database_add_16,
      Resources.database_add_48);

    CreateNewBarButtonItem(barSubItem_Databases_Databases,
      Resources.Tooltip_TMCC_DeleteDatabase_Title,
      MenuItemType.Databases_DeleteDatabase,
      Resources.database_delete_16,
      Resources.database_delete_48);

    CreateNewBarButtonItem(barSubItem_Databases_Databases,
      Resources.Tooltip_TMCC_RenameDatabase_Title,
      MenuItemType.Databases_RenameDatabase,
      Resources.database_edit_16,
      Resources.database_edit_48);

    CreateNewBarButtonItem(barSubItem_Databases_Databases,
      Resources.Tooltip_TMCC_OptimizeDatabase_Title,
      MenuItemType.Databases_OptimizeDatabase,
      Resources.database_edit_16,
      Resources.database_edit_48);

    CreateNewBarButtonItem(barSubItem_Databases_Databases,
      Resources.ToolTip_TMCC_CleanDatabases_Title,
      MenuItemType.Databases_CleanDatabases,
      Resources.database_Clean_16,
      Resources.database_Clean_48);

    CreateNewBarButtonItem(barSubItem_Databases_Databases,
      Resources.RibbonOpenSSMS,
      MenuItemType.OpenSSMS,
      Resources.ssms_16,
      Resources.ssms17);

    // Users sub-menu on the Databases page; it holds more commands than the Users page copy,
    // including copy, export, import, group and AD entries.
    barSubItem_Databases_Users =
      CreateBarSubItem(ribbonPageGroup_Databases,
        Resources.RibbonUsers,
        MenuItemType.Users,
        Resources.user_16,
        Resources.user_32);

    // Users SubMenu
    // NEW Add User
    CreateNewBarButtonItem(
      barSubItem_Databases_Users,
      Resources.RibbonAddUser,
      MenuItemType.AddUser,
      Resources.user_add_16,
      Resources.user_add_32);

    // NEW Delete User
    CreateNewBarButtonItem(
      barSubItem_Databases_Users,
      Resources.RibbonConfirmDeleteUser,
      MenuItemType.DeleteUser,
      Resources.user_delete_16,
      Resources.user_delete_32);

    // NEW Edit User
    CreateNewBarButtonItem(
      barSubItem_Databases_Users,
      Resources.RibbonEditUser,
      MenuItemType.EditUser,
      Resources.user_edit_16,
      Resources.user_edit_32);

    // NEW Copy User
    CreateNewBarButtonItem(
      barSubItem_Databases_Users,
      Resources.RibbonCopyUser,
      MenuItemType.CopyUser,
      Resources.user_copy_16,
      Resources.user_copy_32);

    // NEW Enable User
    CreateNewBarButtonItem(
      barSubItem_Databases_Users,
      Resources.RibbonEnableUser,
      MenuItemType.EnableUser,
      Resources.user_enable_16,
      Resources.user_enable_32);

    // NEW Disable User
    CreateNewBarButtonItem(
      barSubItem_Databases_Users,
      Resources.RibbonDisableUser,
      MenuItemType.DisableUser,
      Resources.user_disable_16,
      Resources.user_disable_32);

    CreateNewBarButtonItem(
     barSubItem_Databases_Users,
     Resources.RibbonexportUser,
     MenuItemType.ExportUser,
     Resources.user_export_16,
     Resources.user_export_32);

    CreateNewBarButtonItem(
     barSubItem_Databases_Users,
     Resources.RibbonimportUser,
     MenuItemType.ImportUser,
     Resources.user_import_16,
     Resources.user_import_32);

    //Group Add
    CreateNewBarButtonItem(
     barSubItem_Databases_Users,
     Resources.RibbonAddGroup,
     MenuItemType.AddGroup,
     Resources.group_add_16,
     Resources.group_add_48);

    // Sync AD
    CreateNewBarButtonItem(
      barSubItem_Databases_Users,
      Resources.RibbonSyncAD,
      MenuItemType.SyncAD,
      Resources.active_directory_16,
      Resources.active_directory_32);

    // User settings sub-menu; its five entries exist only on this page.
    barSubItem_Databases_UserSettings =
      CreateBarSubItem(ribbonPageGroup_Databases,
        Resources.RibbonUsersSettings,
        MenuItemType.UserSettings,
        Resources.user_settings_16,
        Resources.user_settings_32);

    // User Setting SubMenu
    // User Setting Export
    CreateNewBarButtonItem(
      barSubItem_Databases_UserSettings,
      Resources.RibbonUserSettingExport,
      MenuItemType.ExportUserSettings,
      Resources.user_settings_export_16,
      Resources.user_settings_export_32);

    // User Settings Import
    CreateNewBarButtonItem(
      barSubItem_Databases_UserSettings,
      Resources.RibbonUserSettingImport,
      MenuItemType.ImportUserSettings,
      Resources.user_settings_import_16,
      Resources.user_settings_import_32);

    // User Settings Copy
    CreateNewBarButtonItem(
      barSubItem_Databases_UserSettings,
      Resources.RibbonCopyUserSetting,
      MenuItemType.CopyUserSettings,
      Resources.user_settings_copy_16,
      Resources.user_settings_copy_32);

    // User Settings Edit Look&Feel
    CreateNewBarButtonItem(
      barSubItem_Databases_UserSettings,
      Resources.RibbonEditLookAndFeel,
      MenuItemType.EditLookAndFeel,
      Resources.edit_look_and_feel_16,
      Resources.edit_look_and_feel_32);

    // User Settings Clear User Settings
    CreateNewBarButtonItem(
      barSubItem_Databases_UserSettings,
      Resources.RibbonClearUserSettings,
      MenuItemType.ClearUserSettings,
      Resources.user_settings_clear_16,
      Resources.user_settings_clear_32);
  }

  /// <summary>
  /// Built only when the constructor gets isUserPageVisible true. Its buttons repeat tags from the
  /// Databases page, so enabling through SetEnabledMenuButtons affects both copies.
  /// </summary>
  private void CreateUserPage()
  {
    ribbonPageUsers = new RibbonPage(Resources.RibbonUsers);
    ribbon.Pages.Add(ribbonPageUsers);

    ribbonPageGroup_Users = CreateNewGroup(Resources.RibbonUsers);
    ribbonPageUsers.Groups.Add(ribbonPageGroup_Users);

    barSubItem_User_Users =
      CreateBarSubItem(ribbonPageGroup_Users,
        Resources.RibbonUsers,
        MenuItemType.Users,
        Resources.user_16,
        Resources.user_32);

    // Users SubMenu
    // NEW Add User
    CreateNewBarButtonItem(
      barSubItem_User_Users,
      Resources.RibbonAddUser,
      MenuItemType.AddUser,
      Resources.user_add_16,
      Resources.user_add_32);

    // NEW Delete User
    CreateNewBarButtonItem(
      barSubItem_User_Users,
      Resources.RibbonConfirmDeleteUser,
      MenuItemType.DeleteUser,
      Resources.user_delete_16,
      Resources.user_delete_32);

    // NEW Edit User
    CreateNewBarButtonItem(
      barSubItem_User_Users,
      Resources.RibbonEditUser,
      MenuItemType.EditUser,
      Resources.user_edit_16,
      Resources.user_edit_32);

    // NEW Enable User
    CreateNewBarButtonItem(
      barSubItem_User_Users,
      Resources.RibbonEnableUser,
      MenuItemType.EnableUser,
      Resources.user_enable_16,
      Resources.user_enable_32);

    // NEW Disable User
    CreateNewBarButtonItem(
      barSubItem_User_Users,
      Resources.RibbonDisableUser,
      MenuItemType.DisableUser,
      Resources.user_delete_16,
      Resources.user_delete_32);

    // User Settings Edit Look&Feel
    CreateNewBarButtonItem(
      barSubItem_User_Users,
      Resources.RibbonEditLookAndFeel,
      MenuItemType.EditLookAndFeel,
      Resources.edit_look_and_feel_16,
      Resources.edit_look_and_feel_32);
  }

  /// <summary>
  /// Help buttons go straight into the group through the RibbonPageGroup overload instead of into a
  /// sub-menu.
  /// </summary>
  private void CreateHelpPage()
  {
    ribbonPageHelp = new RibbonPage(Resources.Menu_Help);
    ribbon.Pages.Add(ribbonPageHelp);

    ribbonPageGroupHelp = CreateNewGroup(Resources.Menu_Help);
    ribbonPageHelp.Groups.Add(ribbonPageGroupHelp);

    CreateNewBarButtonItem(ribbonPageGroupHelp,
     Resources.Menu_Help_About,
     MenuItemType.SupportAbout,
     Resources.Info_16,
     Resources.Info_32);

    CreateNewBarButtonItem(ribbonPageGroupHelp,
      Resources.Menu_Help,
      MenuItemType.SupportHelp,
      Resources.help_16,
      Resources.Help_32);

    CreateNewBarButtonItem(ribbonPageGroupHelp,
      Resources.Menu_Support,
      MenuItemType.SupportInformation,
      Resources.support_16,
      Resources.support_32);
  }

  #region Utility Methods

  /// <summary>
  /// Every group in this form is created here with its caption button turned off.
  /// </summary>
  private RibbonPageGroup CreateNewGroup(string name)
  {
    return new RibbonPageGroup(name)
    {
      ShowCaptionButton = false
    };
  }

  /// <summary>
  /// Sub-menus are registered in ribbon.Items and tagged like buttons, so SetEnabledMenuButtons and
  /// GetMenuItemName reach them too. They get no ItemClick handler, so they never raise
  /// OnGenericToolBarButtonClickEvent.
  /// </summary>
  private BarSubItem CreateBarSubItem(RibbonPageGroup owner,
    string caption, MenuItemType menuItem,
    Bitmap glyph, Bitmap largeGlyph)
  {
    BarSubItem item = new BarSubItem
    {
      Caption = caption,
      Tag = menuItem,
      Glyph = glyph,
      LargeGlyph = largeGlyph
    };

    // The ribbon's item collection holds the item, while the owner's link only places it in the
    // group; SetEnabledMenuButtons and GetMenuItemName scan that item collection.
    ribbon.Items.Add(item);
    owner.ItemLinks.Add(item);

    return item;
  }

  /// <summary>
  /// Overload for buttons that sit directly in a ribbon group.
  /// </summary>
  private void CreateNewBarButtonItem(RibbonPageGroup owner,
    string caption, MenuItemType menuItem, Bitmap glyph, Bitmap largeGlyph)
  {
    BarButtonItem item = CreateNewBarButtonItem(caption, menuItem,
      glyph, largeGlyph);
    owner.ItemLinks.Add(item);
  }

  /// <summary>
  /// Overload for buttons that sit inside a drop-down sub-menu.
  /// </summary>
  private void CreateNewBarButtonItem(BarSubItem owner,
     string caption, MenuItemType menuItem, Bitmap glyph, Bitmap largeGlyph)
  {
    BarButtonItem item = CreateNewBarButtonItem(caption, menuItem,
      glyph, largeGlyph);
    owner.ItemLinks.Add(item);
  }

  /// <summary>
  /// Core factory behind both overloads: it registers, tags and wires the button, leaving placement
  /// to the caller. Ids follow build order across all pages: the first button, Update Databases,
  /// gets 0, the next gets 1, and so on.
  /// </summary>
  private BarButtonItem CreateNewBarButtonItem(string caption,
    MenuItemType menuItem, Bitmap glyph, Bitmap largeGlyph)
  {
    BarButtonItem item = new BarButtonItem
    {
      Caption = caption,
      Id = buttonCounter++
    };
    ribbon.Items.Add(item);

    item.ItemClick += GenericBarButtonItem_ItemClick;
    item.Tag = menuItem;

    item.Glyph = glyph;
    item.LargeGlyph = largeGlyph;

    return item;
  }

  /// <summary>
  /// Captions are composed once from ApplicationController values at construction and are not
  /// refreshed here afterwards.
  /// </summary>
  private void CreateStatusBar()
  {
    barStaticItemUser = new BarStaticItem
    {
      Caption = $"{Resources.StatusBarUserName} {ApplicationController.LoggedInUserName}{STATUS_BAR_SPACE}"
    };

    barStaticItemSQLServer = new BarStaticItem
    {
      Caption = $"{Resources.StatusBarServerName} {ApplicationController.ConnectedSqlServer}{STATUS_BAR_SPACE}"
    };

    // BeginGroup puts a separator before each status item. These items carry no Tag, so the menu
    // lookups below skip them.
    RibbonStatusBar.ItemLinks.Add(barStaticItemUser).BeginGroup = true;
    RibbonStatusBar.ItemLinks.Add(barStaticItemSQLServer).BeginGroup = true;
  }

  #endregion Utility Methods

  /// <summary>
  /// Items in MenuItemAccess.DefaultEnabled are never touched. Listed types take their dictionary
  /// value; unlisted ones take remainingButtonEnabled, or keep their state when it is null.
  /// Example: list {AddUser: false} with true disables AddUser on both pages and enables every
  /// other non-default item, while null would change only AddUser.
  /// </summary>
  public void SetEnabledMenuButtons(Dictionary<MenuItemType, bool> list, bool? remainingButtonEnabled)
  {
    // Untagged items are filtered out; every Tag this form sets is a MenuItemType, so the cast
    // below holds for items built here.
    IEnumerable<BarItem> ribbonItems = ribbon.Items.Where(i => i.Tag != null);

    foreach (BarItem item in ribbonItems)
    {
      MenuItemType menuType = (MenuItemType)item.Tag!;

      if (!MenuItemAccess.DefaultEnabled.Contains(menuType)) // do not set the default enabled items
      {
        if (list.ContainsKey(menuType))
        {
          item.Enabled = list[menuType];
        }
        else
        {
          // A null remainder flag means unlisted items keep whatever state they already have.
          if (remainingButtonEnabled != null)
          {
            item.Enabled = remainingButtonEnabled.Value;
          }
        }
      }
    }
  }

  /// <summary>
  /// Linear scan in ribbon.Items order, so when a type exists on both pages, the Databases page
  /// copy, registered first, supplies the caption. Sub-menus can match as well because they share
  /// the tags.
  /// </summary>
  public string GetMenuItemName(MenuItemType menuType)
  {
    foreach (BarItem control in ribbon.Items)
    {
      object tag = control.Tag;
      if (tag is MenuItemType type)
      {
        if (type == menuType)
        {
          return control.Caption;
        }
      }
    }
    // An empty string signals that no item carries the requested type.
    return string.Empty;
  }
}
