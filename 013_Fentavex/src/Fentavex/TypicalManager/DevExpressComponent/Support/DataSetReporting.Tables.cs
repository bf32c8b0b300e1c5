#pragma warning disable 1591

namespace Fentavex.TypicalManager.DevExpressComponent.Support {

    public partial class DataSetReporting : global::System.Data.DataSet {
        /// <summary>
        /// Typed table fields, one per entity, each of its table class's type. They are private and
        /// only five have public properties below. Once a table has been added to the inherited
        /// Tables collection, other code can fetch it there by its TableName, for example "IO
        /// module" for tableIO_module rather than the field name.
        /// </summary>
        private CompanyStandardDataTable tableCompanyStandard;
        private LanguageDataTable tableLanguage;
        private Selection_listDataTable tableSelection_list;
        private Selectionlist_valuesDataTable tableSelectionlist_values;
        private Attribute_groupDataTable tableAttribute_group;
        private AttributeDataTable tableAttribute;
        private Attribute_filterDataTable tableAttribute_filter;
        private Filter_attributesDataTable tableFilter_attributes;
        private ProjectDataTable tableProject;
        private Project_specificationsDataTable tableProject_specifications;
        private ManufacturersDataTable tableManufacturers;
        private ProjectProductDataTable tableProjectProduct;
        private ProductDataTable tableProduct;
        private Value_setDataTable tableValue_set;
        private ProductInProjectDataTable tableProductInProject;
        private Module_AttributesDataTable tableModule_Attributes;
        private IO_moduleDataTable tableIO_module;
        /// <summary>
        /// Holds the table whose TableName is "I/O type". A slash and a space cannot appear in an
        /// identifier, so the field and class use underscores, while a lookup in the Tables
        /// collection must use the exact string "I/O type".
        /// </summary>
        private _I_O_typeDataTable _tableI_O_type;
        private Electrical_locationDataTable tableElectrical_location;
        private Logical_locationDataTable tableLogical_location;
        private PanelDataTable tablePanel;
        private Electrical_templatesDataTable tableElectrical_templates;
        private Logical_templatesDataTable tableLogical_templates;
        private Panel_IO_overviewDataTable tablePanel_IO_overview;
        private IO_unitDataTable tableIO_unit;
        private IO_stationDataTable tableIO_station;
        private Article_attributesDataTable tableArticle_attributes;
        private Electrical_moduleDataTable tableElectrical_module;
        private Electrical_typicalDataTable tableElectrical_typical;
        private VariablesDataTable tableVariables;
        private Logical_moduleDataTable tableLogical_module;
        private Logical_typicalDataTable tableLogical_typical;
        private Article_attributes_project_overviewDataTable tableArticle_attributes_project_overview;
        private Document_moduleDataTable tableDocument_module;
        private Document_typicalDataTable tableDocument_typical;
        private Document_variablesDataTable tableDocument_variables;
        private Attribute_definitionsDataTable tableAttribute_definitions;
        private Panel_specificationsDataTable tablePanel_specifications;
        private Scada_moduleDataTable tableScada_module;
        private Scada_typicalDataTable tableScada_typical;
        private IO_channelDataTable tableIO_channel;
        private Scada_locationDataTable tableScada_location;
        private Scada_templatesDataTable tableScada_templates;
        private Article_attributes_panel_overviewDataTable tableArticle_attributes_panel_overview;
        private DocumentDataTable tableDocument;
        private Document_templateDataTable tableDocument_template;
        private Divided_document_typicalsDataTable tableDivided_document_typicals;
        private ProjectStructureDataTable tableProjectStructure;
        private InterfacesDataTable tableInterfaces;
        private Interface_attributesDataTable tableInterface_attributes;
        /// <summary>
        /// Same naming rule as _tableI_O_type: the table class sets its TableName to "I/O signal
        /// type", and only that exact string identifies it in the Tables collection.
        /// </summary>
        private _I_O_signal_typeDataTable _tableI_O_signal_type;
        private IoChannelConfigurationDataTable tableIoChannelConfiguration;
        private Io_root_moduleDataTable tableIo_root_module;
        private Document_typeDataTable tableDocument_type;
        private Logical_template_typeDataTable tableLogical_template_type;
        private Scada_template_typeDataTable tableScada_template_type;
        private Electrical_template_typeDataTable tableElectrical_template_type;
        private LibraryDataTable tableLibrary;
        /// <summary>
        /// DataRelation fields, one per named link between tables. They are private and have no
        /// accessor in this class, so outside code gets a relation from the Relations collection by
        /// its RelationName. A row passes such a relation to GetChildRows or GetParentRow to move
        /// to the related rows of another table.
        /// </summary>
        private global::System.Data.DataRelation relationAllowed_channel_configurations;
        private global::System.Data.DataRelation relationAttribute_Attribute_definitions;
        private global::System.Data.DataRelation relationAttribute_filters;
        private global::System.Data.DataRelation relationAttribute_groups;
        private global::System.Data.DataRelation relationAttributes;
        private global::System.Data.DataRelation relationDivided_document_typicals_Document;
        private global::System.Data.DataRelation relationDivided_document_typicals_Document_template;
        private global::System.Data.DataRelation relationDivided_document_typicals_Document_typical;
        private global::System.Data.DataRelation relationDocument_Divided_document_typicals;
        private global::System.Data.DataRelation relationDocument_Module_IO_Module;
        private global::System.Data.DataRelation relationDocument_module_Module_attributes;
        private global::System.Data.DataRelation relationDocument_module_ProductInProject;
        private global::System.Data.DataRelation relationDocument_module_Value_set;
        private global::System.Data.DataRelation relationDocument_module_article_attributes;
        private global::System.Data.DataRelation relationDocument_modules;
        private global::System.Data.DataRelation relationDocument_template_Divided_document_typicals;
        private global::System.Data.DataRelation relationDocument_template_Module_attributes;
        private global::System.Data.DataRelation relationDocument_template_typicals;
        private global::System.Data.DataRelation relationDocument_templates;
        private global::System.Data.DataRelation relationDocument_types;
        private global::System.Data.DataRelation relationDocument_typical_Divided_document_typicals;
        private global::System.Data.DataRelation relationDocument_typical_Document_module;
        private global::System.Data.DataRelation relationDocument_typicals;
        private global::System.Data.DataRelation relationDocument_variables;
        private global::System.Data.DataRelation relationElectrical_locations;
        private global::System.Data.DataRelation relationElectrical_module_IO_Module;
        private global::System.Data.DataRelation relationElectrical_module_Module_attributes;
        private global::System.Data.DataRelation relationElectrical_module_ProductInProject;
        private global::System.Data.DataRelation relationElectrical_module_Value_set;
        private global::System.Data.DataRelation relationElectrical_module_article_attributes;
        private global::System.Data.DataRelation relationElectrical_module_panel;
        private global::System.Data.DataRelation relationElectrical_modules;
        private global::System.Data.DataRelation relationElectrical_template_types;
        private global::System.Data.DataRelation relationElectrical_template_typicals;
        private global::System.Data.DataRelation relationElectrical_templates;
        private global::System.Data.DataRelation relationElectrical_templates_Module_attributes;
        private global::System.Data.DataRelation relationElectrical_typical_Electrical_module;
        private global::System.Data.DataRelation relationElectrical_typical_ProjectProduct;
        private global::System.Data.DataRelation relationElectrical_typicals;
        private global::System.Data.DataRelation relationElectrical_variables;
        private global::System.Data.DataRelation relationFilter_attributes;
        private global::System.Data.DataRelation relationIO_Module_Module_Attributes;
        private global::System.Data.DataRelation relationIO_ProjectProduct;
        private global::System.Data.DataRelation relationIO_address_IO_Module;
        private global::System.Data.DataRelation relationIO_module_Allowed_IO_Signal_Type;
        private global::System.Data.DataRelation relationIO_module_IO_channel;
        private global::System.Data.DataRelation relationIO_module_IO_signal_type;
        private global::System.Data.DataRelation relationIO_module_Value_set;
        private global::System.Data.DataRelation relationIO_overview;
        private global::System.Data.DataRelation relationIO_panel;
        private global::System.Data.DataRelation relationIO_signal_types;
        private global::System.Data.DataRelation relationIO_station;
        private global::System.Data.DataRelation relationIO_station_IO_unit;
        private global::System.Data.DataRelation relationIO_station_ProductInProject;
        private global::System.Data.DataRelation relationIO_station_ProjectProduct;
        private global::System.Data.DataRelation relationIO_type;
        private global::System.Data.DataRelation relationIO_type_IO_signal_type;
        private global::System.Data.DataRelation relationIO_types;
        private global::System.Data.DataRelation relationIO_unit;
        private global::System.Data.DataRelation relationIO_unit_IO_Channel;
        private global::System.Data.DataRelation relationIO_unit_ProductInProject;
        private global::System.Data.DataRelation relationIO_unit_ProjectProduct;
        private global::System.Data.DataRelation relationInterfaceAttributes_SourceInterfaceAttributes;
        private global::System.Data.DataRelation relationInterfaces_InterfaceAttributes;
        private global::System.Data.DataRelation relationInterfaces_SourceInterfaces;
        private global::System.Data.DataRelation relationIo_modules;
        private global::System.Data.DataRelation relationIo_root_module_Module_Attributes;
        private global::System.Data.DataRelation relationIo_root_module_Value_set;
        private global::System.Data.DataRelation relationLanguages;
        private global::System.Data.DataRelation relationLibrary;
        private global::System.Data.DataRelation relationLogical_Module_IO_Module;
        private global::System.Data.DataRelation relationLogical_locations;
        private global::System.Data.DataRelation relationLogical_module_Module_attributes;
        private global::System.Data.DataRelation relationLogical_module_ProductInProject;
        private global::System.Data.DataRelation relationLogical_module_Value_set;
        private global::System.Data.DataRelation relationLogical_module_article_attributes;
        private global::System.Data.DataRelation relationLogical_modules;
        private global::System.Data.DataRelation relationLogical_template_types;
        private global::System.Data.DataRelation relationLogical_template_typicals;
        private global::System.Data.DataRelation relationLogical_templates;
        private global::System.Data.DataRelation relationLogical_templates_Module_attributes;
        private global::System.Data.DataRelation relationLogical_typical_Logical_module;
        private global::System.Data.DataRelation relationLogical_typical_ProjectProduct;
        private global::System.Data.DataRelation relationLogical_typicals;
        private global::System.Data.DataRelation relationLogical_variables;
        private global::System.Data.DataRelation relationManufacturers;
        private global::System.Data.DataRelation relationModule_Attributes_Attribute_definitions;
        private global::System.Data.DataRelation relationModule_Attributes_In_Relation;
        private global::System.Data.DataRelation relationPanel;
        private global::System.Data.DataRelation relationPanel_Article_attributes_panel_overview;
        private global::System.Data.DataRelation relationPanel_Electrical_modules;
        private global::System.Data.DataRelation relationPanel_IO_Module;
        private global::System.Data.DataRelation relationPanel_IO_station;
        private global::System.Data.DataRelation relationPanel_ProductInProject;
        private global::System.Data.DataRelation relationPanel_specifications;
        private global::System.Data.DataRelation relationPanel_specifications_Attribute_definitions;
        private global::System.Data.DataRelation relationPanels;
        private global::System.Data.DataRelation relationProduct;
        private global::System.Data.DataRelation relationProductInProject_Article_attributes;
        private global::System.Data.DataRelation relationProductInProject_Electrical_module;
        private global::System.Data.DataRelation relationProductInProject_IO_Module;
        private global::System.Data.DataRelation relationProductInProject_Interfaces;
        private global::System.Data.DataRelation relationProductInProject_Logical_module;
        private global::System.Data.DataRelation relationProductInProject_Panel;
        private global::System.Data.DataRelation relationProductInProject_ProjectProduct;
        private global::System.Data.DataRelation relationProductInProject_Scada_module;
        private global::System.Data.DataRelation relationProductInProject_Value_set;
        private global::System.Data.DataRelation relationProductInProject_attributes;
        private global::System.Data.DataRelation relationProductInProject_document_module;
        private global::System.Data.DataRelation relationProduct_IO_Module;
        private global::System.Data.DataRelation relationProduct_Interfaces;
        private global::System.Data.DataRelation relationProduct_Logical_module;
        private global::System.Data.DataRelation relationProduct_Product;
        private global::System.Data.DataRelation relationProduct_Scada_module;
        private global::System.Data.DataRelation relationProduct_Value_set;
        private global::System.Data.DataRelation relationProduct_article_attributes;
        private global::System.Data.DataRelation relationProduct_attributes;
        private global::System.Data.DataRelation relationProduct_document_module;
        private global::System.Data.DataRelation relationProduct_electrical_module;
        private global::System.Data.DataRelation relationProjectProduct_ProductInProject;
        private global::System.Data.DataRelation relationProjectStructure_ProductInProject;
        private global::System.Data.DataRelation relationProjectStructure_ProjectStructure;
        private global::System.Data.DataRelation relationProject_Article_attributes_project_overview;
        private global::System.Data.DataRelation relationProject_Documents;
        private global::System.Data.DataRelation relationProject_ProjectProduct;
        private global::System.Data.DataRelation relationProject_ProjectStructure;
        private global::System.Data.DataRelation relationProject_specifications;
        private global::System.Data.DataRelation relationProject_specifications_Attribute_definitions;
        private global::System.Data.DataRelation relationProjects;
        private global::System.Data.DataRelation relationRoot_Document_templates;
        private global::System.Data.DataRelation relationRoot_Document_typicals;
        private global::System.Data.DataRelation relationRoot_Electrical_templates;
        private global::System.Data.DataRelation relationRoot_Electrical_typicals;
        private global::System.Data.DataRelation relationRoot_Logical_templates;
        private global::System.Data.DataRelation relationRoot_Logical_typicals;
        private global::System.Data.DataRelation relationRoot_Scada_templates;
        private global::System.Data.DataRelation relationRoot_Scada_typicals;
        private global::System.Data.DataRelation relationScada_Module_IO_Module;
        private global::System.Data.DataRelation relationScada_Variables;
        private global::System.Data.DataRelation relationScada_locations;
        private global::System.Data.DataRelation relationScada_module_Article_attributes;
        private global::System.Data.DataRelation relationScada_module_Module_attributes;
        private global::System.Data.DataRelation relationScada_module_ProductInProject;
        private global::System.Data.DataRelation relationScada_module_Value_set;
        private global::System.Data.DataRelation relationScada_modules;
        private global::System.Data.DataRelation relationScada_template_types;
        private global::System.Data.DataRelation relationScada_template_typicals;
        private global::System.Data.DataRelation relationScada_templates;
        private global::System.Data.DataRelation relationScada_templates_Module_attributes;
        private global::System.Data.DataRelation relationScada_typical_ProjectProduct;
        private global::System.Data.DataRelation relationScada_typical_Scada_module;
        private global::System.Data.DataRelation relationScada_typicals;
        private global::System.Data.DataRelation relationSelectionList_values;
        private global::System.Data.DataRelation relationSelection_lists;
        private global::System.Data.DataRelation relationValue_sets;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this constructor instead of into it
        /// while Just My Code is enabled.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public DataSetReporting() {
            // BeginInit and EndInit bracket the schema build, so InitClass runs inside the
            // DataSet's initialization state. Tables or relations handed to AddRange during that
            // state only take effect at EndInit, so EndInit has to follow InitClass and not
            // precede it.
            this.BeginInit();
            // Builds the DataSet's schema between the two initialization calls; the table
            // properties below only return their fields and create nothing themselves.
            this.InitClass();
            this.EndInit();
        }

        /// <summary>
        /// Typed access to the "Project specifications" table, returning the field itself: every
        /// call yields the same instance, and editing its rows edits the DataSet's data directly.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public Project_specificationsDataTable Project_specifications {
            get { return this.tableProject_specifications; }
        }

        /// <summary>
        /// Typed access to the "Panel specifications" table. Like the other four properties it has
        /// no setter, so callers cannot swap the table out.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public Panel_specificationsDataTable Panel_specifications {
            get { return this.tablePanel_specifications; }
        }

        /// <summary>
        /// Returns the "Attribute" table held in tableAttribute; its rows come back as
        /// AttributeRow, whose properties read cells through this table's column fields.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public AttributeDataTable Attribute {
            get { return this.tableAttribute; }
        }

        /// <summary>
        /// Returns the "Module Attributes" table. Its rows expose IsIdRelationNull, the only typed
        /// null test in this set of row classes.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public Module_AttributesDataTable Module_Attributes {
            get { return this.tableModule_Attributes; }
        }

        /// <summary>
        /// Returns the "Attribute definitions" table, which has a single Guid Id column.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public Attribute_definitionsDataTable Attribute_definitions {
            get { return this.tableAttribute_definitions; }
        }

        public partial class CompanyStandardDataTable : global::System.Data.TypedTableBase<CompanyStandardRow> {
            /// <summary>
            /// The table's only column, a Guid named "Id". The field is assigned both when
            /// InitClass creates the column and when InitVars finds it again by name, and IdColumn
            /// hands out whichever object the field holds last.
            /// </summary>
            private global::System.Data.DataColumn columnId;

            /// <summary>
            /// Sets TableName first, so the table is already named "CompanyStandard" when InitClass
            /// adds its column. BeginInit and EndInit keep the column addition inside the table's
            /// initialization state.
            /// </summary>
            public CompanyStandardDataTable() {
                this.TableName = "CompanyStandard";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies only TableName, Prefix and MinimumCapacity from another table and adds no
            /// columns. For example, copying a table named "CompanyStandard" with MinimumCapacity
            /// 50 yields a named table with capacity 50, zero columns and a null columnId.
            /// </summary>
            internal CompanyStandardDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IdColumn {
                get { return this.columnId; }
            }

            /// <summary>
            /// Rebinds the field by column name. The name indexer of DataColumnCollection returns
            /// null for an unknown name, so if "Id" is missing, IdColumn turns null here without an
            /// exception, and the failure appears later where a row is indexed with it.
            /// </summary>
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
            }

            /// <summary>
            /// Creates the column, stores it in the field and adds it to the table in one
            /// expression. The column is typed Guid, so a new row's cell holds DBNull until a Guid
            /// is assigned.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid)));
            }

            /// <summary>
            /// The base DataTable calls this override whenever it builds a row, for example from
            /// NewRow. That makes every row of this table a CompanyStandardRow, and it is what
            /// allows TypedTableBase to enumerate them as that type.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new CompanyStandardRow(builder);
            }

            /// <summary>
            /// Tells the base DataTable which row class this table holds. Keep it in step with
            /// NewRowFromBuilder, since the base class relies on it when it needs the row type,
            /// such as when it allocates typed row arrays.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(CompanyStandardRow);
            }
        }

        public partial class CompanyStandardRow : global::System.Data.DataRow {
            /// <summary>
            /// Adds nothing to DataRow. The builder from NewRowFromBuilder ties the row to its
            /// table, and its single cell is read through the untyped indexer, for example
            /// row[table.IdColumn], which yields a Guid or DBNull.
            /// </summary>
            internal CompanyStandardRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class LanguageDataTable : global::System.Data.TypedTableBase<LanguageRow> {
            /// <summary>
            /// The only column is CompanyStandardId, a Guid. This table has no Id column of its
            /// own.
            /// </summary>
            private global::System.Data.DataColumn columnCompanyStandardId;

            /// <summary>
            /// Names the table "Language" before InitClass adds the CompanyStandardId column,
            /// inside a BeginInit and EndInit pair like every other table constructor here.
            /// </summary>
            public LanguageDataTable() {
                this.TableName = "Language";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies name, prefix and capacity but adds no columns, so columnCompanyStandardId
            /// stays null unless InitVars later finds a column of that name in this instance.
            /// </summary>
            internal LanguageDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn CompanyStandardIdColumn {
                get { return this.columnCompanyStandardId; }
            }

            /// <summary>
            /// Looks up "CompanyStandardId" by name. A missing column makes the field, and
            /// CompanyStandardIdColumn, null without any error at this point.
            /// </summary>
            internal void InitVars() {
                this.columnCompanyStandardId = base.Columns["CompanyStandardId"];
            }

            /// <summary>
            /// Adds the single Guid column at ordinal 0; row[0] and row["CompanyStandardId"]
            /// therefore address the same cell.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnCompanyStandardId = new global::System.Data.DataColumn("CompanyStandardId", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Makes every row built by this table a LanguageRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new LanguageRow(builder);
            }

            /// <summary>
            /// Reports LanguageRow as the row class, matching the override above.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(LanguageRow);
            }
        }

        public partial class LanguageRow : global::System.Data.DataRow {
            /// <summary>
            /// No typed members; the cell is reached by column object, name or ordinal through the
            /// DataRow indexer.
            /// </summary>
            internal LanguageRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class Selection_listDataTable : global::System.Data.TypedTableBase<Selection_listRow> {
            /// <summary>
            /// Two Guid columns: CompanyStandardId at ordinal 0 and Id at ordinal 1, in the order
            /// InitClass adds them.
            /// </summary>
            private global::System.Data.DataColumn columnCompanyStandardId, columnId;

            /// <summary>
            /// The TableName "Selection list" contains a space, so name-based lookups in the Tables
            /// collection must include it; the class name uses an underscore instead.
            /// </summary>
            public Selection_listDataTable() {
                this.TableName = "Selection list";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copy constructor without columns: both column fields stay null until InitVars finds
            /// "CompanyStandardId" and "Id" in this instance's Columns.
            /// </summary>
            internal Selection_listDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            /// <summary>
            /// Returns the field as is; before InitClass or InitVars has set it, this is null.
            /// </summary>
            public global::System.Data.DataColumn CompanyStandardIdColumn {
                get { return this.columnCompanyStandardId; }
            }

            public global::System.Data.DataColumn IdColumn {
                get { return this.columnId; }
            }

            /// <summary>
            /// Rebinds both fields by name in the same order InitClass creates them. Each lookup is
            /// independent, so one missing column nulls only its own field.
            /// </summary>
            internal void InitVars() {
                this.columnCompanyStandardId = base.Columns["CompanyStandardId"];
                this.columnId = base.Columns["Id"];
            }

            /// <summary>
            /// Declares the schema: two Guid columns whose cells start as DBNull on a new row.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnCompanyStandardId = new global::System.Data.DataColumn("CompanyStandardId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Every row created by this table is a Selection_listRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Selection_listRow(builder);
            }

            /// <summary>
            /// Matches the row class created above.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(Selection_listRow);
            }
        }

        public partial class Selection_listRow : global::System.Data.DataRow {
            /// <summary>
            /// Adds nothing to DataRow; read the Id with row[table.IdColumn] and test it with
            /// IsNull first, because a fresh row holds DBNull there.
            /// </summary>
            internal Selection_listRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class Selectionlist_valuesDataTable : global::System.Data.TypedTableBase<Selectionlist_valuesRow> {
            /// <summary>
            /// The single column is "SelectionlistId", a Guid; there is no Id column in this table.
            /// </summary>
            private global::System.Data.DataColumn columnSelectionlistId;

            /// <summary>
            /// TableName is "Selectionlist values", written as one word and then a space, unlike
            /// the "Selection list" table; lookups must use each string exactly.
            /// </summary>
            public Selectionlist_valuesDataTable() {
                this.TableName = "Selectionlist values";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies only naming and capacity, so columnSelectionlistId stays null until InitVars
            /// binds it.
            /// </summary>
            internal Selectionlist_valuesDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn SelectionlistIdColumn {
                get { return this.columnSelectionlistId; }
            }

            /// <summary>
            /// Binds the field by the exact name "SelectionlistId". A missing name yields null
            /// rather than an exception.
            /// </summary>
            internal void InitVars() {
                this.columnSelectionlistId = base.Columns["SelectionlistId"];
            }

            /// <summary>
            /// The only schema step: one Guid column at ordinal 0.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnSelectionlistId = new global::System.Data.DataColumn("SelectionlistId", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Ensures rows of this table are Selectionlist_valuesRow instances.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Selectionlist_valuesRow(builder);
            }

            /// <summary>
            /// Row type reported to the base table; must name the same class as NewRowFromBuilder.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(Selectionlist_valuesRow);
            }
        }

        public partial class Selectionlist_valuesRow : global::System.Data.DataRow {
            /// <summary>
            /// Plain row class; its one Guid cell is read through the indexer and is DBNull until
            /// assigned.
            /// </summary>
            internal Selectionlist_valuesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class Attribute_groupDataTable : global::System.Data.TypedTableBase<Attribute_groupRow> {
            /// <summary>
            /// One Guid column, CompanyStandardId.
            /// </summary>
            private global::System.Data.DataColumn columnCompanyStandardId;

            /// <summary>
            /// Creates the "Attribute group" table, with a space in the name, and adds its single
            /// column during initialization.
            /// </summary>
            public Attribute_groupDataTable() {
                this.TableName = "Attribute group";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity only; the column field stays null here.
            /// </summary>
            internal Attribute_groupDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn CompanyStandardIdColumn {
                get { return this.columnCompanyStandardId; }
            }

            /// <summary>
            /// Name lookup of "CompanyStandardId"; null if the column is absent.
            /// </summary>
            internal void InitVars() {
                this.columnCompanyStandardId = base.Columns["CompanyStandardId"];
            }

            /// <summary>
            /// Adds the Guid column at ordinal 0.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnCompanyStandardId = new global::System.Data.DataColumn("CompanyStandardId", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows of this table are Attribute_groupRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Attribute_groupRow(builder);
            }

            /// <summary>
            /// Must agree with NewRowFromBuilder above.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(Attribute_groupRow);
            }
        }

        public partial class Attribute_groupRow : global::System.Data.DataRow {
            /// <summary>
            /// No typed properties; use the table's CompanyStandardIdColumn with the row indexer.
            /// </summary>
            internal Attribute_groupRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class AttributeDataTable : global::System.Data.TypedTableBase<AttributeRow> {
            /// <summary>
            /// Ten column fields in all: two Guids, seven strings and one bool (Selected), spread
            /// over two declarations. All ten have public Column properties, and AttributeRow uses
            /// all but Id.
            /// </summary>
            private global::System.Data.DataColumn columnCompanyStandardId, columnId, columnDefinitionId, columnName, columnExpression, columnAttributegroup, columnDescription, columnType;
            /// <summary>
            /// Variable is a string column and Selected the table's only bool column.
            /// </summary>
            private global::System.Data.DataColumn columnVariable, columnSelected;

            /// <summary>
            /// Names the table "Attribute" and adds its ten columns during initialization. Once
            /// this has run, the AttributeRow properties can rely on non-null column fields.
            /// </summary>
            public AttributeDataTable() {
                this.TableName = "Attribute";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity without columns. Any AttributeRow built on such an
            /// instance would reach null column fields until InitVars finds all ten names.
            /// </summary>
            internal AttributeDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            /// <summary>
            /// Column properties are listed alphabetically here, while InitClass adds the columns
            /// in a different order. Column ordinals follow InitClass, not this listing.
            /// </summary>
            public global::System.Data.DataColumn AttributegroupColumn {
                get { return this.columnAttributegroup; }
            }

            public global::System.Data.DataColumn CompanyStandardIdColumn {
                get { return this.columnCompanyStandardId; }
            }

            public global::System.Data.DataColumn DefinitionIdColumn {
                get { return this.columnDefinitionId; }
            }

            public global::System.Data.DataColumn DescriptionColumn {
                get { return this.columnDescription; }
            }

            public global::System.Data.DataColumn ExpressionColumn {
                get { return this.columnExpression; }
            }

            public global::System.Data.DataColumn IdColumn {
                get { return this.columnId; }
            }

            public global::System.Data.DataColumn NameColumn {
                get { return this.columnName; }
            }

            public global::System.Data.DataColumn SelectedColumn {
                get { return this.columnSelected; }
            }

            public global::System.Data.DataColumn TypeColumn {
                get { return this.columnType; }
            }

            public global::System.Data.DataColumn VariableColumn {
                get { return this.columnVariable; }
            }

            /// <summary>
            /// Rebinds all ten fields by name in InitClass order. A name such as "Attributegroup"
            /// has no space here, unlike the space-separated names of other tables; a mismatch
            /// leaves just that field null.
            /// </summary>
            internal void InitVars() {
                this.columnCompanyStandardId = base.Columns["CompanyStandardId"];
                this.columnId = base.Columns["Id"];
                this.columnDefinitionId = base.Columns["DefinitionId"];
                this.columnName = base.Columns["Name"];
                this.columnExpression = base.Columns["Expression"];
                this.columnAttributegroup = base.Columns["Attributegroup"];
                this.columnDescription = base.Columns["Description"];
                this.columnType = base.Columns["Type"];
                this.columnVariable = base.Columns["Variable"];
                this.columnSelected = base.Columns["Selected"];
            }

            /// <summary>
            /// Creates the ten columns in ordinal order: CompanyStandardId 0, Id 1, DefinitionId 2,
            /// Name 3, Expression 4, Attributegroup 5, Description 6, Type 7, Variable 8, Selected
            /// 9. Code that indexes rows by position depends on this sequence.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnCompanyStandardId = new global::System.Data.DataColumn("CompanyStandardId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid)));
                // DefinitionId is a string here, while most other *Id columns in this DataSet are
                // Guids; values must be assigned as text.
                base.Columns.Add(this.columnDefinitionId = new global::System.Data.DataColumn("DefinitionId", typeof(string)));
                base.Columns.Add(this.columnName = new global::System.Data.DataColumn("Name", typeof(string)));
                base.Columns.Add(this.columnExpression = new global::System.Data.DataColumn("Expression", typeof(string)));
                base.Columns.Add(this.columnAttributegroup = new global::System.Data.DataColumn("Attributegroup", typeof(string)));
                base.Columns.Add(this.columnDescription = new global::System.Data.DataColumn("Description", typeof(string)));
                base.Columns.Add(this.columnType = new global::System.Data.DataColumn("Type", typeof(string)));
                base.Columns.Add(this.columnVariable = new global::System.Data.DataColumn("Variable", typeof(string)));
                // The one bool column. On a new row it holds DBNull, not false, so
                // AttributeRow.Selected throws until a value is set.
                base.Columns.Add(this.columnSelected = new global::System.Data.DataColumn("Selected", typeof(bool)));
            }

            /// <summary>
            /// Rows built by this table are AttributeRow, whose constructor casts its Table to
            /// AttributeDataTable.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new AttributeRow(builder);
            }

            /// <summary>
            /// Row type for the base table; matches AttributeRow.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(AttributeRow);
            }
        }

        public partial class AttributeRow : global::System.Data.DataRow {
            /// <summary>
            /// Cached typed table, so each property can reach the column fields without casting on
            /// every access.
            /// </summary>
            private AttributeDataTable tableAttribute;

            internal AttributeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Casts once at construction. The cast succeeds because rows of this class are
                // built by AttributeDataTable.NewRowFromBuilder; a builder from another table type
                // would make it throw InvalidCastException.
                this.tableAttribute = ((AttributeDataTable)(this.Table));
            }

            /// <summary>
            /// Reads and writes through the column object rather than its name, so renaming the
            /// "DefinitionId" column string does not affect this property. The string cast throws
            /// InvalidCastException when the cell holds DBNull, as it does on a new row before
            /// assignment.
            /// </summary>
            public string DefinitionId {
                get { return ((string)(this[this.tableAttribute.DefinitionIdColumn])); }
                set { this[this.tableAttribute.DefinitionIdColumn] = value; }
            }

            /// <summary>
            /// Same pattern as DefinitionId: a DBNull Name cannot be cast to string, so reading an
            /// unset Name throws.
            /// </summary>
            public string Name {
                get { return ((string)(this[this.tableAttribute.NameColumn])); }
                set { this[this.tableAttribute.NameColumn] = value; }
            }

            /// <summary>
            /// Expression is stored and returned as plain text; the shown code does not evaluate
            /// it.
            /// </summary>
            public string Expression {
                get { return ((string)(this[this.tableAttribute.ExpressionColumn])); }
                set { this[this.tableAttribute.ExpressionColumn] = value; }
            }

            /// <summary>
            /// Reads the "Attributegroup" cell, which is a string column and not a reference to an
            /// Attribute group row.
            /// </summary>
            public string Attributegroup {
                get { return ((string)(this[this.tableAttribute.AttributegroupColumn])); }
                set { this[this.tableAttribute.AttributegroupColumn] = value; }
            }

            public string Description {
                get { return ((string)(this[this.tableAttribute.DescriptionColumn])); }
                set { this[this.tableAttribute.DescriptionColumn] = value; }
            }

            /// <summary>
            /// Type is a string column, and this property shares its name with System.Type; inside
            /// this class the name resolves to the property.
            /// </summary>
            public string Type {
                get { return ((string)(this[this.tableAttribute.TypeColumn])); }
                set { this[this.tableAttribute.TypeColumn] = value; }
            }

            /// <summary>
            /// Variable is a string cell; like the other string properties its getter throws while
            /// the cell is DBNull.
            /// </summary>
            public string Variable {
                get { return ((string)(this[this.tableAttribute.VariableColumn])); }
                set { this[this.tableAttribute.VariableColumn] = value; }
            }

            /// <summary>
            /// Unboxing a DBNull cell to bool throws InvalidCastException. The row has no
            /// IsSelectedNull helper, so callers test IsNull(table.SelectedColumn) before reading
            /// an unset row.
            /// </summary>
            public bool Selected {
                get { return ((bool)(this[this.tableAttribute.SelectedColumn])); }
                set { this[this.tableAttribute.SelectedColumn] = value; }
            }

            /// <summary>
            /// Guid unboxing also fails on DBNull, so a row whose CompanyStandardId was never
            /// assigned cannot be read through this property. The row class has no property for Id;
            /// read it through the indexer.
            /// </summary>
            public global::System.Guid CompanyStandardId {
                get { return ((global::System.Guid)(this[this.tableAttribute.CompanyStandardIdColumn])); }
                set { this[this.tableAttribute.CompanyStandardIdColumn] = value; }
            }
        }

        public partial class Attribute_filterDataTable : global::System.Data.TypedTableBase<Attribute_filterRow> {
            /// <summary>
            /// Two Guid columns, CompanyStandardId and Id, at ordinals 0 and 1.
            /// </summary>
            private global::System.Data.DataColumn columnCompanyStandardId, columnId;

            /// <summary>
            /// TableName "Attribute filter" includes a space; the class name uses an underscore.
            /// </summary>
            public Attribute_filterDataTable() {
                this.TableName = "Attribute filter";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity only; both column fields stay null.
            /// </summary>
            internal Attribute_filterDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn CompanyStandardIdColumn {
                get { return this.columnCompanyStandardId; }
            }

            public global::System.Data.DataColumn IdColumn {
                get { return this.columnId; }
            }

            /// <summary>
            /// Binds both fields by name; each missing name leaves its own field null without
            /// error.
            /// </summary>
            internal void InitVars() {
                this.columnCompanyStandardId = base.Columns["CompanyStandardId"];
                this.columnId = base.Columns["Id"];
            }

            /// <summary>
            /// Adds the two Guid columns in ordinal order.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnCompanyStandardId = new global::System.Data.DataColumn("CompanyStandardId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows of this table are Attribute_filterRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Attribute_filterRow(builder);
            }

            /// <summary>
            /// Reports the same row class as above.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(Attribute_filterRow);
            }
        }

        public partial class Attribute_filterRow : global::System.Data.DataRow {
            /// <summary>
            /// No typed properties; cells are read with the table's column objects, and each is
            /// DBNull until set.
            /// </summary>
            internal Attribute_filterRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class Filter_attributesDataTable : global::System.Data.TypedTableBase<Filter_attributesRow> {
            /// <summary>
            /// Single Guid column "FilterId"; this table has no Id.
            /// </summary>
            private global::System.Data.DataColumn columnFilterId;

            /// <summary>
            /// Creates the "Filter attributes" table and its one column inside BeginInit and
            /// EndInit.
            /// </summary>
            public Filter_attributesDataTable() {
                this.TableName = "Filter attributes";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// No columns are created, so columnFilterId stays null after this constructor.
            /// </summary>
            internal Filter_attributesDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn FilterIdColumn {
                get { return this.columnFilterId; }
            }

            /// <summary>
            /// Looks "FilterId" up by name; null when it is not present.
            /// </summary>
            internal void InitVars() {
                this.columnFilterId = base.Columns["FilterId"];
            }

            /// <summary>
            /// One Guid column at ordinal 0.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnFilterId = new global::System.Data.DataColumn("FilterId", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Makes rows Filter_attributesRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Filter_attributesRow(builder);
            }

            /// <summary>
            /// Row type reported to DataTable; matches NewRowFromBuilder.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(Filter_attributesRow);
            }
        }

        public partial class Filter_attributesRow : global::System.Data.DataRow {
            /// <summary>
            /// Plain row; its FilterId cell is reached through the DataRow indexer.
            /// </summary>
            internal Filter_attributesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class ProjectDataTable : global::System.Data.TypedTableBase<ProjectRow> {
            /// <summary>
            /// CompanyStandardId and Id, both Guid.
            /// </summary>
            private global::System.Data.DataColumn columnCompanyStandardId, columnId;

            /// <summary>
            /// Names the table "Project" before its two columns are added.
            /// </summary>
            public ProjectDataTable() {
                this.TableName = "Project";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copy of naming and capacity only. A ProjectDataTable made this way has no "Id"
            /// column until one is added and InitVars runs.
            /// </summary>
            internal ProjectDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn CompanyStandardIdColumn {
                get { return this.columnCompanyStandardId; }
            }

            public global::System.Data.DataColumn IdColumn {
                get { return this.columnId; }
            }

            /// <summary>
            /// Rebinds CompanyStandardId and Id by name, in the same order as InitClass.
            /// </summary>
            internal void InitVars() {
                this.columnCompanyStandardId = base.Columns["CompanyStandardId"];
                this.columnId = base.Columns["Id"];
            }

            /// <summary>
            /// Ordinal 0 is CompanyStandardId and ordinal 1 is Id; both cells start as DBNull in a
            /// new row.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnCompanyStandardId = new global::System.Data.DataColumn("CompanyStandardId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows created here are ProjectRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ProjectRow(builder);
            }

            /// <summary>
            /// Keeps the reported row type in step with the override above.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(ProjectRow);
            }
        }

        public partial class ProjectRow : global::System.Data.DataRow {
            /// <summary>
            /// No typed accessors; use ProjectDataTable.IdColumn with the row indexer.
            /// </summary>
            internal ProjectRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class Project_specificationsDataTable : global::System.Data.TypedTableBase<Project_specificationsRow> {
            /// <summary>
            /// Twelve column fields over two declarations: Guid Id and ProjectId, eight strings,
            /// bool Selected and string Original_value. The layout matches
            /// Panel_specificationsDataTable except that ProjectId takes the place of PanelId.
            /// </summary>
            private global::System.Data.DataColumn columnId, columnProjectId, columnDefinitionId, columnName, columnExpression, columnAttributegroup, columnDescription, columnType;
            /// <summary>
            /// Value and Original_value are separate string columns; the row class exposes both,
            /// and nothing shown here copies one into the other.
            /// </summary>
            private global::System.Data.DataColumn columnValue, columnVariable, columnSelected, columnOriginal_value;

            /// <summary>
            /// Names the table "Project specifications", with a space, and adds its twelve columns
            /// during initialization.
            /// </summary>
            public Project_specificationsDataTable() {
                this.TableName = "Project specifications";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies name, prefix and capacity only; all twelve column fields stay null.
            /// </summary>
            internal Project_specificationsDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn AttributegroupColumn {
                get { return this.columnAttributegroup; }
            }

            public global::System.Data.DataColumn DefinitionIdColumn {
                get { return this.columnDefinitionId; }
            }

            public global::System.Data.DataColumn DescriptionColumn {
                get { return this.columnDescription; }
            }

            public global::System.Data.DataColumn ExpressionColumn {
                get { return this.columnExpression; }
            }

            public global::System.Data.DataColumn IdColumn {
                get { return this.columnId; }
            }

            public global::System.Data.DataColumn NameColumn {
                get { return this.columnName; }
            }

            /// <summary>
            /// The field holds the column whose name is "Original value", with a space; only the
            /// property and field names use an underscore.
            /// </summary>
            public global::System.Data.DataColumn Original_valueColumn {
                get { return this.columnOriginal_value; }
            }

            public global::System.Data.DataColumn ProjectIdColumn {
                get { return this.columnProjectId; }
            }

            public global::System.Data.DataColumn SelectedColumn {
                get { return this.columnSelected; }
            }

            public global::System.Data.DataColumn TypeColumn {
                get { return this.columnType; }
            }

            public global::System.Data.DataColumn ValueColumn {
                get { return this.columnValue; }
            }

            public global::System.Data.DataColumn VariableColumn {
                get { return this.columnVariable; }
            }

            /// <summary>
            /// Binds all twelve fields by name. The last lookup uses "Original value" with a space,
            /// which must match InitClass exactly or Original_valueColumn turns null.
            /// </summary>
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnProjectId = base.Columns["ProjectId"];
                this.columnDefinitionId = base.Columns["DefinitionId"];
                this.columnName = base.Columns["Name"];
                this.columnExpression = base.Columns["Expression"];
                this.columnAttributegroup = base.Columns["Attributegroup"];
                this.columnDescription = base.Columns["Description"];
                this.columnType = base.Columns["Type"];
                this.columnValue = base.Columns["Value"];
                this.columnVariable = base.Columns["Variable"];
                this.columnSelected = base.Columns["Selected"];
                // If this lookup finds nothing, Project_specificationsRow.Original_value indexes
                // the row with null and fails when first used.
                this.columnOriginal_value = base.Columns["Original value"];
            }

            /// <summary>
            /// Creates the twelve columns in ordinal order: Id 0, ProjectId 1, DefinitionId 2, Name
            /// 3, Expression 4, Attributegroup 5, Description 6, Type 7, Value 8, Variable 9,
            /// Selected 10, "Original value" 11.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid)));
                base.Columns.Add(this.columnProjectId = new global::System.Data.DataColumn("ProjectId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnDefinitionId = new global::System.Data.DataColumn("DefinitionId", typeof(string)));
                base.Columns.Add(this.columnName = new global::System.Data.DataColumn("Name", typeof(string)));
                base.Columns.Add(this.columnExpression = new global::System.Data.DataColumn("Expression", typeof(string)));
                base.Columns.Add(this.columnAttributegroup = new global::System.Data.DataColumn("Attributegroup", typeof(string)));
                base.Columns.Add(this.columnDescription = new global::System.Data.DataColumn("Description", typeof(string)));
                base.Columns.Add(this.columnType = new global::System.Data.DataColumn("Type", typeof(string)));
                base.Columns.Add(this.columnValue = new global::System.Data.DataColumn("Value", typeof(string)));
                base.Columns.Add(this.columnVariable = new global::System.Data.DataColumn("Variable", typeof(string)));
                base.Columns.Add(this.columnSelected = new global::System.Data.DataColumn("Selected", typeof(bool)));
                // Column name with a space, held in the underscore-named field.
                base.Columns.Add(this.columnOriginal_value = new global::System.Data.DataColumn("Original value", typeof(string)));
            }

            /// <summary>
            /// Rows are Project_specificationsRow, whose constructor casts its Table to this class.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Project_specificationsRow(builder);
            }

            /// <summary>
            /// Reports Project_specificationsRow to the base table.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(Project_specificationsRow);
            }
        }

        public partial class Project_specificationsRow : global::System.Data.DataRow {
            /// <summary>
            /// Cached typed table; its column fields serve all the properties below.
            /// </summary>
            private Project_specificationsDataTable tableProject_specifications;

            internal Project_specificationsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Cast once per row; valid because this table's NewRowFromBuilder creates the row.
                this.tableProject_specifications = ((Project_specificationsDataTable)(this.Table));
            }

            /// <summary>
            /// DefinitionId is text here, as in the Attribute table; reading it while the cell is
            /// DBNull throws InvalidCastException.
            /// </summary>
            public string DefinitionId {
                get { return ((string)(this[this.tableProject_specifications.DefinitionIdColumn])); }
                set { this[this.tableProject_specifications.DefinitionIdColumn] = value; }
            }

            public string Name {
                get { return ((string)(this[this.tableProject_specifications.NameColumn])); }
                set { this[this.tableProject_specifications.NameColumn] = value; }
            }

            public string Expression {
                get { return ((string)(this[this.tableProject_specifications.ExpressionColumn])); }
                set { this[this.tableProject_specifications.ExpressionColumn] = value; }
            }

            public string Attributegroup {
                get { return ((string)(this[this.tableProject_specifications.AttributegroupColumn])); }
                set { this[this.tableProject_specifications.AttributegroupColumn] = value; }
            }

            public string Description {
                get { return ((string)(this[this.tableProject_specifications.DescriptionColumn])); }
                set { this[this.tableProject_specifications.DescriptionColumn] = value; }
            }

            public string Type {
                get { return ((string)(this[this.tableProject_specifications.TypeColumn])); }
                set { this[this.tableProject_specifications.TypeColumn] = value; }
            }

            /// <summary>
            /// Value is read and written as a string; any other type assigned to the cell goes
            /// through the DataColumn's conversion to string.
            /// </summary>
            public string Value {
                get { return ((string)(this[this.tableProject_specifications.ValueColumn])); }
                set { this[this.tableProject_specifications.ValueColumn] = value; }
            }

            public string Variable {
                get { return ((string)(this[this.tableProject_specifications.VariableColumn])); }
                set { this[this.tableProject_specifications.VariableColumn] = value; }
            }

            /// <summary>
            /// Unboxing DBNull as bool throws. There is no IsSelectedNull helper, so call IsNull
            /// with the table's SelectedColumn first.
            /// </summary>
            public bool Selected {
                get { return ((bool)(this[this.tableProject_specifications.SelectedColumn])); }
                set { this[this.tableProject_specifications.SelectedColumn] = value; }
            }

            /// <summary>
            /// Reads the cell named "Original value". It changes only when this setter or other
            /// code writes it; setting Value leaves it untouched.
            /// </summary>
            public string Original_value {
                get { return ((string)(this[this.tableProject_specifications.Original_valueColumn])); }
                set { this[this.tableProject_specifications.Original_valueColumn] = value; }
            }

            /// <summary>
            /// Guid unboxing throws on DBNull. The row class exposes ProjectId but no Id property;
            /// Id is reached through the indexer.
            /// </summary>
            public global::System.Guid ProjectId {
                get { return ((global::System.Guid)(this[this.tableProject_specifications.ProjectIdColumn])); }
                set { this[this.tableProject_specifications.ProjectIdColumn] = value; }
            }
        }

        public partial class ManufacturersDataTable : global::System.Data.TypedTableBase<ManufacturersRow> {
            /// <summary>
            /// Single Guid column, ProjectId, and no Id of its own.
            /// </summary>
            private global::System.Data.DataColumn columnProjectId;

            /// <summary>
            /// Creates the "Manufacturers" table with its one column.
            /// </summary>
            public ManufacturersDataTable() {
                this.TableName = "Manufacturers";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity only; columnProjectId stays null.
            /// </summary>
            internal ManufacturersDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn ProjectIdColumn {
                get { return this.columnProjectId; }
            }

            /// <summary>
            /// Name lookup of "ProjectId"; null if absent.
            /// </summary>
            internal void InitVars() {
                this.columnProjectId = base.Columns["ProjectId"];
            }

            /// <summary>
            /// One Guid column at ordinal 0.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnProjectId = new global::System.Data.DataColumn("ProjectId", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows are ManufacturersRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ManufacturersRow(builder);
            }

            /// <summary>
            /// Matching row type.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(ManufacturersRow);
            }
        }

        public partial class ManufacturersRow : global::System.Data.DataRow {
            /// <summary>
            /// Plain row; read ProjectId through the indexer and check IsNull first.
            /// </summary>
            internal ManufacturersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class ProjectProductDataTable : global::System.Data.TypedTableBase<ProjectProductRow> {
            /// <summary>
            /// Three Guid columns: Id, ProductInProjectId and ProjectId.
            /// </summary>
            private global::System.Data.DataColumn columnId, columnProductInProjectId, columnProjectId;

            /// <summary>
            /// Names the table "ProjectProduct", with no space, then adds the three columns.
            /// </summary>
            public ProjectProductDataTable() {
                this.TableName = "ProjectProduct";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// No columns are created, so all three fields stay null here.
            /// </summary>
            internal ProjectProductDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IdColumn {
                get { return this.columnId; }
            }

            public global::System.Data.DataColumn ProductInProjectIdColumn {
                get { return this.columnProductInProjectId; }
            }

            public global::System.Data.DataColumn ProjectIdColumn {
                get { return this.columnProjectId; }
            }

            /// <summary>
            /// Rebinds the three fields in InitClass order.
            /// </summary>
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnProductInProjectId = base.Columns["ProductInProjectId"];
                this.columnProjectId = base.Columns["ProjectId"];
            }

            /// <summary>
            /// Ordinals: Id 0, ProductInProjectId 1, ProjectId 2; every cell starts as DBNull.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid)));
                base.Columns.Add(this.columnProductInProjectId = new global::System.Data.DataColumn("ProductInProjectId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnProjectId = new global::System.Data.DataColumn("ProjectId", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows are ProjectProductRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ProjectProductRow(builder);
            }

            /// <summary>
            /// Reports the same row class.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(ProjectProductRow);
            }
        }

        public partial class ProjectProductRow : global::System.Data.DataRow {
            /// <summary>
            /// No typed properties; all three Guid cells go through the indexer.
            /// </summary>
            internal ProjectProductRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class ProductDataTable : global::System.Data.TypedTableBase<ProductRow> {
            /// <summary>
            /// Four Guid columns: CompanyStandardId, Id, ParentProductId and ValuesetId.
            /// </summary>
            private global::System.Data.DataColumn columnCompanyStandardId, columnId, columnParentProductId, columnValuesetId;

            /// <summary>
            /// Creates the "Product" table and its four Guid columns inside BeginInit and EndInit.
            /// </summary>
            public ProductDataTable() {
                this.TableName = "Product";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Only naming and capacity are copied; all four column fields stay null.
            /// </summary>
            internal ProductDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn CompanyStandardIdColumn {
                get { return this.columnCompanyStandardId; }
            }

            public global::System.Data.DataColumn IdColumn {
                get { return this.columnId; }
            }

            public global::System.Data.DataColumn ParentProductIdColumn {
                get { return this.columnParentProductId; }
            }

            public global::System.Data.DataColumn ValuesetIdColumn {
                get { return this.columnValuesetId; }
            }

            /// <summary>
            /// Binds all four by name. "ValuesetId" uses a lowercase s here, while the "Value set"
            /// table names its column "ValueSetId".
            /// </summary>
            internal void InitVars() {
                this.columnCompanyStandardId = base.Columns["CompanyStandardId"];
                this.columnId = base.Columns["Id"];
                this.columnParentProductId = base.Columns["ParentProductId"];
                this.columnValuesetId = base.Columns["ValuesetId"];
            }

            /// <summary>
            /// Ordinals: CompanyStandardId 0, Id 1, ParentProductId 2, ValuesetId 3.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnCompanyStandardId = new global::System.Data.DataColumn("CompanyStandardId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid)));
                base.Columns.Add(this.columnParentProductId = new global::System.Data.DataColumn("ParentProductId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnValuesetId = new global::System.Data.DataColumn("ValuesetId", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows are ProductRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ProductRow(builder);
            }

            /// <summary>
            /// Row type reported to the base class.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(ProductRow);
            }
        }

        public partial class ProductRow : global::System.Data.DataRow {
            /// <summary>
            /// Plain row: its four Guid cells are DBNull until assigned and are read through the
            /// indexer.
            /// </summary>
            internal ProductRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class Value_setDataTable : global::System.Data.TypedTableBase<Value_setRow> {
            /// <summary>
            /// Three Guid columns: CompanyStandardId, ModuleId and ValueSetId.
            /// </summary>
            private global::System.Data.DataColumn columnCompanyStandardId, columnModuleId, columnValueSetId;

            /// <summary>
            /// TableName "Value set" contains a space; the class name uses an underscore.
            /// </summary>
            public Value_setDataTable() {
                this.TableName = "Value set";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity; the three column fields stay null.
            /// </summary>
            internal Value_setDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn CompanyStandardIdColumn {
                get { return this.columnCompanyStandardId; }
            }

            public global::System.Data.DataColumn ModuleIdColumn {
                get { return this.columnModuleId; }
            }

            /// <summary>
            /// Exposes "ValueSetId", with a capital S. The Product, ProductInProject and module
            /// tables spell their column "ValuesetId", so code building names as strings must use
            /// each table's own spelling.
            /// </summary>
            public global::System.Data.DataColumn ValueSetIdColumn {
                get { return this.columnValueSetId; }
            }

            /// <summary>
            /// Binds the three fields by name in InitClass order.
            /// </summary>
            internal void InitVars() {
                this.columnCompanyStandardId = base.Columns["CompanyStandardId"];
                this.columnModuleId = base.Columns["ModuleId"];
                this.columnValueSetId = base.Columns["ValueSetId"];
            }

            /// <summary>
            /// Ordinals: CompanyStandardId 0, ModuleId 1, ValueSetId 2.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnCompanyStandardId = new global::System.Data.DataColumn("CompanyStandardId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnModuleId = new global::System.Data.DataColumn("ModuleId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnValueSetId = new global::System.Data.DataColumn("ValueSetId", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows are Value_setRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Value_setRow(builder);
            }

            /// <summary>
            /// Matching row type.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(Value_setRow);
            }
        }

        public partial class Value_setRow : global::System.Data.DataRow {
            /// <summary>
            /// Plain row; cells are reached with the table's column objects.
            /// </summary>
            internal Value_setRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class ProductInProjectDataTable : global::System.Data.TypedTableBase<ProductInProjectRow> {
            /// <summary>
            /// Four Guid columns: Id, PanelId, ProjectProductId and ValuesetId.
            /// </summary>
            private global::System.Data.DataColumn columnId, columnPanelId, columnProjectProductId, columnValuesetId;

            /// <summary>
            /// Names the table "ProductInProject" and adds its four columns during initialization.
            /// </summary>
            public ProductInProjectDataTable() {
                this.TableName = "ProductInProject";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity only; no columns exist yet on the new instance.
            /// </summary>
            internal ProductInProjectDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IdColumn {
                get { return this.columnId; }
            }

            public global::System.Data.DataColumn PanelIdColumn {
                get { return this.columnPanelId; }
            }

            public global::System.Data.DataColumn ProjectProductIdColumn {
                get { return this.columnProjectProductId; }
            }

            public global::System.Data.DataColumn ValuesetIdColumn {
                get { return this.columnValuesetId; }
            }

            /// <summary>
            /// Rebinds the four fields. A typo in any one name nulls only that field.
            /// </summary>
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnPanelId = base.Columns["PanelId"];
                this.columnProjectProductId = base.Columns["ProjectProductId"];
                this.columnValuesetId = base.Columns["ValuesetId"];
            }

            /// <summary>
            /// Ordinals: Id 0, PanelId 1, ProjectProductId 2, ValuesetId 3.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid)));
                base.Columns.Add(this.columnPanelId = new global::System.Data.DataColumn("PanelId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnProjectProductId = new global::System.Data.DataColumn("ProjectProductId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnValuesetId = new global::System.Data.DataColumn("ValuesetId", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows are ProductInProjectRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ProductInProjectRow(builder);
            }

            /// <summary>
            /// Same row class as NewRowFromBuilder.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(ProductInProjectRow);
            }
        }

        public partial class ProductInProjectRow : global::System.Data.DataRow {
            /// <summary>
            /// No typed accessors; use the table's column properties with the row indexer.
            /// </summary>
            internal ProductInProjectRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class Module_AttributesDataTable : global::System.Data.TypedTableBase<Module_AttributesRow> {
            /// <summary>
            /// Eighteen column fields over three declarations: six Guids (AttributeRelationId,
            /// AttributesInRelationId, Id, ModuleId, IdRelation), eight strings and four bools
            /// (Selected, Has relation, Read only, IsProjectItem). All eighteen have a Column
            /// property.
            /// </summary>
            private global::System.Data.DataColumn columnAttributeRelationId, columnAttributesInRelationId, columnId, columnModuleId, columnDefinitionId, columnName, columnExpression, columnAttributegroup;
            /// <summary>
            /// Has_relation and Read_only hold columns whose names contain spaces, "Has relation"
            /// and "Read only".
            /// </summary>
            private global::System.Data.DataColumn columnDescription, columnType, columnValue, columnVariable, columnSelected, columnOriginal_value, columnHas_relation, columnRead_only;
            /// <summary>
            /// IdRelation is a Guid column; its row accessor is paired with IsIdRelationNull,
            /// unlike any other column here.
            /// </summary>
            private global::System.Data.DataColumn columnIdRelation, columnIsProjectItem;

            /// <summary>
            /// Creates the "Module Attributes" table, named with a space and capital A, and adds
            /// all eighteen columns during initialization.
            /// </summary>
            public Module_AttributesDataTable() {
                this.TableName = "Module Attributes";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity only. A Module_AttributesRow built on such an instance
            /// would meet null column fields until InitVars binds them.
            /// </summary>
            internal Module_AttributesDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn AttributeRelationIdColumn {
                get { return this.columnAttributeRelationId; }
            }

            public global::System.Data.DataColumn AttributegroupColumn {
                get { return this.columnAttributegroup; }
            }

            public global::System.Data.DataColumn AttributesInRelationIdColumn {
                get { return this.columnAttributesInRelationId; }
            }

            public global::System.Data.DataColumn DefinitionIdColumn {
                get { return this.columnDefinitionId; }
            }

            public global::System.Data.DataColumn DescriptionColumn {
                get { return this.columnDescription; }
            }

            public global::System.Data.DataColumn ExpressionColumn {
                get { return this.columnExpression; }
            }

            public global::System.Data.DataColumn Has_relationColumn {
                get { return this.columnHas_relation; }
            }

            public global::System.Data.DataColumn IdColumn {
                get { return this.columnId; }
            }

            public global::System.Data.DataColumn IdRelationColumn {
                get { return this.columnIdRelation; }
            }

            public global::System.Data.DataColumn IsProjectItemColumn {
                get { return this.columnIsProjectItem; }
            }

            public global::System.Data.DataColumn ModuleIdColumn {
                get { return this.columnModuleId; }
            }

            public global::System.Data.DataColumn NameColumn {
                get { return this.columnName; }
            }

            public global::System.Data.DataColumn Original_valueColumn {
                get { return this.columnOriginal_value; }
            }

            public global::System.Data.DataColumn Read_onlyColumn {
                get { return this.columnRead_only; }
            }

            public global::System.Data.DataColumn SelectedColumn {
                get { return this.columnSelected; }
            }

            public global::System.Data.DataColumn TypeColumn {
                get { return this.columnType; }
            }

            public global::System.Data.DataColumn ValueColumn {
                get { return this.columnValue; }
            }

            public global::System.Data.DataColumn VariableColumn {
                get { return this.columnVariable; }
            }

            /// <summary>
            /// Rebinds all eighteen fields by name in InitClass order. Three names contain spaces
            /// ("Original value", "Has relation", "Read only") and must match exactly, or the
            /// matching field and row property break.
            /// </summary>
            internal void InitVars() {
                this.columnAttributeRelationId = base.Columns["AttributeRelationId"];
                this.columnAttributesInRelationId = base.Columns["AttributesInRelationId"];
                this.columnId = base.Columns["Id"];
                this.columnModuleId = base.Columns["ModuleId"];
                this.columnDefinitionId = base.Columns["DefinitionId"];
                this.columnName = base.Columns["Name"];
                this.columnExpression = base.Columns["Expression"];
                this.columnAttributegroup = base.Columns["Attributegroup"];
                this.columnDescription = base.Columns["Description"];
                this.columnType = base.Columns["Type"];
                this.columnValue = base.Columns["Value"];
                this.columnVariable = base.Columns["Variable"];
                this.columnSelected = base.Columns["Selected"];
                this.columnOriginal_value = base.Columns["Original value"];
                // "Has relation" with a space. A mismatch makes Has_relationColumn null, and
                // Module_AttributesRow.Has_relation then indexes the row with null.
                this.columnHas_relation = base.Columns["Has relation"];
                this.columnRead_only = base.Columns["Read only"];
                this.columnIdRelation = base.Columns["IdRelation"];
                this.columnIsProjectItem = base.Columns["IsProjectItem"];
            }

            /// <summary>
            /// Creates the columns in ordinal order: AttributeRelationId 0, AttributesInRelationId
            /// 1, Id 2, ModuleId 3, DefinitionId 4, Name 5, Expression 6, Attributegroup 7,
            /// Description 8, Type 9, Value 10, Variable 11, Selected 12, "Original value" 13, "Has
            /// relation" 14, "Read only" 15, IdRelation 16, IsProjectItem 17.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnAttributeRelationId = new global::System.Data.DataColumn("AttributeRelationId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnAttributesInRelationId = new global::System.Data.DataColumn("AttributesInRelationId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid)));
                base.Columns.Add(this.columnModuleId = new global::System.Data.DataColumn("ModuleId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnDefinitionId = new global::System.Data.DataColumn("DefinitionId", typeof(string)));
                base.Columns.Add(this.columnName = new global::System.Data.DataColumn("Name", typeof(string)));
                base.Columns.Add(this.columnExpression = new global::System.Data.DataColumn("Expression", typeof(string)));
                base.Columns.Add(this.columnAttributegroup = new global::System.Data.DataColumn("Attributegroup", typeof(string)));
                base.Columns.Add(this.columnDescription = new global::System.Data.DataColumn("Description", typeof(string)));
                base.Columns.Add(this.columnType = new global::System.Data.DataColumn("Type", typeof(string)));
                base.Columns.Add(this.columnValue = new global::System.Data.DataColumn("Value", typeof(string)));
                base.Columns.Add(this.columnVariable = new global::System.Data.DataColumn("Variable", typeof(string)));
                base.Columns.Add(this.columnSelected = new global::System.Data.DataColumn("Selected", typeof(bool)));
                base.Columns.Add(this.columnOriginal_value = new global::System.Data.DataColumn("Original value", typeof(string)));
                // Both bool columns here start as DBNull on a new row, so their row getters throw
                // until set.
                base.Columns.Add(this.columnHas_relation = new global::System.Data.DataColumn("Has relation", typeof(bool)));
                base.Columns.Add(this.columnRead_only = new global::System.Data.DataColumn("Read only", typeof(bool)));
                // IdRelation is added as a Guid column at ordinal 16; the row's IsIdRelationNull
                // tests this cell.
                base.Columns.Add(this.columnIdRelation = new global::System.Data.DataColumn("IdRelation", typeof(global::System.Guid)));
                base.Columns.Add(this.columnIsProjectItem = new global::System.Data.DataColumn("IsProjectItem", typeof(bool)));
            }

            /// <summary>
            /// Rows are Module_AttributesRow, which casts its Table to this class.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Module_AttributesRow(builder);
            }

            /// <summary>
            /// Reports Module_AttributesRow to the base table.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(Module_AttributesRow);
            }
        }

        public partial class Module_AttributesRow : global::System.Data.DataRow {
            /// <summary>
            /// Cached typed table used by every property below.
            /// </summary>
            private Module_AttributesDataTable tableModule_Attributes;

            internal Module_AttributesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // One cast at construction; valid because this table's NewRowFromBuilder creates
                // the row.
                this.tableModule_Attributes = ((Module_AttributesDataTable)(this.Table));
            }

            /// <summary>
            /// DefinitionId is text. Reading it while the cell is DBNull throws
            /// InvalidCastException.
            /// </summary>
            public string DefinitionId {
                get { return ((string)(this[this.tableModule_Attributes.DefinitionIdColumn])); }
                set { this[this.tableModule_Attributes.DefinitionIdColumn] = value; }
            }

            public string Name {
                get { return ((string)(this[this.tableModule_Attributes.NameColumn])); }
                set { this[this.tableModule_Attributes.NameColumn] = value; }
            }

            public string Expression {
                get { return ((string)(this[this.tableModule_Attributes.ExpressionColumn])); }
                set { this[this.tableModule_Attributes.ExpressionColumn] = value; }
            }

            public string Attributegroup {
                get { return ((string)(this[this.tableModule_Attributes.AttributegroupColumn])); }
                set { this[this.tableModule_Attributes.AttributegroupColumn] = value; }
            }

            public string Description {
                get { return ((string)(this[this.tableModule_Attributes.DescriptionColumn])); }
                set { this[this.tableModule_Attributes.DescriptionColumn] = value; }
            }

            public string Type {
                get { return ((string)(this[this.tableModule_Attributes.TypeColumn])); }
                set { this[this.tableModule_Attributes.TypeColumn] = value; }
            }

            /// <summary>
            /// Value is kept apart from Original_value; writing one does not change the other.
            /// </summary>
            public string Value {
                get { return ((string)(this[this.tableModule_Attributes.ValueColumn])); }
                set { this[this.tableModule_Attributes.ValueColumn] = value; }
            }

            public string Variable {
                get { return ((string)(this[this.tableModule_Attributes.VariableColumn])); }
                set { this[this.tableModule_Attributes.VariableColumn] = value; }
            }

            public bool Selected {
                get { return ((bool)(this[this.tableModule_Attributes.SelectedColumn])); }
                set { this[this.tableModule_Attributes.SelectedColumn] = value; }
            }

            public string Original_value {
                get { return ((string)(this[this.tableModule_Attributes.Original_valueColumn])); }
                set { this[this.tableModule_Attributes.Original_valueColumn] = value; }
            }

            /// <summary>
            /// Unboxing to bool fails on DBNull; call IsNull with Has_relationColumn before reading
            /// a row that may be unset.
            /// </summary>
            public bool Has_relation {
                get { return ((bool)(this[this.tableModule_Attributes.Has_relationColumn])); }
                set { this[this.tableModule_Attributes.Has_relationColumn] = value; }
            }

            /// <summary>
            /// Read_only is only a stored flag. Setting it does not make the DataRow read-only, and
            /// this setter still accepts writes to every cell.
            /// </summary>
            public bool Read_only {
                get { return ((bool)(this[this.tableModule_Attributes.Read_onlyColumn])); }
                set { this[this.tableModule_Attributes.Read_onlyColumn] = value; }
            }

            /// <summary>
            /// Guid unboxing throws on DBNull; call IsIdRelationNull first. For example, on a new
            /// row it returns true, and this getter would throw.
            /// </summary>
            public global::System.Guid IdRelation {
                get { return ((global::System.Guid)(this[this.tableModule_Attributes.IdRelationColumn])); }
                set { this[this.tableModule_Attributes.IdRelationColumn] = value; }
            }

            /// <summary>
            /// Another bool cell with no null helper; it holds DBNull until assigned.
            /// </summary>
            public bool IsProjectItem {
                get { return ((bool)(this[this.tableModule_Attributes.IsProjectItemColumn])); }
                set { this[this.tableModule_Attributes.IsProjectItemColumn] = value; }
            }

            /// <summary>
            /// ModuleId is exposed, but Id, AttributeRelationId and AttributesInRelationId have no
            /// row properties and are read through the indexer.
            /// </summary>
            public global::System.Guid ModuleId {
                get { return ((global::System.Guid)(this[this.tableModule_Attributes.ModuleIdColumn])); }
                set { this[this.tableModule_Attributes.ModuleIdColumn] = value; }
            }

            /// <summary>
            /// The only typed null test in these row classes. It reports whether the IdRelation
            /// cell holds DBNull, so callers can avoid the exception the IdRelation getter throws
            /// in that case.
            /// </summary>
            public bool IsIdRelationNull() {
                return this.IsNull(this.tableModule_Attributes.IdRelationColumn);
            }
        }

        public partial class IO_moduleDataTable : global::System.Data.TypedTableBase<IO_moduleRow> {
            /// <summary>
            /// Nine Guid column fields over two declarations: IOUnitId, Id, IoChannelId, PanelId,
            /// ProductId, ProjectProductId, ValuesetId, and two whose column names contain a slash.
            /// </summary>
            private global::System.Data.DataColumn columnIOUnitId, columnId, columnIoChannelId, columnPanelId, columnProductId, columnProjectProductId, columnValuesetId, column_I_OSignalTypeId;
            /// <summary>
            /// Holds the column named "I/OTypeId"; the slash is replaced by underscores in the
            /// field name.
            /// </summary>
            private global::System.Data.DataColumn column_I_OTypeId;

            /// <summary>
            /// Names the table "IO module", with a space, and adds its nine Guid columns.
            /// </summary>
            public IO_moduleDataTable() {
                this.TableName = "IO module";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity only; all nine column fields stay null.
            /// </summary>
            internal IO_moduleDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IOUnitIdColumn {
                get { return this.columnIOUnitId; }
            }

            public global::System.Data.DataColumn IdColumn {
                get { return this.columnId; }
            }

            public global::System.Data.DataColumn IoChannelIdColumn {
                get { return this.columnIoChannelId; }
            }

            public global::System.Data.DataColumn PanelIdColumn {
                get { return this.columnPanelId; }
            }

            public global::System.Data.DataColumn ProductIdColumn {
                get { return this.columnProductId; }
            }

            public global::System.Data.DataColumn ProjectProductIdColumn {
                get { return this.columnProjectProductId; }
            }

            public global::System.Data.DataColumn ValuesetIdColumn {
                get { return this.columnValuesetId; }
            }

            /// <summary>
            /// Returns the column named "I/OSignalTypeId". The leading underscore only makes the
            /// property a valid identifier; it does not change the column's name.
            /// </summary>
            public global::System.Data.DataColumn _I_OSignalTypeIdColumn {
                get { return this.column_I_OSignalTypeId; }
            }

            public global::System.Data.DataColumn _I_OTypeIdColumn {
                get { return this.column_I_OTypeId; }
            }

            /// <summary>
            /// Rebinds the nine fields by name. The last two lookups use "I/OSignalTypeId" and
            /// "I/OTypeId" with slashes, which must match InitClass exactly or the fields turn
            /// null.
            /// </summary>
            internal void InitVars() {
                this.columnIOUnitId = base.Columns["IOUnitId"];
                this.columnId = base.Columns["Id"];
                this.columnIoChannelId = base.Columns["IoChannelId"];
                this.columnPanelId = base.Columns["PanelId"];
                this.columnProductId = base.Columns["ProductId"];
                this.columnProjectProductId = base.Columns["ProjectProductId"];
                this.columnValuesetId = base.Columns["ValuesetId"];
                // Lookup by the slash name; the field carries an underscore prefix instead.
                this.column_I_OSignalTypeId = base.Columns["I/OSignalTypeId"];
                this.column_I_OTypeId = base.Columns["I/OTypeId"];
            }

            /// <summary>
            /// Ordinals: IOUnitId 0, Id 1, IoChannelId 2, PanelId 3, ProductId 4, ProjectProductId
            /// 5, ValuesetId 6, "I/OSignalTypeId" 7, "I/OTypeId" 8.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnIOUnitId = new global::System.Data.DataColumn("IOUnitId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid)));
                base.Columns.Add(this.columnIoChannelId = new global::System.Data.DataColumn("IoChannelId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnPanelId = new global::System.Data.DataColumn("PanelId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnProductId = new global::System.Data.DataColumn("ProductId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnProjectProductId = new global::System.Data.DataColumn("ProjectProductId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnValuesetId = new global::System.Data.DataColumn("ValuesetId", typeof(global::System.Guid)));
                // A slash in a column name is allowed by DataColumn but needs care wherever the
                // name is used as text, for example in expressions.
                base.Columns.Add(this.column_I_OSignalTypeId = new global::System.Data.DataColumn("I/OSignalTypeId", typeof(global::System.Guid)));
                base.Columns.Add(this.column_I_OTypeId = new global::System.Data.DataColumn("I/OTypeId", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows are IO_moduleRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new IO_moduleRow(builder);
            }

            /// <summary>
            /// Row type reported to the base class.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(IO_moduleRow);
            }
        }

        public partial class IO_moduleRow : global::System.Data.DataRow {
            /// <summary>
            /// No typed properties; use the table's column objects, such as _I_OTypeIdColumn, with
            /// the row indexer.
            /// </summary>
            internal IO_moduleRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class _I_O_typeDataTable : global::System.Data.TypedTableBase<_I_O_typeRow> {
            /// <summary>
            /// CompanyStandardId and Id, both Guid.
            /// </summary>
            private global::System.Data.DataColumn columnCompanyStandardId, columnId;

            /// <summary>
            /// Sets TableName to "I/O type", which holds a slash and a space, then adds two Guid
            /// columns.
            /// </summary>
            public _I_O_typeDataTable() {
                this.TableName = "I/O type";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity only; both column fields stay null.
            /// </summary>
            internal _I_O_typeDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn CompanyStandardIdColumn {
                get { return this.columnCompanyStandardId; }
            }

            public global::System.Data.DataColumn IdColumn {
                get { return this.columnId; }
            }

            /// <summary>
            /// Binds both fields by name; each missing name nulls only its own field.
            /// </summary>
            internal void InitVars() {
                this.columnCompanyStandardId = base.Columns["CompanyStandardId"];
                this.columnId = base.Columns["Id"];
            }

            /// <summary>
            /// Ordinals: CompanyStandardId 0, Id 1.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnCompanyStandardId = new global::System.Data.DataColumn("CompanyStandardId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows are _I_O_typeRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new _I_O_typeRow(builder);
            }

            /// <summary>
            /// Matches the row class above.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(_I_O_typeRow);
            }
        }

        public partial class _I_O_typeRow : global::System.Data.DataRow {
            /// <summary>
            /// Plain row; its Guid cells are read through the indexer.
            /// </summary>
            internal _I_O_typeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class Electrical_locationDataTable : global::System.Data.TypedTableBase<Electrical_locationRow> {
            /// <summary>
            /// Id and ProjectId, both Guid.
            /// </summary>
            private global::System.Data.DataColumn columnId, columnProjectId;

            /// <summary>
            /// Creates the "Electrical location" table with two Guid columns.
            /// </summary>
            public Electrical_locationDataTable() {
                this.TableName = "Electrical location";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity only; no columns exist afterwards.
            /// </summary>
            internal Electrical_locationDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IdColumn {
                get { return this.columnId; }
            }

            public global::System.Data.DataColumn ProjectIdColumn {
                get { return this.columnProjectId; }
            }

            /// <summary>
            /// Rebinds Id and ProjectId by name.
            /// </summary>
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnProjectId = base.Columns["ProjectId"];
            }

            /// <summary>
            /// Ordinals: Id 0, ProjectId 1. This is the reverse of tables that put
            /// CompanyStandardId before Id, so code indexing by position must follow each table's
            /// own order.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid)));
                base.Columns.Add(this.columnProjectId = new global::System.Data.DataColumn("ProjectId", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows are Electrical_locationRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Electrical_locationRow(builder);
            }

            /// <summary>
            /// Matching row type.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(Electrical_locationRow);
            }
        }

        public partial class Electrical_locationRow : global::System.Data.DataRow {
            /// <summary>
            /// No typed properties; cells start as DBNull.
            /// </summary>
            internal Electrical_locationRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class Logical_locationDataTable : global::System.Data.TypedTableBase<Logical_locationRow> {
            /// <summary>
            /// Same two Guid columns as Electrical location: Id, then ProjectId.
            /// </summary>
            private global::System.Data.DataColumn columnId, columnProjectId;

            /// <summary>
            /// Names the table "Logical location" and adds Id and ProjectId.
            /// </summary>
            public Logical_locationDataTable() {
                this.TableName = "Logical location";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity only.
            /// </summary>
            internal Logical_locationDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IdColumn {
                get { return this.columnId; }
            }

            public global::System.Data.DataColumn ProjectIdColumn {
                get { return this.columnProjectId; }
            }

            /// <summary>
            /// Rebinds both fields by name; null on a missing name.
            /// </summary>
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnProjectId = base.Columns["ProjectId"];
            }

            /// <summary>
            /// Ordinals: Id 0, ProjectId 1.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid)));
                base.Columns.Add(this.columnProjectId = new global::System.Data.DataColumn("ProjectId", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows are Logical_locationRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Logical_locationRow(builder);
            }

            /// <summary>
            /// Row type kept in step with NewRowFromBuilder.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(Logical_locationRow);
            }
        }

        public partial class Logical_locationRow : global::System.Data.DataRow {
            /// <summary>
            /// Plain row class.
            /// </summary>
            internal Logical_locationRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class PanelDataTable : global::System.Data.TypedTableBase<PanelRow> {
            /// <summary>
            /// Id and ProjectId, both Guid.
            /// </summary>
            private global::System.Data.DataColumn columnId, columnProjectId;

            /// <summary>
            /// Creates the "Panel" table. Several other tables here carry a PanelId Guid column
            /// that can hold this table's Id values.
            /// </summary>
            public PanelDataTable() {
                this.TableName = "Panel";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity without columns. For example, copying a table named
            /// "Panel" with MinimumCapacity 50 gives a PanelDataTable named "Panel" with capacity
            /// 50 and zero columns.
            /// </summary>
            internal PanelDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IdColumn {
                get { return this.columnId; }
            }

            public global::System.Data.DataColumn ProjectIdColumn {
                get { return this.columnProjectId; }
            }

            /// <summary>
            /// Rebinds Id and ProjectId by name.
            /// </summary>
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnProjectId = base.Columns["ProjectId"];
            }

            /// <summary>
            /// Ordinals: Id 0, ProjectId 1; both start as DBNull in a new row.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid)));
                base.Columns.Add(this.columnProjectId = new global::System.Data.DataColumn("ProjectId", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows are PanelRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new PanelRow(builder);
            }

            /// <summary>
            /// Matching row type.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(PanelRow);
            }
        }

        public partial class PanelRow : global::System.Data.DataRow {
            /// <summary>
            /// No typed properties; use PanelDataTable.IdColumn with the indexer.
            /// </summary>
            internal PanelRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class Electrical_templatesDataTable : global::System.Data.TypedTableBase<Electrical_templatesRow> {
            /// <summary>
            /// CompanyStandardId, ElectricalLocationId and Id, all Guid.
            /// </summary>
            private global::System.Data.DataColumn columnCompanyStandardId, columnElectricalLocationId, columnId;

            /// <summary>
            /// Names the table "Electrical templates" and adds its three Guid columns.
            /// </summary>
            public Electrical_templatesDataTable() {
                this.TableName = "Electrical templates";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity only; all three column fields stay null.
            /// </summary>
            internal Electrical_templatesDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn CompanyStandardIdColumn {
                get { return this.columnCompanyStandardId; }
            }

            public global::System.Data.DataColumn ElectricalLocationIdColumn {
                get { return this.columnElectricalLocationId; }
            }

            public global::System.Data.DataColumn IdColumn {
                get { return this.columnId; }
            }

            /// <summary>
            /// Rebinds the three fields in InitClass order.
            /// </summary>
            internal void InitVars() {
                this.columnCompanyStandardId = base.Columns["CompanyStandardId"];
                this.columnElectricalLocationId = base.Columns["ElectricalLocationId"];
                this.columnId = base.Columns["Id"];
            }

            /// <summary>
            /// Ordinals: CompanyStandardId 0, ElectricalLocationId 1, Id 2. Here Id comes last.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnCompanyStandardId = new global::System.Data.DataColumn("CompanyStandardId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnElectricalLocationId = new global::System.Data.DataColumn("ElectricalLocationId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows are Electrical_templatesRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Electrical_templatesRow(builder);
            }

            /// <summary>
            /// Row type reported to the base table.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(Electrical_templatesRow);
            }
        }

        public partial class Electrical_templatesRow : global::System.Data.DataRow {
            /// <summary>
            /// Plain row class.
            /// </summary>
            internal Electrical_templatesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class Logical_templatesDataTable : global::System.Data.TypedTableBase<Logical_templatesRow> {
            /// <summary>
            /// CompanyStandardId, Id and LogicalLocationId, all Guid.
            /// </summary>
            private global::System.Data.DataColumn columnCompanyStandardId, columnId, columnLogicalLocationId;

            /// <summary>
            /// Creates the "Logical templates" table and its three columns.
            /// </summary>
            public Logical_templatesDataTable() {
                this.TableName = "Logical templates";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity only.
            /// </summary>
            internal Logical_templatesDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn CompanyStandardIdColumn {
                get { return this.columnCompanyStandardId; }
            }

            public global::System.Data.DataColumn IdColumn {
                get { return this.columnId; }
            }

            public global::System.Data.DataColumn LogicalLocationIdColumn {
                get { return this.columnLogicalLocationId; }
            }

            /// <summary>
            /// Rebinds the three fields by name.
            /// </summary>
            internal void InitVars() {
                this.columnCompanyStandardId = base.Columns["CompanyStandardId"];
                this.columnId = base.Columns["Id"];
                this.columnLogicalLocationId = base.Columns["LogicalLocationId"];
            }

            /// <summary>
            /// Ordinals: CompanyStandardId 0, Id 1, LogicalLocationId 2. The location column comes
            /// after Id here, but before it in Electrical templates.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnCompanyStandardId = new global::System.Data.DataColumn("CompanyStandardId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid)));
                base.Columns.Add(this.columnLogicalLocationId = new global::System.Data.DataColumn("LogicalLocationId", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows are Logical_templatesRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Logical_templatesRow(builder);
            }

            /// <summary>
            /// Matching row type.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(Logical_templatesRow);
            }
        }

        public partial class Logical_templatesRow : global::System.Data.DataRow {
            /// <summary>
            /// No typed members.
            /// </summary>
            internal Logical_templatesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class Panel_IO_overviewDataTable : global::System.Data.TypedTableBase<Panel_IO_overviewRow> {
            /// <summary>
            /// Single Guid column, PanelId; the table has no Id.
            /// </summary>
            private global::System.Data.DataColumn columnPanelId;

            /// <summary>
            /// Creates the "Panel IO overview" table, whose name has two spaces, with its one
            /// column.
            /// </summary>
            public Panel_IO_overviewDataTable() {
                this.TableName = "Panel IO overview";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity; columnPanelId stays null.
            /// </summary>
            internal Panel_IO_overviewDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn PanelIdColumn {
                get { return this.columnPanelId; }
            }

            /// <summary>
            /// Looks up "PanelId"; null when absent.
            /// </summary>
            internal void InitVars() {
                this.columnPanelId = base.Columns["PanelId"];
            }

            /// <summary>
            /// One Guid column at ordinal 0.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnPanelId = new global::System.Data.DataColumn("PanelId", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows are Panel_IO_overviewRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Panel_IO_overviewRow(builder);
            }

            /// <summary>
            /// Matching row type.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(Panel_IO_overviewRow);
            }
        }

        public partial class Panel_IO_overviewRow : global::System.Data.DataRow {
            /// <summary>
            /// Plain row; its PanelId cell is reached through the indexer.
            /// </summary>
            internal Panel_IO_overviewRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class IO_unitDataTable : global::System.Data.TypedTableBase<IO_unitRow> {
            /// <summary>
            /// IOStationId, Id, ProductInProjectId and ProjectProductId, all Guid.
            /// </summary>
            private global::System.Data.DataColumn columnIOStationId, columnId, columnProductInProjectId, columnProjectProductId;

            /// <summary>
            /// Names the table "IO unit" and adds its four columns.
            /// </summary>
            public IO_unitDataTable() {
                this.TableName = "IO unit";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity only.
            /// </summary>
            internal IO_unitDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IOStationIdColumn {
                get { return this.columnIOStationId; }
            }

            public global::System.Data.DataColumn IdColumn {
                get { return this.columnId; }
            }

            public global::System.Data.DataColumn ProductInProjectIdColumn {
                get { return this.columnProductInProjectId; }
            }

            public global::System.Data.DataColumn ProjectProductIdColumn {
                get { return this.columnProjectProductId; }
            }

            /// <summary>
            /// Rebinds the four fields in InitClass order.
            /// </summary>
            internal void InitVars() {
                this.columnIOStationId = base.Columns["IOStationId"];
                this.columnId = base.Columns["Id"];
                this.columnProductInProjectId = base.Columns["ProductInProjectId"];
                this.columnProjectProductId = base.Columns["ProjectProductId"];
            }

            /// <summary>
            /// Ordinals: IOStationId 0, Id 1, ProductInProjectId 2, ProjectProductId 3.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnIOStationId = new global::System.Data.DataColumn("IOStationId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid)));
                base.Columns.Add(this.columnProductInProjectId = new global::System.Data.DataColumn("ProductInProjectId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnProjectProductId = new global::System.Data.DataColumn("ProjectProductId", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows are IO_unitRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new IO_unitRow(builder);
            }

            /// <summary>
            /// Row type reported to the base table.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(IO_unitRow);
            }
        }

        public partial class IO_unitRow : global::System.Data.DataRow {
            /// <summary>
            /// Plain row class.
            /// </summary>
            internal IO_unitRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class IO_stationDataTable : global::System.Data.TypedTableBase<IO_stationRow> {
            /// <summary>
            /// Id, PanelId, ProductId and ProjectProductId, all Guid.
            /// </summary>
            private global::System.Data.DataColumn columnId, columnPanelId, columnProductId, columnProjectProductId;

            /// <summary>
            /// Creates the "IO station" table with four Guid columns.
            /// </summary>
            public IO_stationDataTable() {
                this.TableName = "IO station";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity only; no columns yet.
            /// </summary>
            internal IO_stationDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IdColumn {
                get { return this.columnId; }
            }

            public global::System.Data.DataColumn PanelIdColumn {
                get { return this.columnPanelId; }
            }

            public global::System.Data.DataColumn ProductIdColumn {
                get { return this.columnProductId; }
            }

            public global::System.Data.DataColumn ProjectProductIdColumn {
                get { return this.columnProjectProductId; }
            }

            /// <summary>
            /// Rebinds the four fields by name.
            /// </summary>
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnPanelId = base.Columns["PanelId"];
                this.columnProductId = base.Columns["ProductId"];
                this.columnProjectProductId = base.Columns["ProjectProductId"];
            }

            /// <summary>
            /// Ordinals: Id 0, PanelId 1, ProductId 2, ProjectProductId 3.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid)));
                base.Columns.Add(this.columnPanelId = new global::System.Data.DataColumn("PanelId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnProductId = new global::System.Data.DataColumn("ProductId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnProjectProductId = new global::System.Data.DataColumn("ProjectProductId", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows are IO_stationRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new IO_stationRow(builder);
            }

            /// <summary>
            /// Matching row type.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(IO_stationRow);
            }
        }

        public partial class IO_stationRow : global::System.Data.DataRow {
            /// <summary>
            /// No typed properties.
            /// </summary>
            internal IO_stationRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class Article_attributesDataTable : global::System.Data.TypedTableBase<Article_attributesRow> {
            /// <summary>
            /// 120 column fields over fifteen declarations: Id, ModuleId, Name, Count, sixteen
            /// named article fields, Userdefined1 to Userdefined100, and Selected. Only
            /// ModuleIdColumn is exposed; every other column is reached by name or ordinal.
            /// </summary>
            private global::System.Data.DataColumn columnId, columnModuleId, columnName, columnCount, columnArticle_number, columnDescription1, columnDescription2, columnDescription3;
            private global::System.Data.DataColumn columnEAN_code, columnManufacturer_code, columnManufacturer_name, columnOrder_number, columnProduct_group, columnRemark1, columnRemark2, columnSpare_part_factor;
            /// <summary>
            /// Supplier and type-number fields, followed by the first five of the hundred
            /// Userdefined columns.
            /// </summary>
            private global::System.Data.DataColumn columnSupplier_code, columnSupplier_name, columnType_number, columnUserdefined1, columnUserdefined2, columnUserdefined3, columnUserdefined4, columnUserdefined5;
            private global::System.Data.DataColumn columnUserdefined6, columnUserdefined7, columnUserdefined8, columnUserdefined9, columnUserdefined10, columnUserdefined11, columnUserdefined12, columnUserdefined13;
            private global::System.Data.DataColumn columnUserdefined14, columnUserdefined15, columnUserdefined16, columnUserdefined17, columnUserdefined18, columnUserdefined19, columnUserdefined20, columnUserdefined21;
            private global::System.Data.DataColumn columnUserdefined22, columnUserdefined23, columnUserdefined24, columnUserdefined25, columnUserdefined26, columnUserdefined27, columnUserdefined28, columnUserdefined29;
            private global::System.Data.DataColumn columnUserdefined30, columnUserdefined31, columnUserdefined32, columnUserdefined33, columnUserdefined34, columnUserdefined35, columnUserdefined36, columnUserdefined37;
            private global::System.Data.DataColumn columnUserdefined38, columnUserdefined39, columnUserdefined40, columnUserdefined41, columnUserdefined42, columnUserdefined43, columnUserdefined44, columnUserdefined45;
            private global::System.Data.DataColumn columnUserdefined46, columnUserdefined47, columnUserdefined48, columnUserdefined49, columnUserdefined50, columnUserdefined51, columnUserdefined52, columnUserdefined53;
            private global::System.Data.DataColumn columnUserdefined54, columnUserdefined55, columnUserdefined56, columnUserdefined57, columnUserdefined58, columnUserdefined59, columnUserdefined60, columnUserdefined61;
            private global::System.Data.DataColumn columnUserdefined62, columnUserdefined63, columnUserdefined64, columnUserdefined65, columnUserdefined66, columnUserdefined67, columnUserdefined68, columnUserdefined69;
            private global::System.Data.DataColumn columnUserdefined70, columnUserdefined71, columnUserdefined72, columnUserdefined73, columnUserdefined74, columnUserdefined75, columnUserdefined76, columnUserdefined77;
            private global::System.Data.DataColumn columnUserdefined78, columnUserdefined79, columnUserdefined80, columnUserdefined81, columnUserdefined82, columnUserdefined83, columnUserdefined84, columnUserdefined85;
            private global::System.Data.DataColumn columnUserdefined86, columnUserdefined87, columnUserdefined88, columnUserdefined89, columnUserdefined90, columnUserdefined91, columnUserdefined92, columnUserdefined93;
            /// <summary>
            /// Ends with Userdefined94 to Userdefined100 and Selected, which together make 120
            /// fields.
            /// </summary>
            private global::System.Data.DataColumn columnUserdefined94, columnUserdefined95, columnUserdefined96, columnUserdefined97, columnUserdefined98, columnUserdefined99, columnUserdefined100, columnSelected;

            /// <summary>
            /// Names the table "Article attributes" and runs InitClass inside BeginInit and
            /// EndInit, like the other tables.
            /// </summary>
            public Article_attributesDataTable() {
                this.TableName = "Article attributes";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity only, so all 120 column fields stay null on the new
            /// instance.
            /// </summary>
            internal Article_attributesDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            /// <summary>
            /// The one public column accessor in this class. The other 119 fields are private and
            /// reachable only from inside it.
            /// </summary>
            public global::System.Data.DataColumn ModuleIdColumn {
                get { return this.columnModuleId; }
            }

            /// <summary>
            /// Binds all 120 fields by name. Names with spaces ("Article number", "EAN code",
            /// "Manufacturer code", "Spare part factor", "Type number" and others) must match the
            /// table's column names exactly, and each missing name silently leaves its field null.
            /// </summary>
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnModuleId = base.Columns["ModuleId"];
                this.columnName = base.Columns["Name"];
                this.columnCount = base.Columns["Count"];
                // First of the space-separated names; the field spells it with an underscore.
                this.columnArticle_number = base.Columns["Article number"];
                this.columnDescription1 = base.Columns["Description1"];
                this.columnDescription2 = base.Columns["Description2"];
                this.columnDescription3 = base.Columns["Description3"];
                this.columnEAN_code = base.Columns["EAN code"];
                this.columnManufacturer_code = base.Columns["Manufacturer code"];
                this.columnManufacturer_name = base.Columns["Manufacturer name"];
                this.columnOrder_number = base.Columns["Order number"];
                this.columnProduct_group = base.Columns["Product group"];
                this.columnRemark1 = base.Columns["Remark1"];
                this.columnRemark2 = base.Columns["Remark2"];
                this.columnSpare_part_factor = base.Columns["Spare part factor"];
                this.columnSupplier_code = base.Columns["Supplier code"];
                this.columnSupplier_name = base.Columns["Supplier name"];
                this.columnType_number = base.Columns["Type number"];
                // Userdefined1 to Userdefined100 are bound one statement each in numeric order.
                // The names carry no padding, so column 7 is "Userdefined7", not "Userdefined07".
                this.columnUserdefined1 = base.Columns["Userdefined1"];
                this.columnUserdefined2 = base.Columns["Userdefined2"];
                this.columnUserdefined3 = base.Columns["Userdefined3"];
                this.columnUserdefined4 = base.Columns["Userdefined4"];
                this.columnUserdefined5 = base.Columns["Userdefined5"];
                this.columnUserdefined6 = base.Columns["Userdefined6"];
                this.columnUserdefined7 = base.Columns["Userdefined7"];
                this.columnUserdefined8 = base.Columns["Userdefined8"];
                this.columnUserdefined9 = base.Columns["Userdefined9"];
                this.columnUserdefined10 = base.Columns["Userdefined10"];
                this.columnUserdefined11 = base.Columns["Userdefined11"];
                this.columnUserdefined12 = base.Columns["Userdefined12"];
                this.columnUserdefined13 = base.Columns["Userdefined13"];
                this.columnUserdefined14 = base.Columns["Userdefined14"];
                this.columnUserdefined15 = base.Columns["Userdefined15"];
                this.columnUserdefined16 = base.Columns["Userdefined16"];
                this.columnUserdefined17 = base.Columns["Userdefined17"];
                this.columnUserdefined18 = base.Columns["Userdefined18"];
                this.columnUserdefined19 = base.Columns["Userdefined19"];
                this.columnUserdefined20 = base.Columns["Userdefined20"];
                this.columnUserdefined21 = base.Columns["Userdefined21"];
                this.columnUserdefined22 = base.Columns["Userdefined22"];
                this.columnUserdefined23 = base.Columns["Userdefined23"];
                this.columnUserdefined24 = base.Columns["Userdefined24"];
                this.columnUserdefined25 = base.Columns["Userdefined25"];
                this.columnUserdefined26 = base.Columns["Userdefined26"];
                this.columnUserdefined27 = base.Columns["Userdefined27"];
                this.columnUserdefined28 = base.Columns["Userdefined28"];
                this.columnUserdefined29 = base.Columns["Userdefined29"];
                this.columnUserdefined30 = base.Columns["Userdefined30"];
                this.columnUserdefined31 = base.Columns["Userdefined31"];
                this.columnUserdefined32 = base.Columns["Userdefined32"];
                this.columnUserdefined33 = base.Columns["Userdefined33"];
                this.columnUserdefined34 = base.Columns["Userdefined34"];
                this.columnUserdefined35 = base.Columns["Userdefined35"];
                this.columnUserdefined36 = base.Columns["Userdefined36"];
                this.columnUserdefined37 = base.Columns["Userdefined37"];
                this.columnUserdefined38 = base.Columns["Userdefined38"];
                this.columnUserdefined39 = base.Columns["Userdefined39"];
                this.columnUserdefined40 = base.Columns["Userdefined40"];
                this.columnUserdefined41 = base.Columns["Userdefined41"];
                this.columnUserdefined42 = base.Columns["Userdefined42"];
                this.columnUserdefined43 = base.Columns["Userdefined43"];
                this.columnUserdefined44 = base.Columns["Userdefined44"];
                this.columnUserdefined45 = base.Columns["Userdefined45"];
                this.columnUserdefined46 = base.Columns["Userdefined46"];
                this.columnUserdefined47 = base.Columns["Userdefined47"];
                this.columnUserdefined48 = base.Columns["Userdefined48"];
                this.columnUserdefined49 = base.Columns["Userdefined49"];
                this.columnUserdefined50 = base.Columns["Userdefined50"];
                this.columnUserdefined51 = base.Columns["Userdefined51"];
                this.columnUserdefined52 = base.Columns["Userdefined52"];
                this.columnUserdefined53 = base.Columns["Userdefined53"];
                this.columnUserdefined54 = base.Columns["Userdefined54"];
                this.columnUserdefined55 = base.Columns["Userdefined55"];
                this.columnUserdefined56 = base.Columns["Userdefined56"];
                this.columnUserdefined57 = base.Columns["Userdefined57"];
                this.columnUserdefined58 = base.Columns["Userdefined58"];
                this.columnUserdefined59 = base.Columns["Userdefined59"];
                this.columnUserdefined60 = base.Columns["Userdefined60"];
                this.columnUserdefined61 = base.Columns["Userdefined61"];
                this.columnUserdefined62 = base.Columns["Userdefined62"];
                this.columnUserdefined63 = base.Columns["Userdefined63"];
                this.columnUserdefined64 = base.Columns["Userdefined64"];
                this.columnUserdefined65 = base.Columns["Userdefined65"];
                this.columnUserdefined66 = base.Columns["Userdefined66"];
                this.columnUserdefined67 = base.Columns["Userdefined67"];
                this.columnUserdefined68 = base.Columns["Userdefined68"];
                this.columnUserdefined69 = base.Columns["Userdefined69"];
                this.columnUserdefined70 = base.Columns["Userdefined70"];
                this.columnUserdefined71 = base.Columns["Userdefined71"];
                this.columnUserdefined72 = base.Columns["Userdefined72"];
                this.columnUserdefined73 = base.Columns["Userdefined73"];
                this.columnUserdefined74 = base.Columns["Userdefined74"];
                this.columnUserdefined75 = base.Columns["Userdefined75"];
                this.columnUserdefined76 = base.Columns["Userdefined76"];
                this.columnUserdefined77 = base.Columns["Userdefined77"];
                this.columnUserdefined78 = base.Columns["Userdefined78"];
                this.columnUserdefined79 = base.Columns["Userdefined79"];
                this.columnUserdefined80 = base.Columns["Userdefined80"];
                this.columnUserdefined81 = base.Columns["Userdefined81"];
                this.columnUserdefined82 = base.Columns["Userdefined82"];
                this.columnUserdefined83 = base.Columns["Userdefined83"];
                this.columnUserdefined84 = base.Columns["Userdefined84"];
                this.columnUserdefined85 = base.Columns["Userdefined85"];
                this.columnUserdefined86 = base.Columns["Userdefined86"];
                this.columnUserdefined87 = base.Columns["Userdefined87"];
                this.columnUserdefined88 = base.Columns["Userdefined88"];
                this.columnUserdefined89 = base.Columns["Userdefined89"];
                this.columnUserdefined90 = base.Columns["Userdefined90"];
                this.columnUserdefined91 = base.Columns["Userdefined91"];
                this.columnUserdefined92 = base.Columns["Userdefined92"];
                this.columnUserdefined93 = base.Columns["Userdefined93"];
                this.columnUserdefined94 = base.Columns["Userdefined94"];
                this.columnUserdefined95 = base.Columns["Userdefined95"];
                this.columnUserdefined96 = base.Columns["Userdefined96"];
                this.columnUserdefined97 = base.Columns["Userdefined97"];
                this.columnUserdefined98 = base.Columns["Userdefined98"];
                this.columnUserdefined99 = base.Columns["Userdefined99"];
                this.columnUserdefined100 = base.Columns["Userdefined100"];
                // Selected is bound last, after all hundred Userdefined fields.
                this.columnSelected = base.Columns["Selected"];
            }

            /// <summary>
            /// Raised-row event declarations. A handler receives the sender and an
            /// Article_attributesRowChangeEvent carrying the row and its DataRowAction.
            /// </summary>
            public event Article_attributesRowChangeEventHandler Article_attributesRowChanging;

            /// <summary>
            /// Same handler type as Article_attributesRowChanging.
            /// </summary>
            public event Article_attributesRowChangeEventHandler Article_attributesRowChanged;

            /// <summary>
            /// Same handler type; the Action in the arguments tells which DataRowAction took place.
            /// </summary>
            public event Article_attributesRowChangeEventHandler Article_attributesRowDeleting;

            /// <summary>
            /// Last of the four events, all sharing Article_attributesRowChangeEventHandler.
            /// </summary>
            public event Article_attributesRowChangeEventHandler Article_attributesRowDeleted;
        }

        /// <summary>
        /// Handler signature for the four events above: the sender plus typed event arguments.
        /// </summary>
        public delegate void Article_attributesRowChangeEventHandler(object sender, Article_attributesRowChangeEvent e);

        /// <summary>
        /// Event arguments that fix the row and the action at construction and expose both
        /// read-only.
        /// </summary>
        public class Article_attributesRowChangeEvent : global::System.EventArgs {
            /// <summary>
            /// The row the event concerns; set once in the constructor.
            /// </summary>
            private Article_attributesRow eventRow;
            /// <summary>
            /// The DataRowAction, such as Add, Change or Delete, passed in by whoever raises the
            /// event.
            /// </summary>
            private global::System.Data.DataRowAction eventAction;

            /// <summary>
            /// Stores both values without checks, so a null row passes straight through to Row.
            /// </summary>
            public Article_attributesRowChangeEvent(Article_attributesRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            /// <summary>
            /// Returns the stored row, typed as Article_attributesRow.
            /// </summary>
            public Article_attributesRow Row {
                get { return this.eventRow; }
            }

            /// <summary>
            /// Returns the stored DataRowAction unchanged.
            /// </summary>
            public global::System.Data.DataRowAction Action {
                get { return this.eventAction; }
            }
        }

        public partial class Article_attributesRow : global::System.Data.DataRow {
            /// <summary>
            /// No typed properties. Cells are read by name, for example row["Article number"],
            /// which returns DBNull when unset.
            /// </summary>
            internal Article_attributesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class Electrical_moduleDataTable : global::System.Data.TypedTableBase<Electrical_moduleRow> {

            /// <summary>
            /// Returns the CompanyStandardId column. This table exposes six Guid columns as
            /// properties and keeps the other nine private.
            /// </summary>
            public global::System.Data.DataColumn CompanyStandardIdColumn {
                get { return this.columnCompanyStandardId; }
            }

            /// <summary>
            /// IOItemId is a Guid column, like the other *Id columns of this table.
            /// </summary>
            public global::System.Data.DataColumn IOItemIdColumn {
                get { return this.columnIOItemId; }
            }

            public global::System.Data.DataColumn IdColumn {
                get { return this.columnId; }
            }

            public global::System.Data.DataColumn PanelIdColumn {
                get { return this.columnPanelId; }
            }

            public global::System.Data.DataColumn ProductIdColumn {
                get { return this.columnProductId; }
            }

            public global::System.Data.DataColumn ValuesetIdColumn {
                get { return this.columnValuesetId; }
            }

            /// <summary>
            /// Rebinds fifteen fields by name. Name, Description, Group, Subgroup, Enabled,
            /// Function, Selected, "Sequence number" and "Is used" have no public Column property,
            /// so outside code reaches them by name or ordinal.
            /// </summary>
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnName = base.Columns["Name"];
                this.columnDescription = base.Columns["Description"];
                this.columnGroup = base.Columns["Group"];
                this.columnSubgroup = base.Columns["Subgroup"];
                this.columnEnabled = base.Columns["Enabled"];
                this.columnProductId = base.Columns["ProductId"];
                this.columnPanelId = base.Columns["PanelId"];
                this.columnIOItemId = base.Columns["IOItemId"];
                this.columnFunction = base.Columns["Function"];
                this.columnSelected = base.Columns["Selected"];
                this.columnValuesetId = base.Columns["ValuesetId"];
                // "Sequence number" contains a space; a mismatch here leaves the field null.
                this.columnSequence_number = base.Columns["Sequence number"];
                this.columnCompanyStandardId = base.Columns["CompanyStandardId"];
                // "Is used" is another space-separated name, bound last.
                this.columnIs_used = base.Columns["Is used"];
            }

            /// <summary>
            /// Creates fifteen columns in ordinal order: Id 0, Name 1, Description 2, Group 3,
            /// Subgroup 4, Enabled 5, ProductId 6, PanelId 7, IOItemId 8, Function 9, Selected 10,
            /// ValuesetId 11, "Sequence number" 12, CompanyStandardId 13, "Is used" 14.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid)));
                base.Columns.Add(this.columnName = new global::System.Data.DataColumn("Name", typeof(string)));
                base.Columns.Add(this.columnDescription = new global::System.Data.DataColumn("Description", typeof(string)));
                base.Columns.Add(this.columnGroup = new global::System.Data.DataColumn("Group", typeof(string)));
                base.Columns.Add(this.columnSubgroup = new global::System.Data.DataColumn("Subgroup", typeof(string)));
                // Enabled, Selected and "Is used" are bool columns and hold DBNull on a new row
                // until assigned.
                base.Columns.Add(this.columnEnabled = new global::System.Data.DataColumn("Enabled", typeof(bool)));
                base.Columns.Add(this.columnProductId = new global::System.Data.DataColumn("ProductId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnPanelId = new global::System.Data.DataColumn("PanelId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnIOItemId = new global::System.Data.DataColumn("IOItemId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnFunction = new global::System.Data.DataColumn("Function", typeof(string)));
                base.Columns.Add(this.columnSelected = new global::System.Data.DataColumn("Selected", typeof(bool)));
                base.Columns.Add(this.columnValuesetId = new global::System.Data.DataColumn("ValuesetId", typeof(global::System.Guid)));
                // The only int column in this table. Unboxing its DBNull default as int throws, so
                // check IsNull before casting.
                base.Columns.Add(this.columnSequence_number = new global::System.Data.DataColumn("Sequence number", typeof(int)));
                base.Columns.Add(this.columnCompanyStandardId = new global::System.Data.DataColumn("CompanyStandardId", typeof(global::System.Guid)));
                // Last column, at ordinal 14.
                base.Columns.Add(this.columnIs_used = new global::System.Data.DataColumn("Is used", typeof(bool)));
            }

            /// <summary>
            /// Rows are Electrical_moduleRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Electrical_moduleRow(builder);
            }

            /// <summary>
            /// Matching row type.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(Electrical_moduleRow);
            }
        }

        public partial class Electrical_moduleRow : global::System.Data.DataRow {
            /// <summary>
            /// No typed properties; use the table's column objects or the names listed in
            /// InitClass.
            /// </summary>
            internal Electrical_moduleRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class Electrical_typicalDataTable : global::System.Data.TypedTableBase<Electrical_typicalRow> {
            /// <summary>
            /// Five Guid columns: CompanyStandardId, ElectricalTemplateId, ModuleId,
            /// ProjectProductId and TypicalId. The table has no Id column.
            /// </summary>
            private global::System.Data.DataColumn columnCompanyStandardId, columnElectricalTemplateId, columnModuleId, columnProjectProductId, columnTypicalId;

            /// <summary>
            /// Names the table "Electrical typical" and adds its five columns.
            /// </summary>
            public Electrical_typicalDataTable() {
                this.TableName = "Electrical typical";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity only; the five column fields stay null.
            /// </summary>
            internal Electrical_typicalDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn CompanyStandardIdColumn {
                get { return this.columnCompanyStandardId; }
            }

            public global::System.Data.DataColumn ElectricalTemplateIdColumn {
                get { return this.columnElectricalTemplateId; }
            }

            public global::System.Data.DataColumn ModuleIdColumn {
                get { return this.columnModuleId; }
            }

            public global::System.Data.DataColumn ProjectProductIdColumn {
                get { return this.columnProjectProductId; }
            }

            public global::System.Data.DataColumn TypicalIdColumn {
                get { return this.columnTypicalId; }
            }

            /// <summary>
            /// Rebinds the five fields in InitClass order.
            /// </summary>
            internal void InitVars() {
                this.columnCompanyStandardId = base.Columns["CompanyStandardId"];
                this.columnElectricalTemplateId = base.Columns["ElectricalTemplateId"];
                this.columnModuleId = base.Columns["ModuleId"];
                this.columnProjectProductId = base.Columns["ProjectProductId"];
                this.columnTypicalId = base.Columns["TypicalId"];
            }

            /// <summary>
            /// Ordinals: CompanyStandardId 0, ElectricalTemplateId 1, ModuleId 2, ProjectProductId
            /// 3, TypicalId 4.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnCompanyStandardId = new global::System.Data.DataColumn("CompanyStandardId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnElectricalTemplateId = new global::System.Data.DataColumn("ElectricalTemplateId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnModuleId = new global::System.Data.DataColumn("ModuleId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnProjectProductId = new global::System.Data.DataColumn("ProjectProductId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnTypicalId = new global::System.Data.DataColumn("TypicalId", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows are Electrical_typicalRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Electrical_typicalRow(builder);
            }

            /// <summary>
            /// Row type reported to the base table.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(Electrical_typicalRow);
            }
        }

        public partial class Electrical_typicalRow : global::System.Data.DataRow {
            /// <summary>
            /// Plain row class.
            /// </summary>
            internal Electrical_typicalRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class VariablesDataTable : global::System.Data.TypedTableBase<VariablesRow> {
            /// <summary>
            /// ModuleId and TypicalId, both Guid, and no Id column.
            /// </summary>
            private global::System.Data.DataColumn columnModuleId, columnTypicalId;

            /// <summary>
            /// Creates the "Variables" table with its two columns.
            /// </summary>
            public VariablesDataTable() {
                this.TableName = "Variables";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity only.
            /// </summary>
            internal VariablesDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn ModuleIdColumn {
                get { return this.columnModuleId; }
            }

            public global::System.Data.DataColumn TypicalIdColumn {
                get { return this.columnTypicalId; }
            }

            /// <summary>
            /// Rebinds both fields by name.
            /// </summary>
            internal void InitVars() {
                this.columnModuleId = base.Columns["ModuleId"];
                this.columnTypicalId = base.Columns["TypicalId"];
            }

            /// <summary>
            /// Ordinals: ModuleId 0, TypicalId 1.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnModuleId = new global::System.Data.DataColumn("ModuleId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnTypicalId = new global::System.Data.DataColumn("TypicalId", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows are VariablesRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new VariablesRow(builder);
            }

            /// <summary>
            /// Matching row type.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(VariablesRow);
            }
        }

        public partial class VariablesRow : global::System.Data.DataRow {
            /// <summary>
            /// Plain row class.
            /// </summary>
            internal VariablesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class Logical_moduleDataTable : global::System.Data.TypedTableBase<Logical_moduleRow> {
            /// <summary>
            /// CompanyStandardId, IOItemId, Id, ProductId and ValuesetId, all Guid.
            /// </summary>
            private global::System.Data.DataColumn columnCompanyStandardId, columnIOItemId, columnId, columnProductId, columnValuesetId;

            /// <summary>
            /// Names the table "Logical module" and adds its five columns.
            /// </summary>
            public Logical_moduleDataTable() {
                this.TableName = "Logical module";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity only.
            /// </summary>
            internal Logical_moduleDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn CompanyStandardIdColumn {
                get { return this.columnCompanyStandardId; }
            }

            public global::System.Data.DataColumn IOItemIdColumn {
                get { return this.columnIOItemId; }
            }

            public global::System.Data.DataColumn IdColumn {
                get { return this.columnId; }
            }

            public global::System.Data.DataColumn ProductIdColumn {
                get { return this.columnProductId; }
            }

            public global::System.Data.DataColumn ValuesetIdColumn {
                get { return this.columnValuesetId; }
            }

            /// <summary>
            /// Rebinds the five fields by name.
            /// </summary>
            internal void InitVars() {
                this.columnCompanyStandardId = base.Columns["CompanyStandardId"];
                this.columnIOItemId = base.Columns["IOItemId"];
                this.columnId = base.Columns["Id"];
                this.columnProductId = base.Columns["ProductId"];
                this.columnValuesetId = base.Columns["ValuesetId"];
            }

            /// <summary>
            /// Ordinals: CompanyStandardId 0, IOItemId 1, Id 2, ProductId 3, ValuesetId 4. This
            /// differs from the Electrical module order, where Id is column 0.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnCompanyStandardId = new global::System.Data.DataColumn("CompanyStandardId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnIOItemId = new global::System.Data.DataColumn("IOItemId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid)));
                base.Columns.Add(this.columnProductId = new global::System.Data.DataColumn("ProductId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnValuesetId = new global::System.Data.DataColumn("ValuesetId", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows are Logical_moduleRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Logical_moduleRow(builder);
            }

            /// <summary>
            /// Matching row type.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(Logical_moduleRow);
            }
        }

        public partial class Logical_moduleRow : global::System.Data.DataRow {
            /// <summary>
            /// No typed properties.
            /// </summary>
            internal Logical_moduleRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class Logical_typicalDataTable : global::System.Data.TypedTableBase<Logical_typicalRow> {
            /// <summary>
            /// Five Guid columns, with LogicalTemplateId in the place that Electrical typical gives
            /// ElectricalTemplateId.
            /// </summary>
            private global::System.Data.DataColumn columnCompanyStandardId, columnLogicalTemplateId, columnModuleId, columnProjectProductId, columnTypicalId;

            /// <summary>
            /// Creates the "Logical typical" table.
            /// </summary>
            public Logical_typicalDataTable() {
                this.TableName = "Logical typical";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity only.
            /// </summary>
            internal Logical_typicalDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn CompanyStandardIdColumn {
                get { return this.columnCompanyStandardId; }
            }

            public global::System.Data.DataColumn LogicalTemplateIdColumn {
                get { return this.columnLogicalTemplateId; }
            }

            public global::System.Data.DataColumn ModuleIdColumn {
                get { return this.columnModuleId; }
            }

            public global::System.Data.DataColumn ProjectProductIdColumn {
                get { return this.columnProjectProductId; }
            }

            public global::System.Data.DataColumn TypicalIdColumn {
                get { return this.columnTypicalId; }
            }

            /// <summary>
            /// Rebinds the five fields in InitClass order.
            /// </summary>
            internal void InitVars() {
                this.columnCompanyStandardId = base.Columns["CompanyStandardId"];
                this.columnLogicalTemplateId = base.Columns["LogicalTemplateId"];
                this.columnModuleId = base.Columns["ModuleId"];
                this.columnProjectProductId = base.Columns["ProjectProductId"];
                this.columnTypicalId = base.Columns["TypicalId"];
            }

            /// <summary>
            /// Ordinals: CompanyStandardId 0, LogicalTemplateId 1, ModuleId 2, ProjectProductId 3,
            /// TypicalId 4.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnCompanyStandardId = new global::System.Data.DataColumn("CompanyStandardId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnLogicalTemplateId = new global::System.Data.DataColumn("LogicalTemplateId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnModuleId = new global::System.Data.DataColumn("ModuleId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnProjectProductId = new global::System.Data.DataColumn("ProjectProductId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnTypicalId = new global::System.Data.DataColumn("TypicalId", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows are Logical_typicalRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Logical_typicalRow(builder);
            }

            /// <summary>
            /// Row type reported to the base table.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(Logical_typicalRow);
            }
        }

        public partial class Logical_typicalRow : global::System.Data.DataRow {
            /// <summary>
            /// Plain row class.
            /// </summary>
            internal Logical_typicalRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class Article_attributes_project_overviewDataTable : global::System.Data.TypedTableBase<Article_attributes_project_overviewRow> {
            /// <summary>
            /// Same 120-field layout as Article attributes, except that the second field is
            /// ProjectId instead of ModuleId.
            /// </summary>
            private global::System.Data.DataColumn columnId, columnProjectId, columnName, columnCount, columnArticle_number, columnDescription1, columnDescription2, columnDescription3;
            private global::System.Data.DataColumn columnEAN_code, columnManufacturer_code, columnManufacturer_name, columnOrder_number, columnProduct_group, columnRemark1, columnRemark2, columnSpare_part_factor;
            private global::System.Data.DataColumn columnSupplier_code, columnSupplier_name, columnType_number, columnUserdefined1, columnUserdefined2, columnUserdefined3, columnUserdefined4, columnUserdefined5;
            private global::System.Data.DataColumn columnUserdefined6, columnUserdefined7, columnUserdefined8, columnUserdefined9, columnUserdefined10, columnUserdefined11, columnUserdefined12, columnUserdefined13;
            private global::System.Data.DataColumn columnUserdefined14, columnUserdefined15, columnUserdefined16, columnUserdefined17, columnUserdefined18, columnUserdefined19, columnUserdefined20, columnUserdefined21;
            private global::System.Data.DataColumn columnUserdefined22, columnUserdefined23, columnUserdefined24, columnUserdefined25, columnUserdefined26, columnUserdefined27, columnUserdefined28, columnUserdefined29;
            private global::System.Data.DataColumn columnUserdefined30, columnUserdefined31, columnUserdefined32, columnUserdefined33, columnUserdefined34, columnUserdefined35, columnUserdefined36, columnUserdefined37;
            private global::System.Data.DataColumn columnUserdefined38, columnUserdefined39, columnUserdefined40, columnUserdefined41, columnUserdefined42, columnUserdefined43, columnUserdefined44, columnUserdefined45;
            private global::System.Data.DataColumn columnUserdefined46, columnUserdefined47, columnUserdefined48, columnUserdefined49, columnUserdefined50, columnUserdefined51, columnUserdefined52, columnUserdefined53;
            private global::System.Data.DataColumn columnUserdefined54, columnUserdefined55, columnUserdefined56, columnUserdefined57, columnUserdefined58, columnUserdefined59, columnUserdefined60, columnUserdefined61;
            private global::System.Data.DataColumn columnUserdefined62, columnUserdefined63, columnUserdefined64, columnUserdefined65, columnUserdefined66, columnUserdefined67, columnUserdefined68, columnUserdefined69;
            private global::System.Data.DataColumn columnUserdefined70, columnUserdefined71, columnUserdefined72, columnUserdefined73, columnUserdefined74, columnUserdefined75, columnUserdefined76, columnUserdefined77;
            private global::System.Data.DataColumn columnUserdefined78, columnUserdefined79, columnUserdefined80, columnUserdefined81, columnUserdefined82, columnUserdefined83, columnUserdefined84, columnUserdefined85;
            private global::System.Data.DataColumn columnUserdefined86, columnUserdefined87, columnUserdefined88, columnUserdefined89, columnUserdefined90, columnUserdefined91, columnUserdefined92, columnUserdefined93;
            private global::System.Data.DataColumn columnUserdefined94, columnUserdefined95, columnUserdefined96, columnUserdefined97, columnUserdefined98, columnUserdefined99, columnUserdefined100, columnSelected;

            /// <summary>
            /// Names the table "Article attributes project overview" and runs InitClass inside
            /// BeginInit and EndInit.
            /// </summary>
            public Article_attributes_project_overviewDataTable() {
                this.TableName = "Article attributes project overview";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity only; all 120 fields stay null.
            /// </summary>
            internal Article_attributes_project_overviewDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            /// <summary>
            /// The only exposed column of this table, ProjectId.
            /// </summary>
            public global::System.Data.DataColumn ProjectIdColumn {
                get { return this.columnProjectId; }
            }

            /// <summary>
            /// Binds all 120 fields by name with the same names as Article attributes, apart from
            /// "ProjectId" in place of "ModuleId".
            /// </summary>
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnProjectId = base.Columns["ProjectId"];
                this.columnName = base.Columns["Name"];
                this.columnCount = base.Columns["Count"];
                this.columnArticle_number = base.Columns["Article number"];
                this.columnDescription1 = base.Columns["Description1"];
                this.columnDescription2 = base.Columns["Description2"];
                this.columnDescription3 = base.Columns["Description3"];
                this.columnEAN_code = base.Columns["EAN code"];
                this.columnManufacturer_code = base.Columns["Manufacturer code"];
                this.columnManufacturer_name = base.Columns["Manufacturer name"];
                this.columnOrder_number = base.Columns["Order number"];
                this.columnProduct_group = base.Columns["Product group"];
                this.columnRemark1 = base.Columns["Remark1"];
                this.columnRemark2 = base.Columns["Remark2"];
                this.columnSpare_part_factor = base.Columns["Spare part factor"];
                this.columnSupplier_code = base.Columns["Supplier code"];
                this.columnSupplier_name = base.Columns["Supplier name"];
                this.columnType_number = base.Columns["Type number"];
                this.columnUserdefined1 = base.Columns["Userdefined1"];
                this.columnUserdefined2 = base.Columns["Userdefined2"];
                this.columnUserdefined3 = base.Columns["Userdefined3"];
                this.columnUserdefined4 = base.Columns["Userdefined4"];
                this.columnUserdefined5 = base.Columns["Userdefined5"];
                this.columnUserdefined6 = base.Columns["Userdefined6"];
                this.columnUserdefined7 = base.Columns["Userdefined7"];
                this.columnUserdefined8 = base.Columns["Userdefined8"];
                this.columnUserdefined9 = base.Columns["Userdefined9"];
                this.columnUserdefined10 = base.Columns["Userdefined10"];
                this.columnUserdefined11 = base.Columns["Userdefined11"];
                this.columnUserdefined12 = base.Columns["Userdefined12"];
                this.columnUserdefined13 = base.Columns["Userdefined13"];
                this.columnUserdefined14 = base.Columns["Userdefined14"];
                this.columnUserdefined15 = base.Columns["Userdefined15"];
                this.columnUserdefined16 = base.Columns["Userdefined16"];
                this.columnUserdefined17 = base.Columns["Userdefined17"];
                this.columnUserdefined18 = base.Columns["Userdefined18"];
                this.columnUserdefined19 = base.Columns["Userdefined19"];
                this.columnUserdefined20 = base.Columns["Userdefined20"];
                this.columnUserdefined21 = base.Columns["Userdefined21"];
                this.columnUserdefined22 = base.Columns["Userdefined22"];
                this.columnUserdefined23 = base.Columns["Userdefined23"];
                this.columnUserdefined24 = base.Columns["Userdefined24"];
                this.columnUserdefined25 = base.Columns["Userdefined25"];
                this.columnUserdefined26 = base.Columns["Userdefined26"];
                this.columnUserdefined27 = base.Columns["Userdefined27"];
                this.columnUserdefined28 = base.Columns["Userdefined28"];
                this.columnUserdefined29 = base.Columns["Userdefined29"];
                this.columnUserdefined30 = base.Columns["Userdefined30"];
                this.columnUserdefined31 = base.Columns["Userdefined31"];
                this.columnUserdefined32 = base.Columns["Userdefined32"];
                this.columnUserdefined33 = base.Columns["Userdefined33"];
                this.columnUserdefined34 = base.Columns["Userdefined34"];
                this.columnUserdefined35 = base.Columns["Userdefined35"];
                this.columnUserdefined36 = base.Columns["Userdefined36"];
                this.columnUserdefined37 = base.Columns["Userdefined37"];
                this.columnUserdefined38 = base.Columns["Userdefined38"];
                this.columnUserdefined39 = base.Columns["Userdefined39"];
                this.columnUserdefined40 = base.Columns["Userdefined40"];
                this.columnUserdefined41 = base.Columns["Userdefined41"];
                this.columnUserdefined42 = base.Columns["Userdefined42"];
                this.columnUserdefined43 = base.Columns["Userdefined43"];
                this.columnUserdefined44 = base.Columns["Userdefined44"];
                this.columnUserdefined45 = base.Columns["Userdefined45"];
                this.columnUserdefined46 = base.Columns["Userdefined46"];
                this.columnUserdefined47 = base.Columns["Userdefined47"];
                this.columnUserdefined48 = base.Columns["Userdefined48"];
                this.columnUserdefined49 = base.Columns["Userdefined49"];
                this.columnUserdefined50 = base.Columns["Userdefined50"];
                this.columnUserdefined51 = base.Columns["Userdefined51"];
                this.columnUserdefined52 = base.Columns["Userdefined52"];
                this.columnUserdefined53 = base.Columns["Userdefined53"];
                this.columnUserdefined54 = base.Columns["Userdefined54"];
                this.columnUserdefined55 = base.Columns["Userdefined55"];
                this.columnUserdefined56 = base.Columns["Userdefined56"];
                this.columnUserdefined57 = base.Columns["Userdefined57"];
                this.columnUserdefined58 = base.Columns["Userdefined58"];
                this.columnUserdefined59 = base.Columns["Userdefined59"];
                this.columnUserdefined60 = base.Columns["Userdefined60"];
                this.columnUserdefined61 = base.Columns["Userdefined61"];
                this.columnUserdefined62 = base.Columns["Userdefined62"];
                this.columnUserdefined63 = base.Columns["Userdefined63"];
                this.columnUserdefined64 = base.Columns["Userdefined64"];
                this.columnUserdefined65 = base.Columns["Userdefined65"];
                this.columnUserdefined66 = base.Columns["Userdefined66"];
                this.columnUserdefined67 = base.Columns["Userdefined67"];
                this.columnUserdefined68 = base.Columns["Userdefined68"];
                this.columnUserdefined69 = base.Columns["Userdefined69"];
                this.columnUserdefined70 = base.Columns["Userdefined70"];
                this.columnUserdefined71 = base.Columns["Userdefined71"];
                this.columnUserdefined72 = base.Columns["Userdefined72"];
                this.columnUserdefined73 = base.Columns["Userdefined73"];
                this.columnUserdefined74 = base.Columns["Userdefined74"];
                this.columnUserdefined75 = base.Columns["Userdefined75"];
                this.columnUserdefined76 = base.Columns["Userdefined76"];
                this.columnUserdefined77 = base.Columns["Userdefined77"];
                this.columnUserdefined78 = base.Columns["Userdefined78"];
                this.columnUserdefined79 = base.Columns["Userdefined79"];
                this.columnUserdefined80 = base.Columns["Userdefined80"];
                this.columnUserdefined81 = base.Columns["Userdefined81"];
                this.columnUserdefined82 = base.Columns["Userdefined82"];
                this.columnUserdefined83 = base.Columns["Userdefined83"];
                this.columnUserdefined84 = base.Columns["Userdefined84"];
                this.columnUserdefined85 = base.Columns["Userdefined85"];
                this.columnUserdefined86 = base.Columns["Userdefined86"];
                this.columnUserdefined87 = base.Columns["Userdefined87"];
                this.columnUserdefined88 = base.Columns["Userdefined88"];
                this.columnUserdefined89 = base.Columns["Userdefined89"];
                this.columnUserdefined90 = base.Columns["Userdefined90"];
                this.columnUserdefined91 = base.Columns["Userdefined91"];
                this.columnUserdefined92 = base.Columns["Userdefined92"];
                this.columnUserdefined93 = base.Columns["Userdefined93"];
                this.columnUserdefined94 = base.Columns["Userdefined94"];
                this.columnUserdefined95 = base.Columns["Userdefined95"];
                this.columnUserdefined96 = base.Columns["Userdefined96"];
                this.columnUserdefined97 = base.Columns["Userdefined97"];
                this.columnUserdefined98 = base.Columns["Userdefined98"];
                this.columnUserdefined99 = base.Columns["Userdefined99"];
                this.columnUserdefined100 = base.Columns["Userdefined100"];
                // Selected is bound last, after Userdefined100.
                this.columnSelected = base.Columns["Selected"];
            }

            /// <summary>
            /// First of four row events with the same handler type; the arguments carry the typed
            /// row and the DataRowAction.
            /// </summary>
            public event Article_attributes_project_overviewRowChangeEventHandler Article_attributes_project_overviewRowChanging;

            public event Article_attributes_project_overviewRowChangeEventHandler Article_attributes_project_overviewRowChanged;

            public event Article_attributes_project_overviewRowChangeEventHandler Article_attributes_project_overviewRowDeleting;

            public event Article_attributes_project_overviewRowChangeEventHandler Article_attributes_project_overviewRowDeleted;
        }

        /// <summary>
        /// Handler signature: the sender plus the typed project-overview event arguments.
        /// </summary>
        public delegate void Article_attributes_project_overviewRowChangeEventHandler(object sender, Article_attributes_project_overviewRowChangeEvent e);

        /// <summary>
        /// Event arguments holding a project-overview row and a DataRowAction, both read-only after
        /// construction.
        /// </summary>
        public class Article_attributes_project_overviewRowChangeEvent : global::System.EventArgs {
            private Article_attributes_project_overviewRow eventRow;
            private global::System.Data.DataRowAction eventAction;

            /// <summary>
            /// Stores both values as given, without validation.
            /// </summary>
            public Article_attributes_project_overviewRowChangeEvent(Article_attributes_project_overviewRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            public Article_attributes_project_overviewRow Row {
                get { return this.eventRow; }
            }

            public global::System.Data.DataRowAction Action {
                get { return this.eventAction; }
            }
        }

        public partial class Article_attributes_project_overviewRow : global::System.Data.DataRow {
            /// <summary>
            /// No typed properties; cells are reached by name, such as row["Userdefined12"].
            /// </summary>
            internal Article_attributes_project_overviewRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class Document_moduleDataTable : global::System.Data.TypedTableBase<Document_moduleRow> {

            /// <summary>
            /// This table exposes five of its fourteen columns as properties.
            /// </summary>
            public global::System.Data.DataColumn CompanyStandardIdColumn {
                get { return this.columnCompanyStandardId; }
            }

            public global::System.Data.DataColumn IOItemIdColumn {
                get { return this.columnIOItemId; }
            }

            public global::System.Data.DataColumn IdColumn {
                get { return this.columnId; }
            }

            public global::System.Data.DataColumn ProductIdColumn {
                get { return this.columnProductId; }
            }

            public global::System.Data.DataColumn ValuesetIdColumn {
                get { return this.columnValuesetId; }
            }

            /// <summary>
            /// Rebinds fourteen fields by name. Unlike Electrical module there is no PanelId, and
            /// IOItemId is bound after "Sequence number".
            /// </summary>
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnName = base.Columns["Name"];
                this.columnDescription = base.Columns["Description"];
                this.columnGroup = base.Columns["Group"];
                this.columnSubgroup = base.Columns["Subgroup"];
                this.columnEnabled = base.Columns["Enabled"];
                this.columnProductId = base.Columns["ProductId"];
                this.columnFunction = base.Columns["Function"];
                this.columnSelected = base.Columns["Selected"];
                this.columnValuesetId = base.Columns["ValuesetId"];
                this.columnSequence_number = base.Columns["Sequence number"];
                // IOItemId comes later in this table than in Electrical module, so the two tables
                // do not share ordinals.
                this.columnIOItemId = base.Columns["IOItemId"];
                this.columnCompanyStandardId = base.Columns["CompanyStandardId"];
                this.columnIs_used = base.Columns["Is used"];
            }

            /// <summary>
            /// Creates columns in ordinal order: Id 0, Name 1, Description 2, Group 3, Subgroup 4,
            /// Enabled 5, ProductId 6, Function 7, Selected 8, ValuesetId 9, "Sequence number" 10,
            /// IOItemId 11, CompanyStandardId 12, "Is used" 13.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid)));
                base.Columns.Add(this.columnName = new global::System.Data.DataColumn("Name", typeof(string)));
                base.Columns.Add(this.columnDescription = new global::System.Data.DataColumn("Description", typeof(string)));
                base.Columns.Add(this.columnGroup = new global::System.Data.DataColumn("Group", typeof(string)));
                base.Columns.Add(this.columnSubgroup = new global::System.Data.DataColumn("Subgroup", typeof(string)));
                base.Columns.Add(this.columnEnabled = new global::System.Data.DataColumn("Enabled", typeof(bool)));
                base.Columns.Add(this.columnProductId = new global::System.Data.DataColumn("ProductId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnFunction = new global::System.Data.DataColumn("Function", typeof(string)));
                base.Columns.Add(this.columnSelected = new global::System.Data.DataColumn("Selected", typeof(bool)));
                base.Columns.Add(this.columnValuesetId = new global::System.Data.DataColumn("ValuesetId", typeof(global::System.Guid)));
                // Int column; its DBNull default cannot be unboxed as int.
                base.Columns.Add(this.columnSequence_number = new global::System.Data.DataColumn("Sequence number", typeof(int)));
                // Ordinal 11 here, against 8 in Electrical module.
                base.Columns.Add(this.columnIOItemId = new global::System.Data.DataColumn("IOItemId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnCompanyStandardId = new global::System.Data.DataColumn("CompanyStandardId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnIs_used = new global::System.Data.DataColumn("Is used", typeof(bool)));
            }

            /// <summary>
            /// Rows are Document_moduleRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Document_moduleRow(builder);
            }

            /// <summary>
            /// Matching row type.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(Document_moduleRow);
            }
        }

        public partial class Document_moduleRow : global::System.Data.DataRow {
            /// <summary>
            /// No typed properties.
            /// </summary>
            internal Document_moduleRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class Document_typicalDataTable : global::System.Data.TypedTableBase<Document_typicalRow> {
            /// <summary>
            /// CompanyStandardId, DocumentTemplateId, Id, ModuleId and TypicalId, all Guid.
            /// </summary>
            private global::System.Data.DataColumn columnCompanyStandardId, columnDocumentTemplateId, columnId, columnModuleId, columnTypicalId;

            /// <summary>
            /// Names the table "Document typical" and adds its five columns.
            /// </summary>
            public Document_typicalDataTable() {
                this.TableName = "Document typical";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity only.
            /// </summary>
            internal Document_typicalDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn CompanyStandardIdColumn {
                get { return this.columnCompanyStandardId; }
            }

            public global::System.Data.DataColumn DocumentTemplateIdColumn {
                get { return this.columnDocumentTemplateId; }
            }

            public global::System.Data.DataColumn IdColumn {
                get { return this.columnId; }
            }

            public global::System.Data.DataColumn ModuleIdColumn {
                get { return this.columnModuleId; }
            }

            public global::System.Data.DataColumn TypicalIdColumn {
                get { return this.columnTypicalId; }
            }

            /// <summary>
            /// Rebinds the five fields in InitClass order.
            /// </summary>
            internal void InitVars() {
                this.columnCompanyStandardId = base.Columns["CompanyStandardId"];
                this.columnDocumentTemplateId = base.Columns["DocumentTemplateId"];
                this.columnId = base.Columns["Id"];
                this.columnModuleId = base.Columns["ModuleId"];
                this.columnTypicalId = base.Columns["TypicalId"];
            }

            /// <summary>
            /// Ordinals: CompanyStandardId 0, DocumentTemplateId 1, Id 2, ModuleId 3, TypicalId 4.
            /// Unlike the other typical tables it has an Id and no ProjectProductId.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnCompanyStandardId = new global::System.Data.DataColumn("CompanyStandardId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnDocumentTemplateId = new global::System.Data.DataColumn("DocumentTemplateId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid)));
                base.Columns.Add(this.columnModuleId = new global::System.Data.DataColumn("ModuleId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnTypicalId = new global::System.Data.DataColumn("TypicalId", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows are Document_typicalRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Document_typicalRow(builder);
            }

            /// <summary>
            /// Row type reported to the base table.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(Document_typicalRow);
            }
        }

        public partial class Document_typicalRow : global::System.Data.DataRow {
            /// <summary>
            /// Plain row class.
            /// </summary>
            internal Document_typicalRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class Document_variablesDataTable : global::System.Data.TypedTableBase<Document_variablesRow> {
            /// <summary>
            /// ModuleId and TypicalId, both Guid, the same layout as Variables.
            /// </summary>
            private global::System.Data.DataColumn columnModuleId, columnTypicalId;

            /// <summary>
            /// Creates the "Document variables" table.
            /// </summary>
            public Document_variablesDataTable() {
                this.TableName = "Document variables";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity only.
            /// </summary>
            internal Document_variablesDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn ModuleIdColumn {
                get { return this.columnModuleId; }
            }

            public global::System.Data.DataColumn TypicalIdColumn {
                get { return this.columnTypicalId; }
            }

            /// <summary>
            /// Rebinds both fields by name.
            /// </summary>
            internal void InitVars() {
                this.columnModuleId = base.Columns["ModuleId"];
                this.columnTypicalId = base.Columns["TypicalId"];
            }

            /// <summary>
            /// Ordinals: ModuleId 0, TypicalId 1.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnModuleId = new global::System.Data.DataColumn("ModuleId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnTypicalId = new global::System.Data.DataColumn("TypicalId", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows are Document_variablesRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Document_variablesRow(builder);
            }

            /// <summary>
            /// Matching row type.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(Document_variablesRow);
            }
        }

        public partial class Document_variablesRow : global::System.Data.DataRow {
            /// <summary>
            /// Plain row class.
            /// </summary>
            internal Document_variablesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class Attribute_definitionsDataTable : global::System.Data.TypedTableBase<Attribute_definitionsRow> {
            /// <summary>
            /// Single Guid column, Id.
            /// </summary>
            private global::System.Data.DataColumn columnId;

            /// <summary>
            /// Names the table "Attribute definitions" and adds Id. The DataSet's
            /// Attribute_definitions property returns this table.
            /// </summary>
            public Attribute_definitionsDataTable() {
                this.TableName = "Attribute definitions";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity; columnId stays null.
            /// </summary>
            internal Attribute_definitionsDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IdColumn {
                get { return this.columnId; }
            }

            /// <summary>
            /// Looks up "Id"; null if absent.
            /// </summary>
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
            }

            /// <summary>
            /// One Guid column at ordinal 0.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows are Attribute_definitionsRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Attribute_definitionsRow(builder);
            }

            /// <summary>
            /// Matching row type.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(Attribute_definitionsRow);
            }
        }

        public partial class Attribute_definitionsRow : global::System.Data.DataRow {
            /// <summary>
            /// Plain row; read the Id with row[table.IdColumn].
            /// </summary>
            internal Attribute_definitionsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class Panel_specificationsDataTable : global::System.Data.TypedTableBase<Panel_specificationsRow> {
            /// <summary>
            /// Twelve fields in the same layout as Project specifications, with PanelId in place of
            /// ProjectId.
            /// </summary>
            private global::System.Data.DataColumn columnId, columnPanelId, columnDefinitionId, columnName, columnExpression, columnAttributegroup, columnDescription, columnType;
            private global::System.Data.DataColumn columnValue, columnVariable, columnSelected, columnOriginal_value;

            /// <summary>
            /// Creates the "Panel specifications" table and its twelve columns; the DataSet's
            /// Panel_specifications property returns this table.
            /// </summary>
            public Panel_specificationsDataTable() {
                this.TableName = "Panel specifications";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity only; Panel_specificationsRow would reach null column
            /// fields on such an instance until InitVars binds them.
            /// </summary>
            internal Panel_specificationsDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            /// <summary>
            /// Column properties are alphabetical here; the actual ordinals follow InitClass.
            /// </summary>
            public global::System.Data.DataColumn AttributegroupColumn {
                get { return this.columnAttributegroup; }
            }

            public global::System.Data.DataColumn DefinitionIdColumn {
                get { return this.columnDefinitionId; }
            }

            public global::System.Data.DataColumn DescriptionColumn {
                get { return this.columnDescription; }
            }

            public global::System.Data.DataColumn ExpressionColumn {
                get { return this.columnExpression; }
            }

            public global::System.Data.DataColumn IdColumn {
                get { return this.columnId; }
            }

            public global::System.Data.DataColumn NameColumn {
                get { return this.columnName; }
            }

            /// <summary>
            /// Returns the column named "Original value", with a space.
            /// </summary>
            public global::System.Data.DataColumn Original_valueColumn {
                get { return this.columnOriginal_value; }
            }

            public global::System.Data.DataColumn PanelIdColumn {
                get { return this.columnPanelId; }
            }

            public global::System.Data.DataColumn SelectedColumn {
                get { return this.columnSelected; }
            }

            public global::System.Data.DataColumn TypeColumn {
                get { return this.columnType; }
            }

            public global::System.Data.DataColumn ValueColumn {
                get { return this.columnValue; }
            }

            public global::System.Data.DataColumn VariableColumn {
                get { return this.columnVariable; }
            }

            /// <summary>
            /// Binds twelve fields by name; "Original value" needs its space to match.
            /// </summary>
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnPanelId = base.Columns["PanelId"];
                this.columnDefinitionId = base.Columns["DefinitionId"];
                this.columnName = base.Columns["Name"];
                this.columnExpression = base.Columns["Expression"];
                this.columnAttributegroup = base.Columns["Attributegroup"];
                this.columnDescription = base.Columns["Description"];
                this.columnType = base.Columns["Type"];
                this.columnValue = base.Columns["Value"];
                this.columnVariable = base.Columns["Variable"];
                this.columnSelected = base.Columns["Selected"];
                // A missing "Original value" makes Panel_specificationsRow.Original_value index
                // the row with null.
                this.columnOriginal_value = base.Columns["Original value"];
            }

            /// <summary>
            /// Ordinals: Id 0, PanelId 1, DefinitionId 2, Name 3, Expression 4, Attributegroup 5,
            /// Description 6, Type 7, Value 8, Variable 9, Selected 10, "Original value" 11.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid)));
                base.Columns.Add(this.columnPanelId = new global::System.Data.DataColumn("PanelId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnDefinitionId = new global::System.Data.DataColumn("DefinitionId", typeof(string)));
                base.Columns.Add(this.columnName = new global::System.Data.DataColumn("Name", typeof(string)));
                base.Columns.Add(this.columnExpression = new global::System.Data.DataColumn("Expression", typeof(string)));
                base.Columns.Add(this.columnAttributegroup = new global::System.Data.DataColumn("Attributegroup", typeof(string)));
                base.Columns.Add(this.columnDescription = new global::System.Data.DataColumn("Description", typeof(string)));
                base.Columns.Add(this.columnType = new global::System.Data.DataColumn("Type", typeof(string)));
                base.Columns.Add(this.columnValue = new global::System.Data.DataColumn("Value", typeof(string)));
                base.Columns.Add(this.columnVariable = new global::System.Data.DataColumn("Variable", typeof(string)));
                // Selected holds DBNull on a new row, so the row's bool getter throws until it is
                // set.
                base.Columns.Add(this.columnSelected = new global::System.Data.DataColumn("Selected", typeof(bool)));
                base.Columns.Add(this.columnOriginal_value = new global::System.Data.DataColumn("Original value", typeof(string)));
            }

            /// <summary>
            /// Rows are Panel_specificationsRow, which casts its Table to this class.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Panel_specificationsRow(builder);
            }

            /// <summary>
            /// Row type reported to the base table.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(Panel_specificationsRow);
            }
        }

        public partial class Panel_specificationsRow : global::System.Data.DataRow {
            /// <summary>
            /// Cached typed table used by every property.
            /// </summary>
            private Panel_specificationsDataTable tablePanel_specifications;

            internal Panel_specificationsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Single cast per row; valid because this table builds the row.
                this.tablePanel_specifications = ((Panel_specificationsDataTable)(this.Table));
            }

            /// <summary>
            /// DefinitionId is text; its getter throws on a DBNull cell.
            /// </summary>
            public string DefinitionId {
                get { return ((string)(this[this.tablePanel_specifications.DefinitionIdColumn])); }
                set { this[this.tablePanel_specifications.DefinitionIdColumn] = value; }
            }

            public string Name {
                get { return ((string)(this[this.tablePanel_specifications.NameColumn])); }
                set { this[this.tablePanel_specifications.NameColumn] = value; }
            }

            public string Expression {
                get { return ((string)(this[this.tablePanel_specifications.ExpressionColumn])); }
                set { this[this.tablePanel_specifications.ExpressionColumn] = value; }
            }

            public string Attributegroup {
                get { return ((string)(this[this.tablePanel_specifications.AttributegroupColumn])); }
                set { this[this.tablePanel_specifications.AttributegroupColumn] = value; }
            }

            public string Description {
                get { return ((string)(this[this.tablePanel_specifications.DescriptionColumn])); }
                set { this[this.tablePanel_specifications.DescriptionColumn] = value; }
            }

            public string Type {
                get { return ((string)(this[this.tablePanel_specifications.TypeColumn])); }
                set { this[this.tablePanel_specifications.TypeColumn] = value; }
            }

            /// <summary>
            /// Value and Original_value are independent columns; writing one leaves the other as it
            /// was.
            /// </summary>
            public string Value {
                get { return ((string)(this[this.tablePanel_specifications.ValueColumn])); }
                set { this[this.tablePanel_specifications.ValueColumn] = value; }
            }

            public string Variable {
                get { return ((string)(this[this.tablePanel_specifications.VariableColumn])); }
                set { this[this.tablePanel_specifications.VariableColumn] = value; }
            }

            /// <summary>
            /// No IsSelectedNull helper; test IsNull(table.SelectedColumn) before reading an unset
            /// row.
            /// </summary>
            public bool Selected {
                get { return ((bool)(this[this.tablePanel_specifications.SelectedColumn])); }
                set { this[this.tablePanel_specifications.SelectedColumn] = value; }
            }

            public string Original_value {
                get { return ((string)(this[this.tablePanel_specifications.Original_valueColumn])); }
                set { this[this.tablePanel_specifications.Original_valueColumn] = value; }
            }

            /// <summary>
            /// PanelId is exposed, but Id is not; read Id through the indexer. The getter throws
            /// while the cell is DBNull.
            /// </summary>
            public global::System.Guid PanelId {
                get { return ((global::System.Guid)(this[this.tablePanel_specifications.PanelIdColumn])); }
                set { this[this.tablePanel_specifications.PanelIdColumn] = value; }
            }
        }

        public partial class Scada_moduleDataTable : global::System.Data.TypedTableBase<Scada_moduleRow> {
            /// <summary>
            /// CompanyStandardId, IOItemId, Id, ProductId and ValuesetId, all Guid, the same as
            /// Logical module.
            /// </summary>
            private global::System.Data.DataColumn columnCompanyStandardId, columnIOItemId, columnId, columnProductId, columnValuesetId;

            /// <summary>
            /// Names the table "Scada module" and adds its five columns.
            /// </summary>
            public Scada_moduleDataTable() {
                this.TableName = "Scada module";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity only.
            /// </summary>
            internal Scada_moduleDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn CompanyStandardIdColumn {
                get { return this.columnCompanyStandardId; }
            }

            public global::System.Data.DataColumn IOItemIdColumn {
                get { return this.columnIOItemId; }
            }

            public global::System.Data.DataColumn IdColumn {
                get { return this.columnId; }
            }

            public global::System.Data.DataColumn ProductIdColumn {
                get { return this.columnProductId; }
            }

            public global::System.Data.DataColumn ValuesetIdColumn {
                get { return this.columnValuesetId; }
            }

            /// <summary>
            /// Rebinds the five fields in InitClass order.
            /// </summary>
            internal void InitVars() {
                this.columnCompanyStandardId = base.Columns["CompanyStandardId"];
                this.columnIOItemId = base.Columns["IOItemId"];
                this.columnId = base.Columns["Id"];
                this.columnProductId = base.Columns["ProductId"];
                this.columnValuesetId = base.Columns["ValuesetId"];
            }

            /// <summary>
            /// Ordinals: CompanyStandardId 0, IOItemId 1, Id 2, ProductId 3, ValuesetId 4.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnCompanyStandardId = new global::System.Data.DataColumn("CompanyStandardId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnIOItemId = new global::System.Data.DataColumn("IOItemId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid)));
                base.Columns.Add(this.columnProductId = new global::System.Data.DataColumn("ProductId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnValuesetId = new global::System.Data.DataColumn("ValuesetId", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows are Scada_moduleRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Scada_moduleRow(builder);
            }

            /// <summary>
            /// Matching row type.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(Scada_moduleRow);
            }
        }

        public partial class Scada_moduleRow : global::System.Data.DataRow {
            /// <summary>
            /// Plain row class.
            /// </summary>
            internal Scada_moduleRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class Scada_typicalDataTable : global::System.Data.TypedTableBase<Scada_typicalRow> {
            /// <summary>
            /// Five Guid columns; ScadaTemplateId comes fourth, after ProjectProductId, unlike the
            /// template column in Electrical and Logical typical.
            /// </summary>
            private global::System.Data.DataColumn columnCompanyStandardId, columnModuleId, columnProjectProductId, columnScadaTemplateId, columnTypicalId;

            /// <summary>
            /// Creates the "Scada typical" table.
            /// </summary>
            public Scada_typicalDataTable() {
                this.TableName = "Scada typical";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity only.
            /// </summary>
            internal Scada_typicalDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn CompanyStandardIdColumn {
                get { return this.columnCompanyStandardId; }
            }

            public global::System.Data.DataColumn ModuleIdColumn {
                get { return this.columnModuleId; }
            }

            public global::System.Data.DataColumn ProjectProductIdColumn {
                get { return this.columnProjectProductId; }
            }

            public global::System.Data.DataColumn ScadaTemplateIdColumn {
                get { return this.columnScadaTemplateId; }
            }

            public global::System.Data.DataColumn TypicalIdColumn {
                get { return this.columnTypicalId; }
            }

            /// <summary>
            /// Rebinds the five fields by name.
            /// </summary>
            internal void InitVars() {
                this.columnCompanyStandardId = base.Columns["CompanyStandardId"];
                this.columnModuleId = base.Columns["ModuleId"];
                this.columnProjectProductId = base.Columns["ProjectProductId"];
                this.columnScadaTemplateId = base.Columns["ScadaTemplateId"];
                this.columnTypicalId = base.Columns["TypicalId"];
            }

            /// <summary>
            /// Ordinals: CompanyStandardId 0, ModuleId 1, ProjectProductId 2, ScadaTemplateId 3,
            /// TypicalId 4.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnCompanyStandardId = new global::System.Data.DataColumn("CompanyStandardId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnModuleId = new global::System.Data.DataColumn("ModuleId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnProjectProductId = new global::System.Data.DataColumn("ProjectProductId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnScadaTemplateId = new global::System.Data.DataColumn("ScadaTemplateId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnTypicalId = new global::System.Data.DataColumn("TypicalId", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows are Scada_typicalRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Scada_typicalRow(builder);
            }

            /// <summary>
            /// Row type reported to the base table.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(Scada_typicalRow);
            }
        }

        public partial class Scada_typicalRow : global::System.Data.DataRow {
            /// <summary>
            /// Plain row class.
            /// </summary>
            internal Scada_typicalRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class IO_channelDataTable : global::System.Data.TypedTableBase<IO_channelRow> {
            /// <summary>
            /// IOUnitId and Id, both Guid.
            /// </summary>
            private global::System.Data.DataColumn columnIOUnitId, columnId;

            /// <summary>
            /// Names the table "IO channel" and adds its two columns.
            /// </summary>
            public IO_channelDataTable() {
                this.TableName = "IO channel";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity only.
            /// </summary>
            internal IO_channelDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IOUnitIdColumn {
                get { return this.columnIOUnitId; }
            }

            public global::System.Data.DataColumn IdColumn {
                get { return this.columnId; }
            }

            /// <summary>
            /// Rebinds both fields by name.
            /// </summary>
            internal void InitVars() {
                this.columnIOUnitId = base.Columns["IOUnitId"];
                this.columnId = base.Columns["Id"];
            }

            /// <summary>
            /// Ordinals: IOUnitId 0, Id 1.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnIOUnitId = new global::System.Data.DataColumn("IOUnitId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows are IO_channelRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new IO_channelRow(builder);
            }

            /// <summary>
            /// Matching row type.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(IO_channelRow);
            }
        }

        public partial class IO_channelRow : global::System.Data.DataRow {
            /// <summary>
            /// Plain row class.
            /// </summary>
            internal IO_channelRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class Scada_locationDataTable : global::System.Data.TypedTableBase<Scada_locationRow> {
            /// <summary>
            /// Id and ProjectId, both Guid, the same as the other location tables.
            /// </summary>
            private global::System.Data.DataColumn columnId, columnProjectId;

            /// <summary>
            /// Creates the "Scada location" table.
            /// </summary>
            public Scada_locationDataTable() {
                this.TableName = "Scada location";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity only.
            /// </summary>
            internal Scada_locationDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IdColumn {
                get { return this.columnId; }
            }

            public global::System.Data.DataColumn ProjectIdColumn {
                get { return this.columnProjectId; }
            }

            /// <summary>
            /// Rebinds Id and ProjectId by name.
            /// </summary>
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnProjectId = base.Columns["ProjectId"];
            }

            /// <summary>
            /// Ordinals: Id 0, ProjectId 1.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid)));
                base.Columns.Add(this.columnProjectId = new global::System.Data.DataColumn("ProjectId", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows are Scada_locationRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Scada_locationRow(builder);
            }

            /// <summary>
            /// Matching row type.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(Scada_locationRow);
            }
        }

        public partial class Scada_locationRow : global::System.Data.DataRow {
            /// <summary>
            /// Plain row class.
            /// </summary>
            internal Scada_locationRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class Scada_templatesDataTable : global::System.Data.TypedTableBase<Scada_templatesRow> {
            /// <summary>
            /// CompanyStandardId, Id and ScadaLocationId, all Guid.
            /// </summary>
            private global::System.Data.DataColumn columnCompanyStandardId, columnId, columnScadaLocationId;

            /// <summary>
            /// Names the table "Scada templates" and adds its three columns.
            /// </summary>
            public Scada_templatesDataTable() {
                this.TableName = "Scada templates";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity only.
            /// </summary>
            internal Scada_templatesDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn CompanyStandardIdColumn {
                get { return this.columnCompanyStandardId; }
            }

            public global::System.Data.DataColumn IdColumn {
                get { return this.columnId; }
            }

            public global::System.Data.DataColumn ScadaLocationIdColumn {
                get { return this.columnScadaLocationId; }
            }

            /// <summary>
            /// Rebinds the three fields in InitClass order.
            /// </summary>
            internal void InitVars() {
                this.columnCompanyStandardId = base.Columns["CompanyStandardId"];
                this.columnId = base.Columns["Id"];
                this.columnScadaLocationId = base.Columns["ScadaLocationId"];
            }

            /// <summary>
            /// Ordinals: CompanyStandardId 0, Id 1, ScadaLocationId 2, the same order as Logical
            /// templates.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnCompanyStandardId = new global::System.Data.DataColumn("CompanyStandardId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid)));
                base.Columns.Add(this.columnScadaLocationId = new global::System.Data.DataColumn("ScadaLocationId", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows are Scada_templatesRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Scada_templatesRow(builder);
            }

            /// <summary>
            /// Row type reported to the base table.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(Scada_templatesRow);
            }
        }

        public partial class Scada_templatesRow : global::System.Data.DataRow {
            /// <summary>
            /// Plain row class.
            /// </summary>
            internal Scada_templatesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class Article_attributes_panel_overviewDataTable : global::System.Data.TypedTableBase<Article_attributes_panel_overviewRow> {
            /// <summary>
            /// The 120-field article layout once more, with PanelId as the second field.
            /// </summary>
            private global::System.Data.DataColumn columnId, columnPanelId, columnName, columnCount, columnArticle_number, columnDescription1, columnDescription2, columnDescription3;
            private global::System.Data.DataColumn columnEAN_code, columnManufacturer_code, columnManufacturer_name, columnOrder_number, columnProduct_group, columnRemark1, columnRemark2, columnSpare_part_factor;
            private global::System.Data.DataColumn columnSupplier_code, columnSupplier_name, columnType_number, columnUserdefined1, columnUserdefined2, columnUserdefined3, columnUserdefined4, columnUserdefined5;
            private global::System.Data.DataColumn columnUserdefined6, columnUserdefined7, columnUserdefined8, columnUserdefined9, columnUserdefined10, columnUserdefined11, columnUserdefined12, columnUserdefined13;
            private global::System.Data.DataColumn columnUserdefined14, columnUserdefined15, columnUserdefined16, columnUserdefined17, columnUserdefined18, columnUserdefined19, columnUserdefined20, columnUserdefined21;
            private global::System.Data.DataColumn columnUserdefined22, columnUserdefined23, columnUserdefined24, columnUserdefined25, columnUserdefined26, columnUserdefined27, columnUserdefined28, columnUserdefined29;
            private global::System.Data.DataColumn columnUserdefined30, columnUserdefined31, columnUserdefined32, columnUserdefined33, columnUserdefined34, columnUserdefined35, columnUserdefined36, columnUserdefined37;
            private global::System.Data.DataColumn columnUserdefined38, columnUserdefined39, columnUserdefined40, columnUserdefined41, columnUserdefined42, columnUserdefined43, columnUserdefined44, columnUserdefined45;
            private global::System.Data.DataColumn columnUserdefined46, columnUserdefined47, columnUserdefined48, columnUserdefined49, columnUserdefined50, columnUserdefined51, columnUserdefined52, columnUserdefined53;
            private global::System.Data.DataColumn columnUserdefined54, columnUserdefined55, columnUserdefined56, columnUserdefined57, columnUserdefined58, columnUserdefined59, columnUserdefined60, columnUserdefined61;
            private global::System.Data.DataColumn columnUserdefined62, columnUserdefined63, columnUserdefined64, columnUserdefined65, columnUserdefined66, columnUserdefined67, columnUserdefined68, columnUserdefined69;
            private global::System.Data.DataColumn columnUserdefined70, columnUserdefined71, columnUserdefined72, columnUserdefined73, columnUserdefined74, columnUserdefined75, columnUserdefined76, columnUserdefined77;
            private global::System.Data.DataColumn columnUserdefined78, columnUserdefined79, columnUserdefined80, columnUserdefined81, columnUserdefined82, columnUserdefined83, columnUserdefined84, columnUserdefined85;
            private global::System.Data.DataColumn columnUserdefined86, columnUserdefined87, columnUserdefined88, columnUserdefined89, columnUserdefined90, columnUserdefined91, columnUserdefined92, columnUserdefined93;
            private global::System.Data.DataColumn columnUserdefined94, columnUserdefined95, columnUserdefined96, columnUserdefined97, columnUserdefined98, columnUserdefined99, columnUserdefined100, columnSelected;

            /// <summary>
            /// Names the table "Article attributes panel overview" and runs InitClass inside
            /// BeginInit and EndInit.
            /// </summary>
            public Article_attributes_panel_overviewDataTable() {
                this.TableName = "Article attributes panel overview";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity only; all 120 column fields stay null.
            /// </summary>
            internal Article_attributes_panel_overviewDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            /// <summary>
            /// The only exposed column, PanelId.
            /// </summary>
            public global::System.Data.DataColumn PanelIdColumn {
                get { return this.columnPanelId; }
            }

            /// <summary>
            /// Binds 120 fields by name, using the same names as the other article tables apart
            /// from "PanelId".
            /// </summary>
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnPanelId = base.Columns["PanelId"];
                this.columnName = base.Columns["Name"];
                this.columnCount = base.Columns["Count"];
                this.columnArticle_number = base.Columns["Article number"];
                this.columnDescription1 = base.Columns["Description1"];
                this.columnDescription2 = base.Columns["Description2"];
                this.columnDescription3 = base.Columns["Description3"];
                this.columnEAN_code = base.Columns["EAN code"];
                this.columnManufacturer_code = base.Columns["Manufacturer code"];
                this.columnManufacturer_name = base.Columns["Manufacturer name"];
                this.columnOrder_number = base.Columns["Order number"];
                this.columnProduct_group = base.Columns["Product group"];
                this.columnRemark1 = base.Columns["Remark1"];
                this.columnRemark2 = base.Columns["Remark2"];
                this.columnSpare_part_factor = base.Columns["Spare part factor"];
                this.columnSupplier_code = base.Columns["Supplier code"];
                this.columnSupplier_name = base.Columns["Supplier name"];
                this.columnType_number = base.Columns["Type number"];
                this.columnUserdefined1 = base.Columns["Userdefined1"];
                this.columnUserdefined2 = base.Columns["Userdefined2"];
                this.columnUserdefined3 = base.Columns["Userdefined3"];
                this.columnUserdefined4 = base.Columns["Userdefined4"];
                this.columnUserdefined5 = base.Columns["Userdefined5"];
                this.columnUserdefined6 = base.Columns["Userdefined6"];
                this.columnUserdefined7 = base.Columns["Userdefined7"];
                this.columnUserdefined8 = base.Columns["Userdefined8"];
                this.columnUserdefined9 = base.Columns["Userdefined9"];
                this.columnUserdefined10 = base.Columns["Userdefined10"];
                this.columnUserdefined11 = base.Columns["Userdefined11"];
                this.columnUserdefined12 = base.Columns["Userdefined12"];
                this.columnUserdefined13 = base.Columns["Userdefined13"];
                this.columnUserdefined14 = base.Columns["Userdefined14"];
                this.columnUserdefined15 = base.Columns["Userdefined15"];
                this.columnUserdefined16 = base.Columns["Userdefined16"];
                this.columnUserdefined17 = base.Columns["Userdefined17"];
                this.columnUserdefined18 = base.Columns["Userdefined18"];
                this.columnUserdefined19 = base.Columns["Userdefined19"];
                this.columnUserdefined20 = base.Columns["Userdefined20"];
                this.columnUserdefined21 = base.Columns["Userdefined21"];
                this.columnUserdefined22 = base.Columns["Userdefined22"];
                this.columnUserdefined23 = base.Columns["Userdefined23"];
                this.columnUserdefined24 = base.Columns["Userdefined24"];
                this.columnUserdefined25 = base.Columns["Userdefined25"];
                this.columnUserdefined26 = base.Columns["Userdefined26"];
                this.columnUserdefined27 = base.Columns["Userdefined27"];
                this.columnUserdefined28 = base.Columns["Userdefined28"];
                this.columnUserdefined29 = base.Columns["Userdefined29"];
                this.columnUserdefined30 = base.Columns["Userdefined30"];
                this.columnUserdefined31 = base.Columns["Userdefined31"];
                this.columnUserdefined32 = base.Columns["Userdefined32"];
                this.columnUserdefined33 = base.Columns["Userdefined33"];
                this.columnUserdefined34 = base.Columns["Userdefined34"];
                this.columnUserdefined35 = base.Columns["Userdefined35"];
                this.columnUserdefined36 = base.Columns["Userdefined36"];
                this.columnUserdefined37 = base.Columns["Userdefined37"];
                this.columnUserdefined38 = base.Columns["Userdefined38"];
                this.columnUserdefined39 = base.Columns["Userdefined39"];
                this.columnUserdefined40 = base.Columns["Userdefined40"];
                this.columnUserdefined41 = base.Columns["Userdefined41"];
                this.columnUserdefined42 = base.Columns["Userdefined42"];
                this.columnUserdefined43 = base.Columns["Userdefined43"];
                this.columnUserdefined44 = base.Columns["Userdefined44"];
                this.columnUserdefined45 = base.Columns["Userdefined45"];
                this.columnUserdefined46 = base.Columns["Userdefined46"];
                this.columnUserdefined47 = base.Columns["Userdefined47"];
                this.columnUserdefined48 = base.Columns["Userdefined48"];
                this.columnUserdefined49 = base.Columns["Userdefined49"];
                this.columnUserdefined50 = base.Columns["Userdefined50"];
                this.columnUserdefined51 = base.Columns["Userdefined51"];
                this.columnUserdefined52 = base.Columns["Userdefined52"];
                this.columnUserdefined53 = base.Columns["Userdefined53"];
                this.columnUserdefined54 = base.Columns["Userdefined54"];
                this.columnUserdefined55 = base.Columns["Userdefined55"];
                this.columnUserdefined56 = base.Columns["Userdefined56"];
                this.columnUserdefined57 = base.Columns["Userdefined57"];
                this.columnUserdefined58 = base.Columns["Userdefined58"];
                this.columnUserdefined59 = base.Columns["Userdefined59"];
                this.columnUserdefined60 = base.Columns["Userdefined60"];
                this.columnUserdefined61 = base.Columns["Userdefined61"];
                this.columnUserdefined62 = base.Columns["Userdefined62"];
                this.columnUserdefined63 = base.Columns["Userdefined63"];
                this.columnUserdefined64 = base.Columns["Userdefined64"];
                this.columnUserdefined65 = base.Columns["Userdefined65"];
                this.columnUserdefined66 = base.Columns["Userdefined66"];
                this.columnUserdefined67 = base.Columns["Userdefined67"];
                this.columnUserdefined68 = base.Columns["Userdefined68"];
                this.columnUserdefined69 = base.Columns["Userdefined69"];
                this.columnUserdefined70 = base.Columns["Userdefined70"];
                this.columnUserdefined71 = base.Columns["Userdefined71"];
                this.columnUserdefined72 = base.Columns["Userdefined72"];
                this.columnUserdefined73 = base.Columns["Userdefined73"];
                this.columnUserdefined74 = base.Columns["Userdefined74"];
                this.columnUserdefined75 = base.Columns["Userdefined75"];
                this.columnUserdefined76 = base.Columns["Userdefined76"];
                this.columnUserdefined77 = base.Columns["Userdefined77"];
                this.columnUserdefined78 = base.Columns["Userdefined78"];
                this.columnUserdefined79 = base.Columns["Userdefined79"];
                this.columnUserdefined80 = base.Columns["Userdefined80"];
                this.columnUserdefined81 = base.Columns["Userdefined81"];
                this.columnUserdefined82 = base.Columns["Userdefined82"];
                this.columnUserdefined83 = base.Columns["Userdefined83"];
                this.columnUserdefined84 = base.Columns["Userdefined84"];
                this.columnUserdefined85 = base.Columns["Userdefined85"];
                this.columnUserdefined86 = base.Columns["Userdefined86"];
                this.columnUserdefined87 = base.Columns["Userdefined87"];
                this.columnUserdefined88 = base.Columns["Userdefined88"];
                this.columnUserdefined89 = base.Columns["Userdefined89"];
                this.columnUserdefined90 = base.Columns["Userdefined90"];
                this.columnUserdefined91 = base.Columns["Userdefined91"];
                this.columnUserdefined92 = base.Columns["Userdefined92"];
                this.columnUserdefined93 = base.Columns["Userdefined93"];
                this.columnUserdefined94 = base.Columns["Userdefined94"];
                this.columnUserdefined95 = base.Columns["Userdefined95"];
                this.columnUserdefined96 = base.Columns["Userdefined96"];
                this.columnUserdefined97 = base.Columns["Userdefined97"];
                this.columnUserdefined98 = base.Columns["Userdefined98"];
                this.columnUserdefined99 = base.Columns["Userdefined99"];
                this.columnUserdefined100 = base.Columns["Userdefined100"];
                // Selected is the last field bound.
                this.columnSelected = base.Columns["Selected"];
            }

            /// <summary>
            /// First of four row events. Handlers receive the typed panel-overview row and its
            /// DataRowAction.
            /// </summary>
            public event Article_attributes_panel_overviewRowChangeEventHandler Article_attributes_panel_overviewRowChanging;

            public event Article_attributes_panel_overviewRowChangeEventHandler Article_attributes_panel_overviewRowChanged;

            public event Article_attributes_panel_overviewRowChangeEventHandler Article_attributes_panel_overviewRowDeleting;

            public event Article_attributes_panel_overviewRowChangeEventHandler Article_attributes_panel_overviewRowDeleted;
        }

        /// <summary>
        /// Handler signature shared by the four panel-overview events.
        /// </summary>
        public delegate void Article_attributes_panel_overviewRowChangeEventHandler(object sender, Article_attributes_panel_overviewRowChangeEvent e);

        /// <summary>
        /// Event arguments with a read-only row and action, fixed at construction.
        /// </summary>
        public class Article_attributes_panel_overviewRowChangeEvent : global::System.EventArgs {
            private Article_attributes_panel_overviewRow eventRow;
            private global::System.Data.DataRowAction eventAction;

            /// <summary>
            /// Stores row and action exactly as passed.
            /// </summary>
            public Article_attributes_panel_overviewRowChangeEvent(Article_attributes_panel_overviewRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            public Article_attributes_panel_overviewRow Row {
                get { return this.eventRow; }
            }

            public global::System.Data.DataRowAction Action {
                get { return this.eventAction; }
            }
        }

        public partial class Article_attributes_panel_overviewRow : global::System.Data.DataRow {
            /// <summary>
            /// No typed properties; cells are read by name or ordinal.
            /// </summary>
            internal Article_attributes_panel_overviewRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class DocumentDataTable : global::System.Data.TypedTableBase<DocumentRow> {

            /// <summary>
            /// Two of the table's eight columns are exposed: Id and ProjectId.
            /// </summary>
            public global::System.Data.DataColumn IdColumn {
                get { return this.columnId; }
            }

            public global::System.Data.DataColumn ProjectIdColumn {
                get { return this.columnProjectId; }
            }

            /// <summary>
            /// Binds eight fields. Name is bound first because it is column 0 here, ahead of Id.
            /// </summary>
            internal void InitVars() {
                this.columnName = base.Columns["Name"];
                this.columnId = base.Columns["Id"];
                this.columnProjectId = base.Columns["ProjectId"];
                this.columnDescription = base.Columns["Description"];
                this.columnType = base.Columns["Type"];
                this.columnUser = base.Columns["User"];
                // "Date modified" includes a space; a mismatch leaves its field null.
                this.columnDate_modified = base.Columns["Date modified"];
                this.columnFilter = base.Columns["Filter"];
            }

            /// <summary>
            /// Ordinals: Name 0, Id 1, ProjectId 2, Description 3, Type 4, User 5, "Date modified"
            /// 6, Filter 7.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnName = new global::System.Data.DataColumn("Name", typeof(string)));
                base.Columns.Add(this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid)));
                base.Columns.Add(this.columnProjectId = new global::System.Data.DataColumn("ProjectId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnDescription = new global::System.Data.DataColumn("Description", typeof(string)));
                base.Columns.Add(this.columnType = new global::System.Data.DataColumn("Type", typeof(string)));
                base.Columns.Add(this.columnUser = new global::System.Data.DataColumn("User", typeof(string)));
                // "Date modified" is a string column, so values are stored as text and sort or
                // compare by characters, not by time.
                base.Columns.Add(this.columnDate_modified = new global::System.Data.DataColumn("Date modified", typeof(string)));
                base.Columns.Add(this.columnFilter = new global::System.Data.DataColumn("Filter", typeof(string)));
            }

            /// <summary>
            /// Rows are DocumentRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new DocumentRow(builder);
            }

            /// <summary>
            /// Matching row type.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(DocumentRow);
            }
        }

        public partial class DocumentRow : global::System.Data.DataRow {
            /// <summary>
            /// No typed properties; for example row["Filter"] returns the stored string or DBNull.
            /// </summary>
            internal DocumentRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class Document_templateDataTable : global::System.Data.TypedTableBase<Document_templateRow> {
            /// <summary>
            /// CompanyStandardId, DocumentId and Id, all Guid.
            /// </summary>
            private global::System.Data.DataColumn columnCompanyStandardId, columnDocumentId, columnId;

            /// <summary>
            /// Names the table "Document template" and adds its three columns.
            /// </summary>
            public Document_templateDataTable() {
                this.TableName = "Document template";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity only.
            /// </summary>
            internal Document_templateDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn CompanyStandardIdColumn {
                get { return this.columnCompanyStandardId; }
            }

            public global::System.Data.DataColumn DocumentIdColumn {
                get { return this.columnDocumentId; }
            }

            public global::System.Data.DataColumn IdColumn {
                get { return this.columnId; }
            }

            /// <summary>
            /// Rebinds the three fields in InitClass order.
            /// </summary>
            internal void InitVars() {
                this.columnCompanyStandardId = base.Columns["CompanyStandardId"];
                this.columnDocumentId = base.Columns["DocumentId"];
                this.columnId = base.Columns["Id"];
            }

            /// <summary>
            /// Ordinals: CompanyStandardId 0, DocumentId 1, Id 2.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnCompanyStandardId = new global::System.Data.DataColumn("CompanyStandardId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnDocumentId = new global::System.Data.DataColumn("DocumentId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows are Document_templateRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Document_templateRow(builder);
            }

            /// <summary>
            /// Row type reported to the base table.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(Document_templateRow);
            }
        }

        public partial class Document_templateRow : global::System.Data.DataRow {
            /// <summary>
            /// Plain row class.
            /// </summary>
            internal Document_templateRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class Divided_document_typicalsDataTable : global::System.Data.TypedTableBase<Divided_document_typicalsRow> {
            /// <summary>
            /// DocumentId, TemplateId and TypicalId, all Guid, and no Id column.
            /// </summary>
            private global::System.Data.DataColumn columnDocumentId, columnTemplateId, columnTypicalId;

            /// <summary>
            /// Creates the "Divided document typicals" table.
            /// </summary>
            public Divided_document_typicalsDataTable() {
                this.TableName = "Divided document typicals";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity only.
            /// </summary>
            internal Divided_document_typicalsDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn DocumentIdColumn {
                get { return this.columnDocumentId; }
            }

            public global::System.Data.DataColumn TemplateIdColumn {
                get { return this.columnTemplateId; }
            }

            public global::System.Data.DataColumn TypicalIdColumn {
                get { return this.columnTypicalId; }
            }

            /// <summary>
            /// Rebinds the three fields by name.
            /// </summary>
            internal void InitVars() {
                this.columnDocumentId = base.Columns["DocumentId"];
                this.columnTemplateId = base.Columns["TemplateId"];
                this.columnTypicalId = base.Columns["TypicalId"];
            }

            /// <summary>
            /// Ordinals: DocumentId 0, TemplateId 1, TypicalId 2.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnDocumentId = new global::System.Data.DataColumn("DocumentId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnTemplateId = new global::System.Data.DataColumn("TemplateId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnTypicalId = new global::System.Data.DataColumn("TypicalId", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows are Divided_document_typicalsRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Divided_document_typicalsRow(builder);
            }

            /// <summary>
            /// Matching row type.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(Divided_document_typicalsRow);
            }
        }

        public partial class Divided_document_typicalsRow : global::System.Data.DataRow {
            /// <summary>
            /// Plain row class.
            /// </summary>
            internal Divided_document_typicalsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class ProjectStructureDataTable : global::System.Data.TypedTableBase<ProjectStructureRow> {
            /// <summary>
            /// Id, ParentProjectProductId, ProductInProjectId and ProjectId, all Guid.
            /// </summary>
            private global::System.Data.DataColumn columnId, columnParentProjectProductId, columnProductInProjectId, columnProjectId;

            /// <summary>
            /// Names the table "ProjectStructure", with no space, and adds its four columns.
            /// </summary>
            public ProjectStructureDataTable() {
                this.TableName = "ProjectStructure";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity only.
            /// </summary>
            internal ProjectStructureDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IdColumn {
                get { return this.columnId; }
            }

            public global::System.Data.DataColumn ParentProjectProductIdColumn {
                get { return this.columnParentProjectProductId; }
            }

            public global::System.Data.DataColumn ProductInProjectIdColumn {
                get { return this.columnProductInProjectId; }
            }

            public global::System.Data.DataColumn ProjectIdColumn {
                get { return this.columnProjectId; }
            }

            /// <summary>
            /// Rebinds the four fields in InitClass order.
            /// </summary>
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnParentProjectProductId = base.Columns["ParentProjectProductId"];
                this.columnProductInProjectId = base.Columns["ProductInProjectId"];
                this.columnProjectId = base.Columns["ProjectId"];
            }

            /// <summary>
            /// Ordinals: Id 0, ParentProjectProductId 1, ProductInProjectId 2, ProjectId 3.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid)));
                base.Columns.Add(this.columnParentProjectProductId = new global::System.Data.DataColumn("ParentProjectProductId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnProductInProjectId = new global::System.Data.DataColumn("ProductInProjectId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnProjectId = new global::System.Data.DataColumn("ProjectId", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows are ProjectStructureRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ProjectStructureRow(builder);
            }

            /// <summary>
            /// Row type reported to the base table.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(ProjectStructureRow);
            }
        }

        public partial class ProjectStructureRow : global::System.Data.DataRow {
            /// <summary>
            /// Plain row class.
            /// </summary>
            internal ProjectStructureRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class InterfacesDataTable : global::System.Data.TypedTableBase<InterfacesRow> {
            /// <summary>
            /// Id, ProductId and SourceId, all Guid.
            /// </summary>
            private global::System.Data.DataColumn columnId, columnProductId, columnSourceId;

            /// <summary>
            /// Creates the "Interfaces" table.
            /// </summary>
            public InterfacesDataTable() {
                this.TableName = "Interfaces";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity only.
            /// </summary>
            internal InterfacesDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IdColumn {
                get { return this.columnId; }
            }

            public global::System.Data.DataColumn ProductIdColumn {
                get { return this.columnProductId; }
            }

            public global::System.Data.DataColumn SourceIdColumn {
                get { return this.columnSourceId; }
            }

            /// <summary>
            /// Rebinds the three fields by name.
            /// </summary>
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnProductId = base.Columns["ProductId"];
                this.columnSourceId = base.Columns["SourceId"];
            }

            /// <summary>
            /// Ordinals: Id 0, ProductId 1, SourceId 2.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid)));
                base.Columns.Add(this.columnProductId = new global::System.Data.DataColumn("ProductId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnSourceId = new global::System.Data.DataColumn("SourceId", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows are InterfacesRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new InterfacesRow(builder);
            }

            /// <summary>
            /// Matching row type.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(InterfacesRow);
            }
        }

        public partial class InterfacesRow : global::System.Data.DataRow {
            /// <summary>
            /// Plain row class.
            /// </summary>
            internal InterfacesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class Interface_attributesDataTable : global::System.Data.TypedTableBase<Interface_attributesRow> {
            /// <summary>
            /// Id, InterfaceId and SourceId, all Guid.
            /// </summary>
            private global::System.Data.DataColumn columnId, columnInterfaceId, columnSourceId;

            /// <summary>
            /// Names the table "Interface attributes" and adds its three columns.
            /// </summary>
            public Interface_attributesDataTable() {
                this.TableName = "Interface attributes";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity only.
            /// </summary>
            internal Interface_attributesDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IdColumn {
                get { return this.columnId; }
            }

            public global::System.Data.DataColumn InterfaceIdColumn {
                get { return this.columnInterfaceId; }
            }

            public global::System.Data.DataColumn SourceIdColumn {
                get { return this.columnSourceId; }
            }

            /// <summary>
            /// Rebinds the three fields in InitClass order.
            /// </summary>
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnInterfaceId = base.Columns["InterfaceId"];
                this.columnSourceId = base.Columns["SourceId"];
            }

            /// <summary>
            /// Ordinals: Id 0, InterfaceId 1, SourceId 2. SourceId holds the same position as in
            /// Interfaces.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid)));
                base.Columns.Add(this.columnInterfaceId = new global::System.Data.DataColumn("InterfaceId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnSourceId = new global::System.Data.DataColumn("SourceId", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows are Interface_attributesRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Interface_attributesRow(builder);
            }

            /// <summary>
            /// Row type reported to the base table.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(Interface_attributesRow);
            }
        }

        public partial class Interface_attributesRow : global::System.Data.DataRow {
            /// <summary>
            /// Plain row class.
            /// </summary>
            internal Interface_attributesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class _I_O_signal_typeDataTable : global::System.Data.TypedTableBase<_I_O_signal_typeRow> {
            /// <summary>
            /// CompanyStandardId, IoModuleId, KeyId and the slash-named "I/OTypeId", all Guid.
            /// </summary>
            private global::System.Data.DataColumn columnCompanyStandardId, columnIoModuleId, columnKeyId, column_I_OTypeId;

            /// <summary>
            /// Sets TableName to "I/O signal type", with a slash and spaces, then adds the four
            /// columns.
            /// </summary>
            public _I_O_signal_typeDataTable() {
                this.TableName = "I/O signal type";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity only.
            /// </summary>
            internal _I_O_signal_typeDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn CompanyStandardIdColumn {
                get { return this.columnCompanyStandardId; }
            }

            public global::System.Data.DataColumn IoModuleIdColumn {
                get { return this.columnIoModuleId; }
            }

            public global::System.Data.DataColumn KeyIdColumn {
                get { return this.columnKeyId; }
            }

            public global::System.Data.DataColumn _I_OTypeIdColumn {
                get { return this.column_I_OTypeId; }
            }

            /// <summary>
            /// Rebinds the four fields. The last lookup uses "I/OTypeId", the same slash name as in
            /// IO module.
            /// </summary>
            internal void InitVars() {
                this.columnCompanyStandardId = base.Columns["CompanyStandardId"];
                this.columnIoModuleId = base.Columns["IoModuleId"];
                this.columnKeyId = base.Columns["KeyId"];
                // Slash name in the lookup and underscore prefix in the field; only the string has
                // to match the column.
                this.column_I_OTypeId = base.Columns["I/OTypeId"];
            }

            /// <summary>
            /// Ordinals: CompanyStandardId 0, IoModuleId 1, KeyId 2, "I/OTypeId" 3.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnCompanyStandardId = new global::System.Data.DataColumn("CompanyStandardId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnIoModuleId = new global::System.Data.DataColumn("IoModuleId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnKeyId = new global::System.Data.DataColumn("KeyId", typeof(global::System.Guid)));
                base.Columns.Add(this.column_I_OTypeId = new global::System.Data.DataColumn("I/OTypeId", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows are _I_O_signal_typeRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new _I_O_signal_typeRow(builder);
            }

            /// <summary>
            /// Matching row type.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(_I_O_signal_typeRow);
            }
        }

        public partial class _I_O_signal_typeRow : global::System.Data.DataRow {
            /// <summary>
            /// Plain row; the "I/OTypeId" cell is reached with _I_OTypeIdColumn or its exact name.
            /// </summary>
            internal _I_O_signal_typeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class IoChannelConfigurationDataTable : global::System.Data.TypedTableBase<IoChannelConfigurationRow> {
            /// <summary>
            /// Single Guid column, IoChannelId.
            /// </summary>
            private global::System.Data.DataColumn columnIoChannelId;

            /// <summary>
            /// Names the table "IoChannelConfiguration", with no spaces.
            /// </summary>
            public IoChannelConfigurationDataTable() {
                this.TableName = "IoChannelConfiguration";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity; columnIoChannelId stays null.
            /// </summary>
            internal IoChannelConfigurationDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IoChannelIdColumn {
                get { return this.columnIoChannelId; }
            }

            /// <summary>
            /// Looks up "IoChannelId"; null if absent.
            /// </summary>
            internal void InitVars() {
                this.columnIoChannelId = base.Columns["IoChannelId"];
            }

            /// <summary>
            /// One Guid column at ordinal 0.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnIoChannelId = new global::System.Data.DataColumn("IoChannelId", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows are IoChannelConfigurationRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new IoChannelConfigurationRow(builder);
            }

            /// <summary>
            /// Matching row type.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(IoChannelConfigurationRow);
            }
        }

        public partial class IoChannelConfigurationRow : global::System.Data.DataRow {
            /// <summary>
            /// Plain row class.
            /// </summary>
            internal IoChannelConfigurationRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class Io_root_moduleDataTable : global::System.Data.TypedTableBase<Io_root_moduleRow> {
            /// <summary>
            /// CompanyStandardId, Id and ValuesetId, all Guid.
            /// </summary>
            private global::System.Data.DataColumn columnCompanyStandardId, columnId, columnValuesetId;

            /// <summary>
            /// Creates the "Io root module" table and its three columns.
            /// </summary>
            public Io_root_moduleDataTable() {
                this.TableName = "Io root module";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity only.
            /// </summary>
            internal Io_root_moduleDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn CompanyStandardIdColumn {
                get { return this.columnCompanyStandardId; }
            }

            public global::System.Data.DataColumn IdColumn {
                get { return this.columnId; }
            }

            public global::System.Data.DataColumn ValuesetIdColumn {
                get { return this.columnValuesetId; }
            }

            /// <summary>
            /// Rebinds the three fields in InitClass order.
            /// </summary>
            internal void InitVars() {
                this.columnCompanyStandardId = base.Columns["CompanyStandardId"];
                this.columnId = base.Columns["Id"];
                this.columnValuesetId = base.Columns["ValuesetId"];
            }

            /// <summary>
            /// Ordinals: CompanyStandardId 0, Id 1, ValuesetId 2.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnCompanyStandardId = new global::System.Data.DataColumn("CompanyStandardId", typeof(global::System.Guid)));
                base.Columns.Add(this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid)));
                base.Columns.Add(this.columnValuesetId = new global::System.Data.DataColumn("ValuesetId", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows are Io_root_moduleRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Io_root_moduleRow(builder);
            }

            /// <summary>
            /// Row type reported to the base table.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(Io_root_moduleRow);
            }
        }

        public partial class Io_root_moduleRow : global::System.Data.DataRow {
            /// <summary>
            /// Plain row class.
            /// </summary>
            internal Io_root_moduleRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class Document_typeDataTable : global::System.Data.TypedTableBase<Document_typeRow> {
            /// <summary>
            /// Single Guid column, CompanyStandardId.
            /// </summary>
            private global::System.Data.DataColumn columnCompanyStandardId;

            /// <summary>
            /// Names the table "Document type".
            /// </summary>
            public Document_typeDataTable() {
                this.TableName = "Document type";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity only.
            /// </summary>
            internal Document_typeDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn CompanyStandardIdColumn {
                get { return this.columnCompanyStandardId; }
            }

            /// <summary>
            /// Name lookup; null when absent.
            /// </summary>
            internal void InitVars() {
                this.columnCompanyStandardId = base.Columns["CompanyStandardId"];
            }

            /// <summary>
            /// One Guid column at ordinal 0.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnCompanyStandardId = new global::System.Data.DataColumn("CompanyStandardId", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows are Document_typeRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Document_typeRow(builder);
            }

            /// <summary>
            /// Matching row type.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(Document_typeRow);
            }
        }

        public partial class Document_typeRow : global::System.Data.DataRow {
            /// <summary>
            /// Plain row class.
            /// </summary>
            internal Document_typeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class Logical_template_typeDataTable : global::System.Data.TypedTableBase<Logical_template_typeRow> {
            /// <summary>
            /// Same single-column layout as Document type.
            /// </summary>
            private global::System.Data.DataColumn columnCompanyStandardId;

            /// <summary>
            /// Creates the "Logical template type" table.
            /// </summary>
            public Logical_template_typeDataTable() {
                this.TableName = "Logical template type";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity only.
            /// </summary>
            internal Logical_template_typeDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn CompanyStandardIdColumn {
                get { return this.columnCompanyStandardId; }
            }

            /// <summary>
            /// Rebinds the one field by name.
            /// </summary>
            internal void InitVars() {
                this.columnCompanyStandardId = base.Columns["CompanyStandardId"];
            }

            /// <summary>
            /// One Guid column at ordinal 0.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnCompanyStandardId = new global::System.Data.DataColumn("CompanyStandardId", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows are Logical_template_typeRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Logical_template_typeRow(builder);
            }

            /// <summary>
            /// Matching row type.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(Logical_template_typeRow);
            }
        }

        public partial class Logical_template_typeRow : global::System.Data.DataRow {
            /// <summary>
            /// Plain row class.
            /// </summary>
            internal Logical_template_typeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class Scada_template_typeDataTable : global::System.Data.TypedTableBase<Scada_template_typeRow> {
            /// <summary>
            /// Single Guid column, CompanyStandardId.
            /// </summary>
            private global::System.Data.DataColumn columnCompanyStandardId;

            /// <summary>
            /// Names the table "Scada template type".
            /// </summary>
            public Scada_template_typeDataTable() {
                this.TableName = "Scada template type";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity only.
            /// </summary>
            internal Scada_template_typeDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn CompanyStandardIdColumn {
                get { return this.columnCompanyStandardId; }
            }

            /// <summary>
            /// Name lookup of the only column.
            /// </summary>
            internal void InitVars() {
                this.columnCompanyStandardId = base.Columns["CompanyStandardId"];
            }

            /// <summary>
            /// One Guid column at ordinal 0.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnCompanyStandardId = new global::System.Data.DataColumn("CompanyStandardId", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows are Scada_template_typeRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Scada_template_typeRow(builder);
            }

            /// <summary>
            /// Matching row type.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(Scada_template_typeRow);
            }
        }

        public partial class Scada_template_typeRow : global::System.Data.DataRow {
            /// <summary>
            /// Plain row class.
            /// </summary>
            internal Scada_template_typeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class Electrical_template_typeDataTable : global::System.Data.TypedTableBase<Electrical_template_typeRow> {
            /// <summary>
            /// Single Guid column, CompanyStandardId.
            /// </summary>
            private global::System.Data.DataColumn columnCompanyStandardId;

            /// <summary>
            /// Creates the "Electrical template type" table.
            /// </summary>
            public Electrical_template_typeDataTable() {
                this.TableName = "Electrical template type";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity only.
            /// </summary>
            internal Electrical_template_typeDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn CompanyStandardIdColumn {
                get { return this.columnCompanyStandardId; }
            }

            /// <summary>
            /// Rebinds the field by name; null if missing.
            /// </summary>
            internal void InitVars() {
                this.columnCompanyStandardId = base.Columns["CompanyStandardId"];
            }

            /// <summary>
            /// One Guid column at ordinal 0.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnCompanyStandardId = new global::System.Data.DataColumn("CompanyStandardId", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows are Electrical_template_typeRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Electrical_template_typeRow(builder);
            }

            /// <summary>
            /// Matching row type.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(Electrical_template_typeRow);
            }
        }

        public partial class Electrical_template_typeRow : global::System.Data.DataRow {
            /// <summary>
            /// Plain row class.
            /// </summary>
            internal Electrical_template_typeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        public partial class LibraryDataTable : global::System.Data.TypedTableBase<LibraryRow> {
            /// <summary>
            /// Single Guid column, LibraryId, and no Id.
            /// </summary>
            private global::System.Data.DataColumn columnLibraryId;

            /// <summary>
            /// Names the table "Library" and adds LibraryId during initialization.
            /// </summary>
            public LibraryDataTable() {
                this.TableName = "Library";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies naming and capacity; columnLibraryId stays null.
            /// </summary>
            internal LibraryDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn LibraryIdColumn {
                get { return this.columnLibraryId; }
            }

            /// <summary>
            /// Looks up "LibraryId"; null when absent.
            /// </summary>
            internal void InitVars() {
                this.columnLibraryId = base.Columns["LibraryId"];
            }

            /// <summary>
            /// One Guid column at ordinal 0.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(this.columnLibraryId = new global::System.Data.DataColumn("LibraryId", typeof(global::System.Guid)));
            }

            /// <summary>
            /// Rows are LibraryRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new LibraryRow(builder);
            }

            /// <summary>
            /// Matching row type.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(LibraryRow);
            }
        }

        public partial class LibraryRow : global::System.Data.DataRow {
            /// <summary>
            /// Plain row; its LibraryId cell is DBNull until assigned.
            /// </summary>
            internal LibraryRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }
    }
}

#pragma warning restore 1591
