#pragma warning disable 1591

namespace Fentavex.TypicalManager.DevExpressComponent.Support {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DataSetReporting : global::System.Data.DataSet {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
            if ((this.DetermineSchemaSerializationMode(reader) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                this.Reset();
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXml(reader);
                if ((ds.Tables["CompanyStandard"] != null)) {
                    base.Tables.Add(new CompanyStandardDataTable(ds.Tables["CompanyStandard"]));
                }
                if ((ds.Tables["Language"] != null)) {
                    base.Tables.Add(new LanguageDataTable(ds.Tables["Language"]));
                }
                if ((ds.Tables["Selection list"] != null)) {
                    base.Tables.Add(new Selection_listDataTable(ds.Tables["Selection list"]));
                }
                if ((ds.Tables["Selectionlist values"] != null)) {
                    base.Tables.Add(new Selectionlist_valuesDataTable(ds.Tables["Selectionlist values"]));
                }
                if ((ds.Tables["Attribute group"] != null)) {
                    base.Tables.Add(new Attribute_groupDataTable(ds.Tables["Attribute group"]));
                }
                if ((ds.Tables["Attribute"] != null)) {
                    base.Tables.Add(new AttributeDataTable(ds.Tables["Attribute"]));
                }
                if ((ds.Tables["Attribute filter"] != null)) {
                    base.Tables.Add(new Attribute_filterDataTable(ds.Tables["Attribute filter"]));
                }
                if ((ds.Tables["Filter attributes"] != null)) {
                    base.Tables.Add(new Filter_attributesDataTable(ds.Tables["Filter attributes"]));
                }
                if ((ds.Tables["Project"] != null)) {
                    base.Tables.Add(new ProjectDataTable(ds.Tables["Project"]));
                }
                if ((ds.Tables["Project specifications"] != null)) {
                    base.Tables.Add(new Project_specificationsDataTable(ds.Tables["Project specifications"]));
                }
                if ((ds.Tables["Manufacturers"] != null)) {
                    base.Tables.Add(new ManufacturersDataTable(ds.Tables["Manufacturers"]));
                }
                if ((ds.Tables["ProjectProduct"] != null)) {
                    base.Tables.Add(new ProjectProductDataTable(ds.Tables["ProjectProduct"]));
                }
                if ((ds.Tables["Product"] != null)) {
                    base.Tables.Add(new ProductDataTable(ds.Tables["Product"]));
                }
                if ((ds.Tables["Value set"] != null)) {
                    base.Tables.Add(new Value_setDataTable(ds.Tables["Value set"]));
                }
                if ((ds.Tables["ProductInProject"] != null)) {
                    base.Tables.Add(new ProductInProjectDataTable(ds.Tables["ProductInProject"]));
                }
                if ((ds.Tables["Module Attributes"] != null)) {
                    base.Tables.Add(new Module_AttributesDataTable(ds.Tables["Module Attributes"]));
                }
                if ((ds.Tables["IO module"] != null)) {
                    base.Tables.Add(new IO_moduleDataTable(ds.Tables["IO module"]));
                }
                if ((ds.Tables["I/O type"] != null)) {
                    base.Tables.Add(new _I_O_typeDataTable(ds.Tables["I/O type"]));
                }
                if ((ds.Tables["Electrical location"] != null)) {
                    base.Tables.Add(new Electrical_locationDataTable(ds.Tables["Electrical location"]));
                }
                if ((ds.Tables["Logical location"] != null)) {
                    base.Tables.Add(new Logical_locationDataTable(ds.Tables["Logical location"]));
                }
                if ((ds.Tables["Panel"] != null)) {
                    base.Tables.Add(new PanelDataTable(ds.Tables["Panel"]));
                }
                if ((ds.Tables["Electrical templates"] != null)) {
                    base.Tables.Add(new Electrical_templatesDataTable(ds.Tables["Electrical templates"]));
                }
                if ((ds.Tables["Logical templates"] != null)) {
                    base.Tables.Add(new Logical_templatesDataTable(ds.Tables["Logical templates"]));
                }
                if ((ds.Tables["Panel IO overview"] != null)) {
                    base.Tables.Add(new Panel_IO_overviewDataTable(ds.Tables["Panel IO overview"]));
                }
                if ((ds.Tables["IO unit"] != null)) {
                    base.Tables.Add(new IO_unitDataTable(ds.Tables["IO unit"]));
                }
                if ((ds.Tables["IO station"] != null)) {
                    base.Tables.Add(new IO_stationDataTable(ds.Tables["IO station"]));
                }
                if ((ds.Tables["Article attributes"] != null)) {
                    base.Tables.Add(new Article_attributesDataTable(ds.Tables["Article attributes"]));
                }
                if ((ds.Tables["Electrical module"] != null)) {
                    base.Tables.Add(new Electrical_moduleDataTable(ds.Tables["Electrical module"]));
                }
                if ((ds.Tables["Electrical typical"] != null)) {
                    base.Tables.Add(new Electrical_typicalDataTable(ds.Tables["Electrical typical"]));
                }
                if ((ds.Tables["Variables"] != null)) {
                    base.Tables.Add(new VariablesDataTable(ds.Tables["Variables"]));
                }
                if ((ds.Tables["Logical module"] != null)) {
                    base.Tables.Add(new Logical_moduleDataTable(ds.Tables["Logical module"]));
                }
                if ((ds.Tables["Logical typical"] != null)) {
                    base.Tables.Add(new Logical_typicalDataTable(ds.Tables["Logical typical"]));
                }
                if ((ds.Tables["Article attributes project overview"] != null)) {
                    base.Tables.Add(new Article_attributes_project_overviewDataTable(ds.Tables["Article attributes project overview"]));
                }
                if ((ds.Tables["Document module"] != null)) {
                    base.Tables.Add(new Document_moduleDataTable(ds.Tables["Document module"]));
                }
                if ((ds.Tables["Document typical"] != null)) {
                    base.Tables.Add(new Document_typicalDataTable(ds.Tables["Document typical"]));
                }
                if ((ds.Tables["Document variables"] != null)) {
                    base.Tables.Add(new Document_variablesDataTable(ds.Tables["Document variables"]));
                }
                if ((ds.Tables["Attribute definitions"] != null)) {
                    base.Tables.Add(new Attribute_definitionsDataTable(ds.Tables["Attribute definitions"]));
                }
                if ((ds.Tables["Panel specifications"] != null)) {
                    base.Tables.Add(new Panel_specificationsDataTable(ds.Tables["Panel specifications"]));
                }
                if ((ds.Tables["Scada module"] != null)) {
                    base.Tables.Add(new Scada_moduleDataTable(ds.Tables["Scada module"]));
                }
                if ((ds.Tables["Scada typical"] != null)) {
                    base.Tables.Add(new Scada_typicalDataTable(ds.Tables["Scada typical"]));
                }
                if ((ds.Tables["IO channel"] != null)) {
                    base.Tables.Add(new IO_channelDataTable(ds.Tables["IO channel"]));
                }
                if ((ds.Tables["Scada location"] != null)) {
                    base.Tables.Add(new Scada_locationDataTable(ds.Tables["Scada location"]));
                }
                if ((ds.Tables["Scada templates"] != null)) {
                    base.Tables.Add(new Scada_templatesDataTable(ds.Tables["Scada templates"]));
                }
                if ((ds.Tables["Article attributes panel overview"] != null)) {
                    base.Tables.Add(new Article_attributes_panel_overviewDataTable(ds.Tables["Article attributes panel overview"]));
                }
                if ((ds.Tables["Document"] != null)) {
                    base.Tables.Add(new DocumentDataTable(ds.Tables["Document"]));
                }
                if ((ds.Tables["Document template"] != null)) {
                    base.Tables.Add(new Document_templateDataTable(ds.Tables["Document template"]));
                }
                if ((ds.Tables["Divided document typicals"] != null)) {
                    base.Tables.Add(new Divided_document_typicalsDataTable(ds.Tables["Divided document typicals"]));
                }
                if ((ds.Tables["ProjectStructure"] != null)) {
                    base.Tables.Add(new ProjectStructureDataTable(ds.Tables["ProjectStructure"]));
                }
                if ((ds.Tables["Interfaces"] != null)) {
                    base.Tables.Add(new InterfacesDataTable(ds.Tables["Interfaces"]));
                }
                if ((ds.Tables["Interface attributes"] != null)) {
                    base.Tables.Add(new Interface_attributesDataTable(ds.Tables["Interface attributes"]));
                }
                if ((ds.Tables["I/O signal type"] != null)) {
                    base.Tables.Add(new _I_O_signal_typeDataTable(ds.Tables["I/O signal type"]));
                }
                if ((ds.Tables["IoChannelConfiguration"] != null)) {
                    base.Tables.Add(new IoChannelConfigurationDataTable(ds.Tables["IoChannelConfiguration"]));
                }
                if ((ds.Tables["Io root module"] != null)) {
                    base.Tables.Add(new Io_root_moduleDataTable(ds.Tables["Io root module"]));
                }
                if ((ds.Tables["Document type"] != null)) {
                    base.Tables.Add(new Document_typeDataTable(ds.Tables["Document type"]));
                }
                if ((ds.Tables["Logical template type"] != null)) {
                    base.Tables.Add(new Logical_template_typeDataTable(ds.Tables["Logical template type"]));
                }
                if ((ds.Tables["Scada template type"] != null)) {
                    base.Tables.Add(new Scada_template_typeDataTable(ds.Tables["Scada template type"]));
                }
                if ((ds.Tables["Electrical template type"] != null)) {
                    base.Tables.Add(new Electrical_template_typeDataTable(ds.Tables["Electrical template type"]));
                }
                if ((ds.Tables["Library"] != null)) {
                    base.Tables.Add(new LibraryDataTable(ds.Tables["Library"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.ReadXml(reader);
                this.InitVars();
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        internal void InitVars() {
            this.InitVars(true);
        }
    }
}

#pragma warning restore 1591
