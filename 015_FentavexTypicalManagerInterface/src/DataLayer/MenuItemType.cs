/*
 * Numbers the menu and explorer entries the client can open, in blocks of a hundred per area:
 * support, developer, project view, manager, system, project, active users, library and control
 * center, with a block at 2000 for explorer and library data kinds. Most names after the library
 * block are aliases, which are further names bound to an existing member. Any of them gives the
 * same number. Because aliases share a value, Enum.ToString on such a value may return any of its
 * names, and a switch can carry each value in only one case label.
 */
namespace Fentavex.TypicalManager.Interface.DataLayer
{
	/// <summary>
	/// Every member has an explicit value, so each number stays fixed wherever the member sits in
	/// the list; moving lines around changes no value.
	/// </summary>
	public enum MenuItemType
	{
		/// <summary>
		/// 0 is default(MenuItemType), so an uninitialised field or array element reads as
		/// Undefined rather than as a real menu entry.
		/// </summary>
		Undefined = 0,

		/// <summary>
		/// 100: Support Information
		/// </summary>
		SupportInformation = 100,

		/// <summary>
		/// Values inside a block are consecutive: SupportHelp is 101 and SupportAbout 102, one past
		/// the block's first member at 100.
		/// </summary>
		SupportHelp = 101,
		SupportAbout = 102,
		
		/// <summary>
		/// 200: Developer
		/// </summary>
		DeveloperDeleteUserSetting = 200,

		/// <summary>
		/// The developer block is 200 and 201; DevDeleteUserSetting and DevDeleteAllUserSetting
		/// further down resolve to these two numbers.
		/// </summary>
		DeveloperDeleteUserSettingAll = 201,
		
		/// <summary>
		/// 300: Project View
		/// </summary>
		ProjectViewControl = 300,

		/// <summary>
		/// The project view block is 300 and 301; CalculateConfiguration and ConfigurationChanges
		/// are the same two values under other names.
		/// </summary>
		ProjectViewChange = 301,
		
		/// <summary>
		/// 400: Manager
		/// </summary>
		ManagerCompanyStandardAdjust = 400,

		/// <summary>
		/// The manager block is 400 and 401; CompanyStandardCreate equals 400 and
		/// CompanyStandardOffer equals 401.
		/// </summary>
		ManagerCompanyStandardSelect = 401,
		
		/// <summary>
		/// 500: System
		/// </summary>
		SystemOptions = 500,

		SystemLicenseConfiguration = 501,

		/// <summary>
		/// SystemAdministrationMaintenance further down is an alias of this member (502), not of
		/// SystemOptions (500).
		/// </summary>
		SystemUsers = 502,
		
		/// <summary>
		/// 600: Project
		/// </summary>
		ProjectDashBoard = 600,

		/// <summary>
		/// The project block runs from 600 through 616, and each member in it has one or more
		/// aliases further down.
		/// </summary>
		ProjectDocuments = 601,
		ProjectElectricalElectricalLocation = 602,
		ProjectElectricalPanel = 603,
		ProjectEngineeringMultidisciplinary = 604,
		ProjectEngineeringIo = 605,
		ProjectEngineeringMonodisciplinary = 606,
		ProjectIoHardwareConfiguration = 607,
		ProjectIoPanel = 608,
		ProjectIoPosition = 609,
		ProjectPanel = 610,
		ProjectProjectHardwareStructure = 611,
		ProjectProjectProjectStructure = 612,
		ProjectProjects = 613,
		ProjectReports = 614,
		ProjectSoftwareLogicalLocation = 615,
		/// <summary>
		/// 616 ends the project block; 617 to 699 are free, so a new project entry can take 617
		/// without meeting ActiveUsers at 700.
		/// </summary>
		ProjectSoftwareScadaLocation = 616,
		
		/// <summary>
		/// This member is alone in the 700 block; UserActivity and user_activity are aliases of it.
		/// </summary>
		ActiveUsers = 700,
		
		/// <summary>
		/// 1000: Library
		/// </summary>
		LibraryArticle = 1000,

		/// <summary>
		/// The library block runs from 1000 to 1042, numbered in the ordinal order of the member
		/// names. A new screen given 1043 leaves every existing number unchanged, while slotting it
		/// in alphabetically would shift all later values.
		/// </summary>
		LibraryAttributes = 1001,
		LibraryAttributesFilter = 1002,
		LibraryAttributesSelectionList = 1003,
		LibraryDashBoard = 1004,
		LibraryDocumentationLocationFormat = 1005,
		LibraryDocumentationModule = 1006,
		LibraryDocumentationTemplate = 1007,
		LibraryDocumentationType = 1008,
		LibraryDocumentationTypical = 1009,
		LibraryElectricalLocationFormat = 1010,
		LibraryElectricalModule = 1011,
		LibraryElectricalTemplate = 1012,
		LibraryElectricalTemplateType = 1013,
		LibraryElectricalTypical = 1014,
		LibraryIoFormat = 1015,
		LibraryIoModule = 1016,
		LibraryIoStation = 1017,
		LibraryIoSymbolic = 1018,
		LibraryIoType = 1019,
		LibraryIoUnit = 1020,
		LibraryLanguage = 1021,
		LibraryLibraryData = 1022,
		LibraryLogicalLocationFormat = 1023,
		LibraryLogicalModule = 1024,
		LibraryLogicalTemplate = 1025,
		LibraryLogicalTemplateType = 1026,
		LibraryLogicalTypical = 1027,
		LibraryManufacturer = 1028,
		LibraryPanel = 1029,
		LibraryProductInterfaces = 1030,
		LibraryProductNames = 1031,
		LibraryProducts = 1032,
		LibraryProject = 1033,
		LibraryReport = 1034,
		LibraryScadaLocationFormat = 1035,
		LibraryScadaModule = 1036,
		LibraryScadaTemplate = 1037,
		LibraryScadaTemplateType = 1038,
		LibraryScadaTypical = 1039,
		LibraryTagCodeFormats = 1040,
		LibraryTagStructureFormat = 1041,
		/// <summary>
		/// 1042 is the last library value; 1043 to 1099 are unused before the control center starts
		/// at 1100.
		/// </summary>
		LibraryValueSet = 1042,

		/// <summary>
		/// Explorer folder and library data kinds that ImageService and the team button use; no menu
		/// item above means them.
		/// </summary>
		Electrical = 2000, ElectricalModules = 2001, Engineering = 2002, IO = 2003, IOModules = 2004, IOTemplates = 2005, IOTypicals = 2006, LibraryData_IOTemplateItems = 2007, LibraryData_ProtocolItems = 2008, LibraryData_ProtocolItemsItems = 2009, LibraryData_SymbolTextItems = 2010, Logical = 2011, LogicalModules = 2012, ModuleIOItems = 2013, Queries = 2014, Query = 2015, Scada = 2016, ScadaModules = 2017, TemplateIOItems = 2018, TemplatePanel = 2019, TypicalIOItems = 2020, pw365_user = 2021,

		/// <summary>
		/// Other names that MenuManager, MenuToolTipManager, ImageService, MainForm and the engineering
		/// screen use for the items above.
		/// </summary>
		UserActivity = ActiveUsers, user_activity = ActiveUsers,
		/// <summary>
		/// Support and SupportSupport both resolve to 100, so a switch over MenuItemType can hold a
		/// case for SupportInformation or for one of these names, never for two of them.
		/// </summary>
		SupportSupport = SupportInformation, Support = SupportInformation,
		Help = SupportHelp,
		About = SupportAbout,
		CalculateConfiguration = ProjectViewControl,
		ConfigurationChanges = ProjectViewChange,
		DevDeleteUserSetting = DeveloperDeleteUserSetting,
		DevDeleteAllUserSetting = DeveloperDeleteUserSettingAll,
		CompanyStandardCreate = ManagerCompanyStandardAdjust,
		CompanyStandardOffer = ManagerCompanyStandardSelect,
		SystemAdministrationMaintenance = SystemUsers,
		SystemLicenseConfigurationMaintenance = SystemLicenseConfiguration,
		/// <summary>
		/// ProjectDashboardMaintenance, GondolaDashboard_Project and Dashboards each convert to the
		/// int 600, and each parses back to the same value as ProjectDashBoard.
		/// </summary>
		ProjectDashboardMaintenance = ProjectDashBoard, GondolaDashboard_Project = ProjectDashBoard, Dashboards = ProjectDashBoard,
		ProjectDocumentMaintenance = ProjectDocuments, documents = ProjectDocuments, Documents = ProjectDocuments,
		ProjectElectricalLocationMaintenance = ProjectElectricalElectricalLocation, electrical_location = ProjectElectricalElectricalLocation,
		ProjectElectricalMaintenance = ProjectElectricalPanel, electrical_panel = ProjectElectricalPanel,
		ProjectEngineeringCable = ProjectEngineeringMultidisciplinary, engineering_chapter = ProjectEngineeringMultidisciplinary, LoggedIn = ProjectEngineeringMultidisciplinary,
		engineering_input = ProjectEngineeringIo, Projects = ProjectEngineeringIo,
		ProjectEngineering = ProjectEngineeringMonodisciplinary, engineering_output = ProjectEngineeringMonodisciplinary,
		ProjectHardwareConfiguration = ProjectIoHardwareConfiguration, hardware_configuration = ProjectIoHardwareConfiguration,
		ProjectIoPanelMaintenance = ProjectIoPanel, io_panel = ProjectIoPanel,
		ProjectIoPositionMaintenance = ProjectIoPosition, io_position = ProjectIoPosition,
		/// <summary>
		/// Panel and panel differ only in case, and C# keeps both as separate names. Both equal
		/// ProjectPanel (610), so a case-insensitive Enum.Parse of "PANEL" yields 610 whichever
		/// name it matches.
		/// </summary>
		ProjectElectricalPanelMaintenance = ProjectPanel, panel = ProjectPanel, Panel = ProjectPanel,
		ProjectHardwareStructure = ProjectProjectHardwareStructure, hardware_structure = ProjectProjectHardwareStructure,
		ProjectStructure = ProjectProjectProjectStructure, product_structure = ProjectProjectProjectStructure, ProjectProductsStructure = ProjectProjectProjectStructure,
		ProjectMaintenance = ProjectProjects, project = ProjectProjects, Project = ProjectProjects,
		ProjectReportMaintenance = ProjectReports, reports = ProjectReports,
		ProjectLogicalMaintenance = ProjectSoftwareLogicalLocation, logical_location = ProjectSoftwareLogicalLocation,
		ProjectScadaMaintenance = ProjectSoftwareScadaLocation, scada_location = ProjectSoftwareScadaLocation,
		/// <summary>
		/// The LibraryData_ names in these alias lines share the library numbers
		/// (LibraryData_ArticleItems is 1000). The LibraryData_ names at 2007 to 2010 have values
		/// of their own.
		/// </summary>
		LibraryArticleMaintenance = LibraryArticle, article = LibraryArticle, LibraryData_ArticleItems = LibraryArticle,
		LibraryAttributesMaintenance = LibraryAttributes, attributes = LibraryAttributes, LibraryData_ArticleAttributeListItems = LibraryAttributes,
		LibraryAttributesFilterMaintenance = LibraryAttributesFilter, attributes_filter = LibraryAttributesFilter, LibraryData_ArticleFilterItems = LibraryAttributesFilter,
		selection_list = LibraryAttributesSelectionList, LibraryData_ArticleSelectionListItems = LibraryAttributesSelectionList,
		LibraryDashboardMaintenance = LibraryDashBoard, GondolaDashboard_Library = LibraryDashBoard, LibraryData_Dashboard = LibraryDashBoard,
		LibraryDocumentLocationFormatMaintenance = LibraryDocumentationLocationFormat, documentation_location_format = LibraryDocumentationLocationFormat, LibraryData_DocumentFormatItems = LibraryDocumentationLocationFormat,
		LibraryDocumentModuleMaintenance = LibraryDocumentationModule, documentation_module = LibraryDocumentationModule, LibraryData_DocumentModuleItems = LibraryDocumentationModule,
		LibraryDocumentTemplateMaintenance = LibraryDocumentationTemplate, documentation_template = LibraryDocumentationTemplate, LibraryData_DocumentTemplateItems = LibraryDocumentationTemplate,
		LibraryDocumentTemplateTypeMaintenance = LibraryDocumentationType, documentation_type = LibraryDocumentationType, LibraryData_DocumentTypeItems = LibraryDocumentationType,
		LibraryDocumentTypicalMaintenance = LibraryDocumentationTypical, documentation_typical = LibraryDocumentationTypical, LibraryData_DocumentTypicalItems = LibraryDocumentationTypical,
		LibraryElectricalLocationFormatMaintenance = LibraryElectricalLocationFormat, electrical_location_format = LibraryElectricalLocationFormat, LibraryData_ElectricalFormatItems = LibraryElectricalLocationFormat,
		LibraryElectricalModuleMaintenance = LibraryElectricalModule, electrical_module = LibraryElectricalModule, LibraryData_ElectricalModuleItems = LibraryElectricalModule,
		LibraryTemplateDesignSetMaintenance = LibraryElectricalTemplate, electrical_template = LibraryElectricalTemplate, LibraryData_ElectricalTemplateItems = LibraryElectricalTemplate,
		LibraryElectricalTemplateTypeMaintenance = LibraryElectricalTemplateType, electrical_template_type = LibraryElectricalTemplateType, LibraryData_ElectricalTypeItems = LibraryElectricalTemplateType,
		LibraryElectricalTypicalMaintenance = LibraryElectricalTypical, electrical_typical = LibraryElectricalTypical, LibraryData_ElectricalTypicalItems = LibraryElectricalTypical,
		LibraryLocationFormatMaintenance = LibraryIoFormat, io_format = LibraryIoFormat, LibraryData_IOFormatItems = LibraryIoFormat,
		LibraryIoModuleMaintenance = LibraryIoModule, io_module = LibraryIoModule, LibraryData_IOModuleItems = LibraryIoModule,
		LibraryIoStationMaintenance = LibraryIoStation, io_station = LibraryIoStation,
		LibraryIoMaintenance = LibraryIoSymbolic, io_text = LibraryIoSymbolic, LibraryData_SymbolItems = LibraryIoSymbolic,
		LibraryIoTypeMaintenance = LibraryIoType, io_type = LibraryIoType,
		LibraryIoUnitMaintenance = LibraryIoUnit, io_unit = LibraryIoUnit,
		LibraryLanguageMaintenance = LibraryLanguage, language = LibraryLanguage, LibraryData_Language = LibraryLanguage,
		/// <summary>
		/// LibraryData is itself an alias name here, equal to 1022, and is a separate member from
		/// the LibraryData_ prefixed names.
		/// </summary>
		LibraryData = LibraryLibraryData, library_data = LibraryLibraryData, LibraryData_Library = LibraryLibraryData,
		LibraryLogicalLocationFormatMaintenance = LibraryLogicalLocationFormat, logical_location_format = LibraryLogicalLocationFormat, LibraryData_LogicalFormat = LibraryLogicalLocationFormat,
		LibraryLogicalModuleMaintenance = LibraryLogicalModule, logical_module = LibraryLogicalModule, LibraryData_LogicalModuleItems = LibraryLogicalModule,
		LibraryLogicalTemplateMaintenance = LibraryLogicalTemplate, logical_template = LibraryLogicalTemplate, LibraryData_LogicalTemplateItems = LibraryLogicalTemplate,
		LibraryLogicalTemplateTypeMaintenance = LibraryLogicalTemplateType, logical_template_type = LibraryLogicalTemplateType, LibraryData_LogicalTypeItems = LibraryLogicalTemplateType,
		LibraryLogicalTypicalMaintenance = LibraryLogicalTypical, logical_typical = LibraryLogicalTypical, LibraryData_LogicalTypicalItems = LibraryLogicalTypical,
		LibraryValueSetManufacturerMaintenance = LibraryManufacturer, manufacturer = LibraryManufacturer,
		LibraryAttributesPanelView = LibraryPanel, panel_library = LibraryPanel,
		LibraryProductInterface = LibraryProductInterfaces, part_number = LibraryProductInterfaces, LibraryData_ProductInterfaceItems = LibraryProductInterfaces,
		LibraryProductName = LibraryProductNames, productname = LibraryProductNames, LibraryData_ProductNameItems = LibraryProductNames,
		LibraryProduct = LibraryProducts, product = LibraryProducts, LibraryData_ProductsItems = LibraryProducts,
		LibraryAttributesSpecificView = LibraryProject, library_project = LibraryProject,
		LibraryReportMaintenance = LibraryReport, library_reports = LibraryReport,
		LibraryScadaLocationFormatMaintenance = LibraryScadaLocationFormat, scada_location_format = LibraryScadaLocationFormat, LibraryData_ScadaFormatItems = LibraryScadaLocationFormat,
		LibraryScadaModuleMaintenance = LibraryScadaModule, scada_module = LibraryScadaModule, LibraryData_ScadaModuleItems = LibraryScadaModule,
		LibraryScadaTemplateMaintenance = LibraryScadaTemplate, scada_template = LibraryScadaTemplate, LibraryData_ScadaTemplateItems = LibraryScadaTemplate,
		LibraryScadaTemplateTypeMaintenance = LibraryScadaTemplateType, scada_template_type = LibraryScadaTemplateType, LibraryData_ScadaTypeItems = LibraryScadaTemplateType,
		LibraryScadaTypicalMaintenance = LibraryScadaTypical, scada_typical = LibraryScadaTypical, LibraryData_ScadaTypicalItems = LibraryScadaTypical,
		LibraryTagCodeFormatMaintenance = LibraryTagCodeFormats, tag_codeformat = LibraryTagCodeFormats,
		LibraryTagStructureFormatMaintenance = LibraryTagStructureFormat, tag_structureformat = LibraryTagStructureFormat,
		/// <summary>
		/// This is the last alias line. A member declared after it without a value would take
		/// LibraryValueSet + 1, which is 1043, so the control center members below spell out their
		/// numbers.
		/// </summary>
		LibraryValueSetMaintenance = LibraryValueSet, ValueSet = LibraryValueSet,
		
		/// <summary>
		/// 1100: Control Center
		/// </summary>
		Databases = 1100,
		/// <summary>
		/// The control center block runs from 1100 to 1126. It follows the aliases in source order
		/// but keeps its own numbers, because each member is explicit.
		/// </summary>
		Databases_UpdateDatabases_Menu = 1101,
		Databases_UpdateDatabases = 1102,
		Databases_NewDatabase = 1103,
		Databases_DeleteDatabase = 1104,
		Databases_CleanDatabases = 1105,
		Databases_RenameDatabase = 1106,
		Databases_CopyDatabase = 1107,
		Databases_OptimizeDatabase = 1108,
		ExportUserSettings = 1109,
		ImportUserSettings = 1110,
		CopyUserSettings = 1111,
		ClearUserSettings = 1112,
		/// <summary>
		/// User actions run from 1113 to 1121, then AddGroup is 1122. DisableUser at 1124 is not
		/// next to EnableUser at 1119, so a range check over the user actions cannot assume they
		/// are contiguous.
		/// </summary>
		Users = 1113,
		AddUser = 1114,
		DeleteUser = 1115,
		EditUser = 1116,
		CopyUser = 1117,
		UserSettings = 1118,
		EnableUser = 1119,
		ExportUser = 1120,
		ImportUser = 1121,
		AddGroup = 1122,
		OpenSSMS = 1123,
		DisableUser = 1124,
		EditLookAndFeel = 1125,
		/// <summary>
		/// SyncAD at 1126 is the highest control center value; 1127 is the next free number below
		/// the explorer block at 2000.
		/// </summary>
		SyncAD = 1126,
	}
}
