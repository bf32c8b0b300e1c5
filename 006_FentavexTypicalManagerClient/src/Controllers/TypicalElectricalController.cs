/*
 * Builds and drives the electrical typicals screen: a tab with a typicals grid and its variables
 * detail, a file viewer and a configuration panel, plus a library grid for dragging typicals
 * elsewhere. BuildForm creates these controls, stores the viewer and the typicals user control,
 * and passes them to DoViewChanged; grid and user-control events then call back into this
 * controller. Selecting a row sends its data to the configuration controller and the viewer. The
 * import dialog is opened from the grid. The chosen plugin picks the file filter, the extension
 * check and the remembered folder (kept in user settings); the loader then creates typicals, which
 * are saved and reloaded into the grid. Rows whose plugin is named "Eplan Cogineer/eBuild" get
 * special tooltips, cell images, read-only columns and viewer handling through the lazily created
 * Cogineer image helper.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Xpo;
using DevExpress.XtraPrinting.BarCode.Native;
using Ninject;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Fentavex.TypicalManager.BusinessLayer;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.DataTransferObjects;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Interfaces.TypicalConfiguration;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Client.Properties;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls.TypicalConfigurationUC;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.Enum;
using TabPage = Fentavex.TypicalManager.Client.UserControls.TabViewUC.TabPage;
using IImportElectricalService = Fentavex.TypicalManager.Services.ITypicalElectricalLoader;

namespace Fentavex.TypicalManager.Client.Controllers
{
	/// <summary>
	/// Controller zuständig für das Anzeigen von elektrischen Typicals
	/// </summary>
	public class TypicalElectricalController : TypicalController<TypicalElectrical>, MenuControl.IFormPresenter
	{
		/// <summary>
		/// Standard WinForms file dialog filter: description and pattern alternate, separated by
		/// '|'. The first pair offers all three extensions together and each later pair offers one;
		/// the extensions match fEplanEecOneFileTypes.
		/// </summary>
		private const string EplanEecOneFileFilter = "import files (*.ema; *.emp; *.ems)|*.ema;*.emp;*.ems|ema files (*.ema)|*.ema|emp files (*.emp)|*.emp|ems files (*.ems)|*.ems";

		/// <summary>
		/// Filter handed to the import dialog when the selected plugin is "Eplan Cogineer/eBuild";
		/// it matches fEplanCogineerFileTypes.
		/// </summary>
		private const string EplanCogineerFileFilter = "import files (*.xml)|*.xml;";

		/// <summary>
		/// Used for the "AutoCAD" plugin; it has the same content as SeeElectricalFileFilter, so
		/// both plugins offer only dxf files.
		/// </summary>
		private const string AutoCADFileFilter = "import files (*.dxf)|*.dxf";

		private const string SeeElectricalFileFilter = "import files (*.dxf)|*.dxf";

		/// <summary>
		/// ein Collection der Template Types
		/// </summary>
		private XPCollection<TemplateTypeElectrical> fCollTemplateTypes;

		/// <summary>
		/// Used as the field name of the template type lookup column in
		/// GetDetailFields_ElectricalTypicals_ElectricalModules; unlike the other columns, it is a
		/// literal and not a property path built by ExpressionTools.
		/// </summary>
		public const string FieldNameTemplateTypeElectrical = "TemplateTypeElectrical!";

		/// <summary>
		/// Set to Electrical in GetElectricalTypicalsUC and read by DoOnImportTypicals to filter
		/// the importer plugins, so the typicals user control must be built before an import is
		/// started.
		/// </summary>
		private ModulePermission fModulePermissions;

		/// <summary>
		/// The import dialog currently shown. The Import, OnSelectManufacturer and handler
		/// callbacks read and write it, so they are only meaningful while DoOnImportTypicals holds
		/// the dialog open.
		/// </summary>
		private TypicalElectricalImportCriteriaForm fImportCriteriaForm;

		/// <summary>
		/// Reassigned on every BuildForm; DoOnTypicalChanged uses the null-conditional operator, so
		/// row changes before the first build are ignored.
		/// </summary>
		private IFileViewerUC fTypicalViewer;

		private ITypicalElectricalConfigurationLibraryController fTypicalConfigurationController;

		/// <summary>
		/// Allowed extensions are stored lowercase and without a dot, because
		/// DoValidateFileExtension lowercases its input before calling Contains.
		/// </summary>
		private readonly List<string> fEplanEecOneFileTypes = new List<string> { "ema", "emp", "ems" };

		private readonly List<string> fEplanCogineerFileTypes = new List<string> { "xml" };

		private readonly List<string> fAutoCadFileTypes = new List<string> { "dxf" };

		private readonly List<string> fSeeElectricalFileTypes = new List<string> { "dxf" };

		private ITypicalElectricalDisplayFieldsBuilder TypicalElectricalDisplayFieldsBuilder { get; }

		/// <summary>
		/// Lazy, so the helper is only created on the first .Value access, which happens in
		/// tooltip, cell, import, delete and selection handling for Cogineer rows.
		/// </summary>
		private Lazy<ICogineerTypicalImageHelper> CogineerTypicalImageHelper { get; }

		private IImportElectricalService ImportElectricalService { get; }

		/// <summary>
		/// Resolved from the ServiceLocator on first access and then cached in the backing field,
		/// so every later call returns the same controller instance.
		/// </summary>
		private ITypicalElectricalConfigurationLibraryController TypicalConfigurationController
		{
			get
			{
				// ReSharper disable once ConvertIfStatementToNullCoalescingAssignment
				if (fTypicalConfigurationController == null)
					fTypicalConfigurationController = ServiceLocator.Get<ITypicalElectricalConfigurationLibraryController>();

				return fTypicalConfigurationController;
			}
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		public TypicalElectricalController(Lazy<IGridColumnRefreshInUseExtender> gridHeaderColumnRefreshExtender)
			: this(ServiceLocator.Get<IImportElectricalService>(),ServiceLocator.Get<ITypicalElectricalDisplayFieldsBuilder>(),  gridHeaderColumnRefreshExtender, ServiceLocator.Get<Lazy<ICogineerTypicalImageHelper>>())
		{
		}
        /// <summary>
        /// Same as the view-less constructor, but it forwards the GuiView to the base controller;
        /// the other dependencies are resolved from the ServiceLocator.
        /// </summary>
        public TypicalElectricalController(GuiView view, Lazy<IGridColumnRefreshInUseExtender> gridHeaderColumnRefreshExtender)
            : this(view, ServiceLocator.Get<IImportElectricalService>(), ServiceLocator.Get<ITypicalElectricalDisplayFieldsBuilder>(), gridHeaderColumnRefreshExtender, ServiceLocator.Get<Lazy<ICogineerTypicalImageHelper>>())
        {
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public TypicalElectricalController(IImportElectricalService importElectricalService, ITypicalElectricalDisplayFieldsBuilder typicalElectricalDisplayFieldsBuilder, Lazy<IGridColumnRefreshInUseExtender> gridColumnHeaderRefreshExtender, Lazy<ICogineerTypicalImageHelper> cogineerTypicalImageHelper)
			: base(gridColumnHeaderRefreshExtender)
		{
			// Each dependency is passed through NullCheck before it is stored. The image helper
			// stays wrapped in Lazy, so NullCheck sees the Lazy wrapper and not the helper itself.
			ImportElectricalService = importElectricalService.NullCheck(nameof(IImportElectricalService));
			CogineerTypicalImageHelper = cogineerTypicalImageHelper.NullCheck(nameof(ICogineerTypicalImageHelper));
			TypicalElectricalDisplayFieldsBuilder = typicalElectricalDisplayFieldsBuilder.NullCheck(nameof(ITypicalElectricalDisplayFieldsBuilder));
        }

		/// <summary>
		/// Konstruktor mit View
		/// </summary>
		public TypicalElectricalController(GuiView view, IImportElectricalService importElectricalService, ITypicalElectricalDisplayFieldsBuilder typicalElectricalDisplayFieldsBuilder, Lazy<IGridColumnRefreshInUseExtender> gridColumnHeaderRefreshExtender, Lazy<ICogineerTypicalImageHelper> cogineerTypicalImageHelper)
			: base(view, gridColumnHeaderRefreshExtender)
		{
			// The same dependency handling as the view-less constructor.
			ImportElectricalService = importElectricalService.NullCheck(nameof(IImportElectricalService));
			CogineerTypicalImageHelper = cogineerTypicalImageHelper.NullCheck(nameof(ICogineerTypicalImageHelper));
			TypicalElectricalDisplayFieldsBuilder = typicalElectricalDisplayFieldsBuilder.NullCheck(nameof(ITypicalElectricalDisplayFieldsBuilder));
        }

		/// <summary>
		/// Get Library dataset for ElectricalTypicals
		/// </summary>
		/// <returns>BaseGridUC</returns>
		public BaseGridUC GetLibraryDataTypicalsElectrical()
		{
			// The library passes true to GetByUserRight, while the import tab in
			// GetElectricalTypicalsUC passes false.
			return ShowLibraryDetail(BusinessServices.TypicalElectrical.GetByUserRight(true));
		}

		/// <summary>
		/// Get Library dataset for ElectricalTypicals (only Templates)
		/// </summary>
		/// <returns>BaseGridUC</returns> 
		public BaseGridUC GetLibraryDataTypicalTemplateElectrical()
		{
			// Same grid as GetLibraryDataTypicalsElectrical, but it is filled only with template
			// typicals.
			return ShowLibraryDetail(BusinessServices.TypicalElectrical.GetOnlyTemplatesByUserRight(true));
		}

		/// <summary>
		/// assembles Grid UC for the typical detail window
		/// </summary>
		/// <returns>UserControl containing Symbols or Typicals</returns>
		public BaseGridUC ShowLibraryDetail(IEnumerable<ITypicalElectrical> typicalElectricalCollection)
		{
			// The library uses only the four read-out columns from
			// GetLibraryDisplayFieldsTypicalsElectrical, not the full import grid columns.
			var fieldList = GetLibraryDisplayFieldsTypicalsElectrical();

			// Drag and drop is enabled so typicals can be dragged from the library view.
			var gridUC = new BaseGridUC(GuiView.Library, DragDropMode.Enabled);

			// Handlers are attached before Configure and InitDisplay, so events raised during
			// setup already reach this controller.
			SetDelegates(gridUC);

			gridUC.GridController.Configure(typicalElectricalCollection, fieldList);

			gridUC.InitDisplay();

			return gridUC;
		}

		/// <summary>
		/// Diese Formular für Anzeigen von ElektaschTypicals zusammenbauen
		/// </summary>
		public void BuildForm()
		{
			// Tabpage UCs
			var lTabPages = new List<TabPage>(1);

			// Must be assigned before any row selection, because DoOnTypicalChanged forwards the
			// selected typical's file to this viewer.
			fTypicalViewer = GetElectricalTypicalViewer();
			SetTags(fTypicalViewer, Position.Right);

			// Creating the tab page also assigns ImportTypicalsUC, which the refresh button and
			// SetActiveRow below depend on.
			lTabPages.Add(GetTabPageElectricalTypicals());

			var tabViewUC = new TabViewUC(lTabPages);
			SetTags(tabViewUC, Position.Left);

			// Creating the configuration user control through the controller starts its event
			// wiring, as the inline comment on GetElectricalTypicalConfiguration notes.
			var lblConfigElectricalTypical = GetElectricalTypicalConfiguration();
			SetTags(lblConfigElectricalTypical, Position.Right);

			// Adds the refresh button to the typicals grid that was just created; on a rebuild it
			// targets the new grid instance.
			GridColumnHeaderRefreshExtender.Value.AddRefreshButton(ImportTypicalsUC.Typicals);

			// Hands the three controls to the base controller; the Position tags set above tell it
			// which side each control belongs on.
			DoViewChanged(tabViewUC, lblConfigElectricalTypical, fTypicalViewer);

			// clear the selected row
			ImportTypicalsUC.Typicals.SetActiveRow(null);
		}

		/// <summary>
		/// Get TabPage Electrical
		/// </summary>
		/// <returns></returns>
		private TabPage GetTabPageElectricalTypicals()
		{
			// Tag 1 identifies this page inside the TabViewUC; it is the only page in the list.
			var tabPageElectricalTypicals = new TabPage
			{
				Name = Resources.Caption_ElectricalTypicals,
				Tag = 1
			};

			// Replaces any earlier typicals user control, so after ReloadData the event handlers
			// run against the new control.
			ImportTypicalsUC = GetElectricalTypicalsUC();
			SetTags(ImportTypicalsUC.Typicals, Position.Left);

			// This is the base grid overload of SetDelegates. The TypicalsUC overload already ran
			// inside GetElectricalTypicalsUC.
			SetDelegates(ImportTypicalsUC.Typicals);

			tabPageElectricalTypicals.Control = ImportTypicalsUC;

			return tabPageElectricalTypicals;
		}

		/// <summary>
		/// Holt die ElectricalTypical UserControl
		/// </summary>
		/// <returns>ElectricalTypicalUC</returns>
		internal TypicalsUC GetElectricalTypicalsUC()
		{
			// Passes false to GetByUserRight, unlike the library, which passes true.
			var collection = BusinessServices.TypicalElectrical.GetByUserRight(false);
			
			fModulePermissions = ModulePermission.Electrical;

			// The TypicalsUC overload below subscribes the import, selection, editor, style, cell
			// type and tooltip handlers to this control.
			var electricalCollection = new TypicalsUC();

			SetDelegates(electricalCollection);

			SetTags(electricalCollection.Typicals, Position.Left);

			// Typical Variables Grid
			var detailTypes = GetTypicalVariables();

			var fieldList = GetDisplayFieldsImportTypicalElectricalView();

            // Grid Attributes ElectricalTypicals;
            electricalCollection.Configure(collection, fieldList, detailTypes);

			// Configure may have selected a row, so the selection is cleared and no typical is
			// shown until the user picks one.
			electricalCollection.Typicals.SetActiveRow(null);

			return electricalCollection;
		}

		/// <summary>
		/// returns the view column definition Typicals
		/// </summary>
		/// <returns></returns>
		private List<GridField> GetDisplayFieldsImportTypicalElectricalView()
		{
			// Fields for TypicalElectricalTypical
			var displayFields = new List<GridField>();

			// Only the name column is sorted ascending by default, and its editor is marked for
			// manual handling; DoBeforeShowingGridEditor and the base class decide its read-only
			// state.
			displayFields.Add(new GridField(typeof(string),ExpressionTools.GetProperty((TypicalElectrical x) => x.Name), Resources.Gridheader_ElectricalTypicalName, false, ColumnSortOrder.Ascending){HandleEditControlManually = true});
			displayFields.Add(new GridField(typeof(string),ExpressionTools.GetProperty((TypicalElectrical x) => x.Description), Resources.Gridheader_Description, false));
			displayFields.Add(new GridField(typeof(string),ExpressionTools.GetProperty((TypicalElectrical x) => x.Group), Resources.Gridheader_Group, false));
			displayFields.Add(new GridField(typeof(string),ExpressionTools.GetProperty((TypicalElectrical x) => x.SubGroup), Resources.Gridheader_SubGroup, false));
			// The manufacturer column reads the plugin name through the PluginModuleSetting
			// reference; the same name is compared in the Cogineer checks.
			displayFields.Add(new GridField(typeof(string),ExpressionTools.GetProperty((TypicalElectrical x) => x.PluginModuleSetting.Name), Resources.Gridheader_TypicalManufacturer, true));
			displayFields.Add(new GridField(typeof(string),ExpressionTools.GetProperty((TypicalElectrical x) => x.FileName), Resources.Gridheader_FileName, false));
			displayFields.Add(new GridField(typeof(DateTime),ExpressionTools.GetProperty((TypicalElectrical x) => x.FileDate), Resources.Gridheader_TypicalImportDate, true,ColumnSortOrder.None,GridFieldDisplayFieldType.DateTimePicker));
			displayFields.Add(new GridField(typeof(string),ExpressionTools.GetProperty((TypicalElectrical x) => x.UserName), Resources.Gridheader_TypicalUser, true));
			displayFields.Add(new GridField(typeof(bool),ExpressionTools.GetProperty((TypicalElectrical x) => x.Enabled), Resources.Gridheader_Enable, false));
			displayFields.Add(new GridField(typeof(bool),ExpressionTools.GetProperty((TypicalElectrical x) => x.IsTemplate), Resources.Gridheader_IsTemplate, false));
			// The "UnboundInUse" field is not a property of TypicalElectrical, so its value is
			// supplied by the grid as an unbound boolean column and not read from the object.
			displayFields.Add(new GridField(typeof(UnboundColumnType), "UnboundInUse", Resources.Gridheader_InUse, true, ColumnSortOrder.None, GridFieldDisplayFieldType.Boolean, true));

			return displayFields;
		}

		/// <summary>
		/// Column set for SelectionTypicalElectrical rows, where each typical column is reached
		/// through the TypicalElectrical reference. The template type is an editable lookup and the
		/// sequence number is sorted ascending.
		/// </summary>
		public List<GridField> GetDetailFields_ElectricalTypicals_ElectricalModules()
		{
			var typicalNameText = Resources.Gridheader_ElectricalTypicalName;
			var typicalsManufacturerText = Resources.Gridheader_TypicalManufacturer;
			var typicalsGroupText = Resources.Gridheader_Group;
			var typicalSubGroupText = Resources.Gridheader_SubGroup;
			var templateTypeText = Resources.Gridheader_TemplateType;
			var newTemplateText = Resources.Gridheader_NewTemplate;
			var sequenceNumberText = Resources.Gridheader_SequenceNumber;

			List<GridField> displayFields = new List<GridField>();
			displayFields.Add(new GridField(typeof(string),ExpressionTools.GetProperty((SelectionTypicalElectrical x) => x.TypicalElectrical.Name), typicalNameText));
			displayFields.Add(new GridField(typeof(string),ExpressionTools.GetProperty((SelectionTypicalElectrical x) => x.TypicalElectrical.PluginModuleSetting.Name),typicalsManufacturerText));
			displayFields.Add(new GridField(typeof(string),ExpressionTools.GetProperty((SelectionTypicalElectrical x) => x.TypicalElectrical.Group), typicalsGroupText));
			displayFields.Add(new GridField(typeof(string),ExpressionTools.GetProperty((SelectionTypicalElectrical x) => x.TypicalElectrical.SubGroup), typicalSubGroupText));
			// The lookup is filled from GetTemplateTypes and shows and searches by the Name
			// property of each TemplateTypeElectrical.
			displayFields.Add(new GridField(typeof(string), FieldNameTemplateTypeElectrical, templateTypeText, false, ColumnSortOrder.None, GridFieldDisplayFieldType.Lookup, true)
			{
				Lookup = new GridFieldLookupData(GetTemplateTypes(), null, "Name", new List<string>(new string[] { "Name" }), true)
			});
			displayFields.Add(new GridField(typeof(bool),ExpressionTools.GetProperty((SelectionTypicalElectrical x) => x.NewTemplate), newTemplateText, false));
			displayFields.Add(new GridField(typeof(int),ExpressionTools.GetProperty((SelectionTypicalElectrical x) => x.SequenceNumber), sequenceNumberText, true, ColumnSortOrder.Ascending, false));	
			return displayFields;
		}

		/// <summary>
		/// Typical Template Types beschaffen;
		/// falls noch nicht schon da oder leer
		/// </summary>
		private XPCollection<TemplateTypeElectrical> GetTemplateTypes()
		{
			// The collection is fetched again when it is null or empty, so an empty result from
			// the business layer is queried again on every call. A non-empty collection stays
			// cached, even across ReloadData.
			if (fCollTemplateTypes == null || !fCollTemplateTypes.Any())
			{
				fCollTemplateTypes = BusinessServices.TemplateType.GetTemplateTypeElectrical();
			}

			return fCollTemplateTypes;
		}

		private List<DetailType> GetTypicalVariables()
		{
			// Fields for Typical Variables
			var displayFields = TypicalElectricalDisplayFieldsBuilder.GetTypicalVariablesDetailFields();
			
			// Only one detail level is defined: the TypicalVariables collection of each typical,
			// captioned from the resources.
			return new List<DetailType>{new DetailType(Resources.Caption_TypicalVariables,ExpressionTools.GetProperty((TypicalElectrical x) => x.TypicalVariables), displayFields)};
		}

        /// <summary>
        /// Subscriptions use +=, so each call adds another handler. BuildForm always passes a newly
        /// created TypicalsUC, so each control is wired once.
        /// </summary>
        protected override void SetDelegates(TypicalsUC typicalsUC)
        {
	        // The base registration runs first; the electrical handlers are then added after the
	        // base handlers on the same events.
	        base.SetDelegates(typicalsUC);
            typicalsUC.OnImportTypicals += DoOnImportTypicals;
			typicalsUC.OnTypicalChanged += DoOnTypicalChanged;
			typicalsUC.Typicals.BeforeShowingGridEditor += DoBeforeShowingGridEditor;
			typicalsUC.Typicals.RowCellSetStyleEvent += DoRowCellSetStyleEvent;
			typicalsUC.Typicals.GridController.OnGetXpoCellValueType += OnGetCellValueType;
			// The tooltip handler is attached to the grid control's ToolTipController, so it runs
			// for every hover over that control.
			typicalsUC.Typicals.GridControl.ToolTipController.GetActiveObjectInfo += ToolTipController_GetActiveObjectInfo;
		}

		/// <summary>
		/// Shows the Cogineer image tooltip only when the mouse is over a data cell of the column
		/// whose field name equals Resources.Gridheader_Name, and only for rows whose plugin is
		/// named "Eplan Cogineer/eBuild". In all other cases e.Info is left unset.
		/// </summary>
		private void ToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
		{
			// If we happen to deal with a GridControl
			if (e.SelectedControl is GridControl gridControl && gridControl.GetViewAt(e.ControlMousePosition) is GridView gridView)
			{
				// Calculate hit information and extract clicked row handle
				GridHitInfo hitInfo = gridView.CalcHitInfo(e.ControlMousePosition);
				var hitColumn = hitInfo.Column;

				// Check if we hover over the right column
				if (hitInfo.HitTest == GridHitTest.RowCell && hitColumn.FieldName == Resources.Gridheader_Name)
				{
					// Get the data row
					var row = gridView.GetRow(hitInfo.RowHandle) as ITypicalElectrical;

					if (row != null && row.PluginModuleSetting.Name == "Eplan Cogineer/eBuild")
					{

						var toolTipText = CogineerTypicalImageHelper.Value.GetCogineerTypicalImageToolTipText(row);

						// The row handle and field name are concatenated into the tooltip's object
						// key, so each cell gets its own key (row 3 in a column named "Name" gives
						// "3Name"). The tooltip is therefore refreshed when the mouse moves to
						// another row.
						var cellValue = hitInfo.RowHandle + hitColumn.FieldName;

						// HTML text is enabled because the helper's tooltip text is shown as HTML
						// formatted content.
						e.Info = new ToolTipControlInfo(cellValue, toolTipText) { AllowHtmlText = DefaultBoolean.True};
					}
				}
			}
		}

		/// <summary>
		/// For Cogineer rows, returns a string GridField shown as an image. A warning icon is
		/// aligned to the left when the helper reports that the typical was not part of the last
		/// import. All other rows get null.
		/// </summary>
		private GridField OnGetCellValueType(IFentavexBase fentavexBase,CustomRowCellEditEventArgs e)
		{
			if (fentavexBase is ITypicalElectrical elecTypical && elecTypical.PluginModuleSetting.Name == "Eplan Cogineer/eBuild")
			{

				var gridField = new GridField { DisplayType = GridFieldDisplayFieldType.ShowImage, FieldType = typeof(string) };
				if (!CogineerTypicalImageHelper.Value.IsTypicalImportedOnLastImport(elecTypical))
				{
					gridField.ContextImage = Resources.Status_Warning_Filled_16;
					gridField.ContextImageAlignment = ContextImageAlignment.Near;
				}

				return gridField;
			}

			return null;
		}

		/// <summary>
		/// Builds the plugin list from the Typicals category filtered by fModulePermissions, which
		/// GetElectricalTypicalsUC sets. The last used manufacturer is preselected from the user
		/// settings.
		/// </summary>
		private void DoOnImportTypicals()
		{
			var defaultSelectedManufacturer = GetUserElectricalTypicalImportSelectedPluginManufacturer();

			var plugins = BusinessServices.PluginModuleSetting.GetPluginImporterByCategory(ModuleCategory.Typicals, fModulePermissions).ToList();

			// The local and the field refer to the same dialog; using disposes it when ShowDialog
			// returns, and the field then still holds the disposed instance.
			using (var form =fImportCriteriaForm = new TypicalElectricalImportCriteriaForm(defaultSelectedManufacturer, plugins))
			{
				// Handlers are attached before GetData and ShowDialog, so any plugin selection,
				// validation or import raised by the dialog reaches this controller.
				fImportCriteriaForm.Import += DoImportElectricalTypicals;
				fImportCriteriaForm.OnSelectManufacturer += DoSelectManufacturer;
				fImportCriteriaForm.OnValidateFileExtension += DoValidateFileExtension;

				fImportCriteriaForm.Text = Resources.Caption_Import;

				fImportCriteriaForm.GetData();
				fImportCriteriaForm.ShowDialog();
			}
		}

		/// <summary>
		/// Order matters: caches are cleared first so image data from an earlier import is not
		/// reused. Path and plugin are stored and committed before import. CreateTypicals runs
		/// next, and the dialog is closed last, which ends ShowDialog in DoOnImportTypicals.
		/// </summary>
		private void DoImportElectricalTypicals(ImportTypicalData importData)
		{
			CogineerTypicalImageHelper.Value.ClearCaches();

			// Both values are read from the open dialog, so this handler relies on
			// fImportCriteriaForm still being the dialog that raised Import.
			SaveSelectedImportPath(fImportCriteriaForm.SelectedImportPath, fImportCriteriaForm.SelectedPlugin);
			SaveSelectedPlugin(fImportCriteriaForm.SelectedPlugin);

			// wir müssen die Änderungen speichern, sonst Daten aus den UserSettings sind nicht lesbar
			BusinessServices.Data.CommitAll();

			CreateTypicals(importData);

			CloseImportCriteriaForm();
		}

		/// <summary>
		/// Only rows whose plugin is named "Eplan Cogineer/eBuild" are affected. Any other sender
		/// or row type leaves the editor unchanged.
		/// </summary>
		protected void DoBeforeShowingGridEditor(object sender, BeforeShowingGridEditorEventArgs e)
		{
			var gridView = sender as GridView;

			if (gridView != null && gridView.GetRow(e.RowHandle) is TypicalElectrical electricalTypical)
			{
				if (electricalTypical.PluginModuleSetting.Name == "Eplan Cogineer/eBuild")
				{
					DoBeforeShowingCogineerRow(e);
				}
			}
		}

		/// <summary>
		/// Gives the same Cogineer columns the disabled colour that DoBeforeShowingCogineerRow
		/// makes read-only, so appearance and editability stay in step.
		/// </summary>
		protected void DoRowCellSetStyleEvent(object sender, RowCellStyleEventArgs e)
		{
			var gridView = sender as GridView;

			if (gridView != null && gridView.GetRow(e.RowHandle) is TypicalElectrical typicalElectrical)
			{
				if (typicalElectrical.PluginModuleSetting.Name == "Eplan Cogineer/eBuild")
				{
					DoRowCellSetStyleCogineerRow(e);
				}
			}
		}

		/// <summary>
		/// For every deleted object that is an ITypicalElectrical, its group is removed from the
		/// Cogineer image cache. Other object types in the collection are skipped.
		/// </summary>
		protected override void AfterDelete(object sender, AfterDeleteRecoredEventArgs e)
		{
			foreach (var fentavexBase in e.Collection)
			{
				if (fentavexBase is ITypicalElectrical elecTypical)
				{
					CogineerTypicalImageHelper.Value.RemoveTypicalGroupFromCache(elecTypical.Group);
				}
			}
		}

		private void DoBeforeShowingCogineerRow(BeforeShowingGridEditorEventArgs e)
		{
			// IsTemplate and FileName are locked for Cogineer rows; every other column keeps the
			// read-only state set earlier on the event args.
			if(e.Column.FieldName == ExpressionTools.GetProperty((TypicalElectrical x) => x.IsTemplate) ||
				e.Column.FieldName == ExpressionTools.GetProperty((TypicalElectrical x) => x.FileName))
			{
				e.ReadOnly = true;
			}
		}

		private void DoRowCellSetStyleCogineerRow(RowCellStyleEventArgs e)
		{
			if(e.Column.FieldName == ExpressionTools.GetProperty((TypicalElectrical x) => x.IsTemplate) ||
				e.Column.FieldName == ExpressionTools.GetProperty((TypicalElectrical x) => x.FileName))
			{
				e.Appearance.BackColor = GuiSupport.Appearance.ItemDisabledColor;
			}
		}

		/// <summary>
		/// Sets the dialog's file filter and folder from the chosen plugin name, using one user
		/// setting key per plugin. A name outside the four cases leaves both values empty, so the
		/// dialog receives an empty filter and an empty path.
		/// </summary>
		private void DoSelectManufacturer(PluginModuleSetting setting)
		{
			var fileFilter = string.Empty;
			var importPath = string.Empty;
			switch (setting.Name)
			{
				case "AutoCAD":
					fileFilter = AutoCADFileFilter;
					importPath = GetUserElectricalTypicalImportPath("SelectedAutoCadElectricalImportTypicalsPath");
					break;
				case "Eplan P8 - EEC-One":
					fileFilter = EplanEecOneFileFilter;
					importPath = GetUserElectricalTypicalImportPath("SelectedEplanEecOneImportTypicalsPath");
					break;
				case "Eplan Cogineer/eBuild":
					fileFilter = EplanCogineerFileFilter;
					importPath = GetUserElectricalTypicalImportPath("SelectedEplanCogineerImportTypicalsPath");
					break;
				case "SEE Electrical":
					fileFilter = SeeElectricalFileFilter;
					importPath = GetUserElectricalTypicalImportPath("SelectedSeeElectricalImportTypicalsPath");
					break;
			}

			fImportCriteriaForm.SetFileTypeFilter(fileFilter);
			fImportCriteriaForm.SelectedImportPath = importPath;
		}

		/// <summary>
		/// The extension is lowercased and must not contain a dot (for example "DXF" passes for the
		/// dxf plugins, but ".dxf" fails). Plugins not listed accept every extension.
		/// </summary>
		private bool DoValidateFileExtension(string extension, PluginModuleSetting selectedPlugin)
		{
			switch (selectedPlugin.Name)
			{
				case "AutoCAD":
					return fAutoCadFileTypes.Contains(extension.ToLower());
				case "Eplan P8 - EEC-One":
					return fEplanEecOneFileTypes.Contains(extension.ToLower());
				case "Eplan Cogineer/eBuild":
					return fEplanCogineerFileTypes.Contains(extension.ToLower());
				case "SEE Electrical":
					return fSeeElectricalFileTypes.Contains(extension.ToLower());
				default:
					return true;
			}
		}

		/// <summary>
		/// The key names passed in must match the keys written in SaveSelectedImportPath, otherwise
		/// the remembered folder is not found.
		/// </summary>
		private string GetUserElectricalTypicalImportPath(string userPluginImportPathSetting)
		{
			return BusinessServices.UserSetting.GetUserSetting(userPluginImportPathSetting);
		}

		private string GetUserElectricalTypicalImportSelectedPluginManufacturer()
        {
			return BusinessServices.UserSetting.GetUserSetting("SelectedImportElectricalTypicalsPlugInManufacturer");
		}

		/// <summary>
		/// Uses the same four plugin names and keys as DoSelectManufacturer; for any other plugin
		/// no path is stored, although SaveSelectedPlugin still stores its name.
		/// </summary>
		private void SaveSelectedImportPath(string importPath, PluginModuleSetting selectedPlugin)
		{
			switch (selectedPlugin.Name)
			{
				case "AutoCAD":
					BusinessServices.UserSetting.SetUserSetting("SelectedAutoCadElectricalImportTypicalsPath", importPath);
					break;
				case "Eplan P8 - EEC-One":
					BusinessServices.UserSetting.SetUserSetting("SelectedEplanEecOneImportTypicalsPath", importPath);
					break;
				case "Eplan Cogineer/eBuild":
					BusinessServices.UserSetting.SetUserSetting("SelectedEplanCogineerImportTypicalsPath", importPath);
					break;
				case "SEE Electrical":
					BusinessServices.UserSetting.SetUserSetting("SelectedSeeElectricalImportTypicalsPath", importPath);
					break;
			}
		}

		private void SaveSelectedPlugin(PluginModuleSetting selectedPlugin)
		{
			// Read back by GetUserElectricalTypicalImportSelectedPluginManufacturer as the default
			// for the next import dialog.
			BusinessServices.UserSetting.SetUserSetting("SelectedImportElectricalTypicalsPlugInManufacturer", selectedPlugin.Name);
		}

		private void CreateTypicals(ImportTypicalData importData)
		{
			// Detail view updates are suspended during loading and resumed in the finally block,
			// so the grid is not left frozen when the loader throws.
			ImportTypicalsUC.Typicals.DetailViewBeginUpdate();
			List<TypicalElectrical> importTypicals;
			string message;
			try
			{
				
				// The loader receives the plugin, the file names and the group, subgroup and
				// enabled values chosen in the dialog.
				importTypicals = ImportElectricalService.LoadElectricalTypicals(importData.PluginModuleSetting, importData.FileNames, importData.Group, importData.SubGroup, importData.Enabled);

				// Saving and reloading happen only when at least one typical was created; a null
				// or empty result leaves the grid unchanged.
				if (importTypicals != null && importTypicals.Any())
				{
					base.DoSaveAll();

					XPCollection<TypicalElectrical> typicalElectricalCollection = BusinessServices.TypicalElectrical.GetByUserRight(false);
					// The grid is reloaded with a fresh query (GetByUserRight(false), the same as
					// the tab), so the saved typicals appear.
					ImportTypicalsUC.Typicals.GridController.Reload(typicalElectricalCollection);
				}
			}
			finally
			{
				ImportTypicalsUC.Typicals.DetailViewEndUpdate();
			}

			// Reached only if the load did not throw. The count is null when the loader returned
			// null, and 0 when it returned an empty list.
			message = Resources.Info_Imported_ElectricalTypicals(importTypicals?.Count);
			FormDialog.ShowInformationDialog(message);
		}

		private void CloseImportCriteriaForm()
		{
			// The null-conditional protects calls made when no dialog was ever created.
			fImportCriteriaForm?.Close();
		}

		/// <summary>
		/// Objects that are not TypicalElectrical are ignored. Otherwise the configuration panel
		/// always receives a new DTO, and the viewer is cleared for Cogineer rows or shows the
		/// typical's dxf file with its image path.
		/// </summary>
		private void DoOnTypicalChanged(GridView sender, IFentavexBase fentavexObject)
		{
			if (fentavexObject is not TypicalElectrical elecTyp)
			{
				return;
			}

			TypicalConfigurationController.SetData(new TypicalElectricalConfigurationDto(elecTyp));

			if (elecTyp.PluginModuleSetting.Name == "Eplan Cogineer/eBuild")
			{
				// Cogineer typicals have no dxf file to show, so the viewer is reset with null
				// file and name and the Png data type.
				fTypicalViewer?.SetData(null,null,DataType.Png);
			}
			else
			{
				fTypicalViewer?.SetData(elecTyp.FileName, elecTyp.Name, DataType.Dxf, elecTyp.TypicalImagePath);
			}
		}

		private ITypicalElectricalConfigurationUC GetElectricalTypicalConfiguration()
		{
			// to startup the events
			return TypicalConfigurationController.CreateUC();
		}

		/// <summary>
		/// Static and resolved on each call, so every BuildForm gets the viewer control the file
		/// viewer service returns at that time.
		/// </summary>
		private static IFileViewerUC GetElectricalTypicalViewer()
		{
			var fileViewerService = ServiceLocator.Get<IFileViewerService>();

			return fileViewerService.GetFileViewerUC();
		}

		/// <summary>
		/// Get Library Display Fields (in UserControl)
		/// </summary>
		/// <returns>grid fields</returns>
		private List<GridField> GetLibraryDisplayFieldsTypicalsElectrical()
		{
			// Captions
			var typicalNameText = Resources.Gridheader_ElectricalTypicalName;
			// The library columns are a subset of the import grid columns, with the name sorted
			// ascending.
			var typicalsManufacturerText = Resources.Gridheader_TypicalManufacturer;
			var typicalsGroupText = Resources.Gridheader_Group;
			var typicalSubGroupText = Resources.Gridheader_SubGroup;

			// Fields DisplayFields
			var libraryFields = new List<GridField>();
			libraryFields.Add(new GridField(typeof(string), ExpressionTools.GetProperty((TypicalElectrical x) => x.Name), typicalNameText, true, ColumnSortOrder.Ascending));
			libraryFields.Add(new GridField(typeof(string), ExpressionTools.GetProperty((TypicalElectrical x) => x.PluginModuleSetting.Name), typicalsManufacturerText, true, ColumnSortOrder.None));
			libraryFields.Add(new GridField(typeof(string), ExpressionTools.GetProperty((TypicalElectrical x) => x.Group), typicalsGroupText, true, ColumnSortOrder.None));
			libraryFields.Add(new GridField(typeof(string), ExpressionTools.GetProperty((TypicalElectrical x) => x.SubGroup), typicalSubGroupText, true, ColumnSortOrder.None));

			return libraryFields;
		}

		/// <summary>
		/// Aktualiserung von Fomularen, Tabellen usw. beim Datenbanken oder Mandanten wechseln
		/// </summary>
		protected internal override void ReloadData()
		{
			// Rebuilds every control, replacing the viewer, the typicals user control and their
			// handlers. The cached template types in fCollTemplateTypes are kept.
			BuildForm();
		}
	}
}
