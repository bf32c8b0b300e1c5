/*
 * Numbers user permissions, most of them labelled with a DescriptionAttribute from
 * System.ComponentModel. Members up to Project_DashBoard_Dashboard take the numbers 0 to 74 from
 * their position, so their order is part of each value. From 83 on the numbers are explicit, with
 * Debug_Only at 92 written last. Many further names are aliases that share these numbers, so code
 * using different names still compares equal.
 */
using System.ComponentModel;

namespace Fentavex.TypicalManager.Interface.Enum
{
	/// <summary>
	/// Values run from -1 (Unknown) to 96, and 75 to 82 and 85 are unused. default(UserPermission)
	/// is 0, which is Manager_CompanyStandard_AdjustCompanyStandard, not Unknown, so an unset field
	/// reads as that permission.
	/// </summary>
	public enum UserPermission : int
	{
		/// <summary>
		/// This member has no explicit value, so it is 0, and each following member without one is
		/// the previous value plus one. Inserting a line anywhere above Project_DashBoard_Dashboard
		/// shifts every later implicit number.
		/// </summary>
		[Description("Manager - CompanyStandard")]
		Manager_CompanyStandard_AdjustCompanyStandard, // OK

		[Description("Manager - Select CompanyStandard")]
		Manager_CompanyStandard_SelectCompanyStandard, // OK

		[Description("Library - Logical TemplateType")]
		Library_PluginModule_Logical_TemplateType, // OK

		[Description("Library - Scada TemplateType")]
		Library_PluginModule_Scada_Typical, // OK

		[Description("Library - Logical Typical")]
		Library_PluginModule_Logical_Typical, // OK

		[Description("Library - Electrical Typical")]
		Library_PluginModule_Electrical_Typical, // OK

		[Description("Library - Article")]
		Library_PluginModule_Article, // OK

		[Description("Library - Language")]
		Library_General_Language, // OK

		[Description("Library - SelectionList")]
		Library_General_Attributes_SelectionList, // OK

		/// <summary>
		/// REMOVED_ members keep their slots so later numbers hold. This one is 9, and deleting it
		/// would move Library_General_Attributes_Attributes from 10 to 9 and every implicit member
		/// after it down by one.
		/// </summary>
		REMOVED_Library_General_Attributes_AttributesGroup, // OK

		[Description("Library - Attributes")]
		Library_General_Attributes_Attributes, // OK

		[Description("Library - AttributesFilter")]
		Library_General_Attributes_AttributesFilter, // OK

		[Description("Library - IO Type")]
		Library_General_IO_Type, // OK

		[Description("Library - IO Unit")]
		Library_General_IO_Unit, // OK

		[Description("Library - IO Station")]
		Library_General_IO_Station, // OK

		[Description("Library - IO Format")]
		Library_General_IO_Format, // OK

		[Description("Library - IO Symbolic")]
		Library_General_IO_Symbolic, // OK

		/// <summary>
		/// By position Library_General_Project is 17 and Library_General_Panel is 18;
		/// LibraryProject and LibraryPanel in the alias lines resolve to these numbers.
		/// </summary>
		[Description("Library - Project")]
		Library_General_Project, // OK

		[Description("Library - Panel")]
		Library_General_Panel, // OK

		[Description("Library - Logical Module")]
		Library_PluginModule_Logical_Module, // OK

		[Description("Library - Scada Module")]
		Library_PluginModule_Scada_Module, // OK

		[Description("Library - Logical Template")]
		Library_PluginModule_Logical_Template, // OK

		[Description("Library - Electrical Module")]
		Library_PluginModule_Electrical_Module, // OK

		/// <summary>
		/// This member is 23 by position. No alias names it, so only this name reaches the value.
		/// </summary>
		[Description("Library - Electrical Module Element")]
		Library_PluginModule_ElectricalModule_ElectricalModuleElement, // OK

		[Description("Library - Electrical TemplateType")]
		Library_PluginModule_Electrical_TemplateType, // OK

		[Description("Library - Electrical LocationFormat")]
		Library_PluginModule_Electrical_LocationFormat, // OK

		[Description("Library - Electrical Template")]
		Library_PluginModule_Electrical_Template, // OK

		[Description("Library - Article")]
		Library_Article_Article_Article, // OK

		[Description("Library - ArticleType")]
		Library_Article_Article_ArticleType, // OK

		[Description("Library - ArticleDefinition")]
		Library_Article_Article_ArticleDefinition, // OK

		/// <summary>
		/// Project_Projects starts the project permissions at 30; Project, ProjectView, ProjectData
		/// and Revisionindex all equal 30.
		/// </summary>
		[Description("Project - Projects")]
		Project_Projects, // OK

		[Description("Project - ProjectSpecifications")]
		Project_Projects_ProjectSpecifications, // OK

		[Description("Project - Panel")]
		Project_Panel_Panel, // OK

		[Description("Project - PanelConfiguration")]
		Project_Panel_Panel_PanelConfiguration, // OK

		[Description("Project - IO Panel")]
		Project_Io_Io_IoPanel, // OK

		[Description("Project - IO HardwareConfiguration")]
		Project_Io_Io_HardwareConfiguration, // OK

		[Description("Project - IO Position")]
		Project_Io_Io_IoPosition, // OK

		[Description("Project - LogicalLocation")]
		Project_Software_LogicalLocation, // OK

		/// <summary>
		/// This member is 38 by position; Engineering, ProjectEngineering and
		/// ProjectEngineeringEngineering are its aliases.
		/// </summary>
		[Description("Project - Engineering")] // was Project_Engineering
		Project_Engineering_Engineering, // OK

		[Description("Project - Electrical Panel")]
		Project_Electrical_Panel, // OK

		[Description("Project - Electrical Location")]
		Project_Electrical_ElectricalLocation, // OK

		[Description("Project - Article")]
		Project_Article_Article, // OK

		[Description("Project - Reports")]
		Project_Reports_Reports, // OK

		[Description("System - UserProfile")]
		System_Users_DefineUserProfile, // OK

		[Description("System - Users")]
		System_Users, // OK

		/// <summary>
		/// This member is 45 and has no Description; keeping it holds
		/// System_User_LicenseeConfiguration at 46 and System_PluginModule_Option at 47.
		/// </summary>
		REMOVED_System_User_LoggedInUsers,

		[Description("System - LicenseeConfiguration")]
		System_User_LicenseeConfiguration, // OK

		[Description("System - option")]
		System_PluginModule_Option, // OK

		/// <summary>
		/// The five removed help permissions hold 48 to 52.
		/// Library_PluginModule_Logical_LocationFormat after them is 53 only while all five stay.
		/// </summary>
		REMOVED_Help_Help_About,
		REMOVED_Help_Help_Help,
		REMOVED_Help_Help_FAQ,
		REMOVED_Help_Help_EMailSupport,
		REMOVED_Help_Help_Update,

		[Description("Library - Logical LocationFormat")]
		Library_PluginModule_Logical_LocationFormat, // OK

		[Description("Library - Scada Template")]
		Library_PluginModule_Scada_Template, // OK

		[Description("Library - Scada TemplateType")]
		Library_PluginModule_Scada_TemplateType, // OK

		[Description("Library - Scada LocationFormat")]
		Library_PluginModule_Scada_LocationFormat, // OK

		[Description("Library - Documentation Typical")]
		Library_PluginModule_Documentation_Typical, // OK

		[Description("Library - Documentation Module")]
		Library_PluginModule_Documentation_Module, // OK

		[Description("Library - Documentation Template")]
		Library_PluginModule_Documentation_Template, // OK

		[Description("Library - Documentation Type")]
		Library_PluginModule_Documentation_Type, // OK

		[Description("Library - Documentation LocationFormat")]
		Library_PluginModule_Documentation_LocationFormat, // OK

		[Description("Library - Manufacturer")]
		Library_Manufacturer,

		/// <summary>
		/// This member is 63 and still has a Description. Library_Maintenance_ManufacturerGroup in
		/// the alias lines equals Library_Manufacturer (62), not this member.
		/// </summary>
		[Description("Library - ManufacturerGroup")]
		REMOVED_Library_ManufacturerGroup,

		[Description("Library - ValueSet")]
		Library_ValueSet, // OK

		[Description("Library - Report Definition")]
		Library_ReportDefinition, // OK

		[Description("Project - Document")]
		Project_Documents_Document, // OK

		/// <summary>
		/// This member is 67, and the two tree members take 68 and 69;
		/// Project_Software_ScadaLocation lands on 70 because of all three.
		/// </summary>
		REMOVED_Library_Configuration_Options, // OK

		REMOVED_Project_ProjectStructure_ProductConfiguration_tree, // OK
		REMOVED_Project_HardwareProduct_ProductConfiguration_tree, // OK

		[Description("Project - Software ScadaLocation")]
		Project_Software_ScadaLocation, // OK

		[Description("Library - LibraryData")]
		Library_LibraryData, // OK

		[Description("Library - Products")]
		Library_Product_Products, // OK

		[Description("Library - DashBoard Definition")]
		Library_DashBoard_Definition, // OK

		/// <summary>
		/// This is the last implicit member, at 74. The next member must carry an explicit number
		/// (83), or it would take 75.
		/// </summary>
		[Description("Project - DashBoard")]
		Project_DashBoard_Dashboard, // OK

		// 75 - 82 not used

		[Description("Project - ProjectStructure")]
		Project_Project_ProjectStructure = 83, // OK

		/// <summary>
		/// 84 is explicit; 85 is skipped by giving the following member 86.
		/// </summary>
		[Description("Project - HardwareProduct")]
		Project_Project_HardwareStructure = 84, // OK

		// 85 not used

		[Description("Library - Tag Structure Format")]
		Library_Tag_Structure_Format = 86, // OK

		/// <summary>
		/// Explicit values 87 to 91 follow in order. Library_Product_ProductNames at 87 sits apart
		/// from Library_Product_Products at 72.
		/// </summary>
		[Description("Library - ProductNames")]
		Library_Product_ProductNames = 87,

		[Description("Library - ProductInterfaces")]
		Library_Product_ProductInterfaces = 88,

		[Description("Library - IO Module")]
		Library_General_IO_Module = 89,

		[Description("Library - Tag Code Format")]
		Library_Tag_Code_Formats = 90,

		/// <summary>
		/// 91 is the highest of the described permissions; 92 belongs to Debug_Only, declared at
		/// the end of the enum.
		/// </summary>
		[Description("Project - Manufacturers")]
		Project_Projects_Manufacturers = 91, // OK

		/// <summary>
		/// Debug_Only must remain last with the close marker intact; new permissions go above it
		/// with the next explicit number, 97.
		/// </summary>
		Administrator = 93,
		/// <summary>
		/// 94 and 95 continue after Administrator at 93, and neither has a Description attribute.
		/// </summary>
		EditAttributeData = 94,
		DefineApplicationConfig = 95,
		/// <summary>
		/// At 96, this is the highest value in the enum.
		/// </summary>
		LogInToTypicalManager = 96,

		/// <summary>
		/// No permission needed (MenuItemTag.NoPermission); Nichts is the same.
		/// </summary>
		Unknown = -1, Nichts = Unknown,

		/// <summary>
		/// Other names that callers use for the members above; the ribbon tag, the executors' switch and
		/// the stored rights meet on one value.
		/// </summary>
		AdjustCompanyStandard = Manager_CompanyStandard_AdjustCompanyStandard, CompanyStandard = Manager_CompanyStandard_AdjustCompanyStandard, Unrestricted = Manager_CompanyStandard_AdjustCompanyStandard,
		/// <summary>
		/// Each alias is a field of its own with no attributes. A DescriptionAttribute lookup on an
		/// alias name therefore finds nothing, and because names share values, Enum.ToString for 1
		/// may return any of the names for 1.
		/// </summary>
		SelectCompanyStandard = Manager_CompanyStandard_SelectCompanyStandard, SelectCompany = Manager_CompanyStandard_SelectCompanyStandard,
		/// <summary>
		/// LogikTemplateTyp and the other two names here are all 2. Parsing any of them from a
		/// string yields the same permission as Library_PluginModule_Logical_TemplateType.
		/// </summary>
		LogicalTemplateType = Library_PluginModule_Logical_TemplateType, LibraryLogicalTemplateTypeMaintenance = Library_PluginModule_Logical_TemplateType, LogikTemplateTyp = Library_PluginModule_Logical_TemplateType,
		ScadaTypical = Library_PluginModule_Scada_Typical, LibraryScadaTypicalMaintenance = Library_PluginModule_Scada_Typical, Manager_Import_ScadaTypical = Library_PluginModule_Scada_Typical,
		LogicalTypical = Library_PluginModule_Logical_Typical, LibraryLogicalTypicalMaintenance = Library_PluginModule_Logical_Typical, Manager_Import_LogicalTypical = Library_PluginModule_Logical_Typical, LogikTypical = Library_PluginModule_Logical_Typical,
		ElectricalTypical = Library_PluginModule_Electrical_Typical, LibraryElectricalTypicalMaintenance = Library_PluginModule_Electrical_Typical, Manager_Import_ElectricalTypical = Library_PluginModule_Electrical_Typical, ElektroTypical = Library_PluginModule_Electrical_Typical,
		Articles = Library_PluginModule_Article, LibraryArticleMaintenance = Library_PluginModule_Article, Manager_Maintenance_Articles = Library_PluginModule_Article,
		Language = Library_General_Language, LibraryLanguageMaintenance = Library_General_Language, Library_Maintenance_Languages = Library_General_Language,
		/// <summary>
		/// Maintenance is an alias of the selection list permission (8), and
		/// CanChangeSelectionListValues is 8 as well.
		/// </summary>
		Maintenance = Library_General_Attributes_SelectionList, Library_Maintenance_SelectionLists = Library_General_Attributes_SelectionList, CanChangeSelectionListValues = Library_General_Attributes_SelectionList,
		/// <summary>
		/// All five names equal 10, the attributes permission.
		/// </summary>
		AttributesAndSelectionList = Library_General_Attributes_Attributes, LibraryAttributeMaintenanceView = Library_General_Attributes_Attributes, Library_Maintenance_AttributesDefinitions = Library_General_Attributes_Attributes, Attributes = Library_General_Attributes_Attributes, Attribut = Library_General_Attributes_Attributes,
		AttributesFilter = Library_General_Attributes_AttributesFilter, FilterMaintenance = Library_General_Attributes_AttributesFilter, Library_Maintenance_AttributeFilters = Library_General_Attributes_AttributesFilter, AttributFilter = Library_General_Attributes_AttributesFilter,
		LibraryIoType = Library_General_IO_Type, LibraryIOTypeMaintenance = Library_General_IO_Type, Library_Maintenance_IoTypes = Library_General_IO_Type, IoBauform = Library_General_IO_Type,
		LibraryIoUnit = Library_General_IO_Unit, LibraryUnitMaintenance = Library_General_IO_Unit, Library_Maintenance_IoUnits = Library_General_IO_Unit, IoGeraet = Library_General_IO_Unit,
		LibraryIoStation = Library_General_IO_Station, LibraryStationMaintenance = Library_General_IO_Station, Library_Maintenance_IoStations = Library_General_IO_Station, IoBaugruppe = Library_General_IO_Station,
		/// <summary>
		/// Here LibraryLocationFormatMaintenance is 15, the IO format permission, a different
		/// number from LibraryElectricalLocationFormatMaintenance (25).
		/// </summary>
		LibraryIoFormat = Library_General_IO_Format, LibraryLocationFormatMaintenance = Library_General_IO_Format, Library_Maintenance_IoFormats = Library_General_IO_Format, ImportExportFormats = Library_General_IO_Format,
		LibrarySymbolicAndText = Library_General_IO_Symbolic, LibraryIOMaintenance = Library_General_IO_Symbolic, Library_Maintenance_IoSymbolic = Library_General_IO_Symbolic,
		LibraryProject = Library_General_Project, LibraryAttributeProjectView = Library_General_Project, Library_Maintenance_ProjectSpecification = Library_General_Project, ProjectTemplate = Library_General_Project,
		LibraryPanel = Library_General_Panel, LibraryAttributePanelView = Library_General_Panel, Library_Maintenance_PanelSpecification = Library_General_Panel, Schaltschrank = Library_General_Panel,
		LogicalModule = Library_PluginModule_Logical_Module, LogicalModules = Library_PluginModule_Logical_Module, LibraryLogicalModuleMaintenance = Library_PluginModule_Logical_Module, Library_Maintenance_LogicalModules = Library_PluginModule_Logical_Module, LogikModule = Library_PluginModule_Logical_Module,
		ScadaModule = Library_PluginModule_Scada_Module, LibraryScadaModuleMaintenance = Library_PluginModule_Scada_Module, Library_Maintenance_ScadaModules = Library_PluginModule_Scada_Module,
		LogicalTemplate = Library_PluginModule_Logical_Template, LibraryLogicalTemplateMaintenance = Library_PluginModule_Logical_Template, Library_Maintenance_LogicalTemplate = Library_PluginModule_Logical_Template, LogikTemplate = Library_PluginModule_Logical_Template,
		ElectricalModule = Library_PluginModule_Electrical_Module, LibraryElectricalModuleMaintenance = Library_PluginModule_Electrical_Module, Library_Maintenance_ElectricalModules = Library_PluginModule_Electrical_Module, ElektroModule = Library_PluginModule_Electrical_Module,
		ElectricalTemplateType = Library_PluginModule_Electrical_TemplateType, LibraryElectricalTemplateTypeMaintenance = Library_PluginModule_Electrical_TemplateType, ElektroTemplateTyp = Library_PluginModule_Electrical_TemplateType,
		ElectricalLocationFormat = Library_PluginModule_Electrical_LocationFormat, LibraryElectricalLocationFormatMaintenance = Library_PluginModule_Electrical_LocationFormat, LocationElektro = Library_PluginModule_Electrical_LocationFormat,
		ElectricalTemplate = Library_PluginModule_Electrical_Template, LibraryElectricalTemplateMaintenance = Library_PluginModule_Electrical_Template, Library_Maintenance_Electrical_Template = Library_PluginModule_Electrical_Template, ElektroTemplate = Library_PluginModule_Electrical_Template,
		/// <summary>
		/// Revisionindex equals Project_Projects (30), so a comparison between the two names sees
		/// one value.
		/// </summary>
		Project = Project_Projects, ProjectView = Project_Projects, ProjectData = Project_Projects, Revisionindex = Project_Projects,
		ProjectSpecification = Project_Projects_ProjectSpecifications, ProjectSpecifications = Project_Projects_ProjectSpecifications,
		Panel = Project_Panel_Panel, ProjectPanel = Project_Panel_Panel, ElectricalProjectPanelView = Project_Panel_Panel,
		IoPanel = Project_Io_Io_IoPanel, ProjectPointList = Project_Io_Io_IoPanel, ProjectIOPanelAccess = Project_Io_Io_IoPanel,
		HardwareConfiguration = Project_Io_Io_HardwareConfiguration, ProjectHardwareConfiguration = Project_Io_Io_HardwareConfiguration,
		IoPosition = Project_Io_Io_IoPosition, ProjectIoPosition = Project_Io_Io_IoPosition, ProjectIOPosition = Project_Io_Io_IoPosition,
		LogicalLocation = Project_Software_LogicalLocation, ProjectLogicalLocation = Project_Software_LogicalLocation, ProjectLogicalAccess = Project_Software_LogicalLocation, LogicalLocations = Project_Software_LogicalLocation, LogicalLocationSoftware = Project_Software_LogicalLocation,
		Engineering = Project_Engineering_Engineering, ProjectEngineering = Project_Engineering_Engineering, ProjectEngineeringEngineering = Project_Engineering_Engineering,
		ElectricalPanel = Project_Electrical_Panel, ProjectElectricalPanel = Project_Electrical_Panel, ProjectElectricalAccess = Project_Electrical_Panel,
		ElectricalLocation = Project_Electrical_ElectricalLocation, ProjectElectricalLocation = Project_Electrical_ElectricalLocation, ProjectElectricalLocationAccess = Project_Electrical_ElectricalLocation,
		Report = Project_Reports_Reports, ProjectReports = Project_Reports_Reports, ProjectReportView = Project_Reports_Reports,
		UserProfiles = System_Users_DefineUserProfile, DefineUserProfiles = System_Users_DefineUserProfile,
		/// <summary>
		/// Maintenance_UserProfile is 44 (System_Users), while UserProfiles and DefineUserProfiles
		/// are 43, so these similar names point at different numbers.
		/// </summary>
		SystemUsers = System_Users, UserMaintenance = System_Users, Maintenance_UserProfile = System_Users,
		SystemTenants = System_User_LicenseeConfiguration, SystemLicenseConfigurationView = System_User_LicenseeConfiguration, CanViewUtilsLicense = System_User_LicenseeConfiguration,
		SystemSettings = System_PluginModule_Option, SystemOptions = System_PluginModule_Option, Maintenance_SystemOptions = System_PluginModule_Option,
		LogicalLocationFormat = Library_PluginModule_Logical_LocationFormat, LibraryProjectLogicalLocationFormatMaintenance = Library_PluginModule_Logical_LocationFormat, LocationLogical = Library_PluginModule_Logical_LocationFormat,
		ScadaTemplate = Library_PluginModule_Scada_Template, LibraryScadaTemplateMaintenance = Library_PluginModule_Scada_Template,
		ScadaTemplateType = Library_PluginModule_Scada_TemplateType, LibraryScadaTemplateTypeMaintenance = Library_PluginModule_Scada_TemplateType, ScadaTemplateTyp = Library_PluginModule_Scada_TemplateType,
		ScadaLocationFormat = Library_PluginModule_Scada_LocationFormat, LibraryScadaLocationFormatMaintenance = Library_PluginModule_Scada_LocationFormat, LocationScada = Library_PluginModule_Scada_LocationFormat,
		DocumentationTypical = Library_PluginModule_Documentation_Typical, LibraryDocumentTypicalMaintenance = Library_PluginModule_Documentation_Typical,
		DocumentationModule = Library_PluginModule_Documentation_Module, LibraryDocumentModuleMaintenance = Library_PluginModule_Documentation_Module, DokumentationModule = Library_PluginModule_Documentation_Module,
		DocumentationTemplate = Library_PluginModule_Documentation_Template, LibraryDocumentTemplateMaintenance = Library_PluginModule_Documentation_Template, DokumentationTemplate = Library_PluginModule_Documentation_Template,
		DocumentationType = Library_PluginModule_Documentation_Type, LibraryDocumentTemplateTypeMaintenance = Library_PluginModule_Documentation_Type, Dokumentationsart = Library_PluginModule_Documentation_Type, DokumentationTemplateTyp = Library_PluginModule_Documentation_Type,
		DocumentationLocationFormat = Library_PluginModule_Documentation_LocationFormat, LibraryDocumentLocationFormatMaintenance = Library_PluginModule_Documentation_LocationFormat, LocationDokumentation = Library_PluginModule_Documentation_LocationFormat,
		Manufacturer = Library_Manufacturer, LibraryValueSetManufacturerMaintenance = Library_Manufacturer, Library_Maintenance_ManufacturerGroup = Library_Manufacturer,
		ValueSet = Library_ValueSet, ValueSets = Library_ValueSet, LibraryValueSetMaintenance = Library_ValueSet, Library_Maintenance_ValueSet = Library_ValueSet, Wert = Library_ValueSet,
		LibraryReport = Library_ReportDefinition, LibraryReportMaintenance = Library_ReportDefinition, Library_Maintenance_ReportDefinitions = Library_ReportDefinition,
		Document = Project_Documents_Document, ProjectDocuments = Project_Documents_Document, ProjectDocumentAccess = Project_Documents_Document,
		ScadaLocation = Project_Software_ScadaLocation, ProjectScadaLocation = Project_Software_ScadaLocation, ProjectScadaAccess = Project_Software_ScadaLocation, ScadaLocations = Project_Software_ScadaLocation, EditingScadaLocation = Project_Software_ScadaLocation,
		/// <summary>
		/// AdministratorOnly is 71, the library data permission, which differs from Administrator
		/// (93).
		/// </summary>
		LibraryData = Library_LibraryData, AdministratorOnly = Library_LibraryData, Library_Maintenance_LibraryData_Attributes = Library_LibraryData,
		ProductRelatedProduct = Library_Product_Products, LibraryProductView = Library_Product_Products, Library_Maintenance_Products = Library_Product_Products,
		LibraryDashboard = Library_DashBoard_Definition, LibraryDashboardMaintenance = Library_DashBoard_Definition, Library_Maintenance_Dashboard = Library_DashBoard_Definition,
		Dashboard = Project_DashBoard_Dashboard, ProjectDashboard = Project_DashBoard_Dashboard, ProjectDashboardView = Project_DashBoard_Dashboard,
		ProjectStructure = Project_Project_ProjectStructure, ProjectProductStructure = Project_Project_ProjectStructure, LogicalProductStruktur = Project_Project_ProjectStructure,
		HardwareStructure = Project_Project_HardwareStructure, ProjectHardwareStructure = Project_Project_HardwareStructure, LogicalHardwareStruktur = Project_Project_HardwareStructure,
		LibraryCodeStructure = Library_Tag_Structure_Format, LibraryTagStructureFormatMaintenance = Library_Tag_Structure_Format, Library_Maintenance_Tag_Structure_Format = Library_Tag_Structure_Format,
		ProductRelatedProductNames = Library_Product_ProductNames, LibraryProductName = Library_Product_ProductNames, Library_Maintenance_ProductNames = Library_Product_ProductNames,
		ProductRelatedProductInterfaces = Library_Product_ProductInterfaces, LibraryProductInterface = Library_Product_ProductInterfaces, Library_Maintenance_ProductInterfaces = Library_Product_ProductInterfaces, Schnittstelle = Library_Product_ProductInterfaces,
		/// <summary>
		/// IoModule here is 89. The same name in GuiPresentationType equals Module (2), because the
		/// two enums number it independently.
		/// </summary>
		LibraryIOModule = Library_General_IO_Module, LibraryModuleMaintenance = Library_General_IO_Module, Library_Maintenance_IoModules = Library_General_IO_Module, IoModule = Library_General_IO_Module,
		LibraryCodeFormats = Library_Tag_Code_Formats, LibraryTagCodeFormatMaintenance = Library_Tag_Code_Formats, Library_Maintenance_Tag_Code_Formats = Library_Tag_Code_Formats,
		/// <summary>
		/// Both names equal 91.
		/// </summary>
		ProjectImportExportManufacturers = Project_Projects_Manufacturers, ProjectManufacturer = Project_Projects_Manufacturers,
		/// <summary>
		/// DevelopmentFunctions refers to Debug_Only before its declaration; C# allows this forward
		/// reference within one enum, and the alias equals 92.
		/// </summary>
		DevelopmentFunctions = Debug_Only,

		/// <summary>
		/// 92 fills the gap between 91 and Administrator at 93.
		/// </summary>
		Debug_Only = 92 //#close#, DO NOT REMOVE USERPERMISSION #close# !!!!
	}
}
