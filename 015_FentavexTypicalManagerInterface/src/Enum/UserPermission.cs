using System.ComponentModel;

namespace Fentavex.TypicalManager.Interface.Enum
{
	/// <summary>
	/// Members before Project_Project_ProjectStructure take implicit values 0 to 74 from their
	/// position, so never insert, remove or reorder them; retired ones stay with a REMOVED prefix
	/// to hold their number.
	/// </summary>
	public enum UserPermission : int
	{
		/// <summary>
		/// This first member has value 0, the default of an unset permission field.
		/// </summary>
		[Description("Manager - CompanyStandard")]
		Manager_CompanyStandard_AdjustCompanyStandard, // OK

		[Description("Manager - Select CompanyStandard")]
		Manager_CompanyStandard_SelectCompanyStandard, // OK

		[Description("Library - Logical TemplateType")]
		Library_PluginModule_Logical_TemplateType, // OK

		/// <summary>
		/// The name says Typical but the description says TemplateType, and
		/// Library_PluginModule_Scada_TemplateType has the same description; go by the name when
		/// matching.
		/// </summary>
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
		/// Kept without a Description to keep value 9 occupied for every member below it.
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

		[Description("Library - Electrical Module Element")]
		Library_PluginModule_ElectricalModule_ElectricalModuleElement, // OK

		[Description("Library - Electrical TemplateType")]
		Library_PluginModule_Electrical_TemplateType, // OK

		[Description("Library - Electrical LocationFormat")]
		Library_PluginModule_Electrical_LocationFormat, // OK

		[Description("Library - Electrical Template")]
		Library_PluginModule_Electrical_Template, // OK

		/// <summary>
		/// Has the same description as Library_PluginModule_Article, so descriptions cannot be used
		/// as unique keys.
		/// </summary>
		[Description("Library - Article")]
		Library_Article_Article_Article, // OK

		[Description("Library - ArticleType")]
		Library_Article_Article_ArticleType, // OK

		[Description("Library - ArticleDefinition")]
		Library_Article_Article_ArticleDefinition, // OK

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
		/// Description text may differ from the member name; the value is what counts.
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
		/// Placeholder holding value 45 so later implicit values keep their number.
		/// </summary>
		REMOVED_System_User_LoggedInUsers,

		[Description("System - LicenseeConfiguration")]
		System_User_LicenseeConfiguration, // OK

		[Description("System - option")]
		System_PluginModule_Option, // OK

		/// <summary>
		/// These five placeholders hold values 49 to 53 in sequence.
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

		/// <summary>
		/// Has no trailing OK marker, unlike most neighbours.
		/// </summary>
		[Description("Library - Manufacturer")]
		Library_Manufacturer,

		/// <summary>
		/// Removed but keeps a Description, so listings driven by Description may still show it.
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
		/// Holds value 65; the two placeholders after it hold 66 and 67.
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
		/// Last implicit member, value 74; the comment below records 75 to 82 as unused.
		/// </summary>
		[Description("Project - DashBoard")]
		Project_DashBoard_Dashboard, // OK

		// 75 - 82 not used

		[Description("Project - ProjectStructure")]
		Project_Project_ProjectStructure = 83, // OK

		/// <summary>
		/// Explicit values from here on; keep them unique and skip the unused numbers noted around
		/// them.
		/// </summary>
		[Description("Project - HardwareProduct")]
		Project_Project_HardwareStructure = 84, // OK

		// 85 not used

		[Description("Library - Tag Structure Format")]
		Library_Tag_Structure_Format = 86, // OK

		/// <summary>
		/// From 87 on members lack the OK marker; value 85 stays unused.
		/// </summary>
		[Description("Library - ProductNames")]
		Library_Product_ProductNames = 87,

		[Description("Library - ProductInterfaces")]
		Library_Product_ProductInterfaces = 88,

		[Description("Library - IO Module")]
		Library_General_IO_Module = 89,

		[Description("Library - Tag Code Format")]
		Library_Tag_Code_Formats = 90,

		[Description("Project - Manufacturers")]
		Project_Projects_Manufacturers = 91, // OK

		/// <summary>
		/// Debug_Only must remain last with the close marker intact; new permissions go above it
		/// with the next explicit number, 93.
		/// </summary>
		Debug_Only = 92 //#close#, DO NOT REMOVE USERPERMISSION #close# !!!!
	}
}
