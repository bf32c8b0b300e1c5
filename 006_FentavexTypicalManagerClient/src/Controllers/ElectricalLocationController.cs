/*
 * Builds and drives the electrical location screen. The main tab view gets one tab per enabled
 * electrical module (SEE Electrical, AutoCAD, EEC-One, Eplan Cogineer/eBuild), and each tab is
 * backed by its own tab controller. Around it sit detail panels for location levels, library page
 * modules, project typicals, template attributes, typical configuration and a file viewer. The
 * selected tab's controller, held in fActiveTabController, supplies the data for those panels and
 * raises tree events that refresh them. The Cogineer tab hides every detail panel and turns off
 * detail layout saving. Leaving that tab rebuilds the panels. The last selected tab is stored as a
 * user setting and restored when the form is built again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList.Columns;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Client.DataTransferObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Interfaces.TypicalConfiguration;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Client.Services;
using Fentavex.TypicalManager.Client.TreeView;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.Enum;
using InterfaceUCTabPage = Fentavex.TypicalManager.Common.UI.Interfaces.UserControls.ITabPage;
using InterfaceUCTabView = Fentavex.TypicalManager.Common.UI.Interfaces.UserControls.ITabViewUCBase;
using Language = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
	internal class ElectricalLocationController : BaseController, IElectricalLocationController
	{
		private IElectricalLocationControllerEventHelper fEventHelper;
		private IElectricalLocationDisplayFieldsBuilder fDisplayFieldsBuilder;
		private IAttributeController fAttributeController;
		private IElectricalLocationTabEplanEecOneController fEecOneController;
		private IElectricalLocationTabSeeElectricalController fSeeElectricalController;
		private IElectricalLocationTabAutoCadController fAutoCadController;
		private IElectricalLocationTabEplanCogineerController fEplanCogineerController;
		/// <summary>
		/// Stays null until the first ShowTab call. After that it holds the controller of the
		/// selected main tab. Its TabName decides the Cogineer special cases in layout saving,
		/// ShowTab and ReloadDetails, and its data sources fill the detail panels.
		/// </summary>
		private IElectricalLocationTabBaseController fActiveTabController;
		private IElectricalServiceClient fElectricalService;
		private ILocationServiceClient fLocationService;

		/// <summary>
		/// After GetDetailViews runs, this field and fDetailsUC point to the same TabViewUC,
		/// because GetTemplateDetailsView stores its result in fDetailsUC and returns it.
		/// </summary>
		private BaseUC fPageModuleDetailsUC;
		private BaseUC fLocationLevelsUC;
		private BaseUC fLibraryUC;
		private ProjectTypicalsUC fProjectTypicalsUC;
		private TabViewUC fDetailsUC;
		private BaseGridUC fTemplateAttributesUC;

		private Common.UI.Interfaces.UserControls.IFileViewerUC fTypicalViewerUC;
		
		/// <summary>
		/// Created once by CreateMainTabView and reused on every later refresh. The detail views
		/// around it are recreated each time.
		/// </summary>
		private Common.UI.Interfaces.UserControls.ITabViewUC fMainTabView;
		/// <summary>
		/// The grid inside the library's "Page modules" tab. GetPageModulesView assigns it, and
		/// that method only runs for users with Level2 module permission.
		/// </summary>
		private Common.UI.Interfaces.UserControls.IBaseGridUC fLibraryTemplateUc;

		private ITypicalElectricalConfigurationProjectController fTypicalConfigurationController;

		public ElectricalLocationController() : base(GuiView.ElectricalLocationView)
		{
		}

		/// <summary>
		/// This property and the ones below share one pattern: the service is resolved through
		/// ServiceLocator on first access and cached in its backing field, so later calls return
		/// that same instance.
		/// </summary>
		private IElectricalServiceClient ElectricalService
		{
			get
			{
				return fElectricalService ?? (fElectricalService = ServiceLocator.Resolve<IElectricalServiceClient>());
			}
		}
		private IAttributeController AttributeController
		{
			get
			{
				return fAttributeController ?? (fAttributeController = ServiceLocator.Resolve<IAttributeController>());
			}
		}

		private IElectricalLocationControllerEventHelper EventHelper
		{
			get
			{
				return fEventHelper ?? (fEventHelper = ServiceLocator.Resolve<IElectricalLocationControllerEventHelper>());
			}
		}

		private IElectricalLocationDisplayFieldsBuilder DisplayFieldsBuilder
		{
			get
			{
				return fDisplayFieldsBuilder ?? (fDisplayFieldsBuilder = ServiceLocator.Resolve<IElectricalLocationDisplayFieldsBuilder>());
			}
		}
		private IElectricalLocationTabEplanEecOneController EecOneController
		{
			get
			{
				return fEecOneController ?? (fEecOneController = ServiceLocator.Resolve<IElectricalLocationTabEplanEecOneController>());
			}
		}
		private IElectricalLocationTabSeeElectricalController SeeElectricalController
		{
			get
			{
				return fSeeElectricalController ?? (fSeeElectricalController = ServiceLocator.Resolve<IElectricalLocationTabSeeElectricalController>());
			}
		}

		private IElectricalLocationTabAutoCadController AutoCadController
		{
			get
			{
				return fAutoCadController ?? (fAutoCadController = ServiceLocator.Resolve<IElectricalLocationTabAutoCadController>());
			}
		}

		private IElectricalLocationTabEplanCogineerController EplanCogineerController
		{
			get
			{
				return fEplanCogineerController ?? (fEplanCogineerController = ServiceLocator.Resolve<IElectricalLocationTabEplanCogineerController>());
			}
		}
		
		private ILocationServiceClient LocationService
		{
			get
			{
				return fLocationService ?? (fLocationService = ServiceLocator.Resolve<ILocationServiceClient>());
			}
		}
		
		private ITypicalElectricalConfigurationProjectController TypicalConfigurationController
		{
			get
			{
				return fTypicalConfigurationController ?? (fTypicalConfigurationController = ServiceLocator.Resolve<ITypicalElectricalConfigurationProjectController>());
			}
		}

		/// <summary>
		/// Entry point when the view is opened. ReloadData also calls it, so every step must be
		/// safe to repeat.
		/// </summary>
		public void BuildForm()
		{
			/* This is the log-trace for usage tracking. */
			var logTrace = new UsageTrackerLogTrace(GuiView.ElectricalLocationView, ButtonBarButtonCalls.Open);
			logTrace.Log();

			// Creates the main tab view on the first call only, then rebuilds and shows the detail
			// views.
			RefreshData();

			((TabViewUC)fMainTabView).OnSelectedPageChanged -= OnSelectedPageChanged;
			((TabViewUC)fMainTabView).OnSelectedPageChanged += OnSelectedPageChanged;
			// Removing each handler before adding it keeps exactly one subscription per handler,
			// however many times BuildForm runs.
			TmClientApplication.FormController.BeforeSaveLayoutSettings -= DoBeforeSaveLayoutSettings;
			TmClientApplication.FormController.BeforeSaveLayoutSettings += DoBeforeSaveLayoutSettings;
			// Runs after the detail views exist, because ShowTab fills their data sources or hides
			// their panels.
			ShowElectricalLocationTab();
			logTrace.LogActionSuccessful();
		}
		
		public void RefreshData()
		{
			// Returns early once fMainTabView exists, so on a refresh only the detail views are
			// recreated and passed to DoViewChanged.
			CreateMainTabView();
			DoViewChanged(fMainTabView, GetDetailViews());

		}

		/// <summary>
		/// If Eplan Cogineer tab is selected and layoutsettings will be saved, console tries to get content of TabPage
		/// content. This content is reconstructed when LoadData happens, which doesn't happen when settings are saved.
		/// </summary>
		private void DoBeforeSaveLayoutSettings(object sender, BeforeSaveLayoutSettingsEventArgs e)
		{
			// Before any tab has been shown, fActiveTabController is null, the comparison is
			// false, and both layout parts are saved as normal.
			if (fActiveTabController?.TabName == "Eplan Cogineer/eBuild")
			{
				e.ShouldSaveDetailLayoutSettings = false;
				e.ShouldSaveContentLayoutSettings = false;
				// The Cogineer tab only suppresses detail and content layouts. The main tab view
				// still saves its own layout here.
				fMainTabView.SaveLayoutSettings();
				return;
			}
			e.ShouldSaveDetailLayoutSettings = true;
			e.ShouldSaveContentLayoutSettings = true;
		}
		
		private void CreateMainTabView()
		{
			if (fMainTabView != null)
				return;

			var project = BusinessServices.ProjectService.ActiveProject;
			var modules = ElectricalService.GetSystemElectricalModulesEnabledState();
			
			var tabPages = new List<TabViewUC.TabPage>();
			// The order of these checks sets the tab order: SEE, AutoCAD, EEC-One, then Cogineer.
			// Each page is built by its tab controller after this controller has subscribed to
			// that controller's events.
			if(modules["SEE Electrical"])
				tabPages.Add(GetTabPageSeeElectrical(project));
			if(modules["AutoCAD"])
				tabPages.Add(GetTabPageAutoCad(project));
			if(modules["Eplan P8 - EEC-One"])
				tabPages.Add(GetTabPageEplanEecOne(project));
			if(modules["Eplan Cogineer/eBuild"])
				tabPages.Add(GetTabPageEplanCogineer(project));

			var mainTabView = new TabViewUC(tabPages);
			SetTags(mainTabView, Position.Top);

			// The standard SEE Electrical typicals are added only when at least one module tab
			// exists. With no tabs this call is skipped.
			if (mainTabView.TabPages.Any())
				ElectricalService.AddSeeElectricalStandardTypicalsDuringFirstOpen();

			fMainTabView = mainTabView;
		}
		
		/// <summary>
		/// Each call creates new instances of all six detail controls and overwrites the fields.
		/// The returned array, in this order, becomes the detail layout.
		/// </summary>
		private Common.UI.Interfaces.UserControls.IBaseUC[] GetDetailViews()
		{
			fLocationLevelsUC = GetLocationLevelsView();
			SetTags(fLocationLevelsUC, Position.Right);
			
			fLibraryUC = GetLibraryDataView();
			SetTags(fLibraryUC, Position.Right);

			fProjectTypicalsUC = GetProjectTypicalsView();
			SetTags(fProjectTypicalsUC, Position.Right);

			fPageModuleDetailsUC = GetTemplateDetailsView();
			SetTags(fPageModuleDetailsUC, Position.Right);

			var typicalConfigurationUC = GetElectricalTypicalConfiguration();
			SetTags(typicalConfigurationUC, Position.Right);

			fTypicalViewerUC = GetElectricalTypicalViewer();
			SetTags(fTypicalViewerUC, Position.Right);

			// Fills the file viewer from the first selected project typical. When nothing is
			// selected the argument is null and the viewer is cleared.
			DisplayImageElectricalTypical(fProjectTypicalsUC.TypicalGridUC.GetSelectedRecords().FirstOrDefault() as ISelectionTypicalElectrical);

			return new Common.UI.Interfaces.UserControls.IBaseUC[]
			{
				fLocationLevelsUC, fLibraryUC, fProjectTypicalsUC, fPageModuleDetailsUC, typicalConfigurationUC, fTypicalViewerUC,
			};
		}
		
		private void OnSelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
		{
			// A page without a tag is passed as an empty string, which falls to the default branch
			// and selects the EEC-One controller.
			ShowTab(e.Page.Tag?.ToString() ?? String.Empty);
		}
		
		private void ShowTab(string tag)
		{
			// The previous tab name is captured before fActiveTabController is replaced, so the
			// branches can tell which tab is being left.
			var closeTab = fActiveTabController?.TabName;

			switch (tag)
			{
				case "Eplan Cogineer/eBuild":
					// Layout settings are saved only when switching in from another tab. They are
					// saved before HideDetailTabs, while the detail panels are still visible.
					if (closeTab != null && closeTab != "Eplan Cogineer/eBuild")
					{
						TmClientApplication.FormController.SaveLayoutSettings();
					}
					fActiveTabController = EplanCogineerController;
					HideDetailTabs();
					break;
				case "AutoCAD":
					fActiveTabController = AutoCadController;
					// ReloadDetails rebuilds the detail panels only when the tab being left is
					// Cogineer. Otherwise it does nothing.
					ReloadDetails(closeTab);
					break;
				case "SEE Electrical":
					fActiveTabController = SeeElectricalController;
					ReloadDetails(closeTab);
					break;
				default:
					// Any unrecognised tag lands here, including an empty setting on first use.
					fActiveTabController = EecOneController;
					ReloadDetails(closeTab);
					break;
			}

			// Handles a saved or chosen tab whose module is disabled. Example: the setting names
			// AutoCAD but only SEE Electrical is enabled. The first page's tag is used instead and
			// ShowTab runs again. With no pages at all, the "no typicals" text is shown and
			// nothing is selected.
			if (fMainTabView.GetTabPageByName(fActiveTabController.TabName) == null)
			{
				var firstVisibleTab = ((TabViewUC)fMainTabView).TabPages?.FirstOrDefault();
				var firstTag = firstVisibleTab?.Tag?.ToString();
				if (firstTag.IsNullOrWhiteSpace())
				{
					fMainTabView.TopText = Language.GetString("Info_NoTypicalsPresentInProject");
					return;
				}
				
				((TabViewUC)fMainTabView).TopText = String.Empty;
				ShowTab(firstTag);
				return;
			}

			// Stores TabTag, not TabName. ShowElectricalLocationTab reads this value back under
			// the same setting key and passes it to ShowTab as a tag.
			SaveUserSettingSelectedTab(fActiveTabController.TabTag);
			fMainTabView.SelectTabPage(fActiveTabController.TabName);
			
			// The Cogineer tab has no detail panels, so their data sources are left untouched.
			if (fActiveTabController.TabName == "Eplan Cogineer/eBuild")
				return;
			
			SetDetailDataSources();
		}
		
		/// <summary>
		/// Fills the project typicals grid and the library page module grid from the active tab
		/// controller. It then shows the attributes of the tree's focused object when that object
		/// is a TemplateElectrical, and clears them otherwise.
		/// </summary>
		private void SetDetailDataSources()
		{
			var projectTypicalsDetailDataSource = fActiveTabController.GetProjectTypicalsDetailDataSource();
			fProjectTypicalsUC.TypicalGridUC.GridControl.DataSource = projectTypicalsDetailDataSource;

			var libraryElectricalTemplateDetailDataSource = fActiveTabController.GetLibraryElectricalTemplateDetailDataSource();
			fLibraryTemplateUc.GridController?.Reload(libraryElectricalTemplateDetailDataSource);

			var templateElectrical = fActiveTabController.GetFocusedTreeListObject() as TemplateElectrical;
			DisplayTemplateDetails(templateElectrical);
		}
		
		/// <summary>
		/// After the Cogineer tab, every dock panel is hidden. New detail views are built and
		/// applied as the default layout. ShouldSaveLayoutSettings is false so the view change does
		/// not write layout settings.
		/// </summary>
		private void ReloadDetails(string tabToClose)
		{
			if (tabToClose != "Eplan Cogineer/eBuild")
				return;

			var viewInfo = new ViewInfoBuilder(fMainTabView)
				.AddAsDefaultLayout(GetDetailViews()).Build();

			viewInfo.ShouldSaveLayoutSettings = false;
			DoViewChanged(viewInfo);
		}

		/// <summary>
		/// Hides all dock panels of the visible content. BeginUpdate and EndUpdate group the
		/// changes into one update.
		/// </summary>
		private void HideDetailTabs()
		{
			var dockManager = TmClientApplication.FormController.GetVisibleApplicationContent().DockManager;
			dockManager.BeginUpdate();
			dockManager.Panels.ToList().ForEach(panel => panel.Visibility = DockVisibility.Hidden);
			dockManager.EndUpdate();
		}

		/// <summary>
		/// This method and the three below subscribe to the tab controller's events before asking
		/// it for its page. That is how tree focus, linking and unlinking in any tab reach the
		/// detail panels.
		/// </summary>
		private TabViewUC.TabPage GetTabPageEplanEecOne(IProject project)
		{
			SetDelegates(EecOneController);
			return EecOneController.GetTabPage(project);
		}

		private TabViewUC.TabPage GetTabPageAutoCad(IProject project)
		{
			SetDelegates(AutoCadController);
			return AutoCadController.GetTabPage(project);
		}

		private TabViewUC.TabPage GetTabPageSeeElectrical(IProject project)
		{
			SetDelegates(SeeElectricalController);
			return SeeElectricalController.GetTabPage(project);
		}

		private TabViewUC.TabPage GetTabPageEplanCogineer(IProject project)
		{
			SetDelegates(EplanCogineerController);
			return EplanCogineerController.GetTabPage(project);
		}
		
		private void ShowElectricalLocationTab()
		{
			ShowTab(GetUserSettingSelectedTab());
		}

		/// <summary>
		/// Returns the raw stored tag. An unset value is handled by ShowTab's default branch and
		/// its fallback to the first page.
		/// </summary>
		private string GetUserSettingSelectedTab()
		{
			return BusinessServices.UserSetting.GetUserSetting("SelectedElectricalLocationTab");
		}

		private void SaveUserSettingSelectedTab(string selectedTab)
		{
			BusinessServices.UserSetting.SetUserSetting("SelectedElectricalLocationTab", selectedTab);
		}
		
		/// <summary>
		/// Single-select grid of location levels with an unbound image column. The image handler is
		/// attached before Configure so it is in place when the grid first asks for data.
		/// </summary>
		private BaseUC GetLocationLevelsView()
		{
			var electricalLocationLevelView = new BaseGridUC(BaseGridUC.GridMode.GridView, GuiView.ElectricalLocationView);
			var locationLevels = LocationService.GetLocationLevelsView();
			var displayFields = GetDisplayFieldsLocationLevels();

			electricalLocationLevelView.GridController.DoCustomUnboundColumnData += GridController_DoCustomUnboundColumnData;

			SetTags(electricalLocationLevelView, Position.LeftTopLeft);
			SetDelegates(electricalLocationLevelView);
			electricalLocationLevelView.GridController.Configure(locationLevels, displayFields);

			electricalLocationLevelView.Caption = Language.GetString("Caption_ElectricalLocationLevels");
			electricalLocationLevelView.MultiSelectMode = false;
			return electricalLocationLevelView;
		}

		/// <summary>
		/// Supplies the "Image" column only when the grid requests a value. The image comes from
		/// the row's Level display string. Rows that are not LocationLevelDto keep an empty value.
		/// </summary>
		private void GridController_DoCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
		{
			if (e.Column.FieldName == "Image" && e.IsGetData)
			{
				var t = e.Row as LocationLevelDto;
				if (t != null)
					e.Value = ImageService.GetImageByTypeDisplayString(t.Level.ToString());
			}
		}


		/// <summary>
		/// The "Image" field name must match the name checked in
		/// GridController_DoCustomUnboundColumnData, or the column stays blank.
		/// </summary>
		private List<GridField> GetDisplayFieldsLocationLevels()
		{
			return new List<GridField>()
			{
				new GridField(typeof(UnboundColumnType), "Image", Language.GetString("Gridheader_LocationLevel"), true, GridFieldDisplayFieldType.TreeListImage, true),
				new GridField(typeof(string), "Name", Language.GetString("Gridheader_Name"), true),
			};
		}


		/// <summary>
		/// Starts empty. Rows arrive later through SetDetailDataSources and ReloadProjectTypicals.
		/// Its grid events drive editing rules, cell colours, viewer updates and default sorting.
		/// </summary>
		private ProjectTypicalsUC GetProjectTypicalsView()
		{
			var projectTypicals = Enumerable.Empty<ISelectionTypicalElectrical>();

			var projectTypicalsUc = new ProjectTypicalsUC(GuiView.ElectricalLocationParametersView);
			SetTags(projectTypicalsUc.TypicalGridUC, Position.Right);
			SetDelegates(projectTypicalsUc.TypicalGridUC);
			projectTypicalsUc.Caption = Language.GetString("Caption_ProjectTypicals");
			projectTypicalsUc.Configure(projectTypicals, DisplayFieldsBuilder.GetDisplayFieldsProjectTypicals());
			projectTypicalsUc.OnDivideProjectTypicalsBy += DivideProjectTypicals;
			projectTypicalsUc.TypicalGridUC.GridView.CustomDrawCell += TypicalGridUC_CustomDrawCell;
			projectTypicalsUc.TypicalGridUC.BeforeShowingGridEditor += DoBeforeShowingGridEditor;
			projectTypicalsUc.TypicalGridUC.FocusedRowChanged += DoSetTypicalViewer;
			projectTypicalsUc.TypicalGridUC.GridController.DoCustomUnboundColumnData += EventHelper.Typicals_DoCustomUnboundColumnData;
			projectTypicalsUc.TypicalGridUC.OnGetDefaultSorting += DoGetDefaultSorting;
			return projectTypicalsUc;
		}

		/// <summary>
		/// Returns false without dividing when no typicals are selected, when the project has no
		/// electrical location format, or when the user cancels the IO warning. It also returns
		/// false when the divider reports a message. Only a clean run saves and reloads the data.
		/// </summary>
		private bool DivideProjectTypicals(List<IFentavexBase> items, DivideSetting divideSetting)
		{
			var selectedTypicals = items.Cast<ISelectionTypicalElectrical>().ToList();
			if (selectedTypicals.Count == 0)
			{
				ShowMessage(Language.GetString("Warning_NoSelectedElectricalTypicals"));
				return false;
			}
			if (!BusinessServices.ProjectService.IsActiveProjectElectricalLocationFormatPresent())
			{
				ShowMessage(Language.GetString("Warning_NoActiveLocationFormat"));
				return false;
			}
			
			var ios = ElectricalService.GetIosOfProjectTypicals();
			// The warning appears only for SkipTypicalsWithIos when the project typicals have any
			// IOs. Example: with two IOs, choosing Cancel stops the divide. With no IOs, the
			// divide goes ahead without asking.
			if (divideSetting == DivideSetting.SkipTypicalsWithIos && ios.Any() && FormDialog.ShowWarningCancelableDialog(Language.GetString("Question_DoYouStillWantToDivideSelectedTypicals")) == System.Windows.Forms.DialogResult.Cancel)
			{
				return false;
			}
			
			try
			{
				var logTrace = new UsageTrackerLogTrace(GuiView.ElectricalLocationView,
					UsageTrackerButtonCallTypicals.DivideProjectTypicals);
				logTrace.Log();

				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				DialogProgress.ShowForm(WaitAction.DividingTypicals);
				var divider = new DivideTypicalsService(selectedTypicals, divideSetting);

				// The divider reports progress through UpdateAutoDivideProgress and returns any
				// problem text in message.
				var addedTypicals = divider.DivideTypicalsFromTypicalsGrid(UpdateAutoDivideProgress, out var message);
				// The added typicals are handed to the tab controller before the message check, so
				// they are recorded even when the method then returns false.
				fActiveTabController.AddTypicalToTheAddedTypicalCollection(addedTypicals);

				if (message.IsPresent())
				{
					ShowMessage(message);
					return false;
				}

				// Saves first, then reloads the location tree and the typicals grid, so both show
				// the stored result. The analytics count is the number of items passed in.
				DoSaveAll();
				ReloadElectricalLocations();
				ReloadProjectTypicals();
				SendAnalyticsEvent(items.Count);

				logTrace.LogActionSuccessful();
			}
			finally
			{
				// Runs on every exit from the try block, including the early return and
				// exceptions, so the progress dialog always closes and the cursor is reset.
				DialogProgress.CloseForm();
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
			return true;
		}

		private void SendAnalyticsEvent(int count)
		{
			BusinessServices.AnalyticsManager.SendUsageEvent("Electrical Location", "Divide", count);
		}

		/// <summary>
		/// The copying phase shows its action text. Every other phase shows a formatted count, for
		/// example current 3 and total 7 passed into "Action_Dividing_Typicals_Count".
		/// </summary>
		private void UpdateAutoDivideProgress(DivideTypicalsProgress progress)
		{
			if (progress.WaitAction == WaitAction.CopyingToProject)
			{
				DialogProgress.SetText(progress.WaitAction);
				return;
			}

			DialogProgress.SetText(Language.GetString(
				"Action_Dividing_Typicals_Count", progress.CurrentTypical, progress.TotalTypicals));
		}

		/// <summary>
		/// Shared by the project typicals grid and the template attributes grid. NewTemplate is
		/// read-only when its typical disallows editing. ValueAsObject is read-only when the
		/// attribute belongs to a root template. Other cells keep their default read-only state.
		/// </summary>
		private void DoBeforeShowingGridEditor(object sender, BeforeShowingGridEditorEventArgs e)
		{
			var gridView = sender as GridView;
			if (gridView == null)
				return;

			if (gridView.FocusedColumn.FieldName.IsEqualTo("NewTemplate"))
			{
				var selectionTypicalElectrical = gridView.GetRow(e.RowHandle) as ISelectionTypicalElectrical;
				if (selectionTypicalElectrical != null)
				{
					e.ReadOnly = selectionTypicalElectrical.IsNewTemplateEditable is false;
					return;
				}
			}
			
			if (gridView.FocusedColumn.FieldName.IsEqualTo("ValueAsObject"))
			{
				var attributeBase = gridView.GetRow(e.RowHandle) as IAttributeBase;
				if (attributeBase != null)
				{
					var owner = attributeBase.GetOwner() as ITemplateElectrical;
					if (owner is {IsRoot: true})
						e.ReadOnly = true;
				}
			}
		}

		/// <summary>
		/// Styling counterpart of the ValueAsObject rule: attributes owned by a root template get
		/// the disabled background, matching the cells made read-only.
		/// </summary>
		private void DoRowSetStyleEvents(object sender, RowCellStyleEventArgs e)
		{
			var gridView = sender as GridView;
			var template = (gridView?.GetRow(e.RowHandle) as AttributeBase)?.GetOwner() as TemplateElectrical;
			if (template is null)
				return;

			if (e.Column.FieldName == "ValueAsObject" && template.IsRoot)
			{
				e.Appearance.BackColor = Appearance.ItemDisabledColor;
			}
		}

		/// <summary>
		/// Styling counterpart of the NewTemplate rule, greying the cells that
		/// DoBeforeShowingGridEditor makes read-only.
		/// </summary>
		private void TypicalGridUC_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			if (e.Column.FieldName.IsEqualTo("NewTemplate"))
			{
				var selectionTypicalElectrical = (sender as GridView)?.GetRow(e.RowHandle) as ISelectionTypicalElectrical;
				if (selectionTypicalElectrical != null && selectionTypicalElectrical.IsNewTemplateEditable is false)
				{
					e.Appearance.BackColor = Appearance.ItemDisabledColor;
				}
			}
		}

		private BaseUC GetLibraryDataView()
		{
			return new TabViewUC(GetTabPagesLibrary())
			{
				Caption = Language.GetString("Caption_LibraryDetail")
			};
		}

		/// <summary>
		/// Without Level2 module permission the list stays empty and the library tab view has no
		/// pages.
		/// </summary>
		private List<TabViewUC.TabPage> GetTabPagesLibrary()
		{
			var tabPages = new List<TabViewUC.TabPage>();

			if (BusinessServices.UserPermissions.HasModulePermission(ModulePermission.Level2))
			{
				var pageModulesTabPage = new TabViewUC.TabPage
				{
					Name = Language.GetString("Caption_PageModules"),
					Control = GetPageModulesView()
				};
				SetTags(pageModulesTabPage.Control, Position.Right);
				tabPages.Add(pageModulesTabPage);
			}
			return tabPages;
		}
		
		/// <summary>
		/// Drag-enabled, single-select grid of library page modules. It starts empty and is filled
		/// by SetDetailDataSources. Focus changes update the viewers.
		/// </summary>
		private Common.UI.Interfaces.UserControls.IBaseGridUC GetPageModulesView()
		{
			var electricalTemplates = Enumerable.Empty<TemplateElectrical>();
			var electricalTemplateFields = GetDisplayFieldsElectricalTemplatesLibrary();

			fLibraryTemplateUc = new BaseGridUC(GuiView.ElectricalLocationView, DragDropMode.Drag);
			SetDelegates(fLibraryTemplateUc);
			fLibraryTemplateUc.GridController.Configure(electricalTemplates, electricalTemplateFields);
			fLibraryTemplateUc.MultiSelectMode = false;
			fLibraryTemplateUc.FocusedRowChanged += DoSetTypicalViewer;

			return fLibraryTemplateUc;
		}
		
		private List<GridField> GetDisplayFieldsElectricalTemplatesLibrary()
		{
			return new List<GridField>()
			{
				new GridField(typeof(string), "Name", Language.GetString("Gridheader_Name"), true, ColumnSortOrder.Ascending),
				new GridField(typeof(string), "Description", Language.GetString("Gridheader_Description")),
				new GridField(typeof(string), "Group", Language.GetString("Gridheader_Group")),
				new GridField(typeof(string), "SubGroup", Language.GetString("Gridheader_SubGroup"))
			};
		}

		/// <summary>
		/// Handler for focus changes in both the typicals grid and the library grid. The grid
		/// argument is not used.
		/// </summary>
		public void DoSetTypicalViewer(GridView gridView, IFentavexBase fentavexObject)
		{
			DoSetViewers(fentavexObject);
		}
		
		/// <summary>
		/// TopText starts as a single space, the same value DisplayTemplateDetails writes back when
		/// no template is shown.
		/// </summary>
		private BaseUC GetTemplateDetailsView()
		{
			var pageTemplateTabs = GetTabPagesPageTemplates();
			fDetailsUC = new TabViewUC(pageTemplateTabs)
			{
				TopText = " ",
				Caption = Language.GetString("Caption_PageModuleDetails")
			};
			return fDetailsUC;
		}
		
		private List<TabViewUC.TabPage> GetTabPagesPageTemplates()
		{
			var tabPages = new List<TabViewUC.TabPage>();
			if (BusinessServices.UserPermissions.HasModulePermission(ModulePermission.Level2))
			{
				var tabPage = new TabViewUC.TabPage
				{
					Name = Language.GetString("Caption_Attributes"),
					Control = GetTemplateAttributesView()
				};
				SetTags(tabPage.Control, Position.Right);
				tabPages.Add(tabPage);
			}

			return tabPages;
		}
		
		/// <summary>
		/// Attribute grid with the copy, create, delete and Excel export buttons hidden. It is
		/// configured with no rows until a template is displayed.
		/// </summary>
		private BaseUC GetTemplateAttributesView()
		{
			var displayFields = AttributeController.GetDisplayFieldsAttributeDetailTabs();
			fTemplateAttributesUC = new BaseGridUC(GuiView.ElectricalLocationParametersView)
			{
				ShowCopyingButton = false, ShowCreateNewButton = false, ShowDeletingButton = false, ShowExportExcelButton = false
			};
			SetDelegatesTemplate_Attributes(fTemplateAttributesUC);
			fTemplateAttributesUC.GridController.Configure(null, displayFields);

			return fTemplateAttributesUC;
		}
		
		/// <summary>
		/// The last two subscriptions go through fTemplateAttributesUC rather than the parameter.
		/// The field must therefore be assigned before this call, as GetTemplateAttributesView
		/// does.
		/// </summary>
		private void SetDelegatesTemplate_Attributes(BaseGridUC attributesUC)
		{
			SetDelegates(attributesUC);
			AttributeController.SetAttributeViewDelegates(attributesUC);
			fTemplateAttributesUC.BeforeShowingGridEditor += DoBeforeShowingGridEditor;
			fTemplateAttributesUC.RowCellSetStyleEvent += DoRowSetStyleEvents;
		}
		
		private Common.UI.Interfaces.UserControls.TypicalConfigurationUC.ITypicalElectricalConfigurationUC GetElectricalTypicalConfiguration()
		{
			return TypicalConfigurationController.CreateUC();
		}

		private Common.UI.Interfaces.UserControls.IFileViewerUC GetElectricalTypicalViewer()
		{
			return ServiceLocator.Resolve<IFileViewerService>().GetFileViewerUC();
		}

		/// <summary>
		/// Null and empty messages are skipped, so callers can pass the divider's message without
		/// checking it.
		/// </summary>
		private void ShowMessage(string message)
		{
			if (message.EmptyIfNull().IsPresent())
				FormDialog.ShowWarningDialog(message);
		}
		
		/// <summary>
		/// Called once per tab controller while the main tab view is created. Linking and unlinking
		/// reload the tree and the typicals grid, and the template details are cleared before an
		/// unlink.
		/// </summary>
		private void SetDelegates(IElectricalLocationTabBaseController tabController)
		{
			tabController.TreeListFocusedNodeChanged += DoTreeListNodeChanged;
			tabController.OnAfterTreeSetCellValue += LocationTreeOnAfterTreeSetCellValue;
			tabController.AfterLinkSources += (sender, e) => DoAfterLinkSources();
			tabController.BeforeUnlinkTreeObjects += (sender, args) => DisplayTemplateDetails(null);
			tabController.AfterUnlinkTreeObjects += (sender, args) => ReloadProjectTypicals();
		}

		/// <summary>
		/// Any cell edit in a location tree refreshes the ValueAsObject cells of the template
		/// attributes grid.
		/// </summary>
		private void LocationTreeOnAfterTreeSetCellValue(object sender, AfterTreeSetCellValueEventArgs e) => AttributeController.RefreshAllValueAsObjectCells(fTemplateAttributesUC);

		/// <summary>
		/// Acts only on typical collections. Other collection types are left unchanged. The
		/// original PropertyNestingDepth is kept when the sorted list is wrapped again.
		/// </summary>
		void DoGetDefaultSorting(object sender, SortingEventArgs e)
		{
			var entityCollection = e.Collection as EntityCollection<ISelectionTypicalElectrical>;
			if (entityCollection == null) return;
			e.Collection = SortTypicalsToDefaultSorting(entityCollection).ToEntityCollection(entityCollection.PropertyNestingDepth);
		}

		private IEnumerable<ISelectionTypicalElectrical> SortTypicalsToDefaultSorting(IEnumerable<ISelectionTypicalElectrical> typicals)
		{
			return typicals.SortByDefaultSorting();
		}

		/// <summary>
		/// Null clears the template details and the image. DisplayConfigurationElectricalTypical
		/// ignores null, so the configuration view keeps its last data.
		/// </summary>
		private void DoSetViewers(IFentavexBase fentavexObject)
		{
			if (fentavexObject == null)
			{
				DisplayTemplateDetails(null);
				DisplayImageElectricalTypical(null);
				DisplayConfigurationElectricalTypical(null);
				return;
			}

			ISelectionTypicalElectrical typical = null;
			// A typical shows its own image and configuration with no template details. A template
			// shows its attributes plus its owning typical's image and configuration. Any other
			// type leaves the template details as they were and clears the image.
			switch (fentavexObject)
			{
				case ISelectionTypicalElectrical _typicalElectrical:
					typical = _typicalElectrical;
					DisplayTemplateDetails(null);
					break;
				case TemplateElectrical _templateElectrical:
					typical = _templateElectrical.TemplateTypical;
					DisplayTemplateDetails(_templateElectrical);
					break;
			}
			DisplayImageElectricalTypical(typical);
			DisplayConfigurationElectricalTypical(typical);
		}
		
		/// <summary>
		/// Only attributes marked Selected are listed. The details caption shows the template name,
		/// or reverts to a single space when cleared.
		/// </summary>
		private void DisplayTemplateDetails(TemplateElectrical templateElectrical)
		{
			if (templateElectrical != null)
			{
				var attributesElectrical = templateElectrical.Attributes.Where(t => t.Selected);
				fTemplateAttributesUC.GridController.Reload(attributesElectrical);
				fDetailsUC.TopText = templateElectrical.Name;
				return;
			}
			fTemplateAttributesUC.GridController.Reload(null);
			fDetailsUC.TopText = " ";
		}

		/// <summary>
		/// Cogineer typicals have no image file, so the viewer gets the Eddm data type with no
		/// file. Every other typical shows its image file and path.
		/// </summary>
		private void DisplayImageElectricalTypical(ISelectionTypicalElectrical typicalElectrical)
		{
			if (typicalElectrical == null)
			{
				fTypicalViewerUC.ClearData();
				return;
			}
			
			var typical = typicalElectrical.TypicalElectrical;
			if (typical.PluginModuleSetting.Name == "Eplan Cogineer/eBuild")
			{
				fTypicalViewerUC.SetData(null, null, DataType.Eddm, null);
				return;
			}
			fTypicalViewerUC.SetData(typical.FileName, typical.Name, DataType.Image, typical.TypicalImagePath);
		}
		
		private void DisplayConfigurationElectricalTypical(ISelectionTypicalElectrical typical)
		{
			if (typical != null)
				TypicalConfigurationController.SetData(new TypicalElectricalConfigurationDto(typical));
		}

		#region TreeListEvents
		/// <summary>
		/// A location node clears all viewers. Typical and template nodes update them. Other node
		/// types and null inputs change nothing.
		/// </summary>
		private void DoTreeListNodeChanged(object sender, IType nodeItem)
		{
			if (sender == null || nodeItem == null)
				return;

			switch (nodeItem)
			{
				case ElectricalLocation _:
					DoSetViewers(null);
					break;
				case ISelectionTypicalElectrical _typicalElectrical:
					DoSetViewers(_typicalElectrical);
					break;
				case TemplateElectrical _templateElectrical:
					DoSetViewers(_templateElectrical);
					break;
			}
		}

		private void DoAfterLinkSources()
		{
			ReloadElectricalLocations();
			ReloadProjectTypicals();
		}

		/// <summary>
		/// Rebuilds the tree for the active tab's tree view types, keeping the selected nodes. A
		/// null collection leaves the tree as it is.
		/// </summary>
		private void ReloadElectricalLocations()
		{
			var treeViewCollection = TreeViewFactory.GetTreeViewCollection(fActiveTabController.TreeViewTypes, BusinessServices.ProjectService.ActiveProject);
			if (treeViewCollection != null)
				fActiveTabController.Reload(treeViewCollection, TreeListSaveStateType.SelectedNodes);
		}

		/// <summary>
		/// Reloads the typicals grid from the active tab controller in the same default order used
		/// by DoGetDefaultSorting.
		/// </summary>
		private void ReloadProjectTypicals()
		{
			var projectTypicals = fActiveTabController.GetProjectTypicalsDetailDataSource();
			fProjectTypicalsUC.Reload(SortTypicalsToDefaultSorting(projectTypicals));
		}
		#endregion

		/// <summary>
		/// A reload reruns BuildForm. The cached main tab view is kept, while the detail views and
		/// the tab selection are rebuilt.
		/// </summary>
		protected internal override void ReloadData()
		{
			BuildForm();
		}
		
		#region dispose
		/// <summary>
		/// Disposes the detail controls and the main tab view. It also removes the layout-save
		/// handler from the application-wide FormController, so that handler no longer points at
		/// this controller.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				fPageModuleDetailsUC?.Dispose();
				fLocationLevelsUC?.Dispose();
				fLibraryUC?.Dispose();
				TypicalConfigurationController.DisposeUC();
				fProjectTypicalsUC?.Dispose();
				fDetailsUC?.Dispose();
				fTemplateAttributesUC?.Dispose();
				AttributeController?.Dispose();
				fMainTabView?.Dispose();

				TmClientApplication.FormController.BeforeSaveLayoutSettings -= DoBeforeSaveLayoutSettings;
			}

			base.Dispose(disposing);
		}
		#endregion
	}
}
