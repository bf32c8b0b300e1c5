/*
 * Runs the client's main window: it creates the main form, wires its events, and swaps the content
 * area between screens when a ribbon item is clicked or when another screen asks to open. A screen
 * change goes through ChangeScreen, which checks re-entry and permission. TryChangeScreen then
 * asks the current screen to let go, picks an executor by permission and checks its data
 * prerequisites, and ShowForm builds the new screen. Built views arrive in
 * ControllerViewInfoChanged, which fills the hidden one of two content panes and then swaps it in.
 * The active executor and the last view info are the shared state that saving, freezing and
 * reloading read. Closing the window saves the ribbon and window layout and commits all data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Castle.Core.Internal;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList;
using JetBrains.Annotations;
using MoreLinq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Builders.Ribbons;
using Fentavex.TypicalManager.Client.Business;
using Fentavex.TypicalManager.Client.Controllers.MenuControl;
using Fentavex.TypicalManager.Client.Exceptions;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Client.Properties;
using Fentavex.TypicalManager.Client.Utils.Menu;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Dto;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Client.Controllers
{
    public class FormPresenterController : ClientControllerContext, IFormPresenterController, IDisposable
    {
        #region Events

        /// <summary>
        /// Raised by SaveLayoutSettings before anything is written; handlers can clear the flags on
        /// the event args to skip saving the detail layouts, the content layout, or both.
        /// </summary>
        public event BeforeSaveLayoutSettingsEventHandler BeforeSaveLayoutSettings;

        #endregion

        #region Fields

        /// <summary>
        /// Caches each permission's description text, so the analytics page name is built only on
        /// the first visit to each permission.
        /// </summary>
        private readonly Dictionary<UserPermission, string> fUserPermissionDictionary = new Dictionary<UserPermission, string>();

        /// <summary>
        /// Filled on the first Authorized call from the logged-in user's profile; every later
        /// lookup reuses that result.
        /// </summary>
        private IEnumerable<UserPermission> fActiveUserPermissions;
        /// <summary>
        /// Executor of the screen on display; SetControlContext replaces it after disposing the
        /// outgoing controller.
        /// </summary>
        private MenuItemExecutor fActiveExecutor;

        /// <summary>
        /// View info last passed to ControllerViewInfoChanged; layout saving, grid freezing and the
        /// unsaved-edit check all read their controls from it.
        /// </summary>
        private ViewInfoDto fActiveViewInfoDto;
        /// <summary>
        /// Passed to every executor's IsHandled in GetExecutor; ShowNextForm sets it to the
        /// reference for config targets and to null for list targets.
        /// </summary>
        private IFentavexBase fNextFormSelectedItem;
        /// <summary>
        /// Set for the duration of a ChangeScreen call so that a nested call arriving meanwhile is
        /// dropped instead of starting a second change.
        /// </summary>
        private bool fIsChangingScreen;

        #endregion

        #region Properties

        public MainForm MainForm { get; private set; }

        /// <summary>
        /// Gives 1 until a screen has been shown, because the null check applies only to the
        /// executor.
        /// </summary>
        public int ActiveFormTag => fActiveExecutor?.Controller.FormTag ?? 1;

        public MenuItemTag ActiveMenuItemTag { get; private set; }

        #endregion

        #region Instantiation

        /// <summary>
        /// Later calls return at once, so the form, its event wiring and the restored window layout
        /// are set up exactly once.
        /// </summary>
        public void CreateMainForm()
        {
            if (MainForm != null) return;

            MainForm = new MainForm();

            ServiceLocator.Resolve<IFileViewerService>().GetFileViewerUC();

            WindowsFormsSettings.SmartMouseWheelProcessing = false;

            SetDelegates();
            // Reads the window layout that MainFormClosing stores under the same setting name.
            MainForm.RestoreLayoutSettings(BusinessServices.UserSetting.GetLayoutSetting("MainFormLayoutSettings", MainForm.Name));
        }

        private void SetDelegates()
        {
            // Load is routed to ShownMainForm, which runs InitSettings and so shows the start view
            // when the form first loads.
            MainForm.Load += ShownMainForm;
            MainForm.FormClosing += MainFormClosing;
            MainForm.MenuItemToolBarClickEvent += ChangeScreen;
            MainForm.GetDefaultFormView += ShowDefaultFormView;

            MainForm.HelpLicenseClickEvent += ShowLicenseInformation;

            ServiceLocator.Resolve<IGuiTeamWorkService>().OnCalculationStateChanged += CalculationStateChanged;
        }

        private void CalculationStateChanged(object sender, GuiTeamCalculationChange change)
        {
            // Every change is passed on while the active screen uses project view data fetched
            // under a fingerprint other than the latest; in any other case only changes made by
            // the current user reach the form.
            if (fActiveExecutor?.RequiresProjectViewData != true 
                || fActiveExecutor.ProjectView.RetrievedFingerPrint == ClientController.ProjectView.LatestFingerprint)
                if (!change.IsChangedByCurrentUser) return;

            MainForm.HandleProjectViewChange(change);
        }

        public void ReloadCurrentScreen()
        {
            // Navigates again by the menu item type of the active tag, which runs the full
            // ChangeScreen path with its save and prerequisite checks.
            if (ClientController.FormController.ActiveMenuItemTag != null)
                ChangeScreenByMenuItem(ActiveMenuItemTag.MenuItem);
        }

        public void ChangeScreenByPermission(UserPermission permission)
        {
            // Any item with a tag is cast to MenuItemTag, and the first one carrying the
            // permission wins. When no item matches, nothing happens.
            var barItem = MainForm.Ribbon.Items.FirstOrDefault(x => x.Tag != null && ((MenuItemTag)x.Tag).RequiredPermission == permission);
            // Simulates a click on the item through its first link, so permission-driven
            // navigation follows the same checks as a real click.
            if (barItem != null) ChangeScreen(null, new ItemClickEventArgs(barItem, barItem.Links.FirstOrDefault()));
        }

        public void ChangeScreen(object sender, ItemClickEventArgs e)
        {
            // Only items tagged with a MenuItemTag whose HasRestriction is true lead to a screen
            // change.
            if (e.Item.Tag is not MenuItemTag menuItemTag || !menuItemTag.HasRestriction || fIsChangingScreen) return;

            try
            {
                fIsChangingScreen = true;
                // A denied permission shows a warning and returns; the finally still clears the
                // re-entry flag.
                if (!Authorized(menuItemTag.RequiredPermission))
                {
                    FormDialog.ShowWarningDialog(Resources.TmClientApplication_GetString("AccessDeniedNavigate"));
                    return;
                }

                // The page view is recorded before TryChangeScreen runs, so a change it later
                // rejects is still counted.
                NotifyAnalyticsScreenChange(menuItemTag.RequiredPermission);

                // Collects the item, its owning link's caption and glyph, and the tag, which
                // TryChangeScreen uses for the active menu item and the window title.
                var menuItem = new MenuManager.MenuItem {
                	Item = e.Item,
                	LinkCaption = e.Link.OwnerItem?.Caption,
                	LinkLargeGlyph = e.Link.OwnerItem?.LargeGlyph,
                	ItemLargeGlyph = e.Item.LargeGlyph,
                	Tag = menuItemTag
                };

                TryChangeScreen(menuItemTag.RequiredPermission, menuItem);
            }
            catch (Exception exception)
            {
                // Errors are shown against the main form and are not rethrown, so a failed change
                // leaves the previous screen in place.
                FormDialog.ShowErrorDialog(MainForm, exception.Message);
            }
            finally
            {
                fIsChangingScreen = false;
            }
        }

        private void ChangeScreenByMenuItem(MenuItemType menuItem)
        {
            var barItemNew = MainForm.Ribbon.Items.FirstOrDefault(x =>
            {
                return x.Tag != null && ((MenuItemTag)x.Tag).MenuItem == menuItem;
            });
            if (barItemNew != null) ChangeScreen(null, new ItemClickEventArgs(barItemNew, barItemNew.Links.FirstOrDefault()));
        }
        
        /// <summary>
        /// Steps run in this order: the current controller's OnNavigating veto, the executor
        /// lookup, the prerequisite checks (which also save pending edits), and the executor's own
        /// IsAllowedToContinue. Only then do the progress dialog and the build start.
        /// </summary>
        private void TryChangeScreen(UserPermission permission, MenuManager.MenuItem menuItem)
        {
            try
            {
                if (!HandleNavigatingAndProceed()) return;
                
                var executor = GetExecutor(permission);
                if (executor == null || !CanSwitchToForm(executor) || !executor.IsAllowedToContinue()) return;

                MainForm.HideProjectViewUpdatedNotification();
                DialogProgress.ShowForm(WaitAction.ChangingScreens);

                if (menuItem != null)
                {
                    var guiTeamWorkService = ServiceLocator.Resolve<IGuiTeamWorkService>();
                    // The active tag, the team-work menu activity and the title are updated only
                    // when a menu item is given.
                    ActiveMenuItemTag = menuItem.Tag;
                    guiTeamWorkService.SetMenuItemActivity(menuItem.Tag.MenuItem);
                    SetFormTitle(menuItem);
                }

                ShowForm(executor);
            }
            catch (Exception exception)
            {
                FormDialog.ShowErrorDialog(MainForm, exception.Message);
            }
            finally
            {
                // Runs on every exit, including the early returns before the dialog was shown.
                DialogProgress.CloseForm();
            }
        }

        private void ShowForm(MenuItemExecutor executor)
        {
            try
            {
                // When the executor asks for it, the attribute monitor records during Create and
                // BuildForm; the finally stops it and shows its presenter even if the build
                // throws.
                if (executor.UseAttributeValueCacheOnBuild) ServiceLocator.Resolve<IAttributeMonitor>().Start();

                executor.Create();

                // The new controller is made active, and its view-change event is hooked, before
                // BuildForm, so any view it reports during the build is handled.
                SetControlContext(executor);
                SetApplicationLevel(executor);
                // Runs after SetApplicationLevel, so the context language follows the level just
                // stored for this executor.
                SetContextLanguageBasedOnApplicationLevel();

                executor.FormController.BuildForm();
            }
            finally
            {
                if (executor != null && executor.UseAttributeValueCacheOnBuild)
                {
                    ServiceLocator.Resolve<IAttributeMonitor>().Stop();
                    ServiceLocator.Resolve<IAttributeMonitorPresenter>().ShowForm();
                }
            }
        }

        private void SetContextLanguageBasedOnApplicationLevel()
        {
            ServiceLocator.Resolve<IContextLanguage>().SetApplicationLevel();
        }

        private MenuItemExecutor GetExecutor(UserPermission permission)
        {
            //This is only done to find the executor that handles the form for a certain permission. 
            var types = new[] 
            { 
                typeof(ProjectMenuItemExecutor),
                typeof(LibraryMenuItemExecutor),
                typeof(GeneralMenuItemExecutor), 
                typeof(ManagerMenuItemExecutor),
            };

            foreach (var executorType in types)
            {
                var executor = (MenuItemExecutor)Activator.CreateInstance(executorType);

                if (executor.IsHandled(permission, fNextFormSelectedItem))
                {
                    // Only the chosen executor is initialized and given the ShowNextForm handler,
                    // so its screen can ask for a related screen to be opened.
                    executor.Initialize(MainForm, this);
                    executor.ShowNextForm += ShowNextForm;
                    return executor;
                }
            }

            // No executor handles the permission; TryChangeScreen then returns without changing
            // the screen.
            return null;
        }
        
        /// <summary>
        /// Maps a requested controller type to a permission. List screens clear the selected item,
        /// config screens pass the reference on so the target executor can open on it, and any
        /// other type is ignored.
        /// </summary>
        private void ShowNextForm(Type nextForm, IFentavexBase reference)
        {
            if (nextForm == typeof(ValueSetController))
            {
                fNextFormSelectedItem = null;
                ChangeScreenByPermission(UserPermission.ValueSets);
            }

            if (nextForm == typeof(ValueSetConfigController))
            {
                fNextFormSelectedItem = reference;
                ChangeScreenByPermission(UserPermission.ValueSets);
            }

            if (nextForm == typeof(IoFormatController))
            {
                fNextFormSelectedItem = null;
                ChangeScreenByPermission(UserPermission.ImportExportFormats);
            }

            if (nextForm == typeof(IoConfigFormatController))
            {
                fNextFormSelectedItem = reference;
                ChangeScreenByPermission(UserPermission.ImportExportFormats);
            }
        }
        
        private void NotifyAnalyticsScreenChange(UserPermission permission)
        {
            // Example: the first visit to ValueSets stores its description text, and later visits
            // read it from the cache.
            if (!fUserPermissionDictionary.ContainsKey(permission)) fUserPermissionDictionary[permission] = permission.GetDescriptionText();

            ServiceLocator.Resolve<IPageViewManager>().AnalyticsTrackPage(fUserPermissionDictionary[permission]);
        }

        #endregion

        #region Event Handling

        private void ShowLicenseInformation(object sender, ItemClickEventArgs e)
        {
            // The dialog is modal and is disposed when the method returns.
            using var licenseeInformationForm = new LicenseeInformationForm();
            licenseeInformationForm.FillControls();

            licenseeInformationForm.ShowDialog();
        }

        #endregion

        #region Functions

        private void ShowStartView()
        {
            // The start view goes through the normal view-change path, so it lands in the hidden
            // pane and is swapped in like any other screen.
            ControllerViewInfoChanged(new ViewInfoBuilder(new DefaultUC()).Build());
        }

        private void ShowDefaultFormView(object sender, ItemClickEventArgs e)
        {
	        try
	        {
		        // Captured before the swap. For example, with Main visible the first swap shows
		        // Partner, Main's details are re-docked while it is hidden, and the finally swaps
		        // Main back into view.
		        var visibleApplicationContent = GetVisibleApplicationContent();

		        // Change the dock style before you change the UC
		        ChangeApplicationContentUC(false);
		        visibleApplicationContent.ArrangeDetailsToDefaultDockStyle();
	        }
	        catch (Exception)
	        {
		        // When re-docking throws, the last view is rebuilt without saving its current
		        // layout first and without restoring user settings.
		        if (fActiveViewInfoDto != null)
		        {
			        fActiveViewInfoDto.ShouldSaveLayoutSettings = false;
			        ControllerViewInfoChanged(fActiveViewInfoDto, false);
		        }
	        }
	        finally { ChangeApplicationContentUC(false); }
        }

        #endregion

        #region Main form tasks

        private bool CanSwitchToForm(MenuItemExecutor executor, Func<bool> validate = null)
        {
            // Pending edits are saved, and the current screen frozen, before any of the data
            // checks below are made.
            if (!SavedChangeIsHandled(validate)) return false;

            if (executor.RequiresCompanyStandardData && !BusinessServices.CompanyStandard.HasActiveCompany)
            {
                FormDialog.ShowWarningDialog(Resources.TmClientApplication_GetString("Error_No_Active_CompanyStandard"));
                return false;
            }

            if (executor.RequiresLanguageData && !BusinessServices.Language.IsLanguageAvailable(executor.ApplicationLevel))
            {
                FormDialog.ShowWarningDialog(Resources.TmClientApplication_GetString("Error_No_Selected_Language"));
                return false;
            }

            if (executor.RequiresProjectData && !BusinessServices.ProjectService.HasActiveProject)
            {
                FormDialog.ShowWarningDialog(Resources.TmClientApplication_GetString("Error_NoSelectedProject"));
                return false;
            }

            if (executor.PreCondition != null && !executor.PreCondition()) return false;

            // The project view check passes when the screen does not need that data, when valid
            // data is only recommended, or when the data is available.
            if (!executor.RequiresProjectViewData || executor.IsValidProjectViewDataRecommended || executor.ProjectView.IsDataAvailable()) return true;

            return false;
        }

        private void SetControlContext(MenuItemExecutor executor)
        {
            // The outgoing controller is disposed before the new executor is stored, so only one
            // controller is ever hooked to the view-change handler.
            fActiveExecutor?.Controller?.Dispose();
            fActiveExecutor = executor;
            fActiveExecutor.Controller.OnViewInfoChanged += ControllerViewInfoChanged;
        }

        /// <summary>
        /// Null when nothing is active or the active screen does not use project view data.
        /// </summary>
        public Guid? ProjectViewRetrieveFingerPrint => fActiveExecutor == null || !fActiveExecutor.RequiresProjectViewData ? null : fActiveExecutor.ProjectView.RetrievedFingerPrint;

        public void ReloadActiveData() { ReloadActiveData(false); }

        public void ReloadActiveData(bool discardPendingChanges)
        {
            // Nothing is reloaded before a screen has been shown.
            if (fActiveExecutor == null) return;

            // Pending changes are cancelled before OnNavigating is asked, so the controller sees a
            // state with no edits.
            if (discardPendingChanges) BusinessServices.Data.CancelAll();

            if (!HandleNavigatingAndProceed()) return;

            RefreshRibbon();
            // Goes through ChangeScreen, which asks OnNavigating once more and runs the save and
            // prerequisite checks again.
            ChangeScreenByPermission(fActiveExecutor.Permission);
            AfterReloadActiveData();
        }

        /// <summary>
        /// True when there is no active controller; otherwise the controller decides whether
        /// navigation may go ahead.
        /// </summary>
        private bool HandleNavigatingAndProceed() { return fActiveExecutor?.Controller == null || fActiveExecutor.Controller.OnNavigating(); }

        private void AfterReloadActiveData() { fActiveExecutor?.Controller?.AfterReloadActiveData(); }

        private void SetApplicationLevel(MenuItemExecutor executor)
        {
            // Stores the executor's application level together with its name as the user's
            // default.
            BusinessServices.User.SetDefaultApplicationLevel(executor.ApplicationLevel, executor.Name);
        }

        private void SetFormTitle(MenuManager.MenuItem menuitem)
        {
            SetFormTitle();

            // The title is refreshed even when there is no menu item; only the highlighting of the
            // active item needs one.
            if (menuitem != null) MainForm.SetActiveMenuItem(menuitem);
        }

        private void SetFormTitle()
        {
            var applicationName = ServiceLocator.Resolve<IAssemblyHandlerController>();
            // Without an active company standard, the message text for that case stands in the
            // name position.
            var companyStandardName = BusinessServices.CompanyStandard.HasActiveCompany
                ? BusinessServices.CompanyStandard.ActiveCompany.Name
                : Resources.TmClientApplication_GetString("Error_No_Active_CompanyStandard");

            // Builds "name version - label: company", and when a project is active appends its
            // name and project id as further segments.
            var title = $"{applicationName.ApplicationName} {applicationName.Version} - {Resources.TmClientApplication_GetString("Gridheader_CompanyStandard")}: {companyStandardName}";

            if (BusinessServices.ProjectService.HasActiveProject) title += $" - {Resources.TmClientApplication_GetString("Menu_Project")}: {BusinessServices.ProjectService.ActiveProject.Name} - {Resources.TmClientApplication_GetString("Gridheader_ProjectID")}: {BusinessServices.ProjectService.ActiveProject.ProjectId}";

            MainForm.Ribbon.ApplicationCaption = title;
        }

        private void RefreshRibbon() { MainForm.RefreshRibbon(); }

        private void SetTaskBarSettings()
        {
            MainForm.SetStatusBar();
        }

        private void SetRibbonSettings()
        {
            // Reads the quick access toolbar layout bytes and then its position text, the two
            // settings that SaveRibbonToolbarSettings writes.
            var ribbonSetting = GetLayoutSetting("RibbonToolBar");

            if (ribbonSetting is {HasSetting: true})
            {
                using var stream = new MemoryStream(ribbonSetting.Layout);
                MainForm.Ribbon.Toolbar.RestoreLayoutFromStream(stream);
            }

            ribbonSetting = GetLayoutSetting("RibbonToolBarPosition");

            if (ribbonSetting == null || !ribbonSetting.HasSetting) return;

            var settingText = ribbonSetting.SettingText;
            // Enum.Parse throws if the stored text is not a member name of
            // RibbonQuickAccessToolbarLocation.
            MainForm.Ribbon.ToolbarLocation = (RibbonQuickAccessToolbarLocation)Enum.Parse(typeof(RibbonQuickAccessToolbarLocation), settingText);
        }

        public LayoutSetting GetLayoutSetting(string controlName)
        {
            // Settings are looked up under the form name "MainForm" and the given control name.
            var userSettingList = BusinessServices.UserSetting.GetUserSettings("MainForm", null, controlName, null);

            // Returns the first matching setting wrapped as a LayoutSetting, or null when the
            // service returns null or an empty list.
            return userSettingList?.Select(userSetting => new LayoutSetting(userSetting.Form, userSetting.Control, userSetting.Name, userSetting.Settings)).FirstOrDefault();
        }

        private void InitSettings()
        {
            // The title, ribbon, status bar and toolbar are set first, then the start view is
            // shown, and the window layout is restored last.
            SetFormTitle();
            RefreshRibbon();
            SetTaskBarSettings();
            SetRibbonSettings();

            ShowStartView();

            RestoreLayoutSettings();
        }

        private void RestoreLayoutSettings()
        {
            var mainFormSettings = BusinessServices.UserSetting.GetLayoutSetting("MainFormLayoutSettings", MainForm.Name);

            // For missing settings the check fails, so ForceRestoreLayoutSettings is called with
            // null.
            if (mainFormSettings is {WindowState: FormWindowState.Maximized}) return; // Layout is already set when shown

            // We force the restore location after UI is ready
            MainForm.ForceRestoreLayoutSettings(mainFormSettings);
        }

        public void RefreshApplicationCaption()
        {
            SetFormTitle();
            RefreshRibbon();
            SetTaskBarSettings();
        }

        /// <summary>
        /// Sets the focus to the first control in the list of controls in the contentpart
        /// </summary>
        private void SetFocus()
        {
            // Focus is called on each focusable control in turn, so the last focusable one is the
            // one that keeps it.
            for (var i = 0; i < MainForm.ContentPart.Controls.Count; i++)
            {
                if (MainForm.ContentPart.Controls[i].CanFocus) MainForm.ContentPart.Controls[i].Focus();
            }
        }

        /// <summary>
        /// The default path saves and restores user settings for the details.
        /// </summary>
        private void ControllerViewInfoChanged(ViewInfoDto viewInfoDto) { ControllerViewInfoChanged(viewInfoDto, true); }

        private void ControllerViewInfoChanged(ViewInfoDto viewInfoDto, bool saveRestoreUserSettings)
        {
	        // Remembers whether an outer caller already set the wait cursor, so that caller rather
	        // than this method resets it.
	        var wait = false;

	        try
	        {
		        if (Cursor.Current == Cursors.WaitCursor)
		        {
			        wait = true;
		        }
		        else
		        {
			        Cursor.Current = Cursors.WaitCursor;
		        }

		        // The outgoing visible pane's layout is saved before its content is replaced.
		        if (viewInfoDto.ShouldSaveLayoutSettings) GetVisibleApplicationContent().SaveLayoutSettings();

		        fActiveViewInfoDto = viewInfoDto;

		        // The new view is built into the hidden pane and only then swapped in, so a
		        // half-built screen is never shown.
		        // The hidden pane is not laid out while the window is resized: it takes the visible
		        // pane's bounds, so that the details' sizes are parts of the screen's.
		        ((Control)GetBackGroundApplicationContent()).Bounds = ((Control)GetVisibleApplicationContent()).Bounds;
		        // Content and details go into the background pane first, and only
		        // ChangeApplicationContentUC makes that pane visible.
		        GetBackGroundApplicationContent().ShowContentInToContentPart(viewInfoDto.ContentUC.UserSettingFormName, viewInfoDto.ContentUC); // Set the GridUC in the contentpart of the formbase
		        GetBackGroundApplicationContent().ShowDetailsInToDock(viewInfoDto, saveRestoreUserSettings);

		        // Swaps the panes, clears the pane just hidden, and disposes the background unit
		        // of work.
		        ChangeApplicationContentUC();
		        // Runs after the swap, on the content control that is now visible.
		        SetColumnPanelHeight(viewInfoDto.ContentUC);
		        SetFocus();
	        }
	        finally
	        {
		        if (wait == false) 			Cursor.Current = Cursors.Default;
	        }

        }

        /// <summary>
        /// Sets the colunm panel height to 26, so the form buttons have enough room aroud it and the column 
        /// headers stay legible
        /// </summary>
        /// <param name="baseUC"></param>
        private void SetColumnPanelHeight([NotNull] IBaseUC baseUC)
        {
            // The first matching case wins, so a control that implements several of these
            // interfaces takes the earliest branch. Tab-based views recurse into each tab page's
            // control, and any other type is left unchanged.
            switch (baseUC)
            {
                case IBaseTreeViewUC treeViewUC:
                    treeViewUC.GridView.ColumnPanelRowHeight = 26;
                    break;
                case IBaseGridUC gridUC:
                    gridUC.GridView.ColumnPanelRowHeight = 26;
                    break;
                case ISplitViewUC splitViewUC:
                    splitViewUC.SetColumnPanelHeight();
                    break;
                case ITabViewUC tabViewUC:
                    tabViewUC.TabPages.ForEach(tabPage => SetColumnPanelHeight(tabPage.Control));
                    break;
                case SelectCompanyStandardUC selectCompanyStandardUC:
                    selectCompanyStandardUC.CompanyStandardUC.GridView.ColumnPanelRowHeight = 26;
                    break;
                case TypicalsUC typicalsUC:
                    typicalsUC.Typicals.GridView.ColumnPanelRowHeight = 26;
                    break;
                case IoFormatUC ioFormatUC:
                    ioFormatUC.IoFormatsTreeView.GridView.ColumnPanelRowHeight = 26;
                    break;
                case INewLevelTreeUC newLevelTreeUC:
                    newLevelTreeUC.DbTreeList.ColumnPanelRowHeight = 26;
                    break;
                case EngineeringUC engineeringUC:
                    engineeringUC.TabPagesControl.TabPages.ForEach(tabPage => SetColumnPanelHeight(tabPage.Control));
                    break;
                case IBaseDBTreeListUC dbTreeListUC:
                    dbTreeListUC.DbTreeList.ColumnPanelRowHeight = 26;
                    break;
            }
        }

        /// <summary>
        /// Main when it is visible, Partner otherwise; GetBackGroundApplicationContent always
        /// returns the other one.
        /// </summary>
        public IApplicationContentUC GetVisibleApplicationContent() { return MainForm.ApplicationContentMain.Visible ? MainForm.ApplicationContentMain : MainForm.ApplicationContentPartner; }

        private IApplicationContentUC GetBackGroundApplicationContent() { return MainForm.ApplicationContentMain.Visible ? MainForm.ApplicationContentPartner : MainForm.ApplicationContentMain; }
        
        private void ChangeApplicationContentUC(bool clearControls = true)
        {
            // Shows whichever pane is hidden and hides the other. With clearControls false, the
            // hidden pane keeps its controls and the background unit of work is kept.
            if (!MainForm.ApplicationContentMain.Visible)
            {
                MainForm.ApplicationContentMain.Visible = true;

                MainForm.ApplicationContentMain.BringToFront();
                MainForm.ApplicationContentPartner.Visible = false;

                if (clearControls) MainForm.ApplicationContentPartner.ClearControls();
            }
            else if (!MainForm.ApplicationContentPartner.Visible)
            {
                MainForm.ApplicationContentPartner.Visible = true;

                MainForm.ApplicationContentPartner.BringToFront();
                MainForm.ApplicationContentMain.Visible = false;

                if (clearControls) MainForm.ApplicationContentMain.ClearControls();
            }

            if (clearControls) BusinessServices.Data.DisposeBackGroundUnitOfWork();
        }

        #endregion

        #region Close procedures

        private bool Authorized(UserPermission permission)
        {
            // Later calls reuse the list built on the first call.
            if (fActiveUserPermissions != null) return fActiveUserPermissions.Contains(permission);

            var userPermissionsArray = TmClientApplication.LoggedInUser.UserProfile.UserPermissions;
            fActiveUserPermissions = Functions.GetUserPermissions(userPermissionsArray);

            return fActiveUserPermissions.Contains(permission);
        }

        private void ShownMainForm(object sender, EventArgs e)
        {
            InitSettings();
        }

        private void MainFormClosing(object sender, FormClosingEventArgs e)
        {
            // Skipped when the app exits through an exit call, such as the restart in
            // SaveLastChanges, or when another handler has already cancelled the close.
            if (e.CloseReason == CloseReason.ApplicationExitCall || e.Cancel) return;

            // Saves the toolbar, then the window layout, then commits; SaveRibbonToolbarSettings
            // also commits on its own.
            SaveRibbonToolbarSettings();

            BusinessServices.UserSetting.SetLayoutSetting("MainFormLayoutSettings", "MainForm", MainForm.GetLayoutSettings());
            BusinessServices.Data.CommitAll();
        }

        #endregion
        
        private IBaseUC[] GetUserControls()
        {
            // The content control comes first, then each detail control; the result is empty
            // before any view has been shown.
            return fActiveViewInfoDto == null
                ? Array.Empty<IBaseUC>()
                : new[] { fActiveViewInfoDto.ContentUC }
                    .Concat(fActiveViewInfoDto.Details.Select(x => x.DetailUC))
                    .ToArray();
        }

        public void SaveRibbonToolbarSettings()
        {
            using (var stream = new MemoryStream())
            {
                MainForm.Ribbon.Toolbar.SaveLayoutToStream(stream);
                BusinessServices.UserSetting.SetLayoutSetting("MainForm", stream.ToArray(), "RibbonToolBar");
            }
            // The position is stored as the enum's name, which SetRibbonSettings parses back with
            // Enum.Parse.
            var bytes = LayoutSetting.TextToBytes(MainForm.Ribbon.ToolbarLocation.ToString());
            BusinessServices.UserSetting.SetLayoutSetting("MainForm", bytes, "RibbonToolBarPosition");
            BusinessServices.Data.CommitAll();
        }

        #region IDisposable

        /// <summary>
        /// The finalizer path releases nothing, because Dispose(false) returns at once.
        /// </summary>
        ~FormPresenterController() { Dispose(false); }

        public void Dispose() { Dispose(true); }

        /// <summary>
        /// Releases the view info, the active controller and the main form, and clears the active
        /// executor.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing) return;

            fActiveViewInfoDto?.Dispose();
            fActiveExecutor?.Controller?.Dispose();
            fActiveExecutor = null;

            MainForm?.Dispose();
        }

        #endregion

        #region State

        /// <summary>
        /// Steps run in this order: save, then the optional validation, then freeze the screen,
        /// then reset the unit of work. A false from saving or validation returns before the screen
        /// is touched.
        /// </summary>
        public bool SavedChangeIsHandled(Func<bool> validate = null)
        {
            if (!SaveLastChanges()) return false;
            if (validate != null && !validate()) return false;

            FreezeActiveForm();
            BusinessServices.Data.ResetUnitOfWork(false);

            return true;
        }

        private void FreezeActiveForm()
        {
            if (fActiveViewInfoDto == null) return;

            DisableGridControls((Control)fActiveViewInfoDto.ContentUC);

            var userControls = fActiveViewInfoDto.Details.Select(x => x.DetailUC).ToList();
            userControls.OfType<Control>().ForEach(DisableGridControls);

            ServiceLocator.Resolve<IUserControlHelper>().RemovePersistentUserControlFromParent(userControls);
        }

        private bool SaveLastChanges()
        {
            try
            {
                // An exception here leads to false after handling, while a normal false means the
                // helper could not save the edits.
                return AreChangesSaved();
            }
            catch (Exception exception)
            {
                DialogProgress.CloseForm();

                // On a constraint violation the handler decides whether the application restarts;
                // otherwise the same concurrency warning follows.
                if (exception is DevExpress.Xpo.DB.Exceptions.ConstraintViolationException && TmExceptionHandler.Instance.ShowConstraintViolationException())
                {
                    Application.Restart();
                    return false;
                }

                FormDialog.ShowWarningDialog(Resources.TmClientApplication_GetString("Error_Concurrency_Error"));

                // Reloads the active screen after cancelling all pending changes, which also runs
                // a full screen change.
                ClientController.FormController.ReloadActiveData(true);
            }

            return false;
        }

        public bool AreChangesSaved()
        {
            var userControls = GetUserControls();
            // True with nothing to check, so screen changes go ahead before any view exists.
            if (userControls.IsNullOrEmpty()) return true;

            var userControlHelper = ServiceLocator.Resolve<IUserControlHelper>();

            // Passes when nothing was modified or the helper saved the edits; layouts are then
            // saved and all data committed.
            if (!userControlHelper.DataIsModified(userControls) || userControlHelper.SaveLastModifications(userControls))
            {
                SaveLayoutSettings();
                ClientController.ApplicationController.UnitOfWork.CommitAll();

                return true;
            }

            return false;
        }

        #endregion

        #region Gridcontrol settings

        /// <summary>
        /// Updateview of grid data isnt wanted on inactive forms anymore than is does when the form is opened in readmode (where usercontrols are recursively set in Persist state)
        /// => https://stackoverflow.com/questions/9395122/disabling-disabledstatepainter-but-keep-disabled-state
        /// </summary>
        private void DisableGridControls(Control control)
        {
            // Walks the control tree, disabling every GridControl found at any depth without the
            // disabled-state painter.
            foreach (Control child in control.Controls)
            {
                if (child is GridControl gridControl)
                {
                    gridControl.UseDisabledStatePainter = false;
                    gridControl.Enabled = false;
                }

                // Leaf controls have nothing to descend into.
                if (child.Controls.Count <= 0) continue;
                {
                    foreach (Control grandChild in child.Controls)
                    {
                        if (grandChild is GridControl childGridControl)
                        {
                            childGridControl.UseDisabledStatePainter = false;
                            childGridControl.Enabled = false;
                        }

                        // Recursion starts at the grandchild, so its own children are checked by
                        // the next call.
                        DisableGridControls(grandChild);
                    }
                }
            }
        }
        
        #endregion

        #region UserControl settings

        public void SaveLayoutSettings()
        {
            // Before any view has been shown there is nothing to save.
            if (fActiveViewInfoDto == null) return;

            var beforeSaveLayoutSettingsEventArgs = new BeforeSaveLayoutSettingsEventArgs();
            BeforeSaveLayoutSettings?.Invoke(this, beforeSaveLayoutSettingsEventArgs);

            // Details are saved only when there is at least one detail and no handler cleared the
            // detail flag.
            if (fActiveViewInfoDto.Details.Any() && beforeSaveLayoutSettingsEventArgs.ShouldSaveDetailLayoutSettings)
            {
                fActiveViewInfoDto.Details.Select(x => x.DetailUC).ToList().ForEach(x => x.SaveLayoutSettings());
            }

            if (fActiveViewInfoDto.ContentUC == null || !beforeSaveLayoutSettingsEventArgs.ShouldSaveContentLayoutSettings) return;

            // The content control's layout and the visible pane's layout are saved together, only
            // when both a content control and the content flag are present.
            fActiveViewInfoDto.ContentUC.SaveLayoutSettings();
            GetVisibleApplicationContent().SaveLayoutSettings();
        }

        #endregion
    }
}
