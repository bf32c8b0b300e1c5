/*
 * Numbers the application's functions by area, such as manager, library maintenance, plugin
 * modules, project and system. Explicit values leave gaps between the groups. The only two names
 * with the same value are AttributeGroup and Library_Maintenance_AttributeGroup, both 11. An
 * implicit member always counts on from the member just before it, so an insertion shifts the rest
 * of its run up to the next explicit value and can collide with that value.
 */
namespace Fentavex.TypicalManager.Client.Utils
{
    public enum TmFunctions
    {
        None,
        None_Selected,
        Manager_Maintenance_CompanyStandard,
        Manager_Select_CompanyStandard,

        /// <summary>
        /// The explicit 4, and the 6 below, equal what implicit counting would give. They pin the
        /// values without changing them.
        /// </summary>
        Library_PluginModule_Logical_TemplateType = 4,
        Manager_Import_LogicalTypical,
        Manager_Import_ScadaTypical = 6,
        Manager_Import_ElectricalTypical,
        Manager_Maintenance_Articles,
        Library_Maintenance_Languages,
        Library_Maintenance_SelectionLists,
        Library_Maintenance_AttributeGroup,
        /// <summary>
        /// Alias of 11: a switch cannot use both names as separate cases, and ToString for 11 may
        /// return either name.
        /// </summary>
        AttributeGroup = Library_Maintenance_AttributeGroup,
        /// <summary>
        /// The alias sits just before this member, so this member is 12 and AttributeFilters is 13.
        /// 14 is unused.
        /// </summary>
        Library_Maintenance_AttributesDefinitions,
        Library_Maintenance_AttributeFilters,

        Library_Maintenance_IoTypes = 15,
        Library_Maintenance_IoUnits = 16,
        Library_Maintenance_IoStations = 17,
        Library_Maintenance_IoFormats = 18,
        Library_Maintenance_IoSymbolic = 19,
        Library_Maintenance_IoFormatConfig = 20,
        Library_Maintenance_ProjectSpecification = 21,
        Library_Maintenance_PanelSpecification = 22, 

        /// <summary>
        /// 23 and 24 are unused. Further on, 28, 31 and 33 to 35 are also skipped.
        /// </summary>
        Library_Maintenance_LogicalModules = 25,
        Library_Maintenance_ElectricalModules = 26, 
        Library_Maintenance_Electrical_Template= 27,
        Library_Maintenance_ScadaModules = 29,
        Library_Maintenance_LogicalTemplate = 30,
        Project_Maintenance_Projects = 32,
        Project_Maintenance_LogicalLocations = 36, 
        Project_Maintenance_Engineering = 37,
        Project_Maintenance_Panel = 38,
        Project_Maintenance_IoPanel = 39,
        Project_Maintenance_HardwareConfiguration = 40,
        Project_Maintenance_IoPosition = 41,
        Project_Maintenance_ElectricalPanel=42,
        Project_Maintenance_ElectricalLocation=43,
        Project_Reports = 44,
        /// <summary>
        /// UserProfile continues implicitly at 45. SystemOptions jumps to 48, leaving 46, 47 and 49
        /// unused.
        /// </summary>
        System_Maintenance_UserProfile,
        System_Maintenance_SystemOptions = 48,

        /// <summary>
        /// Implicit run from 50 to Documentation_LocationFormat at 59; 60 is unused.
        /// </summary>
        Library_PluginModule_Electrical_LocationFormat = 50,
        Library_PluginModule_Logical_LocationFormat,
        Library_PluginModule_Scada_Template,
        Library_PluginModule_Scada_TemplateType,
        Library_PluginModule_Scada_LocationFormat,
        Library_PluginModule_Documentation_Typical,
        Library_PluginModule_Documentation_Module,
        Library_PluginModule_Documentation_Template,
        Library_PluginModule_Documentation_Type,
        Library_PluginModule_Documentation_LocationFormat,

        Library_PluginModule_Electrical_TemplateType = 61,
        Library_Maintenance_ValueSet = 62,
        Library_Maintenance_ValueSetConfig = 63,
        Library_Maintenance_ManufacturerGroup = 64,
        Library_Maintenance_Manufacturer = 65,
        Library_Maintenance_ReportDefinitions = 66,

        Project_PluginModule_Documentation_Document = 67,
        Library_Configuration_Option = 68,
        Project_Maintenance_ScadaLocations = 69,
        Library_Maintenance_LibraryData_Attributes = 70,
        Library_Maintenance_Products = 71,
        Library_Maintenance_Dashboard = 72,
        Project_Dashboard = 73,

        /// <summary>
        /// Jumps from 73 to 82. ProductDetail is 83 and HardwareStructure is 84, with 85 and 87
        /// unused.
        /// </summary>
        Project_Maintenance_ProjectStructure = 82,
        Project_Maintenance_ProductDetail,
        Project_Maintenance_HardwareStructure,
        Library_Maintenance_Tag_Structure_Format = 86,
        /// <summary>
        /// ProductInterfaces is 89, IoModules is 90 and Tag_Code_Formats is 91, so the explicit 92
        /// that follows equals the implicit value.
        /// </summary>
        Library_Maintenance_ProductNames = 88,
        Library_Maintenance_ProductInterfaces,
        Library_Maintenance_IoModules,
        Library_Maintenance_Tag_Code_Formats,
        Project_PluginModule_Documentation_DocumentDesigner = 92,
        Library_Maintenance_AttributeRelations,
        /// <summary>
        /// Continues at 94, with sub-entries up to 100. The explicit 101 on Document therefore
        /// equals the implicit value, and the electrical-location entries follow at 102 to 105.
        /// </summary>
        Library_Product_Configuration,
        Library_Product_Configuration_Attributes,
        Library_Product_Configuration_Electrical,
        Library_Product_Configuration_Logical,
        Library_Product_Configuration_Io,
        Library_Product_Configuration_Scada,
        Library_Product_Configuration_ProductInterface,
        Library_Product_Configuration_Document = 101,
        Project_ElectricalLocation_AutoCad,
        Project_ElectricalLocation_EplanCogineer,
        Project_ElectricalLocation_EplanP8,
        Project_ElectricalLocation_SeeElectrical

    }

}
