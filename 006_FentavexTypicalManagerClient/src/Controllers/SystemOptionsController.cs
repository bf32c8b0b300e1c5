/*
 * Drives the system options screen: it fetches the options view from the builder, fills it with
 * SCADA and logical PLC/DCS plugin settings, and swaps the content pane as the user picks tree
 * items. On each item change, pending edits in the current content control are saved and
 * committed, and only then is a new control built for the chosen item's group. Each settings
 * control gets its data and save callbacks through events that read from or write to the active
 * company standard or the user settings. Plugin create, copy and delete actions from the tree are
 * applied to the business layer and then committed. The fields holding the active control and its
 * tree item are the state that links one selection to the next.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Properties;
using Fentavex.TypicalManager.Common.UI.Appearance;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Utils.Exceptions;
using Fentavex.TypicalManager.Client.Utils;
using static Fentavex.TypicalManager.Client.Utils.ApplicationSettingGroups;
using UserSettingConstants = App.SettingKeys;

namespace Fentavex.TypicalManager.Client.Controllers
{
    public class SystemOptionsController : BaseController, MenuControl.IFormPresenter
    {
        /// <summary>
        /// Supplies every view and settings control this controller shows; it is set once in the
        /// constructor and must not be null.
        /// </summary>
        private ISystemOptionsUserControlBuilder fSystemOptionsUserControlBuilder;
        /// <summary>
        /// The options view obtained by BuildForm; it is replaced on each rebuild.
        /// </summary>
        private ISystemOptionsUC fSystemOptions;
        private readonly TmLookAndFeelHelper fLookAndFeel = new TmLookAndFeelHelper();
        /// <summary>
        /// The settings control currently shown in the content pane, or null when the selected item
        /// has no editable content; SaveDataChanges reads it before it is replaced.
        /// </summary>
        private IEditableBaseUC fActiveSettingControl;
        /// <summary>
        /// The tree item that fActiveSettingControl was built for; it is used to refresh that
        /// item's tree name when the user moves away from a plugin node.
        /// </summary>
        private OptionSettingTreeItem fActiveSettingControlItem;

        /// <summary>
        /// Opens in the base controller's small-window view; a null builder throws through the
        /// guard.
        /// </summary>
        public SystemOptionsController(ISystemOptionsUserControlBuilder systemOptionsUserControlBuilder) : base(GuiView.SmallWindow)
        {
            SetArgumentFields(systemOptionsUserControlBuilder);
        }

        private void SetArgumentFields(ISystemOptionsUserControlBuilder systemOptionsUserControlBuilder)
        {
            fSystemOptionsUserControlBuilder = Guard.ArgumentNotNull(systemOptionsUserControlBuilder, nameof(systemOptionsUserControlBuilder));
        }

        /// <summary>
        /// A reload rebuilds the whole view, so a fresh options view is fetched and repopulated.
        /// </summary>
        protected internal override void ReloadData()
        {
            BuildForm();
        }

        /// <summary>
        /// The active company is read again on every call, so callers that chain several reads or
        /// writes always act on the company that is current at that moment. Throws a
        /// FunctionalException when no company standard service is available.
        /// </summary>
        private ICompanyStandard GetSelectedCompanyStandard()
        {
            return BusinessServices.CompanyStandard == null 
                ? throw new FunctionalException(Strings.Get("Error_No_Active_CompanyStandard")) 
                : BusinessServices.CompanyStandard.ActiveCompany;
        }

        /// <summary>
        /// InitController must run first, because InitSystemOptions wires events on and fills the
        /// view it obtains.
        /// </summary>
        public void BuildForm()
        {
            InitController();
            InitSystemOptions();
        }

        private void InitController()
        {
            fSystemOptions = fSystemOptionsUserControlBuilder.GetSystemOptions();
        }

        private void InitSystemOptions()
        {
            // Handlers are attached before Init and SetData so that no item change or action
            // raised while the view is set up is missed.
            SetSystemOptionsEvents();
            fSystemOptions.Init();

            IEnumerable<IPluginModuleSetting> scadaPluginSettings = BusinessServices.PluginModuleSetting.GetByType(ModulePermission.SCADA);
            IEnumerable<IPluginModuleSetting> logicalPluginSettings = BusinessServices.PluginModuleSetting.GetByType(ModulePermission.Logical_plc_dcs);
            // Logical plugin settings are passed first, then SCADA ones, matching the parameter
            // order of SetData.
            fSystemOptions.SetData(logicalPluginSettings, scadaPluginSettings);

            DoViewChanged(fSystemOptions);
        }

        private void DisplaySettingsContent(OptionSettingTreeItem item)
        {
            // Leaving a Scada or Logical plugin node (depth above zero) refreshes its tree label
            // from the plugin, since its control may have renamed the plugin.
            if (fActiveSettingControl != null)
            {
                if ( fActiveSettingControlItem.Group == SystemOptionMainGroups.Scada 
                  || fActiveSettingControlItem.Group == SystemOptionMainGroups.Logical)
                {
                    if ( fActiveSettingControlItem.ItemLevelDepth > 0)
                    {
                        fSystemOptions.SetTreeNameToPluginName(fActiveSettingControlItem);
                    }
                }
                // Cleared so that a group that builds no control leaves the content pane empty
                // rather than showing the previous control.
                fActiveSettingControl = null;
            }
            
            SystemOptionFunctions function = GetSettingControl(item);
            // The tab flags are set from the chosen function before the content is placed; a None
            // function hides all three tabs.
            ShowSettingOptionTabs(function);
            fSystemOptions.SetContent(function, fActiveSettingControl);

            // Stored only after the switch, so the next call still sees the item that was being
            // left.
            fActiveSettingControlItem = item;
        }

        /// <summary>
        /// Sets fActiveSettingControl as a side effect and returns which tab goes with it. A null
        /// item, a top-level Scada, Logical or Electrical node, or a group not listed here leaves
        /// the control null and returns None.
        /// </summary>
        private SystemOptionFunctions GetSettingControl(OptionSettingTreeItem item)
        {
            SystemOptionFunctions function = SystemOptionFunctions.None;

            if (item == null)
            {
                return function;
            }

            switch (item.Group)
            {
                case SystemOptionMainGroups.General:
                    fActiveSettingControl = CreateSystemUserGeneralSettingsUC();
                    function = SystemOptionFunctions.User;
                    break;
                case SystemOptionMainGroups.Document:
                    fActiveSettingControl = CreateCompanyStandardDocumentUC();
                    function = SystemOptionFunctions.CompanyStandard;
                    break;
                case SystemOptionMainGroups.Logical:
                case SystemOptionMainGroups.Scada:
                    // Logical and Scada nodes share one control type; only child nodes (depth 1 or
                    // more) hold a plugin to edit.
                    function = GetScadaSettingControl(item, function);
                    break;
                case SystemOptionMainGroups.Electrical:
                    function = GetElectricalSettingControl(item, function);
                    break;
                case SystemOptionMainGroups.Report:
                    fActiveSettingControl = CreateCompanyStandardReportSettingsUC();
                    function = SystemOptionFunctions.CompanyStandard;
                    break;
                case SystemOptionMainGroups.Article:
                    fActiveSettingControl = CreateCompanyStandardArticleSettingsUC();
                    function = SystemOptionFunctions.CompanyStandard;
                    break;
            }

            return function;
        }

        /// <summary>
        /// The passed-in function (None from GetSettingControl) is returned unchanged for a group
        /// header at depth 0 or less; a plugin node gets the logical plugin control and the System
        /// tab.
        /// </summary>
        private SystemOptionFunctions GetScadaSettingControl(OptionSettingTreeItem item, SystemOptionFunctions function)
        {
            if (item.ItemLevelDepth <= 0)
            {
                return function;
            }

            fActiveSettingControl = CreateSystemOptionsLogicalUC(item);
            return SystemOptionFunctions.System;
        }

        /// <summary>
        /// Only manufacturer nodes below the group header build a control;
        /// CreateElectricalSettingsUC then decides both the control and the tab through its out
        /// parameter.
        /// </summary>
        private SystemOptionFunctions GetElectricalSettingControl(OptionSettingTreeItem item, SystemOptionFunctions function)
        {
            if (item.ItemLevelDepth <= 0)
            {
                return function;
            }

            fActiveSettingControl = CreateElectricalSettingsUC(item, out function);

            return function;
        }

        /// <summary>
        /// Saves only when a control is shown and reports edits; SaveModifications runs first so
        /// its changes are part of the commit.
        /// </summary>
        private void SaveDataChanges()
        {
            if (fActiveSettingControl != null && fActiveSettingControl.IsModified)
            {
                fActiveSettingControl.SaveModifications();
                BusinessServices.Data.CommitAll();
            }
        }

        /// <summary>
        /// At most one tab is shown; for example CompanyStandard shows only the company standard
        /// tab and hides User and System.
        /// </summary>
        private void ShowSettingOptionTabs(SystemOptionFunctions function)
        {
            fSystemOptions.ShowTabUser = function == SystemOptionFunctions.User;
            fSystemOptions.ShowTabSystem = function == SystemOptionFunctions.System;
            fSystemOptions.ShowTabCompanyStandard = function == SystemOptionFunctions.CompanyStandard;
        }

        private void SetSystemOptionsEvents()
        {
            fSystemOptions.OnItemChange += HandleItemChange;
            fSystemOptions.OnItemAction += HandleItemAction;
        }
        
        private void HandleItemAction(object sender, OptionSettingItemHandleAction action)
        {
            // New, Copy and Delete end with a single CommitAll; any other action returns before it
            // and commits nothing.
            switch (action.Action)
            {
                case OptionSettingUserAction.New:
                    // Items outside the Scada and Logical groups create a plugin with
                    // ModulePermission.Unknown.
                    ModulePermission modulePermission = action.Item.Group == SystemOptionMainGroups.Scada ? ModulePermission.SCADA
                                                      : action.Item.Group == SystemOptionMainGroups.Logical ? ModulePermission.Logical_plc_dcs
                                                      : ModulePermission.Unknown;
                    IPluginModuleSetting pluginNew = BusinessServices.PluginModuleSetting.CreateNew(modulePermission);
                    // The first argument true adds the plugin to the tree under the acted-on item;
                    // false in the Delete case removes that item.
                    fSystemOptions.UpdatePlugin(true, action.Item, pluginNew);
                    break;
                case OptionSettingUserAction.Copy:
                    PluginModuleSetting orgPlugin = action.Item.ContentData as PluginModuleSetting;
                    // A null copy leaves the tree unchanged, but the CommitAll after the switch
                    // still runs.
                    IPluginModuleSetting pluginCopy = BusinessServices.PluginModuleSetting.CopyPlugin(orgPlugin);
                    if (pluginCopy != null)
                    {
                        fSystemOptions.UpdatePlugin(true, action.Item, pluginCopy);
                    }
                    break;
                case OptionSettingUserAction.Delete:
                    PluginModuleSetting deletePlugin = action.Item.ContentData as PluginModuleSetting;
                    BusinessServices.PluginModuleSetting.Delete(deletePlugin);
                    fSystemOptions.UpdatePlugin(false, action.Item, null);
                    break;
                default:
                    return;
            }

            BusinessServices.Data.CommitAll();
        }

        private void HandleItemChange(object sender, OptionSettingTreeItem item)
        {
            // Save runs before the new content is built, because building replaces
            // fActiveSettingControl and the pending edits would otherwise be lost.
            SaveDataChanges();
            DisplaySettingsContent(item);
        }
        
        
        private ISystemUserGeneralSettingsUC CreateSystemUserGeneralSettingsUC()
        {
            // The control pulls its current values through these callbacks and pushes the chosen
            // font size and skin back through OnSaveAll.
            ISystemUserGeneralSettingsUC control = fSystemOptionsUserControlBuilder.GetSystemUserGeneralSettings();
            control.OnGetActiveFontSize += GetActiveFontSize;
            control.OnGetSkins += fLookAndFeel.GetSkins;
            control.OnGetActiveSkin += fLookAndFeel.GetActiveSkin;
            control.OnSaveAll += SaveSystemUserSettings;
            return control;
        }

        /// <summary>
        /// The choice is first written to the user settings, then applied to the running
        /// application, so the font and skin change at once and persist to later sessions.
        /// </summary>
        private void SaveSystemUserSettings(ISystemUserGeneralSettingsUC control)
        {
            FontSize fontSize = control.SelectedFontSize;
            string skin = control.SelectedSkin;

            // The font size enum is stored as its integer value, which GetActiveFontSize reads
            // back.
            BusinessServices.UserSetting.SetSettingValue(UserSettingConstants.ApplicationLetterSize, (int)fontSize);
            BusinessServices.UserSetting.SetSettingValue(UserSettingConstants.ApplicationSkin, skin);
            
            fLookAndFeel.SetFont(fontSize);
            
            TmClientApplication.InstantUpdateFont();
            TmClientApplication.SetSkin(skin);
        }

        /// <summary>
        /// The default font size is truncated to an int, so a size of 8.25 falls back to 8 when no
        /// letter size has been stored.
        /// </summary>
        private int GetActiveFontSize()
        {
            int defaultFontSizeInt = (int)DevExpress.Utils.AppearanceObject.DefaultFont.Size;
            return BusinessServices.UserSetting.GetSettingOrDefault(UserSettingConstants.ApplicationLetterSize, defaultFontSizeInt);
        }

        /// <summary>
        /// The path is loaded from the user settings up front, and each path the control reports
        /// through OnSavePath is written straight back to them.
        /// </summary>
        private ISystemUserElectricalSettingsUC CreateSystemUserElectricalSettingsUC()
        {
            ISystemUserElectricalSettingsUC control = fSystemOptionsUserControlBuilder.GetSystemUserElectricalSettings();
            control.OnSavePath += SystemUserElectricalSettingsUC_OnSavePath;
            control.SetPath(BusinessServices.UserSetting.GetSettingValue(UserSettingConstants.SelectedEplanLocationPath));
            return control;
        }

        private void SystemUserElectricalSettingsUC_OnSavePath(object sender, StringEventArgs e)
        {
            BusinessServices.UserSetting.SetSettingValue(UserSettingConstants.SelectedEplanLocationPath, e.Value);
        }

        /// <summary>
        /// Returns null with function None when the item's ContentData is not a manufacturer.
        /// EplanCogineereBuild gets the user-level electrical control and the User tab instead; the
        /// other listed manufacturers get the company standard control with their directories and
        /// the CompanyStandard tab.
        /// </summary>
        private IEditableBaseUC CreateElectricalSettingsUC(OptionSettingTreeItem item, out SystemOptionFunctions function)
        {
            ICompanyStandardElectricalSettingsUC control = fSystemOptionsUserControlBuilder.GetCompanyStandardElectricalSettings();
            control.OnSaveAll += DoSaveElectricalDirectorySettings;
            function = SystemOptionFunctions.None;

            string directory;
            string imageDirectory;
            SystemOptionManufacturers manufacturer;
            
            if (item.ContentData is SystemOptionManufacturers selectedManufacturer)
            {
                manufacturer = selectedManufacturer;
            }
            else
            {
                return null;
            }
            
            switch (manufacturer)
            {
                case SystemOptionManufacturers.EplanCogineereBuild:
                    function = SystemOptionFunctions.User;
                    return CreateSystemUserElectricalSettingsUC();
                case SystemOptionManufacturers.EplanP8EecOne:
                    // Only AutoCAD has a typical directory; EplanP8EecOne and SeeElectrical pass
                    // null and use only the image directory.
                    directory = null;
                    imageDirectory = GetSelectedCompanyStandard().EplanTypicalImageDirectory;
                    break;
                case SystemOptionManufacturers.AutoCAD:
                    directory = GetSelectedCompanyStandard().AutoCADTypicalDirectory;
                    imageDirectory = GetSelectedCompanyStandard().AutoCADTypicalImageDirectory;
                    break;
                case SystemOptionManufacturers.SeeElectrical:
                    directory = null;
                    imageDirectory = GetSelectedCompanyStandard().SeeElectricalTypicalImageDirectory;
                    break;
                default:
                    throw new NotSupportedException($"{nameof(CreateElectricalSettingsUC)} manufacturer {manufacturer}");
            }

            // Set only after a supported manufacturer was matched; an unknown one throws before
            // this line and leaves function None.
            function = SystemOptionFunctions.CompanyStandard;
            // Manufacturer is set before InitData, and DoSaveElectricalDirectorySettings later
            // reads it to pick which directories to write back.
            control.Manufacturer = manufacturer;
            control.InitData(directory, imageDirectory);

            return control;
        }

        /// <summary>
        /// Writes the directories back for the manufacturer the control was set up with, mirroring
        /// the reads in CreateElectricalSettingsUC: AutoCAD stores both directories, the others
        /// only the image directory. Any other manufacturer throws before DoSaveAll runs.
        /// </summary>
        private void DoSaveElectricalDirectorySettings(ICompanyStandardElectricalSettingsUC control)
        {
            switch (control.Manufacturer)
            {
                case SystemOptionManufacturers.EplanP8EecOne:
                    GetSelectedCompanyStandard().EplanTypicalImageDirectory = control.ImageDirectory;
                    break;
                case SystemOptionManufacturers.AutoCAD:
                    GetSelectedCompanyStandard().AutoCADTypicalImageDirectory = control.ImageDirectory;
                    GetSelectedCompanyStandard().AutoCADTypicalDirectory = control.Directory;
                    break;
                case SystemOptionManufacturers.SeeElectrical:
                    GetSelectedCompanyStandard().SeeElectricalTypicalImageDirectory = control.ImageDirectory;
                    break;
                default:
                    throw new NotSupportedException($"{nameof(DoSaveElectricalDirectorySettings)} manufacturer {control.Manufacturer}");
            }

            DoSaveAll();
        }

        private ICompanyStandardDocumentSettingsUC CreateCompanyStandardDocumentUC()
        {
            // Handlers are attached before InitData, so the control can read the document
            // directory while it initializes.
            ICompanyStandardDocumentSettingsUC control = fSystemOptionsUserControlBuilder.GetCompanyStandardDocumentSettings();
            control.OnGetDocumentDirectory += GetDocumentDirectory;
            control.OnSaveAll += DoSaveAllCompanyStandardDocumentSettings;
            control.InitData();
            return control;
        }

        private string GetDocumentDirectory()
        {
            return GetSelectedCompanyStandard().DocumentDirectory;
        }

        /// <summary>
        /// The selected directory is written to the active company standard before DoSaveAll
        /// persists it.
        /// </summary>
        private void DoSaveAllCompanyStandardDocumentSettings(ICompanyStandardDocumentSettingsUC control)
        {
            GetSelectedCompanyStandard().DocumentDirectory = control.SelectedDocumentDirectory;
            DoSaveAll();
        }

        private ICompanyStandardReportSettingsUC CreateCompanyStandardReportSettingsUC()
        {
            ICompanyStandardReportSettingsUC control = fSystemOptionsUserControlBuilder.GetCompanyStandardReportSettings();
            control.OnGetReportExcelTemplateFile += GetReportExcelTemplateFile;
            control.OnSaveAll += DoSaveAllCompanyStandardReportSettings;
            // The filter uses the file dialog's pipe-separated description/pattern pairs, allowing
            // .xlsx and .xlsm workbooks, with .xlsm as the default extension.
            control.SetFileSelector("All types (*.xlsx;*.xlsm)|*.xlsx;*.xlsm|Excel (*.xlsx)|*.xlsx;|Excel with macro's (*.xlsm)|*.xlsm", ".xlsm"); 
            control.InitData();
            return control;
        }

        private string GetReportExcelTemplateFile()
        {
            return GetSelectedCompanyStandard().ReportExcelTemplateFile;
        }

        /// <summary>
        /// Stores the chosen template file on the active company standard, then persists it with
        /// DoSaveAll.
        /// </summary>
        private void DoSaveAllCompanyStandardReportSettings(ICompanyStandardReportSettingsUC control)
        {
            GetSelectedCompanyStandard().ReportExcelTemplateFile = control.SelectedReportExcelTemplateFile;
            DoSaveAll();
        }
        
        private ICompanyStandardArticleSettingsUC CreateCompanyStandardArticleSettingsUC()
        {
            // Handlers are attached before Initialize, which receives the company standard's
            // current article source.
            ICompanyStandardArticleSettingsUC control = fSystemOptionsUserControlBuilder.GetCompanyStandardArticleSettings();
            control.OnSaveAll += DoSaveAllCompanyStandardArticleSettings;
            control.OnGetBeeFinitySettings += GetBeeFinitySettings;
            control.OnValidateBeeFinitySettings += OnValidateBeeFinitySettings;
            control.Initialize(GetSelectedCompanyStandard().ArticleSource);
            return control;
        }

        /// <summary>
        /// The plugin comes from the tree item's ContentData; the as-cast yields null when it holds
        /// anything else.
        /// </summary>
        private ISystemOptionsLogicalUC CreateSystemOptionsLogicalUC(OptionSettingTreeItem item)
        {
            ISystemOptionsLogicalUC control = fSystemOptionsUserControlBuilder.GetSystemOptionsLogical();
            control.SetPluginModuleSetting(item.ContentData as PluginModuleSetting);
            return control;
        }

        /// <summary>
        /// The progress dialog is shown while the API key is checked, and the finally block closes
        /// it even when validation throws; the result text goes back to the caller through
        /// e.Message.
        /// </summary>
        private void OnValidateBeeFinitySettings(object sender, ValidateBeeFinityEventArgs e)
        {
            try
            {
                DialogProgress.ShowForm(WaitAction.ArticleValidateBeeFinity);
                e.Message = BusinessServices.ArticleSync.GetValidateBeeFinitySettings(e.ApiKey);
            }
            finally
            {
                DialogProgress.CloseForm();
            }
        }

        /// <summary>
        /// Fills the event args with the stored API key and returns early when it is empty or
        /// whitespace, so no BeeFinity lookups run without a key. Otherwise the company name and
        /// language list are fetched, and the stored language is selected, falling back to the
        /// first listed language or null when the list is empty.
        /// </summary>
        private void GetBeeFinitySettings(object sender, CompanyStandardBeeFinityEventArgs e)
        {
            e.ApiKey = GetSelectedCompanyStandard().ArticleApiKey;

            if (string.IsNullOrWhiteSpace(e.ApiKey))
            {
                return;
            }

            e.CompanyName = BusinessServices.ArticleSync.GetCompanyName();
            e.Languages = BusinessServices.ArticleSync.GetArticleGroupNames();
            e.SelectedLanguage = string.IsNullOrWhiteSpace(GetSelectedCompanyStandard().ArticleApiLanguage) ? e.Languages.FirstOrDefault() : GetSelectedCompanyStandard().ArticleApiLanguage;
        }

        /// <summary>
        /// The article source is saved on its own; the API key and language go through
        /// SaveBeeFinitySettings only when the source is BeeFinity, and DoSaveAll runs in both
        /// cases.
        /// </summary>
        private void DoSaveAllCompanyStandardArticleSettings(ICompanyStandardArticleSettingsUC control)
        {
            GetSelectedCompanyStandard().ArticleSource = control.ArticleSource;
           
            if (GetSelectedCompanyStandard().ArticleSource == ArticleSource.BeeFinity)
            {
                BusinessServices.ArticleSync.SaveBeeFinitySettings(control.ApiKey, control.ApiLanguage);
            }

            DoSaveAll();
        }
    }
}
