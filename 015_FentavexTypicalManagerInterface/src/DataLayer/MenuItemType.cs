namespace Fentavex.TypicalManager.Interface.DataLayer
{
	/// <summary>
	/// Values are grouped in blocks of hundreds per menu area, so a new entry should take the next
	/// free number inside its block instead of shifting existing ones.
	/// </summary>
	public enum MenuItemType
	{
		/// <summary>
		/// Zero is the default of an unset field, so an unassigned menu item reads as Undefined
		/// rather than a real entry.
		/// </summary>
		Undefined = 0,

		/// <summary>
		/// 100: Support Information
		/// </summary>
		SupportInformation = 100,

		/// <summary>
		/// Numbers continue from the block start 100; keep them explicit so stored or compared
		/// values stay stable.
		/// </summary>
		SupportHelp = 101,
		SupportAbout = 102,
		
		/// <summary>
		/// 200: Developer
		/// </summary>
		DeveloperDeleteUserSetting = 200,

		DeveloperDeleteUserSettingAll = 201,
		
		/// <summary>
		/// 300: Project View
		/// </summary>
		ProjectViewControl = 300,

		/// <summary>
		/// The Project View block spans 300 to 399; a third entry would be 302.
		/// </summary>
		ProjectViewChange = 301,
		
		/// <summary>
		/// 400: Manager
		/// </summary>
		ManagerCompanyStandardAdjust = 400,

		ManagerCompanyStandardSelect = 401,
		
		/// <summary>
		/// 500: System
		/// </summary>
		SystemOptions = 500,

		SystemLicenseConfiguration = 501,

		/// <summary>
		/// The System block currently ends at 502; the next free value is 503.
		/// </summary>
		SystemUsers = 502,
		
		/// <summary>
		/// 600: Project
		/// </summary>
		ProjectDashBoard = 600,

		/// <summary>
		/// Project entries run from 600 to 616 in alphabetical order, but order carries no meaning;
		/// only the explicit numbers matter.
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
		ProjectSoftwareScadaLocation = 616,
		
		/// <summary>
		/// ActiveUsers alone opens the 700 block, which has no summary heading like the other
		/// blocks.
		/// </summary>
		ActiveUsers = 700,
		
		/// <summary>
		/// 1000: Library
		/// </summary>
		LibraryArticle = 1000,

		/// <summary>
		/// The Library block starts at 1000, leaving 800 and 900 unused; entries run up to 1042, so
		/// the next is 1043.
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
		LibraryValueSet = 1042,
		
		/// <summary>
		/// 1100: Control Center
		/// </summary>
		Databases = 1100,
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
		SyncAD = 1126,
	}
}
