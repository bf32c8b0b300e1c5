/*
 * The main application window: a ribbon whose menu MenuManager builds on Load, two
 * ApplicationContentUC hosts, a breadcrumb info panel and a status bar. Menu clicks pass through
 * MenuManagerOnMenuItemClick, which either handles help and about items itself or raises an event
 * for outside subscribers. The licence item and all other functions go out through
 * HelpLicenseClickEvent or MenuItemToolBarClickEvent. SetActiveMenuItem writes the breadcrumb text
 * that GetActivePageCaption later parses. Whichever content host is visible receives new forms and
 * supplies the dock manager. Closing is refused while changes are unsaved, and project view
 * changes made by other users raise a notification button.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using Fentavex.TypicalManager.Client.Builders.Ribbons;
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI.Dialogs.MessageDialog;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Dto;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.Enum;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Fentavex.TypicalManager.Common.UI;
using BMsg = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Forms
{
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public class MainForm : BaseTMForm, Controllers.MenuControl.IMainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// The small collection becomes the ribbon's Images and the large one its LargeImages; both
        /// are created in the components container, so Dispose releases them.
        /// </summary>
        private DevExpress.Utils.ImageCollection largeImageCollectionTypicalManager;
        private DevExpress.Utils.ImageCollection smallImageCollectionTypicalManager;
        private RepositoryItemProgressBar repositoryItemMainProgressBar;

        #region Progress Bar
        /// <summary>
        /// Hidden in the designer; InitProgressBar switches it to always visible when the status
        /// bar is first filled.
        /// </summary>
        private BarEditItem barEditItemProgressBar;
        /// <summary>
        /// Raised only by the SingleScreen item in the display drop-down, with that item as sender.
        /// </summary>
        public event ClickEventHandler GetDefaultFormView;

        #endregion

        #region Display Options
        /// <summary>
        /// Drop-down of the quick-toolbar button iSingleScreen, holding SingleScreen, the
        /// hide-ribbon check item and Close.
        /// </summary>
        private PopupMenu DisplayMenu;
        private BarButtonItem iSingleScreen;
        private BarButtonItem SingleScreen;
        /// <summary>
        /// Hide Ribbon Bar
        /// </summary>
        private BarCheckItem ciHideRibbon;
        private BarButtonItem iClose;
        #endregion

        /// <summary>
        /// Stays hidden from InitializeSettings until SetActiveMenuItem first succeeds.
        /// </summary>
        private PanelControl panelControlApplicationInformation;
        private LayoutControl layoutControlInfoPanel;
        private LayoutControlGroup layoutControlGroupBreadCrumb;
        private EmptySpaceItem emptySpaceItemBreadCrumb;
        private LayoutControlItem layoutControlItemBreadCrumbLogo;
        private PictureEdit pictureEditBreadCrumbLogo;
        private LayoutControlItem layoutControlItemBreadCrumbPath;
        /// <summary>
        /// GetActivePageCaption treats the text after the last occurrence of this marker in the
        /// breadcrumb as the page caption.
        /// </summary>
        private const string BreadCrumbleSeparator = ">>";
        /// <summary>
        /// Localised captions read once at construction; GetImage compares link captions against
        /// them, so they follow the resource language in effect at that time.
        /// </summary>
        private readonly List<string> fAddOnTypes;

        /// <summary>
        /// fMenuManager is readonly and receives the inherited ribbon, so it is created here before
        /// InitializeComponent fills that ribbon. InitializeSettings must come after
        /// InitializeComponent because it touches controls created there.
        /// </summary>
        public MainForm() : base(Client.Utils.TmForms.None_DontSave)
        {
            fAddOnTypes = new List<string>
            {
                BMsg.GetString("Caption_Document"),
                BMsg.GetString("Caption_Logical"),
                BMsg.GetString("Caption_Scada"),
                BMsg.GetString("Caption_Electrical")
            };
            fMenuManager = new Client.Utils.Menu.MenuManager(ribbon, this);
            InitializeComponent();
            InitializeSettings();
        }

        /// <summary>
        /// Gets the main application.
        /// </summary>
        /// <value>
        /// The main application.
        /// </value>
        public ApplicationContentUC ApplicationContentMain
        {
            get { return applicationContentMain; }
        }

        public ApplicationContentUC ApplicationContentPartner
        {
            get { return applicationContentPartner; }
        }

        public string ActivePageCaption
        {
            get { return GetActivePageCaption(); }
        }

        /// <summary>
        /// The main host takes precedence whenever it is visible; the partner host is used only
        /// while main is hidden.
        /// </summary>
        public PanelControl ContentPart
        {
            get
            {
                // ContentPart decides where the next form will be shown. 
                if (applicationContentMain.Visible == false)
                {
                    return applicationContentPartner.ContentPart;
                }
                return applicationContentMain.ContentPart;
            }
        }

        public event ClickEventHandler MenuItemToolBarClickEvent;
        public event ClickEventHandler HelpLicenseClickEvent;

        private BarStaticItem barStaticItemLicensee;
        private BarStaticItem barStaticItemServer;
        private BarStaticItem barStaticItemDatabase;
        private BarStaticItem barStaticItemUser;
        private readonly Fentavex.TypicalManager.Client.Utils.Menu.MenuManager fMenuManager;
        private BarStaticItem barStaticItemProfile;
        private BarStaticItem barStaticItemProjectLanguage;
        private BarEditItem barEditItemMarqueeProgressBar;
        private RepositoryItemMarqueeProgressBar repositoryItemMarqueeProgressBar;
        private ApplicationContentUC applicationContentMain;
        private ApplicationContentUC applicationContentPartner;
        /// <summary>
        /// Starts hidden and is revealed only when another user changes the project view.
        /// </summary>
        Components.FentavexButton buttonProjectViewUpdated;
        LayoutControlItem layoutControlItemProjectViewUpdated;
        EmptySpaceItem emptySpaceItemProjectViewUpdatedBottom;
        EmptySpaceItem emptySpaceItemProjectViewUpdatedTop;
        EmptySpaceItem emptySpaceItemInfoPanelRight;

        /// <summary>
        /// Sets the active menu item.
        /// </summary>
        /// <param name="menuitem">The menuitem.</param>
        public void SetActiveMenuItem(Client.Utils.Menu.MenuManager.MenuItem menuitem)
        {
            // Returns early when either the menu item or its Item is null, leaving the logo,
            // breadcrumb and panel visibility unchanged.
            if (menuitem?.Item == null)
            {
                return;
            }

            Image image = GetImage(menuitem);

            if (image != null)
            {
                // The glyph is scaled into a new 32x32 bitmap; when no glyph exists, the previous
                // logo stays in place.
                pictureEditBreadCrumbLogo.Image = new Bitmap(image, new Size(32, 32));
            }

            fMenuManager.RefreshTeamUsersActivity();

            // This text is what ActivePageCaption parses, so its format decides the caption other
            // code sees.
            layoutControlItemBreadCrumbPath.Text = fMenuManager.GetBreadCrumblePath(menuitem.Item);
            panelControlApplicationInformation.Visible = true;
        }

        private Image GetImage(Client.Utils.Menu.MenuManager.MenuItem menuitem)
        {
            // For add-on entries the link's own glyph is shown; every other item uses the item
            // glyph.
            if (fAddOnTypes.Contains(menuitem.LinkCaption))
            {
                return menuitem.LinkLargeGlyph;
            }

            return menuitem.ItemLargeGlyph;
        }

        #region ReadOnly Property

        private void barButtonItemClose_ItemClick(object sender, ItemClickEventArgs e)
        {
            Close();
        }

        public void RefreshRibbon()
        {
            fMenuManager.Reevaluate();
        }

        /// <summary>
        /// Gets the active DockManagerDetails.
        /// </summary>
        /// <value>
        /// The active DockManager.
        /// </value>
        public DevExpress.XtraBars.Docking.DockManager ActiveDockManagerDetails
        {
            // Follows the same visibility rule as ContentPart, so forms and dock panels always
            // come from the same host.
            get { return applicationContentMain.Visible ? applicationContentMain.DockManager : applicationContentPartner.DockManager; }
        }
        #endregion

        #region StatusBar Item
        public void SetStatusBar()
        {
            // Each caption ends with four spaces as padding. The server and database captions
            // below put no space between label and value.
            barStaticItemLicensee.Caption = string.Concat(BMsg.GetString("StatusBarLicensee"), " ", TmClientApplication.Licensee, "    ");
            barStaticItemProfile.Caption = string.Concat(BMsg.GetString("StatusBarProfile"), " ", TmClientApplication.LoggedInUser.UserProfile.Name, "    ");
            barStaticItemUser.Caption = string.Concat(BMsg.GetString("StatusBarUserName"), " ", TmClientApplication.LoggedInUser.UserName, "    ");
            // The language is looked up only with an active project; otherwise it stays null and
            // the "no active project language" text is shown.
            ILanguage language = BusinessServices.ProjectService.HasActiveProject ? BusinessServices.Language.GetProjectLanguage(BusinessServices.ProjectService.ActiveProject) : null;
            barStaticItemProjectLanguage.Caption = language != null ? string.Concat(BMsg.GetString("StatusBarActiveProjectLanguage"), " ", language.Name, "    ") : string.Concat(BMsg.GetString("StatusBarNoActiveProjectLanguage"), "    ");
            barStaticItemServer.Caption = string.Concat(BMsg.GetString("StatusBarServerName"), TmClientApplication.LoginParameter.ServerName, "    ");
            barStaticItemDatabase.Caption = string.Concat(BMsg.GetString("StatusBarDatabaseName"), TmClientApplication.LoginParameter.DatabaseName, "    ");

            // Links are added only on the first call; later calls just refresh the captions above,
            // so repeated calls never duplicate status items.
            if (ribbonStatusBar.ItemLinks.Count == 0)
            {
                ribbonStatusBar.ItemLinks.Add(barStaticItemLicensee);
                ribbonStatusBar.ItemLinks.Add(barStaticItemServer, true);
                ribbonStatusBar.ItemLinks.Add(barStaticItemDatabase, true);
                ribbonStatusBar.ItemLinks.Add(barStaticItemUser, true);
                ribbonStatusBar.ItemLinks.Add(barStaticItemProfile, true);
                ribbonStatusBar.ItemLinks.Add(barStaticItemProjectLanguage, true);
            }

            // Runs on every call, so each refresh stops the marquee again and re-shows the main
            // progress bar.
            InitProgressBar();
        }

        private string GetActivePageCaption()
        {
            string section = layoutControlItemBreadCrumbPath.Text;
            // Example: "Project >> Typicals >> Edit " finds the last ">>", and the substring after
            // it trims to "Edit". The search ignores case but compares under the invariant
            // culture.
            int separatorIndex = section.LastIndexOf(BreadCrumbleSeparator, StringComparison.InvariantCultureIgnoreCase);
            if (separatorIndex < 0)
            {
                // No separator means a single-level path, returned whole after trimming; an empty
                // breadcrumb yields "".
                return section.Trim();
            }
            return section.Substring(separatorIndex + BreadCrumbleSeparator.Length).Trim();
        }
        #endregion

        #region Startup Functions

        private void InitializeSettings()
        {
            // Starting empty makes ActivePageCaption return "" until a menu item is activated.
            layoutControlItemBreadCrumbPath.Text = string.Empty;
            panelControlApplicationInformation.Visible = false;
            ShowInTaskbar = true;
        }

        private void InitProgressBar()
        {
            repositoryItemMarqueeProgressBar.ProgressAnimationMode = DevExpress.Utils.Drawing.ProgressAnimationMode.Cycle;
            repositoryItemMarqueeProgressBar.ProgressKind = DevExpress.XtraEditors.Controls.ProgressKind.Horizontal;
            repositoryItemMarqueeProgressBar.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid;
            // The marquee starts stopped, so it animates only once other code restarts it.
            repositoryItemMarqueeProgressBar.Stopped = true;
            barEditItemMarqueeProgressBar.Width = 120;
            barEditItemProgressBar.Visibility = BarItemVisibility.Always;
        }
        #endregion

        #region Close form
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Exits through Application.Exit are never blocked. Any other close is cancelled while
            // changes are unsaved, unless the licence manager reports a licence exception.
            if (e.CloseReason != CloseReason.ApplicationExitCall && !TmClientApplication.FormController.AreChangesSaved())
            {
                if (!TmClientApplication.LicenseManager.HasLicenseException)
                {
                    e.Cancel = true;
                }
            }
        }
        #endregion

        #region Ribbon Functions
        #region Display Options
        /// <summary>
        /// Single look window
        /// e Event args
        /// </summary>
        private void barButtonItemSingleScreen_ItemClick(object sender, ItemClickEventArgs e)
        {
            GetDefaultFormView?.Invoke(sender, e);

        }
        #endregion

        private void barCheckItemHideRibbon_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            BarCheckItem check = sender as BarCheckItem;
            if (check != null)
            {
                // The ribbon's minimised state always mirrors the check mark; the cast guards
                // against a sender of another type.
                this.ribbon.Minimized = check.Checked;
            }
        }
        #endregion

        private void MainForm_Load(object sender, EventArgs e)
        {
            // The menu is built here, after InitializeComponent, and the click handler is attached
            // only once InitializeMenu has run.
            this.CreateMenu();
            this.SetBreadCrumbFont();
        }

        private void CreateMenu()
        {
            this.fMenuManager.InitializeMenu();
            this.fMenuManager.OnMenuItemClick += this.MenuManagerOnMenuItemClick;
        }

        private void MenuManagerOnMenuItemClick(object sender, ItemClickEventArgs e)
        {
            // Items without a MenuItemTag are ignored.
            MenuItemTag tag = e.Item.Tag as MenuItemTag;
            if (tag == null) return;

            // Check for required permissions. Not every function in every html application works with all permissions. 
            if (tag.RequiredPermission == UserPermission.CanViewUtilsLicense)
            {
                this.HelpLicenseClickEvent?.Invoke(sender, e);
                return;
            }

            // Only Support, Help and About are handled in this form; every other type is forwarded
            // to subscribers of MenuItemToolBarClickEvent.
            switch ((MenuItemType)tag.MenuItem)
            {
                case MenuItemType.Support:
                {
                    TmClientApplication.HelpController.OpenTypicalManagerSupportForums();
                    break;
                }
                case MenuItemType.Help:
                {
                    TmClientApplication.HelpController.OpenTypicalManagerUserForums();
                    break;
                }
                case MenuItemType.About:
                {
                    TmClientApplication.ShowAboutForm();
                    break;
                }
                default:
                {
                    MenuItemToolBarClickEvent?.Invoke(sender, e);
                    break;
                }
            }
        }

        internal void SetBreadCrumbFont()
        {
            var defaultFont = TmClientApplication.GetApplicationFont();
            // Builds a bold font with the application font's family and size.
            layoutControlItemBreadCrumbPath.AppearanceItemCaption.Font = new Font(defaultFont.FontFamily, defaultFont.Size, FontStyle.Bold);
        }

        internal void HandleProjectViewChange(GuiTeamCalculationChange change)
        {
            // Invalid changes are dropped without any UI effect.
            if (!change.IsValid) return;

            // A change made by someone else only shows a notification that names that user; the
            // current user's own change reloads the screen at once.
            if (!change.IsChangedByCurrentUser)
            {
                this.ShowRefreshNotificationProjectViewChange(change.ActionByUser);
            }
            else
            {
                TmClientApplication.FormController.ReloadCurrentScreen();
            }
        }

        private void ShowRefreshNotificationProjectViewChange(string actionByUser)
        {
            // Invoke runs the update on the UI thread and blocks until it finishes, so this can be
            // called from a background thread once the window handle exists.
            Invoke(new MethodInvoker(
            () =>
            {
                layoutControlItemProjectViewUpdated.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                buttonProjectViewUpdated.Text = BMsg.GetString("ProjectViewUpdatedNotification", actionByUser);
            }));
        }

        internal void HideProjectViewUpdatedNotification()
        {
            // This is the only place the notification is hidden again.
            layoutControlItemProjectViewUpdated.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        }

        private void ButtonProjectViewUpdated_Click(object sender, EventArgs e)
        {
            // Reloads the current screen; the notification stays visible until
            // HideProjectViewUpdatedNotification is called.
            TmClientApplication.FormController.ReloadCurrentScreen();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container owns the image collections and DisplayMenu, so disposing it
            // releases them together with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.smallImageCollectionTypicalManager = new DevExpress.Utils.ImageCollection(this.components);
            this.iClose = new DevExpress.XtraBars.BarButtonItem();
            this.iSingleScreen = new DevExpress.XtraBars.BarButtonItem();
            this.DisplayMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.SingleScreen = new DevExpress.XtraBars.BarButtonItem();
            this.ciHideRibbon = new DevExpress.XtraBars.BarCheckItem();
            this.barStaticItemLicensee = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItemUser = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItemProfile = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItemProjectLanguage = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItemDatabase = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItemServer = new DevExpress.XtraBars.BarStaticItem();
            this.barEditItemProgressBar = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemMainProgressBar = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.panelControlApplicationInformation = new DevExpress.XtraEditors.PanelControl();
            this.layoutControlInfoPanel = new DevExpress.XtraLayout.LayoutControl();
            this.pictureEditBreadCrumbLogo = new DevExpress.XtraEditors.PictureEdit();
            this.layoutControlGroupBreadCrumb = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemBreadCrumbPath = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemBreadCrumbLogo = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItemBreadCrumb = new DevExpress.XtraLayout.EmptySpaceItem();
            this.applicationContentMain = new Fentavex.TypicalManager.Client.UserControls.ApplicationContentUC(this);
            this.applicationContentPartner = new Fentavex.TypicalManager.Client.UserControls.ApplicationContentUC(this);
            this.largeImageCollectionTypicalManager = new DevExpress.Utils.ImageCollection(this.components);
            this.barEditItemMarqueeProgressBar = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemMarqueeProgressBar = new DevExpress.XtraEditors.Repository.RepositoryItemMarqueeProgressBar();
            this.buttonProjectViewUpdated = new Fentavex.TypicalManager.Client.Components.FentavexButton();
            this.layoutControlItemProjectViewUpdated = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItemProjectViewUpdatedTop = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItemProjectViewUpdatedBottom = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItemInfoPanelRight = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).BeginInit();
            this.clientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smallImageCollectionTypicalManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DisplayMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMainProgressBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlApplicationInformation)).BeginInit();
            this.panelControlApplicationInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlInfoPanel)).BeginInit();
            this.layoutControlInfoPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditBreadCrumbLogo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupBreadCrumb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBreadCrumbPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBreadCrumbLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemBreadCrumb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.largeImageCollectionTypicalManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMarqueeProgressBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProjectViewUpdated)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemProjectViewUpdatedTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemProjectViewUpdatedBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemInfoPanelRight)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            resources.ApplyResources(this.ribbon, "ribbon");
            this.ribbon.DrawGroupsBorderMode = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Images = this.smallImageCollectionTypicalManager;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.iClose,
            this.iSingleScreen,
            this.barStaticItemLicensee,
            this.barStaticItemUser,
            this.barStaticItemProfile,
            this.barStaticItemProjectLanguage,
            this.barStaticItemDatabase,
            this.barStaticItemServer,
            this.barEditItemProgressBar,
            this.ciHideRibbon,
            this.barEditItemMarqueeProgressBar,
            this.SingleScreen});
            this.ribbon.LargeImages = this.largeImageCollectionTypicalManager;
            this.ribbon.MaxItemId = 245;
            this.ribbon.OptionsMenuMinWidth = 449;
            this.ribbon.QuickToolbarItemLinks.Add(this.iSingleScreen);
            this.ribbon.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMainProgressBar,
            this.repositoryItemMarqueeProgressBar});
            this.ribbon.SearchEditItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.ribbon.SearchEditItem.EditWidth = ((int)(resources.GetObject("ribbon.SearchEditItem.EditWidth")));
            this.ribbon.SearchEditItem.Id = -5000;
            this.ribbon.SearchEditItem.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            // 
            // clientPanel
            // 
            this.clientPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.clientPanel.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("clientPanel.Appearance.BackColor2")));
            this.clientPanel.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("clientPanel.Appearance.GradientMode")));
            this.clientPanel.Appearance.Options.UseBackColor = true;
            this.clientPanel.Controls.Add(this.applicationContentPartner);
            this.clientPanel.Controls.Add(this.applicationContentMain);
            resources.ApplyResources(this.clientPanel, "clientPanel");
            resources.ApplyResources(this.ribbonStatusBar, "ribbonStatusBar");
            // 
            // smallImageCollectionTypicalManager
            // 
            this.smallImageCollectionTypicalManager.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("smallImageCollectionTypicalManager.ImageStream")));
            // 
            // iClose
            // 
            resources.ApplyResources(this.iClose, "iClose");
            this.iClose.Id = 1;
            this.iClose.ImageOptions.DisabledLargeImage = global::Fentavex.TypicalManager.Client.Properties.Resources.cross_32;
            this.iClose.ImageOptions.Image = global::Fentavex.TypicalManager.Client.Properties.Resources.cross_16;
            this.iClose.Name = "iClose";
            this.iClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemClose_ItemClick);
            // 
            // iSingleScreen
            // 
            this.iSingleScreen.ActAsDropDown = true;
            this.iSingleScreen.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.iSingleScreen, "iSingleScreen");
            this.iSingleScreen.DropDownControl = this.DisplayMenu;
            this.iSingleScreen.Id = 14;
            this.iSingleScreen.ImageOptions.DisabledLargeImage = global::Fentavex.TypicalManager.Client.Properties.Resources.Single_Screen_32;
            this.iSingleScreen.ImageOptions.Image = global::Fentavex.TypicalManager.Client.Properties.Resources.Single_Screen_16;
            this.iSingleScreen.Name = "iSingleScreen";
            // 
            // DisplayMenu
            // 
            this.DisplayMenu.ItemLinks.Add(this.SingleScreen);
            this.DisplayMenu.ItemLinks.Add(this.ciHideRibbon, true);
            this.DisplayMenu.ItemLinks.Add(this.iClose, true);
            this.DisplayMenu.Name = "DisplayMenu";
            this.DisplayMenu.Ribbon = this.ribbon;
            // 
            // SingleScreen
            // 
            resources.ApplyResources(this.SingleScreen, "SingleScreen");
            this.SingleScreen.Id = 240;
            this.SingleScreen.ImageOptions.Image = global::Fentavex.TypicalManager.Client.Properties.Resources.Single_Screen_16;
            this.SingleScreen.Name = "SingleScreen";
            this.SingleScreen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSingleScreen_ItemClick);
            // 
            // ciHideRibbon
            // 
            resources.ApplyResources(this.ciHideRibbon, "ciHideRibbon");
            this.ciHideRibbon.Id = 84;
            this.ciHideRibbon.Name = "ciHideRibbon";
            this.ciHideRibbon.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemHideRibbon_CheckedChanged);
            // 
            // barStaticItemLicensee
            // 
            resources.ApplyResources(this.barStaticItemLicensee, "barStaticItemLicensee");
            this.barStaticItemLicensee.Id = 49;
            this.barStaticItemLicensee.Name = "barStaticItemLicensee";
            this.barStaticItemLicensee.RightIndent = 10;
            // 
            // barStaticItemUser
            // 
            resources.ApplyResources(this.barStaticItemUser, "barStaticItemUser");
            this.barStaticItemUser.Id = 50;
            this.barStaticItemUser.Name = "barStaticItemUser";
            this.barStaticItemUser.RightIndent = 10;
            // 
            // barStaticItemProfile
            // 
            resources.ApplyResources(this.barStaticItemProfile, "barStaticItemProfile");
            this.barStaticItemProfile.Id = 51;
            this.barStaticItemProfile.Name = "barStaticItemProfile";
            this.barStaticItemProfile.RightIndent = 10;
            // 
            // barStaticItemProjectLanguage
            // 
            resources.ApplyResources(this.barStaticItemProjectLanguage, "barStaticItemProjectLanguage");
            this.barStaticItemProjectLanguage.Id = 52;
            this.barStaticItemProjectLanguage.Name = "barStaticItemProjectLanguage";
            this.barStaticItemProjectLanguage.RightIndent = 10;
            // 
            // barStaticItemDatabase
            // 
            this.barStaticItemDatabase.Id = 53;
            this.barStaticItemDatabase.Name = "barStaticItemDatabase";
            this.barStaticItemDatabase.RightIndent = 10;
            // 
            // barStaticItemServer
            // 
            this.barStaticItemServer.Id = 54;
            this.barStaticItemServer.Name = "barStaticItemServer";
            this.barStaticItemServer.RightIndent = 10;
            // 
            // barEditItemProgressBar
            // 
            resources.ApplyResources(this.barEditItemProgressBar, "barEditItemProgressBar");
            this.barEditItemProgressBar.Edit = this.repositoryItemMainProgressBar;
            this.barEditItemProgressBar.EditValue = 0;
            this.barEditItemProgressBar.Id = 63;
            this.barEditItemProgressBar.Name = "barEditItemProgressBar";
            this.barEditItemProgressBar.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText));
            this.barEditItemProgressBar.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // repositoryItemMainProgressBar
            // 
            this.repositoryItemMainProgressBar.Name = "repositoryItemMainProgressBar";
            // 
            // panelControlApplicationInformation
            // 
            this.panelControlApplicationInformation.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.panelControlApplicationInformation, "panelControlApplicationInformation");
            this.panelControlApplicationInformation.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlApplicationInformation.Controls.Add(this.layoutControlInfoPanel);
            this.panelControlApplicationInformation.Name = "panelControlApplicationInformation";
            // 
            // layoutControlInfoPanel
            // 
            this.layoutControlInfoPanel.AllowCustomization = false;
            this.layoutControlInfoPanel.Controls.Add(this.pictureEditBreadCrumbLogo);
            this.layoutControlInfoPanel.Controls.Add(this.buttonProjectViewUpdated);
            resources.ApplyResources(this.layoutControlInfoPanel, "layoutControlInfoPanel");
            this.layoutControlInfoPanel.Name = "layoutControlInfoPanel";
            this.layoutControlInfoPanel.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(-1252, 359, 250, 350);
            this.layoutControlInfoPanel.Root = this.layoutControlGroupBreadCrumb;
            // 
            // pictureEditBreadCrumbLogo
            // 
            resources.ApplyResources(this.pictureEditBreadCrumbLogo, "pictureEditBreadCrumbLogo");
            this.pictureEditBreadCrumbLogo.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureEditBreadCrumbLogo.Name = "pictureEditBreadCrumbLogo";
            this.pictureEditBreadCrumbLogo.Properties.AllowFocused = false;
            this.pictureEditBreadCrumbLogo.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEditBreadCrumbLogo.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEditBreadCrumbLogo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEditBreadCrumbLogo.Properties.ShowMenu = false;
            this.pictureEditBreadCrumbLogo.StyleController = this.layoutControlInfoPanel;
            // 
            // layoutControlGroupBreadCrumb
            // 
            this.layoutControlGroupBreadCrumb.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupBreadCrumb.GroupBordersVisible = false;
            this.layoutControlGroupBreadCrumb.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemBreadCrumbPath,
            this.layoutControlItemBreadCrumbLogo,
            this.emptySpaceItemBreadCrumb,
            this.layoutControlItemProjectViewUpdated,
            this.emptySpaceItemProjectViewUpdatedBottom,
            this.emptySpaceItemProjectViewUpdatedTop,
            this.emptySpaceItemInfoPanelRight});
            this.layoutControlGroupBreadCrumb.Name = "Root";
            this.layoutControlGroupBreadCrumb.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupBreadCrumb.ShowInCustomizationForm = false;
            this.layoutControlGroupBreadCrumb.Size = new System.Drawing.Size(884, 48);
            this.layoutControlGroupBreadCrumb.TextVisible = false;
            // 
            // layoutControlItemBreadCrumbPath
            // 
            resources.ApplyResources(this.layoutControlItemBreadCrumbPath, "layoutControlItemBreadCrumbPath");
            this.layoutControlItemBreadCrumbPath.Location = new System.Drawing.Point(55, 0);
            this.layoutControlItemBreadCrumbPath.MinSize = new System.Drawing.Size(210, 24);
            this.layoutControlItemBreadCrumbPath.Name = "layoutControlItemBreadCrumbPath";
            this.layoutControlItemBreadCrumbPath.ShowInCustomizationForm = false;
            this.layoutControlItemBreadCrumbPath.Size = new System.Drawing.Size(167, 48);
            this.layoutControlItemBreadCrumbPath.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemBreadCrumbPath.TextSize = new System.Drawing.Size(57, 13);
            this.layoutControlItemBreadCrumbPath.TrimClientAreaToControl = false;
            // 
            // layoutControlItemBreadCrumbLogo
            // 
            this.layoutControlItemBreadCrumbLogo.Control = this.pictureEditBreadCrumbLogo;
            resources.ApplyResources(this.layoutControlItemBreadCrumbLogo, "layoutControlItemBreadCrumbLogo");
            this.layoutControlItemBreadCrumbLogo.Location = new System.Drawing.Point(10, 0);
            this.layoutControlItemBreadCrumbLogo.Name = "layoutControlItemBreadCrumbLogo";
            this.layoutControlItemBreadCrumbLogo.Size = new System.Drawing.Size(45, 48);
            this.layoutControlItemBreadCrumbLogo.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemBreadCrumbLogo.TextVisible = false;
            this.layoutControlItemBreadCrumbLogo.TrimClientAreaToControl = false;
            // 
            // emptySpaceItemBreadCrumb
            // 
            this.emptySpaceItemBreadCrumb.AllowHotTrack = false;
            this.emptySpaceItemBreadCrumb.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItemBreadCrumb.Name = "emptySpaceItemBreadCrumb";
            this.emptySpaceItemBreadCrumb.Size = new System.Drawing.Size(10, 48);
            this.emptySpaceItemBreadCrumb.TextSize = new System.Drawing.Size(0, 0);
            // 
            // applicationContentMain
            // 
            this.applicationContentMain.Caption = null;
            resources.ApplyResources(this.applicationContentMain, "applicationContentMain");
            this.applicationContentMain.ForceIsModified = false;
            this.applicationContentMain.FormTag = 0;
            this.applicationContentMain.FunctionTag = 0;
            this.applicationContentMain.Name = "applicationContentMain";
            this.applicationContentMain.Position = Fentavex.TypicalManager.Common.UI.GuiSupport.Position.Unknown;
            // 
            // applicationContentPartner
            // 
            this.applicationContentPartner.Caption = null;
            resources.ApplyResources(this.applicationContentPartner, "applicationContentPartner");
            this.applicationContentPartner.ForceIsModified = false;
            this.applicationContentPartner.FormTag = 0;
            this.applicationContentPartner.FunctionTag = 0;
            this.applicationContentPartner.Name = "applicationContentPartner";
            this.applicationContentPartner.Position = Fentavex.TypicalManager.Common.UI.GuiSupport.Position.Unknown;
            // 
            // largeImageCollectionTypicalManager
            // 
            resources.ApplyResources(this.largeImageCollectionTypicalManager, "largeImageCollectionTypicalManager");
            this.largeImageCollectionTypicalManager.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("largeImageCollectionTypicalManager.ImageStream")));
            // 
            // barEditItemMarqueeProgressBar
            // 
            resources.ApplyResources(this.barEditItemMarqueeProgressBar, "barEditItemMarqueeProgressBar");
            this.barEditItemMarqueeProgressBar.Edit = this.repositoryItemMarqueeProgressBar;
            this.barEditItemMarqueeProgressBar.Id = 187;
            this.barEditItemMarqueeProgressBar.Name = "barEditItemMarqueeProgressBar";
            // 
            // repositoryItemMarqueeProgressBar
            // 
            this.repositoryItemMarqueeProgressBar.Name = "repositoryItemMarqueeProgressBar";
            // 
            // buttonProjectViewUpdated
            // 
            this.buttonProjectViewUpdated.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(219)))), ((int)(((byte)(50)))));
            this.buttonProjectViewUpdated.Appearance.Options.UseBackColor = true;
            this.buttonProjectViewUpdated.Appearance.ForeColor = System.Drawing.Color.Black;
            this.buttonProjectViewUpdated.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.buttonProjectViewUpdated, "buttonProjectViewUpdated");
            this.buttonProjectViewUpdated.Name = "buttonProjectViewUpdated";
            this.buttonProjectViewUpdated.StyleController = this.layoutControlInfoPanel;
            this.buttonProjectViewUpdated.Click += new System.EventHandler(this.ButtonProjectViewUpdated_Click);
            // 
            // layoutControlItemProjectViewUpdated
            // 
            this.layoutControlItemProjectViewUpdated.Control = this.buttonProjectViewUpdated;
            this.layoutControlItemProjectViewUpdated.Location = new System.Drawing.Point(222, 12);
            this.layoutControlItemProjectViewUpdated.Name = "layoutControlItemProjectViewUpdated";
            this.layoutControlItemProjectViewUpdated.Size = new System.Drawing.Size(324, 26);
            this.layoutControlItemProjectViewUpdated.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemProjectViewUpdated.TextVisible = false;
            this.layoutControlItemProjectViewUpdated.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // emptySpaceItemProjectViewUpdatedTop
            // 
            this.emptySpaceItemProjectViewUpdatedTop.AllowHotTrack = false;
            this.emptySpaceItemProjectViewUpdatedTop.Location = new System.Drawing.Point(222, 0);
            this.emptySpaceItemProjectViewUpdatedTop.Name = "emptySpaceItemProjectViewUpdatedTop";
            this.emptySpaceItemProjectViewUpdatedTop.Size = new System.Drawing.Size(324, 12);
            this.emptySpaceItemProjectViewUpdatedTop.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItemProjectViewUpdatedBottom
            // 
            this.emptySpaceItemProjectViewUpdatedBottom.AllowHotTrack = false;
            this.emptySpaceItemProjectViewUpdatedBottom.Location = new System.Drawing.Point(222, 38);
            this.emptySpaceItemProjectViewUpdatedBottom.Name = "emptySpaceItemProjectViewUpdatedBottom";
            this.emptySpaceItemProjectViewUpdatedBottom.Size = new System.Drawing.Size(324, 10);
            this.emptySpaceItemProjectViewUpdatedBottom.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItemInfoPanelRight
            // 
            this.emptySpaceItemInfoPanelRight.AllowHotTrack = false;
            this.emptySpaceItemInfoPanelRight.Location = new System.Drawing.Point(546, 0);
            this.emptySpaceItemInfoPanelRight.Name = "emptySpaceItemInfoPanelRight";
            this.emptySpaceItemInfoPanelRight.Size = new System.Drawing.Size(338, 48);
            this.emptySpaceItemInfoPanelRight.TextSize = new System.Drawing.Size(0, 0);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Caption = "Typical Manager";
            this.Controls.Add(this.panelControlApplicationInformation);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("MainForm.IconOptions.Icon")));
            this.IconOptions.Image = global::Fentavex.TypicalManager.Client.Properties.Resources.button_48x48_TypMan;
            this.Name = "MainForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Controls.SetChildIndex(this.ribbon, 0);
            this.Controls.SetChildIndex(this.panelControlApplicationInformation, 0);
            this.Controls.SetChildIndex(this.ribbonStatusBar, 0);
            this.Controls.SetChildIndex(this.clientPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).EndInit();
            this.clientPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smallImageCollectionTypicalManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DisplayMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMainProgressBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlApplicationInformation)).EndInit();
            this.panelControlApplicationInformation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlInfoPanel)).EndInit();
            this.layoutControlInfoPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditBreadCrumbLogo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupBreadCrumb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBreadCrumbPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBreadCrumbLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemBreadCrumb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.largeImageCollectionTypicalManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMarqueeProgressBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProjectViewUpdated)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemProjectViewUpdatedTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemProjectViewUpdatedBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemInfoPanelRight)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
