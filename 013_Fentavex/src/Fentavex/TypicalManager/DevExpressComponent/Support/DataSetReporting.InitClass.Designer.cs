#pragma warning disable 1591

namespace Fentavex.TypicalManager.DevExpressComponent.Support {
    
    
    public partial class DataSetReporting : global::System.Data.DataSet {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DataSetReporting";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DataSetReporting.xsd";
            this.Locale = new global::System.Globalization.CultureInfo("");
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableCompanyStandard = new CompanyStandardDataTable();
            base.Tables.Add(this.tableCompanyStandard);
            this.tableLanguage = new LanguageDataTable();
            base.Tables.Add(this.tableLanguage);
            this.tableSelection_list = new Selection_listDataTable();
            base.Tables.Add(this.tableSelection_list);
            this.tableSelectionlist_values = new Selectionlist_valuesDataTable();
            base.Tables.Add(this.tableSelectionlist_values);
            this.tableAttribute_group = new Attribute_groupDataTable();
            base.Tables.Add(this.tableAttribute_group);
            this.tableAttribute = new AttributeDataTable();
            base.Tables.Add(this.tableAttribute);
            this.tableAttribute_filter = new Attribute_filterDataTable();
            base.Tables.Add(this.tableAttribute_filter);
            this.tableFilter_attributes = new Filter_attributesDataTable();
            base.Tables.Add(this.tableFilter_attributes);
            this.tableProject = new ProjectDataTable();
            base.Tables.Add(this.tableProject);
            this.tableProject_specifications = new Project_specificationsDataTable();
            base.Tables.Add(this.tableProject_specifications);
            this.tableManufacturers = new ManufacturersDataTable();
            base.Tables.Add(this.tableManufacturers);
            this.tableProjectProduct = new ProjectProductDataTable();
            base.Tables.Add(this.tableProjectProduct);
            this.tableProduct = new ProductDataTable();
            base.Tables.Add(this.tableProduct);
            this.tableValue_set = new Value_setDataTable();
            base.Tables.Add(this.tableValue_set);
            this.tableProductInProject = new ProductInProjectDataTable();
            base.Tables.Add(this.tableProductInProject);
            this.tableModule_Attributes = new Module_AttributesDataTable();
            base.Tables.Add(this.tableModule_Attributes);
            this.tableIO_module = new IO_moduleDataTable();
            base.Tables.Add(this.tableIO_module);
            this._tableI_O_type = new _I_O_typeDataTable();
            base.Tables.Add(this._tableI_O_type);
            this.tableElectrical_location = new Electrical_locationDataTable();
            base.Tables.Add(this.tableElectrical_location);
            this.tableLogical_location = new Logical_locationDataTable();
            base.Tables.Add(this.tableLogical_location);
            this.tablePanel = new PanelDataTable();
            base.Tables.Add(this.tablePanel);
            this.tableElectrical_templates = new Electrical_templatesDataTable();
            base.Tables.Add(this.tableElectrical_templates);
            this.tableLogical_templates = new Logical_templatesDataTable();
            base.Tables.Add(this.tableLogical_templates);
            this.tablePanel_IO_overview = new Panel_IO_overviewDataTable();
            base.Tables.Add(this.tablePanel_IO_overview);
            this.tableIO_unit = new IO_unitDataTable();
            base.Tables.Add(this.tableIO_unit);
            this.tableIO_station = new IO_stationDataTable();
            base.Tables.Add(this.tableIO_station);
            this.tableArticle_attributes = new Article_attributesDataTable();
            base.Tables.Add(this.tableArticle_attributes);
            this.tableElectrical_module = new Electrical_moduleDataTable();
            base.Tables.Add(this.tableElectrical_module);
            this.tableElectrical_typical = new Electrical_typicalDataTable();
            base.Tables.Add(this.tableElectrical_typical);
            this.tableVariables = new VariablesDataTable();
            base.Tables.Add(this.tableVariables);
            this.tableLogical_module = new Logical_moduleDataTable();
            base.Tables.Add(this.tableLogical_module);
            this.tableLogical_typical = new Logical_typicalDataTable();
            base.Tables.Add(this.tableLogical_typical);
            this.tableArticle_attributes_project_overview = new Article_attributes_project_overviewDataTable();
            base.Tables.Add(this.tableArticle_attributes_project_overview);
            this.tableDocument_module = new Document_moduleDataTable();
            base.Tables.Add(this.tableDocument_module);
            this.tableDocument_typical = new Document_typicalDataTable();
            base.Tables.Add(this.tableDocument_typical);
            this.tableDocument_variables = new Document_variablesDataTable();
            base.Tables.Add(this.tableDocument_variables);
            this.tableAttribute_definitions = new Attribute_definitionsDataTable();
            base.Tables.Add(this.tableAttribute_definitions);
            this.tablePanel_specifications = new Panel_specificationsDataTable();
            base.Tables.Add(this.tablePanel_specifications);
            this.tableScada_module = new Scada_moduleDataTable();
            base.Tables.Add(this.tableScada_module);
            this.tableScada_typical = new Scada_typicalDataTable();
            base.Tables.Add(this.tableScada_typical);
            this.tableIO_channel = new IO_channelDataTable();
            base.Tables.Add(this.tableIO_channel);
            this.tableScada_location = new Scada_locationDataTable();
            base.Tables.Add(this.tableScada_location);
            this.tableScada_templates = new Scada_templatesDataTable();
            base.Tables.Add(this.tableScada_templates);
            this.tableArticle_attributes_panel_overview = new Article_attributes_panel_overviewDataTable();
            base.Tables.Add(this.tableArticle_attributes_panel_overview);
            this.tableDocument = new DocumentDataTable();
            base.Tables.Add(this.tableDocument);
            this.tableDocument_template = new Document_templateDataTable();
            base.Tables.Add(this.tableDocument_template);
            this.tableDivided_document_typicals = new Divided_document_typicalsDataTable();
            base.Tables.Add(this.tableDivided_document_typicals);
            this.tableProjectStructure = new ProjectStructureDataTable();
            base.Tables.Add(this.tableProjectStructure);
            this.tableInterfaces = new InterfacesDataTable();
            base.Tables.Add(this.tableInterfaces);
            this.tableInterface_attributes = new Interface_attributesDataTable();
            base.Tables.Add(this.tableInterface_attributes);
            this._tableI_O_signal_type = new _I_O_signal_typeDataTable();
            base.Tables.Add(this._tableI_O_signal_type);
            this.tableIoChannelConfiguration = new IoChannelConfigurationDataTable();
            base.Tables.Add(this.tableIoChannelConfiguration);
            this.tableIo_root_module = new Io_root_moduleDataTable();
            base.Tables.Add(this.tableIo_root_module);
            this.tableDocument_type = new Document_typeDataTable();
            base.Tables.Add(this.tableDocument_type);
            this.tableLogical_template_type = new Logical_template_typeDataTable();
            base.Tables.Add(this.tableLogical_template_type);
            this.tableScada_template_type = new Scada_template_typeDataTable();
            base.Tables.Add(this.tableScada_template_type);
            this.tableElectrical_template_type = new Electrical_template_typeDataTable();
            base.Tables.Add(this.tableElectrical_template_type);
            this.tableLibrary = new LibraryDataTable();
            base.Tables.Add(this.tableLibrary);
            this.relationSelectionList_values = new global::System.Data.DataRelation("SelectionList values", new global::System.Data.DataColumn[] {
                        this.tableSelection_list.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableSelectionlist_values.SelectionlistIdColumn}, false);
            this.Relations.Add(this.relationSelectionList_values);
            this.relationFilter_attributes = new global::System.Data.DataRelation("Filter attributes", new global::System.Data.DataColumn[] {
                        this.tableAttribute_filter.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableFilter_attributes.FilterIdColumn}, false);
            this.Relations.Add(this.relationFilter_attributes);
            this.relationProjects = new global::System.Data.DataRelation("Projects", new global::System.Data.DataColumn[] {
                        this.tableCompanyStandard.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProject.CompanyStandardIdColumn}, false);
            this.Relations.Add(this.relationProjects);
            this.relationProject_specifications = new global::System.Data.DataRelation("Project specifications", new global::System.Data.DataColumn[] {
                        this.tableProject.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProject_specifications.ProjectIdColumn}, false);
            this.Relations.Add(this.relationProject_specifications);
            this.relationManufacturers = new global::System.Data.DataRelation("Manufacturers", new global::System.Data.DataColumn[] {
                        this.tableProject.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableManufacturers.ProjectIdColumn}, false);
            this.Relations.Add(this.relationManufacturers);
            this.relationIO_panel = new global::System.Data.DataRelation("IO panel", new global::System.Data.DataColumn[] {
                        this.tableIO_module.PanelIdColumn}, new global::System.Data.DataColumn[] {
                        this.tablePanel.IdColumn}, false);
            this.Relations.Add(this.relationIO_panel);
            this.relationPanels = new global::System.Data.DataRelation("Panels", new global::System.Data.DataColumn[] {
                        this.tableProject.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tablePanel.ProjectIdColumn}, false);
            this.Relations.Add(this.relationPanels);
            this.relationIO_overview = new global::System.Data.DataRelation("IO overview", new global::System.Data.DataColumn[] {
                        this.tablePanel.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tablePanel_IO_overview.PanelIdColumn}, false);
            this.Relations.Add(this.relationIO_overview);
            this.relationPanel_IO_Module = new global::System.Data.DataRelation("Panel IO Module", new global::System.Data.DataColumn[] {
                        this.tablePanel.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableIO_module.PanelIdColumn}, false);
            this.Relations.Add(this.relationPanel_IO_Module);
            this.relationIO_unit = new global::System.Data.DataRelation("IO unit", new global::System.Data.DataColumn[] {
                        this.tableIO_module.IOUnitIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableIO_unit.IdColumn}, false);
            this.Relations.Add(this.relationIO_unit);
            this.relationProduct_article_attributes = new global::System.Data.DataRelation("Product article attributes", new global::System.Data.DataColumn[] {
                        this.tableProduct.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableArticle_attributes.ModuleIdColumn}, false);
            this.Relations.Add(this.relationProduct_article_attributes);
            this.relationProduct_attributes = new global::System.Data.DataRelation("Product attributes", new global::System.Data.DataColumn[] {
                        this.tableProduct.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableModule_Attributes.ModuleIdColumn}, false);
            this.Relations.Add(this.relationProduct_attributes);
            this.relationElectrical_typicals = new global::System.Data.DataRelation("Electrical typicals", new global::System.Data.DataColumn[] {
                        this.tableElectrical_module.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableElectrical_typical.ModuleIdColumn}, false);
            this.Relations.Add(this.relationElectrical_typicals);
            this.relationLogical_typicals = new global::System.Data.DataRelation("Logical typicals", new global::System.Data.DataColumn[] {
                        this.tableLogical_module.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableLogical_typical.ModuleIdColumn}, false);
            this.Relations.Add(this.relationLogical_typicals);
            this.relationElectrical_module_article_attributes = new global::System.Data.DataRelation("Electrical module article attributes", new global::System.Data.DataColumn[] {
                        this.tableElectrical_module.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableArticle_attributes.ModuleIdColumn}, false);
            this.Relations.Add(this.relationElectrical_module_article_attributes);
            this.relationElectrical_module_panel = new global::System.Data.DataRelation("Electrical module panel", new global::System.Data.DataColumn[] {
                        this.tableElectrical_module.PanelIdColumn}, new global::System.Data.DataColumn[] {
                        this.tablePanel.IdColumn}, false);
            this.Relations.Add(this.relationElectrical_module_panel);
            this.relationProduct_electrical_module = new global::System.Data.DataRelation("Product electrical module", new global::System.Data.DataColumn[] {
                        this.tableProduct.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableElectrical_module.ProductIdColumn}, false);
            this.Relations.Add(this.relationProduct_electrical_module);
            this.relationElectrical_module_IO_Module = new global::System.Data.DataRelation("Electrical module IO Module", new global::System.Data.DataColumn[] {
                        this.tableElectrical_module.IOItemIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableIO_module.IdColumn}, false);
            this.Relations.Add(this.relationElectrical_module_IO_Module);
            this.relationElectrical_module_Module_attributes = new global::System.Data.DataRelation("Electrical module Module attributes", new global::System.Data.DataColumn[] {
                        this.tableElectrical_module.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableModule_Attributes.ModuleIdColumn}, false);
            this.Relations.Add(this.relationElectrical_module_Module_attributes);
            this.relationLogical_module_Module_attributes = new global::System.Data.DataRelation("Logical module Module attributes", new global::System.Data.DataColumn[] {
                        this.tableLogical_module.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableModule_Attributes.ModuleIdColumn}, false);
            this.Relations.Add(this.relationLogical_module_Module_attributes);
            this.relationLogical_module_article_attributes = new global::System.Data.DataRelation("Logical module article attributes", new global::System.Data.DataColumn[] {
                        this.tableLogical_module.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableArticle_attributes.ModuleIdColumn}, false);
            this.Relations.Add(this.relationLogical_module_article_attributes);
            this.relationProject_Article_attributes_project_overview = new global::System.Data.DataRelation("Project Article attributes project overview", new global::System.Data.DataColumn[] {
                        this.tableProject.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableArticle_attributes_project_overview.ProjectIdColumn}, false);
            this.Relations.Add(this.relationProject_Article_attributes_project_overview);
            this.relationDocument_typicals = new global::System.Data.DataRelation("Document typicals", new global::System.Data.DataColumn[] {
                        this.tableDocument_module.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableDocument_typical.ModuleIdColumn}, false);
            this.Relations.Add(this.relationDocument_typicals);
            this.relationProduct_document_module = new global::System.Data.DataRelation("Product document module", new global::System.Data.DataColumn[] {
                        this.tableProduct.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableDocument_module.ProductIdColumn}, false);
            this.Relations.Add(this.relationProduct_document_module);
            this.relationDocument_module_Module_attributes = new global::System.Data.DataRelation("Document module Module attributes", new global::System.Data.DataColumn[] {
                        this.tableDocument_module.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableModule_Attributes.ModuleIdColumn}, false);
            this.Relations.Add(this.relationDocument_module_Module_attributes);
            this.relationDocument_module_article_attributes = new global::System.Data.DataRelation("Document module article attributes", new global::System.Data.DataColumn[] {
                        this.tableDocument_module.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableArticle_attributes.ModuleIdColumn}, false);
            this.Relations.Add(this.relationDocument_module_article_attributes);
            this.relationPanel_specifications = new global::System.Data.DataRelation("Panel specifications", new global::System.Data.DataColumn[] {
                        this.tablePanel.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tablePanel_specifications.PanelIdColumn}, false);
            this.Relations.Add(this.relationPanel_specifications);
            this.relationPanel_specifications_Attribute_definitions = new global::System.Data.DataRelation("Panel specifications Attribute definitions", new global::System.Data.DataColumn[] {
                        this.tablePanel_specifications.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableAttribute_definitions.IdColumn}, false);
            this.Relations.Add(this.relationPanel_specifications_Attribute_definitions);
            this.relationProject_specifications_Attribute_definitions = new global::System.Data.DataRelation("Project specifications Attribute definitions", new global::System.Data.DataColumn[] {
                        this.tableProject_specifications.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableAttribute_definitions.IdColumn}, false);
            this.Relations.Add(this.relationProject_specifications_Attribute_definitions);
            this.relationProductInProject_Scada_module = new global::System.Data.DataRelation("ProductInProject Scada module", new global::System.Data.DataColumn[] {
                        this.tableProductInProject.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableScada_module.ProductIdColumn}, false);
            this.Relations.Add(this.relationProductInProject_Scada_module);
            this.relationScada_module_Article_attributes = new global::System.Data.DataRelation("Scada module Article attributes", new global::System.Data.DataColumn[] {
                        this.tableScada_module.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableArticle_attributes.ModuleIdColumn}, false);
            this.Relations.Add(this.relationScada_module_Article_attributes);
            this.relationProduct_Scada_module = new global::System.Data.DataRelation("Product Scada module", new global::System.Data.DataColumn[] {
                        this.tableProduct.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableScada_module.ProductIdColumn}, false);
            this.Relations.Add(this.relationProduct_Scada_module);
            this.relationScada_typicals = new global::System.Data.DataRelation("Scada typicals", new global::System.Data.DataColumn[] {
                        this.tableScada_module.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableScada_typical.ModuleIdColumn}, false);
            this.Relations.Add(this.relationScada_typicals);
            this.relationPanel_IO_station = new global::System.Data.DataRelation("Panel IO station", new global::System.Data.DataColumn[] {
                        this.tablePanel.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableIO_station.PanelIdColumn}, false);
            this.Relations.Add(this.relationPanel_IO_station);
            this.relationIO_station_IO_unit = new global::System.Data.DataRelation("IO station IO unit", new global::System.Data.DataColumn[] {
                        this.tableIO_station.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableIO_unit.IOStationIdColumn}, false);
            this.Relations.Add(this.relationIO_station_IO_unit);
            this.relationScada_module_Module_attributes = new global::System.Data.DataRelation("Scada module Module attributes", new global::System.Data.DataColumn[] {
                        this.tableScada_module.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableModule_Attributes.ModuleIdColumn}, false);
            this.Relations.Add(this.relationScada_module_Module_attributes);
            this.relationProduct_IO_Module = new global::System.Data.DataRelation("Product IO Module", new global::System.Data.DataColumn[] {
                        this.tableProduct.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableIO_module.ProductIdColumn}, false);
            this.Relations.Add(this.relationProduct_IO_Module);
            this.relationDocument_module_Value_set = new global::System.Data.DataRelation("Document module Value set", new global::System.Data.DataColumn[] {
                        this.tableDocument_module.ValuesetIdColumn,
                        this.tableDocument_module.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableValue_set.ValueSetIdColumn,
                        this.tableValue_set.ModuleIdColumn}, false);
            this.Relations.Add(this.relationDocument_module_Value_set);
            this.relationLogical_module_Value_set = new global::System.Data.DataRelation("Logical module Value set", new global::System.Data.DataColumn[] {
                        this.tableLogical_module.ValuesetIdColumn,
                        this.tableLogical_module.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableValue_set.ValueSetIdColumn,
                        this.tableValue_set.ModuleIdColumn}, false);
            this.Relations.Add(this.relationLogical_module_Value_set);
            this.relationElectrical_module_Value_set = new global::System.Data.DataRelation("Electrical module Value set", new global::System.Data.DataColumn[] {
                        this.tableElectrical_module.ValuesetIdColumn,
                        this.tableElectrical_module.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableValue_set.ValueSetIdColumn,
                        this.tableValue_set.ModuleIdColumn}, false);
            this.Relations.Add(this.relationElectrical_module_Value_set);
            this.relationProduct_Value_set = new global::System.Data.DataRelation("Product Value set", new global::System.Data.DataColumn[] {
                        this.tableProduct.IdColumn,
                        this.tableProduct.ValuesetIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableValue_set.ModuleIdColumn,
                        this.tableValue_set.ValueSetIdColumn}, false);
            this.Relations.Add(this.relationProduct_Value_set);
            this.relationScada_module_Value_set = new global::System.Data.DataRelation("Scada module Value set", new global::System.Data.DataColumn[] {
                        this.tableScada_module.ValuesetIdColumn,
                        this.tableScada_module.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableValue_set.ValueSetIdColumn,
                        this.tableValue_set.ModuleIdColumn}, false);
            this.Relations.Add(this.relationScada_module_Value_set);
            this.relationIO_type = new global::System.Data.DataRelation("IO type", new global::System.Data.DataColumn[] {
                        this.tableIO_module._I_OTypeIdColumn}, new global::System.Data.DataColumn[] {
                        this._tableI_O_type.IdColumn}, false);
            this.Relations.Add(this.relationIO_type);
            this.relationPanel = new global::System.Data.DataRelation("Panel", new global::System.Data.DataColumn[] {
                        this.tableIO_station.PanelIdColumn}, new global::System.Data.DataColumn[] {
                        this.tablePanel.IdColumn}, false);
            this.Relations.Add(this.relationPanel);
            this.relationIO_station = new global::System.Data.DataRelation("IO station", new global::System.Data.DataColumn[] {
                        this.tableIO_unit.IOStationIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableIO_station.IdColumn}, false);
            this.Relations.Add(this.relationIO_station);
            this.relationElectrical_locations = new global::System.Data.DataRelation("Electrical locations", new global::System.Data.DataColumn[] {
                        this.tableProject.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableElectrical_location.ProjectIdColumn}, false);
            this.Relations.Add(this.relationElectrical_locations);
            this.relationElectrical_templates = new global::System.Data.DataRelation("Electrical templates", new global::System.Data.DataColumn[] {
                        this.tableElectrical_location.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableElectrical_templates.ElectricalLocationIdColumn}, false);
            this.Relations.Add(this.relationElectrical_templates);
            this.relationElectrical_template_typicals = new global::System.Data.DataRelation("Electrical template typicals", new global::System.Data.DataColumn[] {
                        this.tableElectrical_templates.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableElectrical_typical.ElectricalTemplateIdColumn}, false);
            this.Relations.Add(this.relationElectrical_template_typicals);
            this.relationLogical_locations = new global::System.Data.DataRelation("Logical locations", new global::System.Data.DataColumn[] {
                        this.tableProject.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableLogical_location.ProjectIdColumn}, false);
            this.Relations.Add(this.relationLogical_locations);
            this.relationLogical_templates = new global::System.Data.DataRelation("Logical templates", new global::System.Data.DataColumn[] {
                        this.tableLogical_location.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableLogical_templates.LogicalLocationIdColumn}, false);
            this.Relations.Add(this.relationLogical_templates);
            this.relationLogical_template_typicals = new global::System.Data.DataRelation("Logical template typicals", new global::System.Data.DataColumn[] {
                        this.tableLogical_templates.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableLogical_typical.LogicalTemplateIdColumn}, false);
            this.Relations.Add(this.relationLogical_template_typicals);
            this.relationScada_templates = new global::System.Data.DataRelation("Scada templates", new global::System.Data.DataColumn[] {
                        this.tableScada_location.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableScada_templates.ScadaLocationIdColumn}, false);
            this.Relations.Add(this.relationScada_templates);
            this.relationScada_locations = new global::System.Data.DataRelation("Scada locations", new global::System.Data.DataColumn[] {
                        this.tableProject.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableScada_location.ProjectIdColumn}, false);
            this.Relations.Add(this.relationScada_locations);
            this.relationScada_template_typicals = new global::System.Data.DataRelation("Scada template typicals", new global::System.Data.DataColumn[] {
                        this.tableScada_templates.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableScada_typical.ScadaTemplateIdColumn}, false);
            this.Relations.Add(this.relationScada_template_typicals);
            this.relationLogical_templates_Module_attributes = new global::System.Data.DataRelation("Logical templates Module attributes", new global::System.Data.DataColumn[] {
                        this.tableLogical_templates.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableModule_Attributes.ModuleIdColumn}, false);
            this.Relations.Add(this.relationLogical_templates_Module_attributes);
            this.relationScada_templates_Module_attributes = new global::System.Data.DataRelation("Scada templates Module attributes", new global::System.Data.DataColumn[] {
                        this.tableScada_templates.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableModule_Attributes.ModuleIdColumn}, false);
            this.Relations.Add(this.relationScada_templates_Module_attributes);
            this.relationPanel_Electrical_modules = new global::System.Data.DataRelation("Panel Electrical modules", new global::System.Data.DataColumn[] {
                        this.tablePanel.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableElectrical_module.PanelIdColumn}, false);
            this.Relations.Add(this.relationPanel_Electrical_modules);
            this.relationPanel_Article_attributes_panel_overview = new global::System.Data.DataRelation("Panel Article attributes panel overview", new global::System.Data.DataColumn[] {
                        this.tablePanel.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableArticle_attributes_panel_overview.PanelIdColumn}, false);
            this.Relations.Add(this.relationPanel_Article_attributes_panel_overview);
            this.relationDocument_Module_IO_Module = new global::System.Data.DataRelation("Document Module IO Module", new global::System.Data.DataColumn[] {
                        this.tableDocument_module.IOItemIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableIO_module.IdColumn}, false);
            this.Relations.Add(this.relationDocument_Module_IO_Module);
            this.relationLogical_Module_IO_Module = new global::System.Data.DataRelation("Logical Module IO Module", new global::System.Data.DataColumn[] {
                        this.tableLogical_module.IOItemIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableIO_module.IdColumn}, false);
            this.Relations.Add(this.relationLogical_Module_IO_Module);
            this.relationScada_Module_IO_Module = new global::System.Data.DataRelation("Scada Module IO Module", new global::System.Data.DataColumn[] {
                        this.tableScada_module.IOItemIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableIO_module.IdColumn}, false);
            this.Relations.Add(this.relationScada_Module_IO_Module);
            this.relationProject_Documents = new global::System.Data.DataRelation("Project Documents", new global::System.Data.DataColumn[] {
                        this.tableProject.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableDocument.ProjectIdColumn}, false);
            this.Relations.Add(this.relationProject_Documents);
            this.relationDocument_templates = new global::System.Data.DataRelation("Document templates", new global::System.Data.DataColumn[] {
                        this.tableDocument.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableDocument_template.DocumentIdColumn}, false);
            this.Relations.Add(this.relationDocument_templates);
            this.relationDocument_Divided_document_typicals = new global::System.Data.DataRelation("Document Divided document typicals", new global::System.Data.DataColumn[] {
                        this.tableDocument.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableDivided_document_typicals.DocumentIdColumn}, false);
            this.Relations.Add(this.relationDocument_Divided_document_typicals);
            this.relationDocument_template_Divided_document_typicals = new global::System.Data.DataRelation("Document template Divided document typicals", new global::System.Data.DataColumn[] {
                        this.tableDocument_template.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableDivided_document_typicals.TemplateIdColumn}, false);
            this.Relations.Add(this.relationDocument_template_Divided_document_typicals);
            this.relationDocument_typical_Divided_document_typicals = new global::System.Data.DataRelation("Document typical Divided document typicals", new global::System.Data.DataColumn[] {
                        this.tableDocument_typical.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableDivided_document_typicals.TypicalIdColumn}, false);
            this.Relations.Add(this.relationDocument_typical_Divided_document_typicals);
            this.relationDivided_document_typicals_Document = new global::System.Data.DataRelation("Divided document typicals Document", new global::System.Data.DataColumn[] {
                        this.tableDivided_document_typicals.DocumentIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableDocument.IdColumn}, false);
            this.Relations.Add(this.relationDivided_document_typicals_Document);
            this.relationDivided_document_typicals_Document_template = new global::System.Data.DataRelation("Divided document typicals Document template", new global::System.Data.DataColumn[] {
                        this.tableDivided_document_typicals.TemplateIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableDocument_template.IdColumn}, false);
            this.Relations.Add(this.relationDivided_document_typicals_Document_template);
            this.relationDocument_typical_Document_module = new global::System.Data.DataRelation("Document typical Document module", new global::System.Data.DataColumn[] {
                        this.tableDocument_typical.ModuleIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableDocument_module.IdColumn}, false);
            this.Relations.Add(this.relationDocument_typical_Document_module);
            this.relationDivided_document_typicals_Document_typical = new global::System.Data.DataRelation("Divided document typicals Document typical", new global::System.Data.DataColumn[] {
                        this.tableDivided_document_typicals.TypicalIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableDocument_typical.IdColumn}, false);
            this.Relations.Add(this.relationDivided_document_typicals_Document_typical);
            this.relationDocument_template_Module_attributes = new global::System.Data.DataRelation("Document template Module attributes", new global::System.Data.DataColumn[] {
                        this.tableDocument_template.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableModule_Attributes.ModuleIdColumn}, false);
            this.Relations.Add(this.relationDocument_template_Module_attributes);
            this.relationModule_Attributes_Attribute_definitions = new global::System.Data.DataRelation("Module Attributes Attribute definitions", new global::System.Data.DataColumn[] {
                        this.tableModule_Attributes.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableAttribute_definitions.IdColumn}, false);
            this.Relations.Add(this.relationModule_Attributes_Attribute_definitions);
            this.relationModule_Attributes_In_Relation = new global::System.Data.DataRelation("Module Attributes In Relation", new global::System.Data.DataColumn[] {
                        this.tableModule_Attributes.AttributeRelationIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableModule_Attributes.AttributesInRelationIdColumn}, false);
            this.Relations.Add(this.relationModule_Attributes_In_Relation);
            this.relationProductInProject_attributes = new global::System.Data.DataRelation("ProductInProject attributes", new global::System.Data.DataColumn[] {
                        this.tableProductInProject.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableModule_Attributes.ModuleIdColumn}, false);
            this.Relations.Add(this.relationProductInProject_attributes);
            this.relationIO_unit_ProductInProject = new global::System.Data.DataRelation("IO unit ProductInProject", new global::System.Data.DataColumn[] {
                        this.tableIO_unit.ProductInProjectIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProductInProject.IdColumn}, false);
            this.Relations.Add(this.relationIO_unit_ProductInProject);
            this.relationProductInProject_Article_attributes = new global::System.Data.DataRelation("ProductInProject Article attributes", new global::System.Data.DataColumn[] {
                        this.tableProductInProject.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableArticle_attributes.ModuleIdColumn}, false);
            this.Relations.Add(this.relationProductInProject_Article_attributes);
            this.relationIO_station_ProductInProject = new global::System.Data.DataRelation("IO station ProductInProject", new global::System.Data.DataColumn[] {
                        this.tableIO_station.ProductIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProductInProject.IdColumn}, false);
            this.Relations.Add(this.relationIO_station_ProductInProject);
            this.relationProductInProject_Panel = new global::System.Data.DataRelation("ProductInProject Panel", new global::System.Data.DataColumn[] {
                        this.tableProductInProject.PanelIdColumn}, new global::System.Data.DataColumn[] {
                        this.tablePanel.IdColumn}, false);
            this.Relations.Add(this.relationProductInProject_Panel);
            this.relationProductInProject_IO_Module = new global::System.Data.DataRelation("ProductInProject IO Module", new global::System.Data.DataColumn[] {
                        this.tableProductInProject.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableIO_module.ProductIdColumn}, false);
            this.Relations.Add(this.relationProductInProject_IO_Module);
            this.relationPanel_ProductInProject = new global::System.Data.DataRelation("Panel ProductInProject", new global::System.Data.DataColumn[] {
                        this.tablePanel.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProductInProject.PanelIdColumn}, false);
            this.Relations.Add(this.relationPanel_ProductInProject);
            this.relationProductInProject_Electrical_module = new global::System.Data.DataRelation("ProductInProject Electrical module", new global::System.Data.DataColumn[] {
                        this.tableProductInProject.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableElectrical_module.ProductIdColumn}, false);
            this.Relations.Add(this.relationProductInProject_Electrical_module);
            this.relationElectrical_module_ProductInProject = new global::System.Data.DataRelation("Electrical module ProductInProject", new global::System.Data.DataColumn[] {
                        this.tableElectrical_module.ProductIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProductInProject.IdColumn}, false);
            this.Relations.Add(this.relationElectrical_module_ProductInProject);
            this.relationLogical_module_ProductInProject = new global::System.Data.DataRelation("Logical module ProductInProject", new global::System.Data.DataColumn[] {
                        this.tableLogical_module.ProductIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProductInProject.IdColumn}, false);
            this.Relations.Add(this.relationLogical_module_ProductInProject);
            this.relationScada_module_ProductInProject = new global::System.Data.DataRelation("Scada module ProductInProject", new global::System.Data.DataColumn[] {
                        this.tableScada_module.ProductIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProductInProject.IdColumn}, false);
            this.Relations.Add(this.relationScada_module_ProductInProject);
            this.relationProductInProject_document_module = new global::System.Data.DataRelation("ProductInProject document module", new global::System.Data.DataColumn[] {
                        this.tableProductInProject.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableDocument_module.ProductIdColumn}, false);
            this.Relations.Add(this.relationProductInProject_document_module);
            this.relationProductInProject_Logical_module = new global::System.Data.DataRelation("ProductInProject Logical module", new global::System.Data.DataColumn[] {
                        this.tableProductInProject.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableLogical_module.ProductIdColumn}, false);
            this.Relations.Add(this.relationProductInProject_Logical_module);
            this.relationDocument_module_ProductInProject = new global::System.Data.DataRelation("Document module ProductInProject", new global::System.Data.DataColumn[] {
                        this.tableDocument_module.ProductIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProductInProject.IdColumn}, false);
            this.Relations.Add(this.relationDocument_module_ProductInProject);
            this.relationIO_unit_ProjectProduct = new global::System.Data.DataRelation("IO unit ProjectProduct", new global::System.Data.DataColumn[] {
                        this.tableIO_unit.ProjectProductIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectProduct.IdColumn}, false);
            this.Relations.Add(this.relationIO_unit_ProjectProduct);
            this.relationProjectProduct_ProductInProject = new global::System.Data.DataRelation("ProjectProduct ProductInProject", new global::System.Data.DataColumn[] {
                        this.tableProjectProduct.ProductInProjectIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProductInProject.IdColumn}, false);
            this.Relations.Add(this.relationProjectProduct_ProductInProject);
            this.relationIO_ProjectProduct = new global::System.Data.DataRelation("IO ProjectProduct", new global::System.Data.DataColumn[] {
                        this.tableIO_module.ProjectProductIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectProduct.IdColumn}, false);
            this.Relations.Add(this.relationIO_ProjectProduct);
            this.relationProject_ProjectProduct = new global::System.Data.DataRelation("Project ProjectProduct", new global::System.Data.DataColumn[] {
                        this.tableProject.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectProduct.ProjectIdColumn}, false);
            this.Relations.Add(this.relationProject_ProjectProduct);
            this.relationScada_typical_ProjectProduct = new global::System.Data.DataRelation("Scada typical ProjectProduct", new global::System.Data.DataColumn[] {
                        this.tableScada_typical.ProjectProductIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectProduct.IdColumn}, false);
            this.Relations.Add(this.relationScada_typical_ProjectProduct);
            this.relationLogical_typical_ProjectProduct = new global::System.Data.DataRelation("Logical typical ProjectProduct", new global::System.Data.DataColumn[] {
                        this.tableLogical_typical.ProjectProductIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectProduct.IdColumn}, false);
            this.Relations.Add(this.relationLogical_typical_ProjectProduct);
            this.relationElectrical_typical_ProjectProduct = new global::System.Data.DataRelation("Electrical typical ProjectProduct", new global::System.Data.DataColumn[] {
                        this.tableElectrical_typical.ProjectProductIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectProduct.IdColumn}, false);
            this.Relations.Add(this.relationElectrical_typical_ProjectProduct);
            this.relationElectrical_typical_Electrical_module = new global::System.Data.DataRelation("Electrical typical Electrical module", new global::System.Data.DataColumn[] {
                        this.tableElectrical_typical.ModuleIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableElectrical_module.IdColumn}, false);
            this.Relations.Add(this.relationElectrical_typical_Electrical_module);
            this.relationScada_typical_Scada_module = new global::System.Data.DataRelation("Scada typical Scada module", new global::System.Data.DataColumn[] {
                        this.tableScada_typical.ModuleIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableScada_module.IdColumn}, false);
            this.Relations.Add(this.relationScada_typical_Scada_module);
            this.relationLogical_typical_Logical_module = new global::System.Data.DataRelation("Logical typical Logical module", new global::System.Data.DataColumn[] {
                        this.tableLogical_typical.ModuleIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableLogical_module.IdColumn}, false);
            this.Relations.Add(this.relationLogical_typical_Logical_module);
            this.relationIO_station_ProjectProduct = new global::System.Data.DataRelation("IO station ProjectProduct", new global::System.Data.DataColumn[] {
                        this.tableIO_station.ProjectProductIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectProduct.IdColumn}, false);
            this.Relations.Add(this.relationIO_station_ProjectProduct);
            this.relationProductInProject_Value_set = new global::System.Data.DataRelation("ProductInProject Value set", new global::System.Data.DataColumn[] {
                        this.tableProductInProject.IdColumn,
                        this.tableProductInProject.ValuesetIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableValue_set.ModuleIdColumn,
                        this.tableValue_set.ValueSetIdColumn}, false);
            this.Relations.Add(this.relationProductInProject_Value_set);
            this.relationProject_ProjectStructure = new global::System.Data.DataRelation("Project ProjectStructure", new global::System.Data.DataColumn[] {
                        this.tableProject.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectStructure.ProjectIdColumn}, false);
            this.Relations.Add(this.relationProject_ProjectStructure);
            this.relationProjectStructure_ProjectStructure = new global::System.Data.DataRelation("ProjectStructure ProjectStructure", new global::System.Data.DataColumn[] {
                        this.tableProjectStructure.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectStructure.ParentProjectProductIdColumn}, false);
            this.Relations.Add(this.relationProjectStructure_ProjectStructure);
            this.relationProjectStructure_ProductInProject = new global::System.Data.DataRelation("ProjectStructure ProductInProject", new global::System.Data.DataColumn[] {
                        this.tableProjectStructure.ProductInProjectIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProductInProject.IdColumn}, false);
            this.Relations.Add(this.relationProjectStructure_ProductInProject);
            this.relationProduct_Interfaces = new global::System.Data.DataRelation("Product Interfaces", new global::System.Data.DataColumn[] {
                        this.tableProduct.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableInterfaces.ProductIdColumn}, false);
            this.Relations.Add(this.relationProduct_Interfaces);
            this.relationProductInProject_Interfaces = new global::System.Data.DataRelation("ProductInProject Interfaces", new global::System.Data.DataColumn[] {
                        this.tableProductInProject.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableInterfaces.ProductIdColumn}, false);
            this.Relations.Add(this.relationProductInProject_Interfaces);
            this.relationInterfaces_SourceInterfaces = new global::System.Data.DataRelation("Interfaces SourceInterfaces", new global::System.Data.DataColumn[] {
                        this.tableInterfaces.SourceIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableInterfaces.IdColumn}, false);
            this.Relations.Add(this.relationInterfaces_SourceInterfaces);
            this.relationInterfaces_InterfaceAttributes = new global::System.Data.DataRelation("Interfaces InterfaceAttributes", new global::System.Data.DataColumn[] {
                        this.tableInterfaces.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableInterface_attributes.InterfaceIdColumn}, false);
            this.Relations.Add(this.relationInterfaces_InterfaceAttributes);
            this.relationInterfaceAttributes_SourceInterfaceAttributes = new global::System.Data.DataRelation("InterfaceAttributes SourceInterfaceAttributes", new global::System.Data.DataColumn[] {
                        this.tableInterface_attributes.SourceIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableInterface_attributes.IdColumn}, false);
            this.Relations.Add(this.relationInterfaceAttributes_SourceInterfaceAttributes);
            this.relationProduct_Product = new global::System.Data.DataRelation("Product Product", new global::System.Data.DataColumn[] {
                        this.tableProduct.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProduct.ParentProductIdColumn}, false);
            this.Relations.Add(this.relationProduct_Product);
            this.relationIO_Module_Module_Attributes = new global::System.Data.DataRelation("IO Module Module Attributes", new global::System.Data.DataColumn[] {
                        this.tableIO_module.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableModule_Attributes.ModuleIdColumn}, false);
            this.Relations.Add(this.relationIO_Module_Module_Attributes);
            this.relationIO_module_Value_set = new global::System.Data.DataRelation("IO module Value set", new global::System.Data.DataColumn[] {
                        this.tableIO_module.ValuesetIdColumn,
                        this.tableIO_module.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableValue_set.ValueSetIdColumn,
                        this.tableValue_set.ModuleIdColumn}, false);
            this.Relations.Add(this.relationIO_module_Value_set);
            this.relationIO_type_IO_signal_type = new global::System.Data.DataRelation("IO type IO signal type", new global::System.Data.DataColumn[] {
                        this._tableI_O_type.IdColumn}, new global::System.Data.DataColumn[] {
                        this._tableI_O_signal_type._I_OTypeIdColumn}, false);
            this.Relations.Add(this.relationIO_type_IO_signal_type);
            this.relationIO_address_IO_Module = new global::System.Data.DataRelation("IO address IO Module", new global::System.Data.DataColumn[] {
                        this.tableIO_channel.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableIO_module.IoChannelIdColumn}, false);
            this.Relations.Add(this.relationIO_address_IO_Module);
            this.relationAllowed_channel_configurations = new global::System.Data.DataRelation("Allowed channel configurations", new global::System.Data.DataColumn[] {
                        this.tableIO_channel.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableIoChannelConfiguration.IoChannelIdColumn}, false);
            this.Relations.Add(this.relationAllowed_channel_configurations);
            this.relationIO_unit_IO_Channel = new global::System.Data.DataRelation("IO unit IO Channel", new global::System.Data.DataColumn[] {
                        this.tableIO_unit.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableIO_channel.IOUnitIdColumn}, false);
            this.Relations.Add(this.relationIO_unit_IO_Channel);
            this.relationIO_module_IO_channel = new global::System.Data.DataRelation("IO module IO channel", new global::System.Data.DataColumn[] {
                        this.tableIO_module.IoChannelIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableIO_channel.IdColumn}, false);
            this.Relations.Add(this.relationIO_module_IO_channel);
            this.relationAttribute_Attribute_definitions = new global::System.Data.DataRelation("Attribute Attribute definitions", new global::System.Data.DataColumn[] {
                        this.tableAttribute.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableAttribute_definitions.IdColumn}, false);
            this.Relations.Add(this.relationAttribute_Attribute_definitions);
            this.relationIO_module_IO_signal_type = new global::System.Data.DataRelation("IO module IO signal type", new global::System.Data.DataColumn[] {
                        this.tableIO_module._I_OSignalTypeIdColumn}, new global::System.Data.DataColumn[] {
                        this._tableI_O_signal_type.KeyIdColumn}, false);
            this.Relations.Add(this.relationIO_module_IO_signal_type);
            this.relationIO_module_Allowed_IO_Signal_Type = new global::System.Data.DataRelation("IO module Allowed IO Signal Type", new global::System.Data.DataColumn[] {
                        this.tableIO_module.IdColumn}, new global::System.Data.DataColumn[] {
                        this._tableI_O_signal_type.IoModuleIdColumn}, false);
            this.Relations.Add(this.relationIO_module_Allowed_IO_Signal_Type);
            this.relationProductInProject_ProjectProduct = new global::System.Data.DataRelation("ProductInProject ProjectProduct", new global::System.Data.DataColumn[] {
                        this.tableProductInProject.ProjectProductIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProjectProduct.IdColumn}, false);
            this.Relations.Add(this.relationProductInProject_ProjectProduct);
            this.relationProduct_Logical_module = new global::System.Data.DataRelation("Product Logical module", new global::System.Data.DataColumn[] {
                        this.tableProduct.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableLogical_module.ProductIdColumn}, false);
            this.Relations.Add(this.relationProduct_Logical_module);
            this.relationElectrical_templates_Module_attributes = new global::System.Data.DataRelation("Electrical templates Module attributes", new global::System.Data.DataColumn[] {
                        this.tableElectrical_templates.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableModule_Attributes.ModuleIdColumn}, false);
            this.Relations.Add(this.relationElectrical_templates_Module_attributes);
            this.relationIo_root_module_Value_set = new global::System.Data.DataRelation("Io root module Value set", new global::System.Data.DataColumn[] {
                        this.tableIo_root_module.ValuesetIdColumn,
                        this.tableIo_root_module.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableValue_set.ValueSetIdColumn,
                        this.tableValue_set.ModuleIdColumn}, false);
            this.Relations.Add(this.relationIo_root_module_Value_set);
            this.relationIo_root_module_Module_Attributes = new global::System.Data.DataRelation("Io root module Module Attributes", new global::System.Data.DataColumn[] {
                        this.tableIo_root_module.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableModule_Attributes.ModuleIdColumn}, false);
            this.Relations.Add(this.relationIo_root_module_Module_Attributes);
            this.relationLibrary = new global::System.Data.DataRelation("Library", new global::System.Data.DataColumn[] {
                        this.tableCompanyStandard.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableLibrary.LibraryIdColumn}, false);
            this.Relations.Add(this.relationLibrary);
            this.relationAttribute_groups = new global::System.Data.DataRelation("Attribute groups", new global::System.Data.DataColumn[] {
                        this.tableLibrary.LibraryIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableAttribute_group.CompanyStandardIdColumn}, false);
            this.Relations.Add(this.relationAttribute_groups);
            this.relationAttributes = new global::System.Data.DataRelation("Attributes", new global::System.Data.DataColumn[] {
                        this.tableLibrary.LibraryIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableAttribute.CompanyStandardIdColumn}, false);
            this.Relations.Add(this.relationAttributes);
            this.relationAttribute_filters = new global::System.Data.DataRelation("Attribute filters", new global::System.Data.DataColumn[] {
                        this.tableLibrary.LibraryIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableAttribute_filter.CompanyStandardIdColumn}, false);
            this.Relations.Add(this.relationAttribute_filters);
            this.relationDocument_modules = new global::System.Data.DataRelation("Document modules", new global::System.Data.DataColumn[] {
                        this.tableLibrary.LibraryIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableDocument_module.CompanyStandardIdColumn}, false);
            this.Relations.Add(this.relationDocument_modules);
            this.relationRoot_Document_templates = new global::System.Data.DataRelation("Root Document templates", new global::System.Data.DataColumn[] {
                        this.tableLibrary.LibraryIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableDocument_template.CompanyStandardIdColumn}, false);
            this.Relations.Add(this.relationRoot_Document_templates);
            this.relationRoot_Document_typicals = new global::System.Data.DataRelation("Root Document typicals", new global::System.Data.DataColumn[] {
                        this.tableLibrary.LibraryIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableDocument_typical.CompanyStandardIdColumn}, false);
            this.Relations.Add(this.relationRoot_Document_typicals);
            this.relationDocument_types = new global::System.Data.DataRelation("Document types", new global::System.Data.DataColumn[] {
                        this.tableLibrary.LibraryIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableDocument_type.CompanyStandardIdColumn}, false);
            this.Relations.Add(this.relationDocument_types);
            this.relationElectrical_modules = new global::System.Data.DataRelation("Electrical modules", new global::System.Data.DataColumn[] {
                        this.tableLibrary.LibraryIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableElectrical_module.CompanyStandardIdColumn}, false);
            this.Relations.Add(this.relationElectrical_modules);
            this.relationElectrical_template_types = new global::System.Data.DataRelation("Electrical template types", new global::System.Data.DataColumn[] {
                        this.tableLibrary.LibraryIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableElectrical_template_type.CompanyStandardIdColumn}, false);
            this.Relations.Add(this.relationElectrical_template_types);
            this.relationRoot_Electrical_templates = new global::System.Data.DataRelation("Root Electrical templates", new global::System.Data.DataColumn[] {
                        this.tableLibrary.LibraryIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableElectrical_templates.CompanyStandardIdColumn}, false);
            this.Relations.Add(this.relationRoot_Electrical_templates);
            this.relationRoot_Electrical_typicals = new global::System.Data.DataRelation("Root Electrical typicals", new global::System.Data.DataColumn[] {
                        this.tableLibrary.LibraryIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableElectrical_typical.CompanyStandardIdColumn}, false);
            this.Relations.Add(this.relationRoot_Electrical_typicals);
            this.relationIo_modules = new global::System.Data.DataRelation("Io modules", new global::System.Data.DataColumn[] {
                        this.tableLibrary.LibraryIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableIo_root_module.CompanyStandardIdColumn}, false);
            this.Relations.Add(this.relationIo_modules);
            this.relationIO_signal_types = new global::System.Data.DataRelation("IO signal types", new global::System.Data.DataColumn[] {
                        this.tableLibrary.LibraryIdColumn}, new global::System.Data.DataColumn[] {
                        this._tableI_O_signal_type.CompanyStandardIdColumn}, false);
            this.Relations.Add(this.relationIO_signal_types);
            this.relationIO_types = new global::System.Data.DataRelation("IO types", new global::System.Data.DataColumn[] {
                        this.tableLibrary.LibraryIdColumn}, new global::System.Data.DataColumn[] {
                        this._tableI_O_type.CompanyStandardIdColumn}, false);
            this.Relations.Add(this.relationIO_types);
            this.relationLanguages = new global::System.Data.DataRelation("Languages", new global::System.Data.DataColumn[] {
                        this.tableLibrary.LibraryIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableLanguage.CompanyStandardIdColumn}, false);
            this.Relations.Add(this.relationLanguages);
            this.relationLogical_modules = new global::System.Data.DataRelation("Logical modules", new global::System.Data.DataColumn[] {
                        this.tableLibrary.LibraryIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableLogical_module.CompanyStandardIdColumn}, false);
            this.Relations.Add(this.relationLogical_modules);
            this.relationLogical_template_types = new global::System.Data.DataRelation("Logical template types", new global::System.Data.DataColumn[] {
                        this.tableLibrary.LibraryIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableLogical_template_type.CompanyStandardIdColumn}, false);
            this.Relations.Add(this.relationLogical_template_types);
            this.relationRoot_Logical_templates = new global::System.Data.DataRelation("Root Logical templates", new global::System.Data.DataColumn[] {
                        this.tableLibrary.LibraryIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableLogical_templates.CompanyStandardIdColumn}, false);
            this.Relations.Add(this.relationRoot_Logical_templates);
            this.relationRoot_Logical_typicals = new global::System.Data.DataRelation("Root Logical typicals", new global::System.Data.DataColumn[] {
                        this.tableLibrary.LibraryIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableLogical_typical.CompanyStandardIdColumn}, false);
            this.Relations.Add(this.relationRoot_Logical_typicals);
            this.relationProduct = new global::System.Data.DataRelation("Product", new global::System.Data.DataColumn[] {
                        this.tableLibrary.LibraryIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableProduct.CompanyStandardIdColumn}, false);
            this.Relations.Add(this.relationProduct);
            this.relationScada_modules = new global::System.Data.DataRelation("Scada modules", new global::System.Data.DataColumn[] {
                        this.tableLibrary.LibraryIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableScada_module.CompanyStandardIdColumn}, false);
            this.Relations.Add(this.relationScada_modules);
            this.relationScada_template_types = new global::System.Data.DataRelation("Scada template types", new global::System.Data.DataColumn[] {
                        this.tableLibrary.LibraryIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableScada_template_type.CompanyStandardIdColumn}, false);
            this.Relations.Add(this.relationScada_template_types);
            this.relationRoot_Scada_templates = new global::System.Data.DataRelation("Root Scada templates", new global::System.Data.DataColumn[] {
                        this.tableLibrary.LibraryIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableScada_templates.CompanyStandardIdColumn}, false);
            this.Relations.Add(this.relationRoot_Scada_templates);
            this.relationRoot_Scada_typicals = new global::System.Data.DataRelation("Root Scada typicals", new global::System.Data.DataColumn[] {
                        this.tableLibrary.LibraryIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableScada_typical.CompanyStandardIdColumn}, false);
            this.Relations.Add(this.relationRoot_Scada_typicals);
            this.relationSelection_lists = new global::System.Data.DataRelation("Selection lists", new global::System.Data.DataColumn[] {
                        this.tableLibrary.LibraryIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableSelection_list.CompanyStandardIdColumn}, false);
            this.Relations.Add(this.relationSelection_lists);
            this.relationValue_sets = new global::System.Data.DataRelation("Value sets", new global::System.Data.DataColumn[] {
                        this.tableLibrary.LibraryIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableValue_set.CompanyStandardIdColumn}, false);
            this.Relations.Add(this.relationValue_sets);
            this.relationDocument_template_typicals = new global::System.Data.DataRelation("Document template typicals", new global::System.Data.DataColumn[] {
                        this.tableDocument_template.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableDocument_typical.DocumentTemplateIdColumn}, false);
            this.Relations.Add(this.relationDocument_template_typicals);
            this.relationScada_Variables = new global::System.Data.DataRelation("Scada Variables", new global::System.Data.DataColumn[] {
                        this.tableScada_typical.TypicalIdColumn,
                        this.tableScada_typical.ModuleIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableVariables.TypicalIdColumn,
                        this.tableVariables.ModuleIdColumn}, false);
            this.Relations.Add(this.relationScada_Variables);
            this.relationLogical_variables = new global::System.Data.DataRelation("Logical variables", new global::System.Data.DataColumn[] {
                        this.tableLogical_typical.TypicalIdColumn,
                        this.tableLogical_typical.ModuleIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableVariables.TypicalIdColumn,
                        this.tableVariables.ModuleIdColumn}, false);
            this.Relations.Add(this.relationLogical_variables);
            this.relationElectrical_variables = new global::System.Data.DataRelation("Electrical variables", new global::System.Data.DataColumn[] {
                        this.tableElectrical_typical.TypicalIdColumn,
                        this.tableElectrical_typical.ModuleIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableVariables.TypicalIdColumn,
                        this.tableVariables.ModuleIdColumn}, false);
            this.Relations.Add(this.relationElectrical_variables);
            this.relationDocument_variables = new global::System.Data.DataRelation("Document variables", new global::System.Data.DataColumn[] {
                        this.tableDocument_typical.TypicalIdColumn,
                        this.tableDocument_typical.ModuleIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableDocument_variables.TypicalIdColumn,
                        this.tableDocument_variables.ModuleIdColumn}, false);
            this.Relations.Add(this.relationDocument_variables);
        }
        
    }
}

#pragma warning restore 1591
