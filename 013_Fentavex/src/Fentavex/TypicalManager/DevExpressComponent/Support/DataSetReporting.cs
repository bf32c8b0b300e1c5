/*
 * Re-binds the typed table and relation fields of DataSetReporting to whatever the underlying
 * DataSet currently holds, finding each one by its string name. InitVars first walks the table
 * collection, casting each named DataTable to its typed class and, when asked, calling that
 * table's own InitVars; it then reads each named DataRelation into its field. These fields are the
 * state the rest of the partial class shares, so this method must run whenever the base
 * collections change under them. Each lookup stands alone, so a name that is not found leaves only
 * that one field null.
 */
namespace Fentavex.TypicalManager.DevExpressComponent.Support {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DataSetReporting : global::System.Data.DataSet {
        /// <summary>
        /// Refreshes every cached table and relation reference from base.Tables and base.Relations,
        /// in a fixed order: all tables first, then all relations. The initTable flag decides only
        /// whether each found table also gets its own InitVars call; the field assignments happen
        /// either way. For example, with initTable false, tableLanguage is set to the table named
        /// "Language" and nothing else runs for it. The DebuggerNonUserCode attribute makes a
        /// debugger using Just My Code step over this method, so break inside it explicitly when
        /// tracing a binding problem.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        internal void InitVars(bool initTable) {
            // The indexer on base.Tables returns null when no table has this name, and a cast of
            // null to the typed class stays null without throwing, so an absent table quietly
            // leaves the field null. A table that is present under this name but is not a
            // CompanyStandardDataTable throws InvalidCastException here. Because the assignments
            // run in sequence, such an exception leaves the fields above it refreshed and every
            // field below it, tables and relations alike, still holding its previous reference.
            this.tableCompanyStandard = ((CompanyStandardDataTable)(base.Tables["CompanyStandard"]));
            // With initTable false the method only re-points the field and leaves the table's
            // internal state as it is; with true it also calls the table's InitVars, which is why
            // the same check repeats in every block below.
            if ((initTable == true)) {
                // This guard is what keeps a missing table from causing a NullReferenceException
                // on the InitVars call; without it, one absent name would stop the method before
                // any later table or relation was bound.
                if ((this.tableCompanyStandard != null)) {
                    this.tableCompanyStandard.InitVars();
                }
            }
            // Each key must match the name the table was added under; if a table is renamed in the
            // collection without this string changing, tableLanguage becomes null on the next call
            // even though the table is still there.
            this.tableLanguage = ((LanguageDataTable)(base.Tables["Language"]));
            if ((initTable == true)) {
                if ((this.tableLanguage != null)) {
                    this.tableLanguage.InitVars();
                }
            }
            // The key keeps the space, "Selection list", while the field and typed class replace
            // it with an underscore; the string, not the field name, is what the lookup uses.
            this.tableSelection_list = ((Selection_listDataTable)(base.Tables["Selection list"]));
            if ((initTable == true)) {
                if ((this.tableSelection_list != null)) {
                    this.tableSelection_list.InitVars();
                }
            }
            // The key here is "Selectionlist values", with no space inside "Selectionlist", unlike
            // the "Selection list" key above; the two must each be kept exactly as the tables are
            // named, or the field ends up null.
            this.tableSelectionlist_values = ((Selectionlist_valuesDataTable)(base.Tables["Selectionlist values"]));
            if ((initTable == true)) {
                if ((this.tableSelectionlist_values != null)) {
                    this.tableSelectionlist_values.InitVars();
                }
            }
            // Same pattern for "Attribute group": spaces in the key become underscores in the
            // field and typed class name.
            this.tableAttribute_group = ((Attribute_groupDataTable)(base.Tables["Attribute group"]));
            if ((initTable == true)) {
                if ((this.tableAttribute_group != null)) {
                    this.tableAttribute_group.InitVars();
                }
            }
            this.tableAttribute = ((AttributeDataTable)(base.Tables["Attribute"]));
            if ((initTable == true)) {
                if ((this.tableAttribute != null)) {
                    this.tableAttribute.InitVars();
                }
            }
            // "Attribute filter" and "Filter attributes" below are two distinct keys bound to two
            // different typed tables, so a change to one name must not be copied to the other.
            this.tableAttribute_filter = ((Attribute_filterDataTable)(base.Tables["Attribute filter"]));
            if ((initTable == true)) {
                if ((this.tableAttribute_filter != null)) {
                    this.tableAttribute_filter.InitVars();
                }
            }
            this.tableFilter_attributes = ((Filter_attributesDataTable)(base.Tables["Filter attributes"]));
            if ((initTable == true)) {
                if ((this.tableFilter_attributes != null)) {
                    this.tableFilter_attributes.InitVars();
                }
            }
            // The Project table field is bound independently of the ProjectProduct,
            // ProductInProject and ProjectStructure tables further down; no block reads another
            // block's field.
            this.tableProject = ((ProjectDataTable)(base.Tables["Project"]));
            if ((initTable == true)) {
                if ((this.tableProject != null)) {
                    this.tableProject.InitVars();
                }
            }
            this.tableProject_specifications = ((Project_specificationsDataTable)(base.Tables["Project specifications"]));
            if ((initTable == true)) {
                if ((this.tableProject_specifications != null)) {
                    this.tableProject_specifications.InitVars();
                }
            }
            this.tableManufacturers = ((ManufacturersDataTable)(base.Tables["Manufacturers"]));
            if ((initTable == true)) {
                if ((this.tableManufacturers != null)) {
                    this.tableManufacturers.InitVars();
                }
            }
            // "ProjectProduct" is a key without spaces, so the field name tableProjectProduct
            // follows it directly.
            this.tableProjectProduct = ((ProjectProductDataTable)(base.Tables["ProjectProduct"]));
            if ((initTable == true)) {
                if ((this.tableProjectProduct != null)) {
                    this.tableProjectProduct.InitVars();
                }
            }
            this.tableProduct = ((ProductDataTable)(base.Tables["Product"]));
            if ((initTable == true)) {
                if ((this.tableProduct != null)) {
                    this.tableProduct.InitVars();
                }
            }
            this.tableValue_set = ((Value_setDataTable)(base.Tables["Value set"]));
            if ((initTable == true)) {
                if ((this.tableValue_set != null)) {
                    this.tableValue_set.InitVars();
                }
            }
            // "ProductInProject" is likewise looked up as one unbroken word; inserting spaces in
            // the key would leave tableProductInProject null.
            this.tableProductInProject = ((ProductInProjectDataTable)(base.Tables["ProductInProject"]));
            if ((initTable == true)) {
                if ((this.tableProductInProject != null)) {
                    this.tableProductInProject.InitVars();
                }
            }
            // The key "Module Attributes" has a capital A, while keys such as "Article attributes"
            // use lower case; keep the case as written here so the exact-name lookup keeps finding
            // this table.
            this.tableModule_Attributes = ((Module_AttributesDataTable)(base.Tables["Module Attributes"]));
            if ((initTable == true)) {
                if ((this.tableModule_Attributes != null)) {
                    this.tableModule_Attributes.InitVars();
                }
            }
            this.tableIO_module = ((IO_moduleDataTable)(base.Tables["IO module"]));
            if ((initTable == true)) {
                if ((this.tableIO_module != null)) {
                    this.tableIO_module.InitVars();
                }
            }
            // The key "I/O type" contains a slash, which cannot appear in a C# identifier, so the
            // field becomes _tableI_O_type with a leading underscore and the typed class
            // _I_O_typeDataTable.
            this._tableI_O_type = ((_I_O_typeDataTable)(base.Tables["I/O type"]));
            if ((initTable == true)) {
                if ((this._tableI_O_type != null)) {
                    this._tableI_O_type.InitVars();
                }
            }
            this.tableElectrical_location = ((Electrical_locationDataTable)(base.Tables["Electrical location"]));
            if ((initTable == true)) {
                if ((this.tableElectrical_location != null)) {
                    this.tableElectrical_location.InitVars();
                }
            }
            this.tableLogical_location = ((Logical_locationDataTable)(base.Tables["Logical location"]));
            if ((initTable == true)) {
                if ((this.tableLogical_location != null)) {
                    this.tableLogical_location.InitVars();
                }
            }
            // "Panel" is also used further down as the key of a relation; tables and relations
            // live in separate collections, so the same string finds a different object in each.
            this.tablePanel = ((PanelDataTable)(base.Tables["Panel"]));
            if ((initTable == true)) {
                if ((this.tablePanel != null)) {
                    this.tablePanel.InitVars();
                }
            }
            this.tableElectrical_templates = ((Electrical_templatesDataTable)(base.Tables["Electrical templates"]));
            if ((initTable == true)) {
                if ((this.tableElectrical_templates != null)) {
                    this.tableElectrical_templates.InitVars();
                }
            }
            this.tableLogical_templates = ((Logical_templatesDataTable)(base.Tables["Logical templates"]));
            if ((initTable == true)) {
                if ((this.tableLogical_templates != null)) {
                    this.tableLogical_templates.InitVars();
                }
            }
            // "Panel IO overview" is a separate table from "Panel" and "IO unit"; each is looked
            // up on its own and can be absent without affecting the others.
            this.tablePanel_IO_overview = ((Panel_IO_overviewDataTable)(base.Tables["Panel IO overview"]));
            if ((initTable == true)) {
                if ((this.tablePanel_IO_overview != null)) {
                    this.tablePanel_IO_overview.InitVars();
                }
            }
            this.tableIO_unit = ((IO_unitDataTable)(base.Tables["IO unit"]));
            if ((initTable == true)) {
                if ((this.tableIO_unit != null)) {
                    this.tableIO_unit.InitVars();
                }
            }
            this.tableIO_station = ((IO_stationDataTable)(base.Tables["IO station"]));
            if ((initTable == true)) {
                if ((this.tableIO_station != null)) {
                    this.tableIO_station.InitVars();
                }
            }
            this.tableArticle_attributes = ((Article_attributesDataTable)(base.Tables["Article attributes"]));
            if ((initTable == true)) {
                if ((this.tableArticle_attributes != null)) {
                    this.tableArticle_attributes.InitVars();
                }
            }
            this.tableElectrical_module = ((Electrical_moduleDataTable)(base.Tables["Electrical module"]));
            if ((initTable == true)) {
                if ((this.tableElectrical_module != null)) {
                    this.tableElectrical_module.InitVars();
                }
            }
            this.tableElectrical_typical = ((Electrical_typicalDataTable)(base.Tables["Electrical typical"]));
            if ((initTable == true)) {
                if ((this.tableElectrical_typical != null)) {
                    this.tableElectrical_typical.InitVars();
                }
            }
            // "Variables" is bound here as a table, while "Document variables" below is both a
            // table key and a relation key; the relation lookups run only after every table block
            // has finished.
            this.tableVariables = ((VariablesDataTable)(base.Tables["Variables"]));
            if ((initTable == true)) {
                if ((this.tableVariables != null)) {
                    this.tableVariables.InitVars();
                }
            }
            this.tableLogical_module = ((Logical_moduleDataTable)(base.Tables["Logical module"]));
            if ((initTable == true)) {
                if ((this.tableLogical_module != null)) {
                    this.tableLogical_module.InitVars();
                }
            }
            this.tableLogical_typical = ((Logical_typicalDataTable)(base.Tables["Logical typical"]));
            if ((initTable == true)) {
                if ((this.tableLogical_typical != null)) {
                    this.tableLogical_typical.InitVars();
                }
            }
            // This long key must match character for character; "Article attributes project
            // overview" and "Article attributes panel overview" further down differ only in one
            // word.
            this.tableArticle_attributes_project_overview = ((Article_attributes_project_overviewDataTable)(base.Tables["Article attributes project overview"]));
            if ((initTable == true)) {
                if ((this.tableArticle_attributes_project_overview != null)) {
                    this.tableArticle_attributes_project_overview.InitVars();
                }
            }
            this.tableDocument_module = ((Document_moduleDataTable)(base.Tables["Document module"]));
            if ((initTable == true)) {
                if ((this.tableDocument_module != null)) {
                    this.tableDocument_module.InitVars();
                }
            }
            this.tableDocument_typical = ((Document_typicalDataTable)(base.Tables["Document typical"]));
            if ((initTable == true)) {
                if ((this.tableDocument_typical != null)) {
                    this.tableDocument_typical.InitVars();
                }
            }
            this.tableDocument_variables = ((Document_variablesDataTable)(base.Tables["Document variables"]));
            if ((initTable == true)) {
                if ((this.tableDocument_variables != null)) {
                    this.tableDocument_variables.InitVars();
                }
            }
            // "Attribute definitions" is one of the targets named in several relation keys later,
            // such as "Module Attributes Attribute definitions", but those relations are read from
            // base.Relations, not built from this field.
            this.tableAttribute_definitions = ((Attribute_definitionsDataTable)(base.Tables["Attribute definitions"]));
            if ((initTable == true)) {
                if ((this.tableAttribute_definitions != null)) {
                    this.tableAttribute_definitions.InitVars();
                }
            }
            this.tablePanel_specifications = ((Panel_specificationsDataTable)(base.Tables["Panel specifications"]));
            if ((initTable == true)) {
                if ((this.tablePanel_specifications != null)) {
                    this.tablePanel_specifications.InitVars();
                }
            }
            this.tableScada_module = ((Scada_moduleDataTable)(base.Tables["Scada module"]));
            if ((initTable == true)) {
                if ((this.tableScada_module != null)) {
                    this.tableScada_module.InitVars();
                }
            }
            this.tableScada_typical = ((Scada_typicalDataTable)(base.Tables["Scada typical"]));
            if ((initTable == true)) {
                if ((this.tableScada_typical != null)) {
                    this.tableScada_typical.InitVars();
                }
            }
            this.tableIO_channel = ((IO_channelDataTable)(base.Tables["IO channel"]));
            if ((initTable == true)) {
                if ((this.tableIO_channel != null)) {
                    this.tableIO_channel.InitVars();
                }
            }
            this.tableScada_location = ((Scada_locationDataTable)(base.Tables["Scada location"]));
            if ((initTable == true)) {
                if ((this.tableScada_location != null)) {
                    this.tableScada_location.InitVars();
                }
            }
            this.tableScada_templates = ((Scada_templatesDataTable)(base.Tables["Scada templates"]));
            if ((initTable == true)) {
                if ((this.tableScada_templates != null)) {
                    this.tableScada_templates.InitVars();
                }
            }
            this.tableArticle_attributes_panel_overview = ((Article_attributes_panel_overviewDataTable)(base.Tables["Article attributes panel overview"]));
            if ((initTable == true)) {
                if ((this.tableArticle_attributes_panel_overview != null)) {
                    this.tableArticle_attributes_panel_overview.InitVars();
                }
            }
            // "Document" is bound apart from "Document module", "Document typical", "Document
            // template" and "Document type", each with its own key and typed class.
            this.tableDocument = ((DocumentDataTable)(base.Tables["Document"]));
            if ((initTable == true)) {
                if ((this.tableDocument != null)) {
                    this.tableDocument.InitVars();
                }
            }
            this.tableDocument_template = ((Document_templateDataTable)(base.Tables["Document template"]));
            if ((initTable == true)) {
                if ((this.tableDocument_template != null)) {
                    this.tableDocument_template.InitVars();
                }
            }
            // "Divided document typicals" appears both as this table key and inside several
            // relation keys below; only this line ties it to tableDivided_document_typicals.
            this.tableDivided_document_typicals = ((Divided_document_typicalsDataTable)(base.Tables["Divided document typicals"]));
            if ((initTable == true)) {
                if ((this.tableDivided_document_typicals != null)) {
                    this.tableDivided_document_typicals.InitVars();
                }
            }
            this.tableProjectStructure = ((ProjectStructureDataTable)(base.Tables["ProjectStructure"]));
            if ((initTable == true)) {
                if ((this.tableProjectStructure != null)) {
                    this.tableProjectStructure.InitVars();
                }
            }
            this.tableInterfaces = ((InterfacesDataTable)(base.Tables["Interfaces"]));
            if ((initTable == true)) {
                if ((this.tableInterfaces != null)) {
                    this.tableInterfaces.InitVars();
                }
            }
            this.tableInterface_attributes = ((Interface_attributesDataTable)(base.Tables["Interface attributes"]));
            if ((initTable == true)) {
                if ((this.tableInterface_attributes != null)) {
                    this.tableInterface_attributes.InitVars();
                }
            }
            // As with "I/O type", the slash in "I/O signal type" becomes an underscore and the
            // field gets a leading underscore, _tableI_O_signal_type.
            this._tableI_O_signal_type = ((_I_O_signal_typeDataTable)(base.Tables["I/O signal type"]));
            if ((initTable == true)) {
                if ((this._tableI_O_signal_type != null)) {
                    this._tableI_O_signal_type.InitVars();
                }
            }
            // "IoChannelConfiguration" uses mixed case with no spaces, unlike "IO channel" above;
            // both keys are kept as written.
            this.tableIoChannelConfiguration = ((IoChannelConfigurationDataTable)(base.Tables["IoChannelConfiguration"]));
            if ((initTable == true)) {
                if ((this.tableIoChannelConfiguration != null)) {
                    this.tableIoChannelConfiguration.InitVars();
                }
            }
            // "Io root module" spells the prefix "Io" rather than "IO"; the key is used exactly as
            // given.
            this.tableIo_root_module = ((Io_root_moduleDataTable)(base.Tables["Io root module"]));
            if ((initTable == true)) {
                if ((this.tableIo_root_module != null)) {
                    this.tableIo_root_module.InitVars();
                }
            }
            this.tableDocument_type = ((Document_typeDataTable)(base.Tables["Document type"]));
            if ((initTable == true)) {
                if ((this.tableDocument_type != null)) {
                    this.tableDocument_type.InitVars();
                }
            }
            this.tableLogical_template_type = ((Logical_template_typeDataTable)(base.Tables["Logical template type"]));
            if ((initTable == true)) {
                if ((this.tableLogical_template_type != null)) {
                    this.tableLogical_template_type.InitVars();
                }
            }
            this.tableScada_template_type = ((Scada_template_typeDataTable)(base.Tables["Scada template type"]));
            if ((initTable == true)) {
                if ((this.tableScada_template_type != null)) {
                    this.tableScada_template_type.InitVars();
                }
            }
            this.tableElectrical_template_type = ((Electrical_template_typeDataTable)(base.Tables["Electrical template type"]));
            if ((initTable == true)) {
                if ((this.tableElectrical_template_type != null)) {
                    this.tableElectrical_template_type.InitVars();
                }
            }
            // Last table block; once it finishes, every table field reflects base.Tables and the
            // relation fields are refreshed next.
            this.tableLibrary = ((LibraryDataTable)(base.Tables["Library"]));
            if ((initTable == true)) {
                if ((this.tableLibrary != null)) {
                    this.tableLibrary.InitVars();
                }
            }
            // Relation fields get no null guard and no InitVars call: the indexer on
            // base.Relations returns null when no relation has the name, and that null is stored
            // as is. A relation key that is not found therefore does not stop the method, but any
            // code that later uses the field sees null.
            this.relationSelectionList_values = base.Relations["SelectionList values"];
            this.relationFilter_attributes = base.Relations["Filter attributes"];
            this.relationProjects = base.Relations["Projects"];
            this.relationProject_specifications = base.Relations["Project specifications"];
            // "Manufacturers" is also a table key; this lookup goes to base.Relations, so it finds
            // the relation of that name, not the table.
            this.relationManufacturers = base.Relations["Manufacturers"];
            this.relationIO_panel = base.Relations["IO panel"];
            this.relationPanels = base.Relations["Panels"];
            this.relationIO_overview = base.Relations["IO overview"];
            this.relationPanel_IO_Module = base.Relations["Panel IO Module"];
            this.relationIO_unit = base.Relations["IO unit"];
            this.relationProduct_article_attributes = base.Relations["Product article attributes"];
            // "Product article attributes" above and "Product attributes" here are two separate
            // relation keys and two separate fields.
            this.relationProduct_attributes = base.Relations["Product attributes"];
            this.relationElectrical_typicals = base.Relations["Electrical typicals"];
            this.relationLogical_typicals = base.Relations["Logical typicals"];
            this.relationElectrical_module_article_attributes = base.Relations["Electrical module article attributes"];
            this.relationElectrical_module_panel = base.Relations["Electrical module panel"];
            this.relationProduct_electrical_module = base.Relations["Product electrical module"];
            this.relationElectrical_module_IO_Module = base.Relations["Electrical module IO Module"];
            this.relationElectrical_module_Module_attributes = base.Relations["Electrical module Module attributes"];
            this.relationLogical_module_Module_attributes = base.Relations["Logical module Module attributes"];
            this.relationLogical_module_article_attributes = base.Relations["Logical module article attributes"];
            this.relationProject_Article_attributes_project_overview = base.Relations["Project Article attributes project overview"];
            this.relationDocument_typicals = base.Relations["Document typicals"];
            this.relationProduct_document_module = base.Relations["Product document module"];
            this.relationDocument_module_Module_attributes = base.Relations["Document module Module attributes"];
            this.relationDocument_module_article_attributes = base.Relations["Document module article attributes"];
            // "Panel specifications" is again a name shared with a table; the relation field and
            // the table field are independent and either can be null without the other.
            this.relationPanel_specifications = base.Relations["Panel specifications"];
            this.relationPanel_specifications_Attribute_definitions = base.Relations["Panel specifications Attribute definitions"];
            this.relationProject_specifications_Attribute_definitions = base.Relations["Project specifications Attribute definitions"];
            this.relationProductInProject_Scada_module = base.Relations["ProductInProject Scada module"];
            this.relationScada_module_Article_attributes = base.Relations["Scada module Article attributes"];
            this.relationProduct_Scada_module = base.Relations["Product Scada module"];
            this.relationScada_typicals = base.Relations["Scada typicals"];
            this.relationPanel_IO_station = base.Relations["Panel IO station"];
            this.relationIO_station_IO_unit = base.Relations["IO station IO unit"];
            this.relationScada_module_Module_attributes = base.Relations["Scada module Module attributes"];
            this.relationProduct_IO_Module = base.Relations["Product IO Module"];
            this.relationDocument_module_Value_set = base.Relations["Document module Value set"];
            this.relationLogical_module_Value_set = base.Relations["Logical module Value set"];
            this.relationElectrical_module_Value_set = base.Relations["Electrical module Value set"];
            this.relationProduct_Value_set = base.Relations["Product Value set"];
            this.relationScada_module_Value_set = base.Relations["Scada module Value set"];
            this.relationIO_type = base.Relations["IO type"];
            // The key "Panel" is the same string as the Panel table key; here it finds the
            // relation of that name in base.Relations and stores it in relationPanel.
            this.relationPanel = base.Relations["Panel"];
            this.relationIO_station = base.Relations["IO station"];
            this.relationElectrical_locations = base.Relations["Electrical locations"];
            this.relationElectrical_templates = base.Relations["Electrical templates"];
            this.relationElectrical_template_typicals = base.Relations["Electrical template typicals"];
            this.relationLogical_locations = base.Relations["Logical locations"];
            this.relationLogical_templates = base.Relations["Logical templates"];
            this.relationLogical_template_typicals = base.Relations["Logical template typicals"];
            this.relationScada_templates = base.Relations["Scada templates"];
            this.relationScada_locations = base.Relations["Scada locations"];
            this.relationScada_template_typicals = base.Relations["Scada template typicals"];
            this.relationLogical_templates_Module_attributes = base.Relations["Logical templates Module attributes"];
            this.relationScada_templates_Module_attributes = base.Relations["Scada templates Module attributes"];
            this.relationPanel_Electrical_modules = base.Relations["Panel Electrical modules"];
            this.relationPanel_Article_attributes_panel_overview = base.Relations["Panel Article attributes panel overview"];
            this.relationDocument_Module_IO_Module = base.Relations["Document Module IO Module"];
            this.relationLogical_Module_IO_Module = base.Relations["Logical Module IO Module"];
            this.relationScada_Module_IO_Module = base.Relations["Scada Module IO Module"];
            this.relationProject_Documents = base.Relations["Project Documents"];
            this.relationDocument_templates = base.Relations["Document templates"];
            this.relationDocument_Divided_document_typicals = base.Relations["Document Divided document typicals"];
            this.relationDocument_template_Divided_document_typicals = base.Relations["Document template Divided document typicals"];
            this.relationDocument_typical_Divided_document_typicals = base.Relations["Document typical Divided document typicals"];
            // Relation keys come in pairs such as "Document Divided document typicals" and
            // "Divided document typicals Document"; each word order is its own name and its own
            // field, so both strings must exist for both fields to be set.
            this.relationDivided_document_typicals_Document = base.Relations["Divided document typicals Document"];
            this.relationDivided_document_typicals_Document_template = base.Relations["Divided document typicals Document template"];
            this.relationDocument_typical_Document_module = base.Relations["Document typical Document module"];
            this.relationDivided_document_typicals_Document_typical = base.Relations["Divided document typicals Document typical"];
            this.relationDocument_template_Module_attributes = base.Relations["Document template Module attributes"];
            this.relationModule_Attributes_Attribute_definitions = base.Relations["Module Attributes Attribute definitions"];
            this.relationModule_Attributes_In_Relation = base.Relations["Module Attributes In Relation"];
            this.relationProductInProject_attributes = base.Relations["ProductInProject attributes"];
            this.relationIO_unit_ProductInProject = base.Relations["IO unit ProductInProject"];
            this.relationProductInProject_Article_attributes = base.Relations["ProductInProject Article attributes"];
            this.relationIO_station_ProductInProject = base.Relations["IO station ProductInProject"];
            // "ProductInProject Panel" here and "Panel ProductInProject" two lines below are
            // likewise two distinct relation names bound to two fields.
            this.relationProductInProject_Panel = base.Relations["ProductInProject Panel"];
            this.relationProductInProject_IO_Module = base.Relations["ProductInProject IO Module"];
            this.relationPanel_ProductInProject = base.Relations["Panel ProductInProject"];
            this.relationProductInProject_Electrical_module = base.Relations["ProductInProject Electrical module"];
            this.relationElectrical_module_ProductInProject = base.Relations["Electrical module ProductInProject"];
            this.relationLogical_module_ProductInProject = base.Relations["Logical module ProductInProject"];
            this.relationScada_module_ProductInProject = base.Relations["Scada module ProductInProject"];
            this.relationProductInProject_document_module = base.Relations["ProductInProject document module"];
            this.relationProductInProject_Logical_module = base.Relations["ProductInProject Logical module"];
            this.relationDocument_module_ProductInProject = base.Relations["Document module ProductInProject"];
            this.relationIO_unit_ProjectProduct = base.Relations["IO unit ProjectProduct"];
            this.relationProjectProduct_ProductInProject = base.Relations["ProjectProduct ProductInProject"];
            // The key "IO ProjectProduct" is used exactly as written; it is a different name from
            // "IO unit ProjectProduct" and "IO station ProjectProduct".
            this.relationIO_ProjectProduct = base.Relations["IO ProjectProduct"];
            this.relationProject_ProjectProduct = base.Relations["Project ProjectProduct"];
            this.relationScada_typical_ProjectProduct = base.Relations["Scada typical ProjectProduct"];
            this.relationLogical_typical_ProjectProduct = base.Relations["Logical typical ProjectProduct"];
            this.relationElectrical_typical_ProjectProduct = base.Relations["Electrical typical ProjectProduct"];
            this.relationElectrical_typical_Electrical_module = base.Relations["Electrical typical Electrical module"];
            this.relationScada_typical_Scada_module = base.Relations["Scada typical Scada module"];
            this.relationLogical_typical_Logical_module = base.Relations["Logical typical Logical module"];
            this.relationIO_station_ProjectProduct = base.Relations["IO station ProjectProduct"];
            this.relationProductInProject_Value_set = base.Relations["ProductInProject Value set"];
            this.relationProject_ProjectStructure = base.Relations["Project ProjectStructure"];
            // The key repeats the same word twice, "ProjectStructure ProjectStructure"; it is
            // looked up like any other name and stored in
            // relationProjectStructure_ProjectStructure.
            this.relationProjectStructure_ProjectStructure = base.Relations["ProjectStructure ProjectStructure"];
            this.relationProjectStructure_ProductInProject = base.Relations["ProjectStructure ProductInProject"];
            this.relationProduct_Interfaces = base.Relations["Product Interfaces"];
            this.relationProductInProject_Interfaces = base.Relations["ProductInProject Interfaces"];
            this.relationInterfaces_SourceInterfaces = base.Relations["Interfaces SourceInterfaces"];
            this.relationInterfaces_InterfaceAttributes = base.Relations["Interfaces InterfaceAttributes"];
            this.relationInterfaceAttributes_SourceInterfaceAttributes = base.Relations["InterfaceAttributes SourceInterfaceAttributes"];
            // "Product Product" follows the same doubled-word pattern as "ProjectStructure
            // ProjectStructure" above and is bound the same way.
            this.relationProduct_Product = base.Relations["Product Product"];
            this.relationIO_Module_Module_Attributes = base.Relations["IO Module Module Attributes"];
            this.relationIO_module_Value_set = base.Relations["IO module Value set"];
            this.relationIO_type_IO_signal_type = base.Relations["IO type IO signal type"];
            // "IO address IO Module" names a relation whose words match no table key in this
            // method; the lookup depends only on the relation's name.
            this.relationIO_address_IO_Module = base.Relations["IO address IO Module"];
            this.relationAllowed_channel_configurations = base.Relations["Allowed channel configurations"];
            this.relationIO_unit_IO_Channel = base.Relations["IO unit IO Channel"];
            this.relationIO_module_IO_channel = base.Relations["IO module IO channel"];
            this.relationAttribute_Attribute_definitions = base.Relations["Attribute Attribute definitions"];
            this.relationIO_module_IO_signal_type = base.Relations["IO module IO signal type"];
            this.relationIO_module_Allowed_IO_Signal_Type = base.Relations["IO module Allowed IO Signal Type"];
            // "ProductInProject ProjectProduct" here and "ProjectProduct ProductInProject" above
            // are separate names and fields, following the same paired pattern.
            this.relationProductInProject_ProjectProduct = base.Relations["ProductInProject ProjectProduct"];
            this.relationProduct_Logical_module = base.Relations["Product Logical module"];
            this.relationElectrical_templates_Module_attributes = base.Relations["Electrical templates Module attributes"];
            this.relationIo_root_module_Value_set = base.Relations["Io root module Value set"];
            this.relationIo_root_module_Module_Attributes = base.Relations["Io root module Module Attributes"];
            // "Library" is also a table key; this line binds the relation of that name, separate
            // from tableLibrary.
            this.relationLibrary = base.Relations["Library"];
            this.relationAttribute_groups = base.Relations["Attribute groups"];
            this.relationAttributes = base.Relations["Attributes"];
            this.relationAttribute_filters = base.Relations["Attribute filters"];
            this.relationDocument_modules = base.Relations["Document modules"];
            // The "Root ..." keys differ from their plain counterparts such as "Document
            // templates" only by the leading word, and each is bound to its own field.
            this.relationRoot_Document_templates = base.Relations["Root Document templates"];
            this.relationRoot_Document_typicals = base.Relations["Root Document typicals"];
            this.relationDocument_types = base.Relations["Document types"];
            this.relationElectrical_modules = base.Relations["Electrical modules"];
            this.relationElectrical_template_types = base.Relations["Electrical template types"];
            this.relationRoot_Electrical_templates = base.Relations["Root Electrical templates"];
            this.relationRoot_Electrical_typicals = base.Relations["Root Electrical typicals"];
            this.relationIo_modules = base.Relations["Io modules"];
            this.relationIO_signal_types = base.Relations["IO signal types"];
            this.relationIO_types = base.Relations["IO types"];
            this.relationLanguages = base.Relations["Languages"];
            this.relationLogical_modules = base.Relations["Logical modules"];
            this.relationLogical_template_types = base.Relations["Logical template types"];
            this.relationRoot_Logical_templates = base.Relations["Root Logical templates"];
            this.relationRoot_Logical_typicals = base.Relations["Root Logical typicals"];
            // "Product" is again both a table key and a relation key; relationProduct is filled
            // from base.Relations only.
            this.relationProduct = base.Relations["Product"];
            this.relationScada_modules = base.Relations["Scada modules"];
            this.relationScada_template_types = base.Relations["Scada template types"];
            this.relationRoot_Scada_templates = base.Relations["Root Scada templates"];
            this.relationRoot_Scada_typicals = base.Relations["Root Scada typicals"];
            this.relationSelection_lists = base.Relations["Selection lists"];
            this.relationValue_sets = base.Relations["Value sets"];
            this.relationDocument_template_typicals = base.Relations["Document template typicals"];
            this.relationScada_Variables = base.Relations["Scada Variables"];
            this.relationLogical_variables = base.Relations["Logical variables"];
            this.relationElectrical_variables = base.Relations["Electrical variables"];
            // Last relation lookup; "Document variables" is also the name of a table, bound
            // earlier to tableDocument_variables, while this line fills
            // relationDocument_variables.
            this.relationDocument_variables = base.Relations["Document variables"];
        }
    }
}
