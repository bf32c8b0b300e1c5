/*
 * Turns the user's permission into a library-level menu entry. IsHandled sets the inherited
 * Function, Name and FormControllerCreator properties, and in some cases RequiresLanguageData and
 * PreCondition, from Permission and SelectedItem. The Create methods are stored as delegates, not
 * called, so a controller is built only when FormControllerCreator is invoked. Two case pairs, I/O
 * formats and value sets, switch between a list form and a configuration form. They do this by
 * setting NextForm and wiring controller events to InitiateNextForm. PreCondition checks show a
 * localized warning dialog and return false when data the form depends on is missing.
 */
using System; 
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Controllers.Modules.Document;
using Fentavex.TypicalManager.Client.Controllers.Modules.Electrical;
using Fentavex.TypicalManager.Client.Controllers.Modules.IO;
using Fentavex.TypicalManager.Client.Controllers.Modules.Software;
using Fentavex.TypicalManager.Client.Controllers.Templates.Document;
using Fentavex.TypicalManager.Client.Controllers.Templates.Electrical;
using Fentavex.TypicalManager.Client.Controllers.Templates.Software;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Client.Controllers.MenuControl
{
	/// <summary>
	/// Covers only permissions listed in IsHandled and leaves every other permission to other
	/// MenuItemExecutor subclasses through the false result.
	/// </summary>
	internal class LibraryMenuItemExecutor : MenuItemExecutor
	{
		#region Override
		/// <summary>
		/// Tags every entry this executor handles as belonging to the library part of the
		/// application.
		/// </summary>
		public override ApplicationLevel ApplicationLevel => ApplicationLevel.Library;
		/// <summary>
		/// Returns true and fills in the menu item's properties when Permission matches a case. The
		/// default case returns false before anything after the switch runs, so an unmatched
		/// permission changes none of the properties. Cases that do not set RequiresLanguageData
		/// leave it unchanged: Languages, the Logical, Scada and Electrical typicals, template
		/// types and location formats, and Articles. A permission such as
		/// Library_Maintenance_IoTypes yields Function Library_Maintenance_IoTypes, Name "I/O Type
		/// &amp; Signal type" and the delegate CreateIoType.
		/// </summary>
		protected override bool IsHandled()
		{
             switch (Permission) {
                    case UserPermission.Library_Maintenance_Languages:
						Function = TmFunctions.Library_Maintenance_Languages;
						Name = "Language";
						FormControllerCreator = CreateLanguage;
						break;
					case UserPermission.Library_Maintenance_SelectionLists:
						RequiresLanguageData = true;
						Function = TmFunctions.Library_Maintenance_SelectionLists;
						Name = "Attribute Selection List";
						FormControllerCreator = CreateSelectionList;
						break;
					case UserPermission.Library_Maintenance_AttributesDefinitions:
						RequiresLanguageData = true;
						Function = TmFunctions.Library_Maintenance_AttributesDefinitions;
						Name = "Attributes";
						FormControllerCreator = CreateAttributes;
						break;
                    case UserPermission.Library_Maintenance_AttributeFilters:
                        RequiresLanguageData = true;
                        Function = TmFunctions.Library_Maintenance_AttributeFilters;
                        Name = "Attributes Filter";
                        FormControllerCreator = CreateAttributeFilters;
                        break;
                    case UserPermission.Library_Maintenance_IoTypes:
						RequiresLanguageData = true;
						Function = TmFunctions.Library_Maintenance_IoTypes;
						Name = "I/O Type & Signal type";
						FormControllerCreator = CreateIoType;
						break;
					case UserPermission.Library_Maintenance_IoModules:
						RequiresLanguageData = true;
						Function = TmFunctions.Library_Maintenance_IoModules;
						Name = "I/O Module";
						FormControllerCreator = CreateIoModule;
						break;
					case UserPermission.Library_Maintenance_IoUnits:
						RequiresLanguageData = true;
						Function = TmFunctions.Library_Maintenance_IoUnits;
						Name = "I/O Unit";
						FormControllerCreator = CreateIoUnit;
						break;
					case UserPermission.Library_Maintenance_IoStations:
						RequiresLanguageData = true;
						Function = TmFunctions.Library_Maintenance_IoStations;
						Name = "I/O Station";
						FormControllerCreator = CreateIoStation;
						break;
					case UserPermission.Library_Maintenance_IoFormats:
						RequiresLanguageData = true;
						// The same permission opens two different forms. If the user has an
						// IoFormat selected, the configuration form for that format opens;
						// otherwise the I/O format list opens. Both branches keep the Name "I/O
						// Format" but use different function codes and factories.
						if (SelectedItem is IoFormat)
						{
						    Function = TmFunctions.Library_Maintenance_IoFormatConfig;
						    Name = "I/O Format";
						    FormControllerCreator = CreateIoFormatConfigure;
						}
						else
						{
						    Function = TmFunctions.Library_Maintenance_IoFormats;
						    Name = "I/O Format";
						    FormControllerCreator = CreateIoFormat;
						}
						break;
					case UserPermission.Library_Maintenance_IoSymbolic:
						RequiresLanguageData = true;
						Function = TmFunctions.Library_Maintenance_IoSymbolic;
						Name = "I/O Symbolic & Text";
						FormControllerCreator = CreateIoSymbolic;
						break;
					case UserPermission.Library_Maintenance_ProjectSpecification:
						RequiresLanguageData = true;
						Function = TmFunctions.Library_Maintenance_ProjectSpecification;
						Name = "Project Attributes";
						FormControllerCreator = CreateProject;
						break;
					case UserPermission.Library_Maintenance_PanelSpecification:
						RequiresLanguageData = true;
						Function = TmFunctions.Library_Maintenance_PanelSpecification;
						Name = "Panel Attributes";
						FormControllerCreator = CreatePanel;
						break;
					case UserPermission.Library_Maintenance_Tag_Code_Formats:
						RequiresLanguageData = true;
						Function = TmFunctions.Library_Maintenance_Tag_Code_Formats;
						Name = "Tag Code Formats";
						FormControllerCreator = CreateTagCodeFormats;
						break;
					case UserPermission.Library_Maintenance_Tag_Structure_Format:
						RequiresLanguageData = true;
						Function = TmFunctions.Library_Maintenance_Tag_Structure_Format;
						Name = "Tag Structure Formats";
						FormControllerCreator = CreateTagStructureFormats;
						break;
                    case UserPermission.Library_Maintenance_ReportDefinitions:
						RequiresLanguageData = true;
						Function = TmFunctions.Library_Maintenance_ReportDefinitions;
						Name = "Report";
						FormControllerCreator = CreateReport;
						break;
					case UserPermission.Library_Maintenance_Dashboard:
						RequiresLanguageData = true;
						Function = TmFunctions.Library_Maintenance_Dashboard;
						Name = "Dashboard";
						FormControllerCreator = CreateDashboard;
						break;
					case UserPermission.Library_PluginModule_Documentation_Typical:
						RequiresLanguageData = true;
						Function = TmFunctions.Library_PluginModule_Documentation_Typical;
						Name = "Document Typical";
						FormControllerCreator = CreateDocumentTypical;
						// The document typical form gets a guard: HasValidDocumentTypicalPath must
						// pass, or a warning is shown instead of the form.
						PreCondition = HasValidDocumentTypicalPath;
						break;
					case UserPermission.Library_PluginModule_Documentation_Module:
						RequiresLanguageData = true;
						Function = TmFunctions.Library_PluginModule_Documentation_Module;
						Name = "Document Module";
						FormControllerCreator = CreateDocumentModule;
						break;
					case UserPermission.Library_PluginModule_Documentation_Template:
						RequiresLanguageData = true;
						Function = TmFunctions.Library_PluginModule_Documentation_Template;
						Name = "Document Template";
						FormControllerCreator = CreateDocumentTemplate;
						break;
					case UserPermission.Library_PluginModule_Documentation_Type:
						RequiresLanguageData = true;
						Function = TmFunctions.Library_PluginModule_Documentation_Type;
						Name = "Document Type";
						FormControllerCreator = CreateDocumentType;
						break;
					case UserPermission.Library_PluginModule_Documentation_LocationFormat:
						RequiresLanguageData = true;
						Function = TmFunctions.Library_PluginModule_Documentation_LocationFormat;
						Name = "Document Location";
						FormControllerCreator = CreateDocumentLocationFormat;
						// A document location format form only opens when at least one document
						// type exists; HasDocumentTypes enforces this.
						PreCondition = HasDocumentTypes;
						break;
					case UserPermission.Manager_Import_LogicalTypical:
						Function = TmFunctions.Manager_Import_LogicalTypical;
						Name = "Logical Typical";
						FormControllerCreator = CreateLogicalTypical;
						break;
					case UserPermission.Library_Maintenance_LogicalModules:
						RequiresLanguageData = true;
						Function = TmFunctions.Library_Maintenance_LogicalModules;
						Name = "Logical Module";
						FormControllerCreator = CreateModule;
						break;
					case UserPermission.Library_Maintenance_LogicalTemplate:
						RequiresLanguageData = true;
						Function = TmFunctions.Library_Maintenance_LogicalTemplate;
						Name = "Logical Template";
						FormControllerCreator = CreateTemplate;
						break;
					case UserPermission.Library_PluginModule_Logical_TemplateType:
						Function = TmFunctions.Library_PluginModule_Logical_TemplateType;
						Name = "Logical Template type";
						FormControllerCreator = CreateTemplateType;
						break;
					case UserPermission.Library_PluginModule_Logical_LocationFormat:
						Function = TmFunctions.Library_PluginModule_Logical_LocationFormat;
						Name = "Logical Location Format";
						FormControllerCreator = CreateLocationFormat;
						break;
					case UserPermission.Manager_Import_ScadaTypical:
						Function = TmFunctions.Manager_Import_ScadaTypical;
						Name = "Scada Typical";
						FormControllerCreator = CreateScadaTypical;
						break;
					case UserPermission.Library_Maintenance_ScadaModules:
						RequiresLanguageData = true;
						Function = TmFunctions.Library_Maintenance_ScadaModules;
						Name = "Scada Module";
						FormControllerCreator = CreateScadaModule;
						break;
					case UserPermission.Library_PluginModule_Scada_Template:
						RequiresLanguageData = true;
						Function = TmFunctions.Library_PluginModule_Scada_Template;
						Name = "Scada Template";
						FormControllerCreator = CreateScadaTemplate;
						break;
					case UserPermission.Library_PluginModule_Scada_TemplateType:
						Function = TmFunctions.Library_PluginModule_Scada_TemplateType;
						Name = "Scada Template Type";
						FormControllerCreator = CreateScadaTemplateType;
						break;
					case UserPermission.Library_PluginModule_Scada_LocationFormat:
						Function = TmFunctions.Library_PluginModule_Scada_LocationFormat;
						Name = "Scada Location Format";
						FormControllerCreator = CreateScadaLocationFormat;
						break;
					case UserPermission.Manager_Import_ElectricalTypical:
						Function = TmFunctions.Manager_Import_ElectricalTypical;
						Name = "Electrical Typical";
						FormControllerCreator = CreateElectricalTypical;
						break;
					case UserPermission.Library_Maintenance_ElectricalModules:
						RequiresLanguageData = true;
							Function = TmFunctions.Library_Maintenance_ElectricalModules;
							Name = "Electrical Module";
							FormControllerCreator = CreateElectricalModule;
						break;
					case UserPermission.Library_Maintenance_Electrical_Template:
						RequiresLanguageData = true;
						Function = TmFunctions.Library_Maintenance_Electrical_Template;
						Name = "Electrical Template";
						FormControllerCreator = CreateElectricalTemplate;
						break;
					case UserPermission.Library_PluginModule_Electrical_TemplateType:
						Function = TmFunctions.Library_PluginModule_Electrical_TemplateType;
						Name = "Electrical Template Type";
						FormControllerCreator = CreateElectricalTemplateType;
						break;
					case UserPermission.Library_PluginModule_Electrical_LocationFormat:
						Function = TmFunctions.Library_PluginModule_Electrical_LocationFormat;
						Name = "Electrical Location Format";
						FormControllerCreator = CreateElectricalLocationFormat;
						break;
					case UserPermission.Manager_Maintenance_Articles:
						Function = TmFunctions.Manager_Maintenance_Articles;
						Name = "Article";
						FormControllerCreator = CreateArticle;
						break;
					case UserPermission.Library_Maintenance_ManufacturerGroup:
						RequiresLanguageData = true;
						Function = TmFunctions.Library_Maintenance_ManufacturerGroup;
						Name = "Value Set Manufacturer";
						FormControllerCreator = CreateManufacturer;
						break;
					case UserPermission.Library_Maintenance_ValueSet:
						RequiresLanguageData = true;
						// Mirrors the I/O format case: a selected ValueSet opens its configuration
						// form under the ValueSetConfig function code, and anything else opens the
						// value set list.
						if (SelectedItem is ValueSet)
						{
							Function = TmFunctions.Library_Maintenance_ValueSetConfig;
							Name = "Configure Value Set";
							FormControllerCreator = CreateValueSetConfig;
						}
						else
						{
							Function = TmFunctions.Library_Maintenance_ValueSet;
							Name = "Value Set";
							FormControllerCreator = CreateValueSet;
						}
						break;
					case UserPermission.Library_Maintenance_LibraryData_Attributes:
						RequiresLanguageData = true;
						Function = TmFunctions.Library_Maintenance_LibraryData_Attributes;
						Name = "Library data";
						FormControllerCreator = CreateLibraryData;
						break;
					case UserPermission.Library_Maintenance_Products:
						RequiresLanguageData = true;
						Function = TmFunctions.Library_Maintenance_Products;
						Name = "Products";
						FormControllerCreator = CreateProducts;
						break;
					case UserPermission.Library_Maintenance_ProductNames:
						RequiresLanguageData = true;
						Function = TmFunctions.Library_Maintenance_ProductNames;
						Name = "Product names";
						FormControllerCreator = CreateProductNames;
						break;
					case UserPermission.Library_Maintenance_ProductInterfaces:
						RequiresLanguageData = true;
						Function = TmFunctions.Library_Maintenance_ProductInterfaces;
						Name= "";
						FormControllerCreator = CreateProductInterfaces;
						break;
					// Any permission not listed here is declined, and the two assignments below
					// are skipped.
					default:
						return false;
			   }
			// Every matched case reaches this line, so all library forms opened here ask for
			// company standard data, whether or not they also need language data.
			RequiresCompanyStandardData = true;
			return true;
		}
		#endregion

	    #region FormControllerCreator
		/// <summary>
		/// Each factory builds one IFormPresenter when invoked. Several pass GuiView.Library so the
		/// controller is created for the library view rather than another view.
		/// </summary>
		private IFormPresenter CreateElectricalTemplateType()
	    {
	        return new ElectricalTemplateTypeController(Common.UI.GuiSupport.GuiView.Library);
	    }

	    private IFormPresenter CreateElectricalLocationFormat()
	    {
	        // The three location format controllers, Electrical, Logical and Scada, each get an
	        // IFindReferencesContextMenuExtender resolved from ServiceLocator at creation time.
	        return new ElectricalLocationFormatController(ServiceLocator.Resolve<IFindReferencesContextMenuExtender>());
	    }

	    private IFormPresenter CreateScadaTypical()
	    {
	        // The grid refresh extender is passed as Lazy, so it is resolved on first use of Value
	        // rather than when the controller is built.
	        return new TypicalScadaController(Common.UI.GuiSupport.GuiView.Library, ServiceLocator.Resolve<ITypicalScadaDisplayFieldsBuilder>(),
	            ServiceLocator.Resolve<Lazy<IGridColumnRefreshInUseExtender>>());
	    }

	    private IFormPresenter CreateTemplateType()
	    {
	        return new LogicalTemplateTypeController(Common.UI.GuiSupport.GuiView.Library);
	    }

	    private IFormPresenter CreateScadaTemplateType()
	    {
	        return new ScadaTemplateTypeController(Common.UI.GuiSupport.GuiView.Library);
	    }

	    private IFormPresenter CreateLanguage()
	    {
	        return new LanguageController(Common.UI.GuiSupport.GuiView.Library);
	    }

	    private IFormPresenter CreatePanel()
	    {
	        // SetConfiguration(false) must be called before the controller is returned, so the
	        // form is set up before anything else uses it; CreateReport follows the same pattern.
	        var controller = new PanelController();
	        controller.SetConfiguration(false);
	        return controller;
	    }

	    private IFormPresenter CreateProject()
	    {
	        return new LibraryProjectController(Common.UI.GuiSupport.GuiView.Library);
	    }

	    private IFormPresenter CreateIoType()
	    {
	        return new IoTypeController();
	    }

	    private IFormPresenter CreateIoModule()
	    {
	        return new ModuleIoController();
	    }

	    private IFormPresenter CreateIoStation()
	    {
	        return new IoStationController();
	    }

	    private IFormPresenter CreateIoSymbolic()
	    {
	        return new IoSymbolicController();
	    }

	    private IFormPresenter CreateIoUnit()
	    {
	        return new IoUnitController(Common.UI.GuiSupport.GuiView.Library);
	    }

	    private IFormPresenter CreateSelectionList()
	    {
	        // Unlike most factories, this one takes the controller from ServiceLocator, so whether
	        // each call returns a new instance depends on how ISelectionListController is
	        // registered.
	        return ServiceLocator.Resolve<ISelectionListController>();
	    }

	    private IFormPresenter CreateTagStructureFormats()
	    {
	        return new TagStructureFormatController();
	    }

	    private IFormPresenter CreateTagCodeFormats()
	    {
	        return new TagCodeFormatController();
	    }

	    private IFormPresenter CreateModule()
	    {
	        return new ModuleLogicalController();
	    }

	    private IFormPresenter CreateLogicalTypical()
	    {
	        return new TypicalLogicalController(Common.UI.GuiSupport.GuiView.Library);
	    }

	    private IFormPresenter CreateLocationFormat()
	    {
	        return new LogicalLocationFormatController(ServiceLocator.Resolve<IFindReferencesContextMenuExtender>());
	    }

	    private IFormPresenter CreateScadaLocationFormat()
	    {
	        return new ScadaLocationFormatController(ServiceLocator.Resolve<IFindReferencesContextMenuExtender>());
	    }

	    private IFormPresenter CreateElectricalTypical()
	    {
	        return new TypicalElectricalController(Common.UI.GuiSupport.GuiView.Library, ServiceLocator.Resolve<Lazy<IGridColumnRefreshInUseExtender>>());
	    }

	    private IFormPresenter CreateArticle()
	    {
	        // Resolves the concrete ArticleController type from ServiceLocator instead of
	        // constructing it, so its dependencies come from the container registration.
	        return ServiceLocator.Resolve<ArticleController>();
	    }

	    private IFormPresenter CreateScadaModule()
	    {
	        // The SCADA module controller gets its own new TypicalScadaController, built exactly
	        // as in CreateScadaTypical. ITypicalScadaDisplayFieldsBuilder is resolved twice, once
	        // for that inner controller and once for the module controller. Whether both calls
	        // yield the same object depends on its registration. Several dependencies are wrapped
	        // in Lazy, so they are resolved on first access.
	        return new ModuleScadaController(new TypicalScadaController(Common.UI.GuiSupport.GuiView.Library, ServiceLocator.Resolve<ITypicalScadaDisplayFieldsBuilder>(),
	            ServiceLocator.Resolve<Lazy<IGridColumnRefreshInUseExtender>>()),
	            ServiceLocator.Resolve<ITypicalScadaDisplayFieldsBuilder>(),
	            ServiceLocator.Resolve<Lazy<TypicalManager.Services.ITemplateTypeManager<Interface.BusinessLayer.BusinessObject.ITemplateTypeScada>>>(),
	            ServiceLocator.Resolve<Lazy<ITypicalVariableAttributeStatusController>>(),
	            ServiceLocator.Resolve<Lazy<IGridColumnRefreshInUseExtender>>(),
	            ServiceLocator.Resolve<UserControls.ContextMenu.IModuleContextMenuExtender>(),
	            ServiceLocator.Resolve<ICreateModulesFormController>(),
	            ServiceLocator.Resolve<TypicalManager.Services.IModuleProvider<Interface.BusinessLayer.BusinessObject.IModuleScada>>(),
	            ServiceLocator.Resolve<IButtonPanelBuilder>());
	    }

	    private IFormPresenter CreateElectricalModule()
	    {
	        return new ModuleElectricalController();
	    }

	    private IFormPresenter CreateElectricalTemplate()
	    {
	        return new TemplateElectricalController();
	    }

        private IFormPresenter CreateLibraryData()
	    {
	        return new LibraryDataAttributesController(Common.UI.GuiSupport.GuiView.Library);
	    }

	    private IFormPresenter CreateProducts()
	    {
	        return new ProductsController();
	    }

	    private IFormPresenter CreateProductNames()
	    {
	        return new ProductNameController(Common.UI.GuiSupport.GuiView.Library);
	    }

	    private IFormPresenter CreateProductInterfaces()
	    {
	        return new ProductInterfaceController(Common.UI.GuiSupport.GuiView.Library);
	    }
        private IFormPresenter CreateTemplate()
	    {
	        return new TemplateLogicalController();
	    }

	    private IFormPresenter CreateScadaTemplate()
	    {
	        return new TemplateScadaController();
	    }

	    private IFormPresenter CreateDocumentTypical()
	    {
	        return new TypicalDocumentController();
	    }

	    private IFormPresenter CreateDocumentModule()
	    {
	        return new ModuleDocumentController();
	    }

	    private IFormPresenter CreateDocumentTemplate()
	    {
	        return new TemplateDocumentController();
	    }

	    private IFormPresenter CreateDocumentType()
	    {
	        return new DocumentTypeController();
	    }

	    private IFormPresenter CreateDocumentLocationFormat()
	    {
	        return new DocumentLocationFormatController();
	    }

	    private IFormPresenter CreateReport()
	    {
	        var controller = new ReportController();
	        controller.SetConfiguration(false);
	        return controller;
	    }

	    private IFormPresenter CreateDashboard()
	    {
	        return new DashboardDefinitionController();
	    }

	    private IFormPresenter CreateManufacturer()
	    {
	        // Nests a manufacturer controller inside the manufacturer group controller. The inner
	        // controller gets its own function code, Library_Maintenance_Manufacturer, separate
	        // from the group's Library_Maintenance_ManufacturerGroup set in IsHandled.
	        return new LibraryManufacturerGroupController(new LibraryManufacturerController(Utils.TmFunctions.Library_Maintenance_Manufacturer));
	    }

	    private IFormPresenter CreateValueSet()
	    {
	        // The value set list and its configuration form point at each other. Here the list
	        // forwards OnConfigValueSet to InitiateNextForm and records ValueSetConfigController
	        // as NextForm. CreateValueSetConfig does the reverse with OnNavigateBack and
	        // ValueSetController.
	        var controller = new ValueSetController(Common.UI.GuiSupport.GuiView.Library, ServiceLocator.Resolve<Lazy<IGridColumnRefreshInUseExtender>>());
	        controller.OnConfigValueSet += InitiateNextForm;
	        NextForm = typeof(ValueSetConfigController);
	        return controller;
	    }

	    private IFormPresenter CreateValueSetConfig()
	    {
	        // IsHandled chooses this factory only when SelectedItem was a ValueSet. If it is not
	        // one when the factory runs, valueSet stays null and null is passed to
	        // SetConfiguration.
	        ValueSet valueSet = SelectedItem as ValueSet;
	        if (valueSet != null)
	        {
	            // Loads the value set again by its Oid through a new BusinessLayerServices unit of
	            // work, so the configuration form works on the object from that unit of work
	            // rather than the instance held by the list. A selected set with Oid 42, for
	            // example, becomes GetObjectByKey<ValueSet>(42).
	            valueSet = new Business.BusinessLayerServices().Data.UnitOfWork.GetObjectByKey<ValueSet>(valueSet.Oid);
	        }

	        var controller = new ValueSetConfigController();
	        // The reloaded value set has to be handed over before the controller is returned,
	        // because the form is configured for that single object.
	        controller.SetConfiguration(valueSet);
	        controller.OnNavigateBack += InitiateNextForm;
	        // Going back from configuration leads to the value set list, completing the pair
	        // started in CreateValueSet.
	        NextForm = typeof(ValueSetController);
	        return controller;
	    }

	    private IFormPresenter CreateAttributeFilters()
	    {
	        return new AttributeFilterController();
	    }

        private IFormPresenter CreateAttributes()
        {
            return new AttributeController();
        }

	    private IFormPresenter CreateIoFormat()
	    {
	        // Like CreateValueSet, the I/O format list forwards its configure event to
	        // InitiateNextForm and names IoConfigFormatController as the next form.
	        var controller = new IoFormatController();
	        controller.OnConfigIoFormat += InitiateNextForm;
	        NextForm = typeof(IoConfigFormatController);
	        return controller;
	    }

	    private IFormPresenter CreateIoFormatConfigure()
	    {
	        // Reloads the selected IoFormat by Oid in a new unit of work, exactly as
	        // CreateValueSetConfig does for value sets. A null result from the cast is passed on
	        // unchanged to SetConfiguration.
	        IoFormat ioFormat = SelectedItem as IoFormat;
	        if (ioFormat != null)
	        {
	            ioFormat = new Business.BusinessLayerServices().Data.UnitOfWork.GetObjectByKey<IoFormat>(ioFormat.Oid);
	        }

	        var controller = new IoConfigFormatController();
	        controller.SetConfiguration(ioFormat);
	        // Selecting a format from the configuration form leads back to the I/O format list
	        // through OnSelectIoFormat and the NextForm set below.
	        controller.OnSelectIoFormat += InitiateNextForm;
	        NextForm = typeof(IoFormatController);
	        return controller;
	    }
#endregion
	    #region private

	    /// <summary>
	    /// Used as the PreCondition for the document typical form. Returns true when the active
	    /// company's DocumentDirectory is neither null nor empty. Otherwise it shows the localized
	    /// "Warning_NoDocumentDirectoryFound" message and returns false.
	    /// </summary>
	    private bool HasValidDocumentTypicalPath()
		{
			// Reads the active company through a new BusinessLayerServices instance on each check,
			// so a directory set after startup is picked up the next time the menu item runs.
			if (!new Business.BusinessLayerServices().CompanyStandard.ActiveCompany.DocumentDirectory.IsNullOrEmpty())
			{
				return true;
			}

			FormDialogController.Instance.ShowWarningDialog(Client.Properties.Resources.GetLanguageString("Warning_NoDocumentDirectoryFound"));
			return false;
		}

		/// <summary>
		/// Used as the PreCondition for the document location format form: with zero document types
		/// it shows the localized "Error_NoDocumentType" message and returns false.
		/// </summary>
		private bool HasDocumentTypes()
		{
			// Any() stops at the first document type found, so one existing type is enough for the
			// check to pass.
			if (ServiceLocator.Resolve<TypicalManager.Services.IDocumentRepository>().GetDocumentTypes().Any())
			{
				return true;
			}

			FormDialogController.Instance.ShowWarningDialog(Client.Properties.Resources.GetLanguageString("Error_NoDocumentType"));
			return false;
		}

	    #endregion
	}
}
