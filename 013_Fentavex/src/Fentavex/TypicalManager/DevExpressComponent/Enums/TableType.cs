namespace Fentavex.TypicalManager.DevExpressComponent.Enums
{
    /// <summary>
    /// Table type
    /// In DevExpress Table names should not contain whitespace and performance is better using only numeric or alpabetical characters
    /// therefor spesific numbers is used here
    /// </summary>
    public enum TableType
    {
        /// <summary>
        /// Company standards
        /// </summary>
        CompanyStandard = 0,
        /// <summary>
        /// Libraries
        /// </summary>
        Library = 1,
        /// <summary>
        /// Selection lists
        /// </summary>
        Selection_lists = 2,
        /// <summary>
        /// Selection List Values (Selection List Item)
        /// </summary>
        SelectionList_values = 3,
        /// <summary>
        /// Attributes
        /// </summary>
        Attributes = 4,
        /// <summary>
        /// Attribute filters
        /// </summary>
        Attribute_filters = 5,
        /// <summary>
        /// Filter attributes
        /// </summary>
        Filter_attributes = 6,
        /// <summary>
        /// Languages
        /// </summary>
        Languages = 7,
        /// <summary>
        /// Attribute groups
        /// </summary>
        Attribute_groups = 8,
        /// <summary>
        /// Project specifications
        /// </summary>
        Project_specifications = 9,
        /// <summary>
        /// Manufacturers
        /// </summary>
        Manufacturers = 10,
        /// <summary>
        /// Products
        /// </summary>
        Product = 11,
        /// <summary>
        /// Product-Product
        /// </summary>
        Product_Product = 12,
        /// <summary>
        /// Box attributes
        /// </summary>
        ProductInProject_attributes = 13,
        /// <summary>
        /// Box Value sets
        /// </summary>
        ProductInProject_Value_set = 14,
        /// <summary>
        /// Box IO modules
        /// </summary>
        ProductInProject_IO_Module = 15,
        /// <summary>
        /// IO types
        /// </summary>
        IO_type = 16,
        /// <summary>
        /// Panels
        /// </summary>
        Panels = 17,
        /// <summary>
        /// Box electrical modules
        /// </summary>
        ProductInProject_Electrical_module = 18,
        /// <summary>
        /// Box logical modules
        /// </summary>
        ProductInProject_Logical_module = 19,
        /// <summary>
        /// Box SCADA modules
        /// </summary>
        ProductInProject_Scada_module = 20,
        /// <summary>
        /// Projects
        /// </summary>
        Projects = 21,
        /// <summary>
        /// IO Overview
        /// </summary>
        IO_overview = 22,
        /// <summary>
        /// I/O PLC Panel
        /// </summary>
        IO_panel = 23,
        /// <summary>
        /// Panel IO Module
        /// </summary>
        Panel_IO_Module = 24,
        /// <summary>
        /// IO Unit
        /// </summary>
        IO_unit = 25,
        /// <summary>
        /// IO Station
        /// </summary>
        IO_station = 26,
        /// <summary>
        /// IO - ProjectProduct
        /// </summary>
        IO_ProjectProduct = 27,
        /// <summary>
        /// IO Unit -ProjectProduct
        /// </summary>
        IO_unit_ProjectProduct = 28,
        /// <summary>
        /// IO Station - ProjectProduct
        /// </summary>
        IO_station_ProjectProduct = 29,
        /// <summary>
        /// I/O Station – Product in Project
        /// </summary>
        IO_station_ProductInProject = 30,
        /// <summary>
        /// Panel
        /// </summary>
        Panel = 31,
        /// <summary>
        /// IO Unit -product in project
        /// </summary>
        IO_unit_ProductInProject = 32,
        /// <summary>
        /// Box article attributes
        /// </summary>
        ProductInProject_Article_attributes = 33,
        /// <summary>
        /// Panel IO Station
        /// </summary>
        Panel_IO_station = 34,
        /// <summary>
        /// IO Station - IO Unit
        /// </summary>
        IO_station_IO_unit = 35,
        /// <summary>
        /// Allowed IO Channel Configuration
        /// </summary>
        Allowed_channel_configurations = 36,
        /// <summary>
        /// IO Module – IO Channel
        /// </summary>
        IO_module_IO_channel = 37,
        /// <summary>
        /// Product attributes
        /// </summary>
        Product_attributes = 38,
        /// <summary>
        /// Product-IO Module
        /// </summary>
        Product_IO_Module = 39,
        /// <summary>
        /// Product article attributes
        /// </summary>
        Product_article_attributes = 40,
        /// <summary>
        /// Product-electrical module
        /// </summary>
        Product_electrical_module = 41,
        /// <summary>
        /// Product-Logical module
        /// </summary>
        Product_Logical_module = 42,
        /// <summary>
        /// Product-document module
        /// </summary>
        Product_document_module = 43,
        /// <summary>
        /// Product-SCADA module
        /// </summary>
        Product_Scada_module = 44,
        /// <summary>
        /// Product-Value set
        /// </summary>
        Product_Value_set = 45,
        /// <summary>
        /// Electrical module article attributes
        /// </summary>
        Electrical_module_article_attributes = 46,
        /// <summary>
        /// Electrical module-panel
        /// </summary>
        Electrical_module_panel = 47,
        /// <summary>
        /// Electrical module-module attributes
        /// </summary>
        Electrical_module_Module_attributes = 48,
        /// <summary>
        /// Electrical typicals
        /// </summary>
        Electrical_typicals = 49,
        /// <summary>
        /// Electrical variables
        /// </summary>
        Electrical_variables = 50,
        /// <summary>
        /// Electrical module-IO module
        /// </summary>
        Electrical_module_IO_Module = 51,
        /// <summary>
        /// Electrical module-value set
        /// </summary>
        Electrical_module_Value_set = 52,
        /// <summary>
        /// Logical module article attributes
        /// </summary>
        Logical_module_article_attributes = 53,
        /// <summary>
        /// Logical typicals
        /// </summary>
        Logical_typicals = 54,
        /// <summary>
        /// Logical variables
        /// </summary>
        Logical_variables = 55,
        /// <summary>
        /// Logical module-value set
        /// </summary>
        Logical_module_Value_set = 56,
        /// <summary>
        /// Logical module-module attribute
        /// </summary>
        Logical_module_Module_attributes = 57,
        /// <summary>
        /// SCADA module-article attributes
        /// </summary>
        Scada_module_Article_attributes = 58,
        /// <summary>
        /// SCADA module-module attributes
        /// </summary>
        Scada_module_Module_attributes = 59,
        /// <summary>
        /// SCADA typicals
        /// </summary>
        Scada_typicals = 60,
        /// <summary>
        /// SCADA variables
        /// </summary>
        Scada_Variables = 61,
        /// <summary>
        /// SCADA module-value set
        /// </summary>
        Scada_module_Value_set = 62,
        /// <summary>
        /// IO types
        /// </summary>
        IO_types = 63,
        /// <summary>
        /// IO signal types
        /// </summary>
        IO_signal_types = 64,
        /// <summary>
        /// Project article attributes (Project overview)
        /// </summary>
        Project_Article_attributes_project_overview = 65,
        /// <summary>
        /// Panel article attributes (Panel overview)
        /// </summary>
        Panel_Article_attributes_panel_overview = 66,
        /// <summary>
        /// Module attributes in relation
        /// </summary>
        Module_Attributes_In_Relation = 67,
        /// <summary>
        /// IO type-IO signal type
        /// </summary>
        IO_type_IO_signal_type = 68,
        /// <summary>
        /// IO address-IO module
        /// </summary>
        IO_address_IO_Module = 69,
        /// <summary>
        /// Document typicals
        /// </summary>
        Document_typicals = 70,
        /// <summary>
        /// Document module article attributes
        /// </summary>
        Document_module_article_attributes = 71,
        /// <summary>
        /// Box-document module
        /// </summary>
        ProductInProject_document_module = 72,
        /// <summary>
        /// Document module-value set
        /// </summary>
        Document_module_Value_set = 73,
        /// <summary>
        /// Project documents
        /// </summary>
        Project_Documents = 74,
        /// <summary>
        /// Document templates
        /// </summary>
        Document_templates = 75,
        /// <summary>
        /// Document-document typical
        /// </summary>
        Document_Divided_document_typicals = 76,
        /// <summary>
        /// Document template-document typical
        /// </summary>
        Document_template_Divided_document_typicals = 77,
        /// <summary>
        /// Document typical-divided document typical
        /// </summary>
        Document_typical_Divided_document_typicals = 78,
        /// <summary>
        /// Divided document typical-document
        /// </summary>
        Divided_document_typicals_Document = 79,
        /// <summary>
        /// Divided document typical-document template
        /// </summary>
        Divided_document_typicals_Document_template = 80,
        /// <summary>
        /// Divided document typical-document typical
        /// </summary>
        Divided_document_typicals_Document_typical = 81,
        /// <summary>
        /// Document typical-document module
        /// </summary>
        Document_typical_Document_module = 82,
        /// <summary>
        /// Document module-box
        /// </summary>
        Document_module_ProductInProject = 83,
        /// <summary>
        /// Document module-module attributes
        /// </summary>
        Document_module_Module_attributes = 84,
        /// <summary>
        /// Document variables
        /// </summary>
        Document_variables = 85,
        /// <summary>
        /// Document template-module attributes
        /// </summary>
        Document_template_Module_attributes = 86,
        /// <summary>
        /// Document template-typicals
        /// </summary>
        Document_template_typicals = 87,
        /// <summary>
        /// Panel specifications
        /// </summary>
        Panel_specifications = 88,
        /// <summary>
        /// Box-panel
        /// </summary>
        ProductInProject_Panel = 89,
        /// <summary>
        /// IO Unit – IO Channel
        /// </summary>
        IO_unit_IO_Channel = 90,
        /// <summary>
        /// IO Module-Module attributes
        /// </summary>
        IO_Module_Module_Attributes = 91,
        /// <summary>
        /// IO Module-Value sets
        /// </summary>
        IO_module_Value_set = 92,
        /// <summary>
        /// Logical locations
        /// </summary>
        Logical_locations = 93,
        /// <summary>
        /// Logical templates
        /// </summary>
        Logical_templates = 94,
        /// <summary>
        /// Logical template-typical
        /// </summary>
        Logical_template_typicals = 95,
        /// <summary>
        /// Logical template-module attributes
        /// </summary>
        Logical_templates_Module_attributes = 96,
        /// <summary>
        /// Logical typical-product in project
        /// </summary>
        Logical_typical_ProjectProduct = 97,
        /// <summary>
        /// SCADA locations
        /// </summary>
        Scada_locations = 98,
        /// <summary>
        /// SCADA templates
        /// </summary>
        Scada_templates = 99,
        /// <summary>
        /// SCADA template-typical
        /// </summary>
        Scada_template_typicals = 100,
        /// <summary>
        /// SCADA template-module attributes
        /// </summary>
        Scada_templates_Module_attributes = 101,
        /// <summary>
        /// SCADA typical-product in project
        /// </summary>
        Scada_typical_ProjectProduct = 102,
        /// <summary>
        /// Electrical locations
        /// </summary>
        Electrical_locations = 103,
        /// <summary>
        /// Electrical templates
        /// </summary>
        Electrical_templates = 104,
        /// <summary>
        /// Electrical template-typical
        /// </summary>
        Electrical_template_typicals = 105,
        /// <summary>
        /// Electrical template-module attributes
        /// </summary>
        Electrical_templates_Module_attributes = 106,
        /// <summary>
        /// Electrical typical-product in project
        /// </summary>
        Electrical_typical_ProjectProduct = 107,
        /// <summary>
        /// Electrical typical-electrical module
        /// </summary>
        Electrical_typical_Electrical_module = 108,
        /// <summary>
        /// SCADA typical-SCADA module
        /// </summary>
        Scada_typical_Scada_module = 109,
        /// <summary>
        /// Logical typical-Logical module
        /// </summary>
        Logical_typical_Logical_module = 110,
        /// <summary>
        /// Panel-electrical module
        /// </summary>
        Panel_Electrical_modules = 111,
        /// <summary>
        /// Electrical module-box
        /// </summary>
        Electrical_module_ProductInProject = 112,
        /// <summary>
        /// Logical module-box
        /// </summary>
        Logical_module_ProductInProject = 113,
        /// <summary>
        /// SCADA module-box
        /// </summary>
        Scada_module_ProductInProject = 114,
        /// <summary>
        /// Document module-IO module
        /// </summary>
        Document_Module_IO_Module = 115,
        /// <summary>
        /// Logical module-IO module
        /// </summary>
        Logical_Module_IO_Module = 116,
        /// <summary>
        /// SCADA module-IO module
        /// </summary>
        Scada_Module_IO_Module = 117,
        /// <summary>
        /// IO module - IO signal type
        /// </summary>
        IO_module_IO_signal_type = 118,
        /// <summary>
        /// IO module - Allowed IO signal type
        /// </summary>
        IO_module_Allowed_IO_Signal_Type = 119,
        /// <summary>
        /// Module attributes-Attribute Definitions
        /// </summary>
        Module_Attributes_Attribute_definitions = 120,
        /// <summary>
        /// Panel specification - Attribute Definitions
        /// </summary>
        Panel_specifications_Attribute_definitions = 121,
        /// <summary>
        /// Project specification - Attribute Definitions
        /// </summary>
        Project_specifications_Attribute_definitions = 122,
        /// <summary>
        /// Attribute - Attribute Definitions
        /// </summary>
        Attribute_Attribute_definitions = 123,
        /// <summary>
        /// Product In Project - Project Product
        /// </summary>
        ProductInProject_ProjectProduct = 124,
        /// <summary>
        /// Project - Project Product
        /// </summary>
        Project_ProjectProduct = 125,
        /// <summary>
        /// Panel - Product In Project
        /// </summary>
        Panel_ProductInProject = 126,
        /// <summary>
        /// Project Product - ProductInProject
        /// </summary>
        ProjectProduct_ProductInProject = 127,

        /// <summary>
        /// Project Structure - Project Structure
        /// </summary>
        ProjectStructure_ProjectStructure = 128,
        /// <summary>
        /// Project Structure - Product In Project
        /// </summary>
        ProjectStructure_ProductInProject = 129,
        /// <summary>
        /// Project - Project Structure
        /// </summary>
        Project_ProjectStructure = 130,

        /// <summary>
        /// Product - Interface
        /// </summary>
        Product_Interfaces = 131,
        /// <summary>
        /// Product In Project - Interface
        /// </summary>
        ProductInProject_Interfaces = 132,
        /// <summary>
        /// Interface - Source Interface
        /// </summary>
        Interfaces_SourceInterfaces = 133,
        /// <summary>
        /// Interface - Interface Attribute
        /// </summary>
        Interfaces_InterfaceAttributes = 134,
        /// <summary>
        /// Interface Attribute - Source Interface Attribute
        /// </summary>
        InterfaceAttributes_SourceInterfaceAttributes = 135,

        /// <summary>
        /// I/O modules
        /// </summary>
        Io_modules = 136,
        /// <summary>
        /// I/O root module - module attributes
        /// </summary>
        Io_root_module_Module_Attributes = 137,
        /// <summary>
        /// I/O root module - value set
        /// </summary>
        Io_root_module_Value_set = 138,
        /// <summary>
        /// Document modules
        /// </summary>
        Document_modules = 139,
        /// <summary>
        /// Document root typicals
        /// </summary>
        Root_Document_typicals = 140,
        /// <summary>
        /// Document types
        /// </summary>
        Document_types = 141,
        /// <summary>
        /// Document root templates
        /// </summary>
        Root_Document_templates = 142,
        /// <summary>
        /// Electrical modules
        /// </summary>
        Electrical_modules = 143,
        /// <summary>
        /// Electrical root typicals
        /// </summary>
        Root_Electrical_typicals = 144,
        /// <summary>
        /// Electrical template types
        /// </summary>
        Electrical_template_types = 145,
        /// <summary>
        /// Electrical root templates
        /// </summary>
        Root_Electrical_templates = 146,
        /// <summary>
        /// Logical modules
        /// </summary>
        Logical_modules = 147,
        /// <summary>
        /// Logical root typicals
        /// </summary>
        Root_Logical_typicals = 148,
        /// <summary>
        /// Logical template types
        /// </summary>
        Logical_template_types = 149,
        /// <summary>
        /// Logical root templates
        /// </summary>
        Root_Logical_templates = 150,
        /// <summary>
        /// SCADA modules
        /// </summary>
        Scada_modules = 151,
        /// <summary>
        /// SCADA root typicals
        /// </summary>
        Root_Scada_typicals = 152,
        /// <summary>
        /// Value sets
        /// </summary>
        Value_sets = 153,
        /// <summary>
        /// SCADA template types
        /// </summary>
        Scada_template_types = 154,
        /// <summary>
        /// SCADA root templates
        /// </summary>
        Root_Scada_templates = 155,
    }
}
