/*
 * Defines two tables of the DataSetReporting typed data set: one for article attributes and the
 * constructors of an electrical module table. The article attributes table is keyed by a Guid Id,
 * carries a ModuleId, fixed article fields and a hundred free string fields.
 * Article_attributesDataTable builds its columns in InitClass and creates typed rows through
 * NewRow and NewRowFromBuilder. It passes each base row event on to a matching typed event after
 * the base class has raised its own. Its static GetTypedTableSchema describes the table for XML
 * serialization and adds the whole data set's schema to the caller's schema set unless a
 * byte-identical copy is already there. Electrical_moduleDataTable holds fifteen column fields and
 * can be built empty, from another table's settings, or from serialized data.
 */
namespace Fentavex.TypicalManager.DevExpressComponent.Support {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DataSetReporting : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class Article_attributesDataTable : global::System.Data.TypedTableBase<Article_attributesRow> {
            /// <summary>
            /// Builds the table's 120 columns in a fixed order and makes Id the primary key. Each
            /// column is added right after it is created, so its ordinal is its place in this
            /// sequence: Id is ordinal 0, Type number ordinal 18, UserdefinedN ordinal 18 + N
            /// (Userdefined1 is 19, Userdefined100 is 118) and Selected 119. Moving or inserting a
            /// line here shifts every later ordinal, which matters to any code that reads columns
            /// by index. Columns are named by the strings given here, not by the field names, so a
            /// lookup by name must use "Article number", not "Article_number".
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                // Id and ModuleId hold Guid values. Rows are told apart by Id alone, and ModuleId
                // has no constraint here, so many rows may share one ModuleId.
                this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnModuleId = new global::System.Data.DataColumn("ModuleId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModuleId);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                // Count is typed int, so a value that cannot be converted to Int32 is rejected
                // when it is assigned. A row that never sets Count holds DBNull, not zero.
                this.columnCount = new global::System.Data.DataColumn("Count", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCount);
                // From here on several column names contain spaces. MappingType.Element makes each
                // column an XML child element of its row when the data set is written as XML.
                this.columnArticle_number = new global::System.Data.DataColumn("Article number", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnArticle_number);
                this.columnDescription1 = new global::System.Data.DataColumn("Description1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDescription1);
                this.columnDescription2 = new global::System.Data.DataColumn("Description2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDescription2);
                this.columnDescription3 = new global::System.Data.DataColumn("Description3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDescription3);
                // EAN code is kept as a plain string, so no digit count or check digit is enforced
                // by the table.
                this.columnEAN_code = new global::System.Data.DataColumn("EAN code", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEAN_code);
                this.columnManufacturer_code = new global::System.Data.DataColumn("Manufacturer code", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnManufacturer_code);
                this.columnManufacturer_name = new global::System.Data.DataColumn("Manufacturer name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnManufacturer_name);
                this.columnOrder_number = new global::System.Data.DataColumn("Order number", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOrder_number);
                this.columnProduct_group = new global::System.Data.DataColumn("Product group", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProduct_group);
                this.columnRemark1 = new global::System.Data.DataColumn("Remark1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRemark1);
                this.columnRemark2 = new global::System.Data.DataColumn("Remark2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRemark2);
                // Spare part factor is stored as a string, not a number, so the table checks no
                // numeric range or format for it.
                this.columnSpare_part_factor = new global::System.Data.DataColumn("Spare part factor", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSpare_part_factor);
                this.columnSupplier_code = new global::System.Data.DataColumn("Supplier code", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSupplier_code);
                this.columnSupplier_name = new global::System.Data.DataColumn("Supplier name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSupplier_name);
                this.columnType_number = new global::System.Data.DataColumn("Type number", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnType_number);
                // The hundred Userdefined columns are all optional strings with no constraint,
                // default or length limit set here. They differ only in name and ordinal.
                this.columnUserdefined1 = new global::System.Data.DataColumn("Userdefined1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined1);
                this.columnUserdefined2 = new global::System.Data.DataColumn("Userdefined2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined2);
                this.columnUserdefined3 = new global::System.Data.DataColumn("Userdefined3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined3);
                this.columnUserdefined4 = new global::System.Data.DataColumn("Userdefined4", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined4);
                this.columnUserdefined5 = new global::System.Data.DataColumn("Userdefined5", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined5);
                this.columnUserdefined6 = new global::System.Data.DataColumn("Userdefined6", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined6);
                this.columnUserdefined7 = new global::System.Data.DataColumn("Userdefined7", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined7);
                this.columnUserdefined8 = new global::System.Data.DataColumn("Userdefined8", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined8);
                this.columnUserdefined9 = new global::System.Data.DataColumn("Userdefined9", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined9);
                this.columnUserdefined10 = new global::System.Data.DataColumn("Userdefined10", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined10);
                this.columnUserdefined11 = new global::System.Data.DataColumn("Userdefined11", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined11);
                this.columnUserdefined12 = new global::System.Data.DataColumn("Userdefined12", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined12);
                this.columnUserdefined13 = new global::System.Data.DataColumn("Userdefined13", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined13);
                this.columnUserdefined14 = new global::System.Data.DataColumn("Userdefined14", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined14);
                this.columnUserdefined15 = new global::System.Data.DataColumn("Userdefined15", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined15);
                this.columnUserdefined16 = new global::System.Data.DataColumn("Userdefined16", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined16);
                this.columnUserdefined17 = new global::System.Data.DataColumn("Userdefined17", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined17);
                this.columnUserdefined18 = new global::System.Data.DataColumn("Userdefined18", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined18);
                this.columnUserdefined19 = new global::System.Data.DataColumn("Userdefined19", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined19);
                this.columnUserdefined20 = new global::System.Data.DataColumn("Userdefined20", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined20);
                this.columnUserdefined21 = new global::System.Data.DataColumn("Userdefined21", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined21);
                this.columnUserdefined22 = new global::System.Data.DataColumn("Userdefined22", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined22);
                this.columnUserdefined23 = new global::System.Data.DataColumn("Userdefined23", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined23);
                this.columnUserdefined24 = new global::System.Data.DataColumn("Userdefined24", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined24);
                this.columnUserdefined25 = new global::System.Data.DataColumn("Userdefined25", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined25);
                this.columnUserdefined26 = new global::System.Data.DataColumn("Userdefined26", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined26);
                this.columnUserdefined27 = new global::System.Data.DataColumn("Userdefined27", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined27);
                this.columnUserdefined28 = new global::System.Data.DataColumn("Userdefined28", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined28);
                this.columnUserdefined29 = new global::System.Data.DataColumn("Userdefined29", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined29);
                this.columnUserdefined30 = new global::System.Data.DataColumn("Userdefined30", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined30);
                this.columnUserdefined31 = new global::System.Data.DataColumn("Userdefined31", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined31);
                this.columnUserdefined32 = new global::System.Data.DataColumn("Userdefined32", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined32);
                this.columnUserdefined33 = new global::System.Data.DataColumn("Userdefined33", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined33);
                this.columnUserdefined34 = new global::System.Data.DataColumn("Userdefined34", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined34);
                this.columnUserdefined35 = new global::System.Data.DataColumn("Userdefined35", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined35);
                this.columnUserdefined36 = new global::System.Data.DataColumn("Userdefined36", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined36);
                this.columnUserdefined37 = new global::System.Data.DataColumn("Userdefined37", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined37);
                this.columnUserdefined38 = new global::System.Data.DataColumn("Userdefined38", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined38);
                this.columnUserdefined39 = new global::System.Data.DataColumn("Userdefined39", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined39);
                this.columnUserdefined40 = new global::System.Data.DataColumn("Userdefined40", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined40);
                this.columnUserdefined41 = new global::System.Data.DataColumn("Userdefined41", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined41);
                this.columnUserdefined42 = new global::System.Data.DataColumn("Userdefined42", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined42);
                this.columnUserdefined43 = new global::System.Data.DataColumn("Userdefined43", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined43);
                this.columnUserdefined44 = new global::System.Data.DataColumn("Userdefined44", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined44);
                this.columnUserdefined45 = new global::System.Data.DataColumn("Userdefined45", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined45);
                this.columnUserdefined46 = new global::System.Data.DataColumn("Userdefined46", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined46);
                this.columnUserdefined47 = new global::System.Data.DataColumn("Userdefined47", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined47);
                this.columnUserdefined48 = new global::System.Data.DataColumn("Userdefined48", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined48);
                this.columnUserdefined49 = new global::System.Data.DataColumn("Userdefined49", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined49);
                this.columnUserdefined50 = new global::System.Data.DataColumn("Userdefined50", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined50);
                this.columnUserdefined51 = new global::System.Data.DataColumn("Userdefined51", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined51);
                this.columnUserdefined52 = new global::System.Data.DataColumn("Userdefined52", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined52);
                this.columnUserdefined53 = new global::System.Data.DataColumn("Userdefined53", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined53);
                this.columnUserdefined54 = new global::System.Data.DataColumn("Userdefined54", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined54);
                this.columnUserdefined55 = new global::System.Data.DataColumn("Userdefined55", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined55);
                this.columnUserdefined56 = new global::System.Data.DataColumn("Userdefined56", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined56);
                this.columnUserdefined57 = new global::System.Data.DataColumn("Userdefined57", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined57);
                this.columnUserdefined58 = new global::System.Data.DataColumn("Userdefined58", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined58);
                this.columnUserdefined59 = new global::System.Data.DataColumn("Userdefined59", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined59);
                this.columnUserdefined60 = new global::System.Data.DataColumn("Userdefined60", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined60);
                this.columnUserdefined61 = new global::System.Data.DataColumn("Userdefined61", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined61);
                this.columnUserdefined62 = new global::System.Data.DataColumn("Userdefined62", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined62);
                this.columnUserdefined63 = new global::System.Data.DataColumn("Userdefined63", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined63);
                this.columnUserdefined64 = new global::System.Data.DataColumn("Userdefined64", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined64);
                this.columnUserdefined65 = new global::System.Data.DataColumn("Userdefined65", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined65);
                this.columnUserdefined66 = new global::System.Data.DataColumn("Userdefined66", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined66);
                this.columnUserdefined67 = new global::System.Data.DataColumn("Userdefined67", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined67);
                this.columnUserdefined68 = new global::System.Data.DataColumn("Userdefined68", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined68);
                this.columnUserdefined69 = new global::System.Data.DataColumn("Userdefined69", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined69);
                this.columnUserdefined70 = new global::System.Data.DataColumn("Userdefined70", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined70);
                this.columnUserdefined71 = new global::System.Data.DataColumn("Userdefined71", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined71);
                this.columnUserdefined72 = new global::System.Data.DataColumn("Userdefined72", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined72);
                this.columnUserdefined73 = new global::System.Data.DataColumn("Userdefined73", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined73);
                this.columnUserdefined74 = new global::System.Data.DataColumn("Userdefined74", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined74);
                this.columnUserdefined75 = new global::System.Data.DataColumn("Userdefined75", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined75);
                this.columnUserdefined76 = new global::System.Data.DataColumn("Userdefined76", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined76);
                this.columnUserdefined77 = new global::System.Data.DataColumn("Userdefined77", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined77);
                this.columnUserdefined78 = new global::System.Data.DataColumn("Userdefined78", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined78);
                this.columnUserdefined79 = new global::System.Data.DataColumn("Userdefined79", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined79);
                this.columnUserdefined80 = new global::System.Data.DataColumn("Userdefined80", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined80);
                this.columnUserdefined81 = new global::System.Data.DataColumn("Userdefined81", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined81);
                this.columnUserdefined82 = new global::System.Data.DataColumn("Userdefined82", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined82);
                this.columnUserdefined83 = new global::System.Data.DataColumn("Userdefined83", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined83);
                this.columnUserdefined84 = new global::System.Data.DataColumn("Userdefined84", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined84);
                this.columnUserdefined85 = new global::System.Data.DataColumn("Userdefined85", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined85);
                this.columnUserdefined86 = new global::System.Data.DataColumn("Userdefined86", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined86);
                this.columnUserdefined87 = new global::System.Data.DataColumn("Userdefined87", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined87);
                this.columnUserdefined88 = new global::System.Data.DataColumn("Userdefined88", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined88);
                this.columnUserdefined89 = new global::System.Data.DataColumn("Userdefined89", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined89);
                this.columnUserdefined90 = new global::System.Data.DataColumn("Userdefined90", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined90);
                this.columnUserdefined91 = new global::System.Data.DataColumn("Userdefined91", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined91);
                this.columnUserdefined92 = new global::System.Data.DataColumn("Userdefined92", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined92);
                this.columnUserdefined93 = new global::System.Data.DataColumn("Userdefined93", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined93);
                this.columnUserdefined94 = new global::System.Data.DataColumn("Userdefined94", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined94);
                this.columnUserdefined95 = new global::System.Data.DataColumn("Userdefined95", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined95);
                this.columnUserdefined96 = new global::System.Data.DataColumn("Userdefined96", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined96);
                this.columnUserdefined97 = new global::System.Data.DataColumn("Userdefined97", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined97);
                this.columnUserdefined98 = new global::System.Data.DataColumn("Userdefined98", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined98);
                this.columnUserdefined99 = new global::System.Data.DataColumn("Userdefined99", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined99);
                this.columnUserdefined100 = new global::System.Data.DataColumn("Userdefined100", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserdefined100);
                // Selected is a bool column added last, at ordinal 119. A row that never sets it
                // holds DBNull rather than false, so reading it as a bool needs a null check
                // first.
                this.columnSelected = new global::System.Data.DataColumn("Selected", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSelected);
                // The third argument, true, makes this unique constraint on Id the table's primary
                // key. Rows.Find can then look rows up by Id, and adding a second row with an Id
                // that is already present throws a ConstraintException.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                            this.columnId}, true));
                // With AllowDBNull false, adding a row whose Id was never set throws a
                // NoNullAllowedException. Together with Unique, these column settings restate what
                // the primary key already requires, so the column's own flags agree with the
                // constraint.
                this.columnId.AllowDBNull = false;
                this.columnId.Unique = true;
            }
			                           /// <summary>
			                           /// Returns a new detached row with this table's 120 columns.
			                           /// It is not part of Rows until it is passed to Rows.Add,
			                           /// and its Id must be set before then because Id refuses
			                           /// nulls.
			                           /// </summary>
			                           [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			                           [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			                           public Article_attributesRow NewArticle_attributesRow() {
			                               // The cast holds because NewRow creates the row through
			                               // NewRowFromBuilder below, which always returns an
			                               // Article_attributesRow.
			                               return ((Article_attributesRow)(this.NewRow()));
			                           }
			                           
			                           /// <summary>
			                           /// DataTable calls this whenever it needs a new row, so
			                           /// every row in this table is an Article_attributesRow. The
			                           /// casts in NewArticle_attributesRow and in the four event
			                           /// methods depend on this.
			                           /// </summary>
			                           [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			                           [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			                           protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
			                               return new Article_attributesRow(builder);
			                           }
			                           
			                           /// <summary>
			                           /// Tells the base class which row type this table holds, so
			                           /// DataTable methods that return row arrays can build arrays
			                           /// of Article_attributesRow.
			                           /// </summary>
			                           [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			                           [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			                           protected override global::System.Type GetRowType() {
			                               return typeof(Article_attributesRow);
			                           }
			                           
			             /// <summary>
			             /// Called after a row has changed. The base call raises the untyped
			             /// RowChanged event first. The typed event then follows with the row cast
			             /// to Article_attributesRow and the same DataRowAction, for example Add
			             /// when a new row was added.
			             /// </summary>
			             [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			             [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			             protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
			                 base.OnRowChanged(e);
			                 // The typed event is raised only when a handler is attached; invoking
			                 // it with no subscribers would throw a NullReferenceException.
			                 if ((this.Article_attributesRowChanged != null)) {
			                     this.Article_attributesRowChanged(this, new Article_attributesRowChangeEvent(((Article_attributesRow)(e.Row)), e.Action));
			                 }
			             }
			             
			             /// <summary>
			             /// Called before a change is applied, so handlers see the row as it is
			             /// about to change. Untyped RowChanging handlers run before typed ones
			             /// because base.OnRowChanging is called first. An exception from any
			             /// handler propagates to the code that made the change.
			             /// </summary>
			             [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			             [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			             protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
			                 base.OnRowChanging(e);
			                 if ((this.Article_attributesRowChanging != null)) {
			                     this.Article_attributesRowChanging(this, new Article_attributesRowChangeEvent(((Article_attributesRow)(e.Row)), e.Action));
			                 }
			             }
			             
			             /// <summary>
			             /// By now the row's RowState is Deleted. Handlers can read its fields only
			             /// through DataRowVersion.Original; reading the current version throws a
			             /// DeletedRowInaccessibleException.
			             /// </summary>
			             [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			             [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			             protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
			                 base.OnRowDeleted(e);
			                 if ((this.Article_attributesRowDeleted != null)) {
			                     // e.Action is passed through unchanged, so typed handlers get the
			                     // same DataRowAction the base event carried.
			                     this.Article_attributesRowDeleted(this, new Article_attributesRowChangeEvent(((Article_attributesRow)(e.Row)), e.Action));
			                 }
			             }
			             
			             /// <summary>
			             /// Called before the row is marked deleted, so handlers can still read its
			             /// current values. As in the other event methods, untyped handlers run
			             /// first and the typed event is skipped when nobody subscribes.
			             /// </summary>
			             [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			             [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			             protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
			                 base.OnRowDeleting(e);
			                 if ((this.Article_attributesRowDeleting != null)) {
			                     this.Article_attributesRowDeleting(this, new Article_attributesRowChangeEvent(((Article_attributesRow)(e.Row)), e.Action));
			                 }
			             }
			             
			             /// <summary>
			             /// Takes the row out of Rows at once, which differs from row.Delete(). No
			             /// row stays behind in the Deleted state, so a later AcceptChanges or
			             /// change-tracking pass never sees this removal. The row passed in must
			             /// belong to this table.
			             /// </summary>
			             [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			             [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			             public void RemoveArticle_attributesRow(Article_attributesRow row) {
			                 this.Rows.Remove(row);
			             }
			             
			             /// <summary>
			             /// Builds the XML schema type that stands for this table when it is
			             /// serialized: an open sequence holding an inline XSD schema followed by a
			             /// diffgram, with two fixed attributes naming the data set's namespace and
			             /// this table's type. As a side effect it makes sure xs contains the
			             /// schema of DataSetReporting. It adds that schema only when xs holds no
			             /// schema with the same target namespace and byte-identical content, so
			             /// repeated calls do not register duplicate copies. The same type object
			             /// is returned on both paths.
			             /// </summary>
			             [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			             [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			             public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
			                 global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
			                 global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
			                 // A new, empty DataSetReporting is created only to read its Namespace
			                 // and its serializable schema; no data from any existing instance is
			                 // involved.
			                 DataSetReporting ds = new DataSetReporting();
			                 // The first wildcard admits elements from the XML Schema namespace,
			                 // from none (MinOccurs 0) up to unbounded (decimal.MaxValue). Lax
			                 // processing validates such content only where a declaration for it
			                 // is available.
			                 global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
			                 any1.Namespace = "http://www.w3.org/2001/XMLSchema";
			                 any1.MinOccurs = new decimal(0);
			                 any1.MaxOccurs = decimal.MaxValue;
			                 any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
			                 sequence.Items.Add(any1);
			                 // The second wildcard requires at least one element from the diffgram
			                 // namespace, the format that carries rows together with their change
			                 // states. MaxOccurs keeps its default of 1.
			                 global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
			                 any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
			                 any2.MinOccurs = new decimal(1);
			                 any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
			                 sequence.Items.Add(any2);
			                 // Both attributes carry fixed values, so a reader of the schema can
			                 // tell which data set namespace and which typed table class the
			                 // element belongs to.
			                 global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
			                 attribute1.Name = "namespace";
			                 attribute1.FixedValue = ds.Namespace;
			                 type.Attributes.Add(attribute1);
			                 global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
			                 attribute2.Name = "tableTypeName";
			                 attribute2.FixedValue = "Article_attributesDataTable";
			                 type.Attributes.Add(attribute2);
			                 type.Particle = sequence;
			                 // GetSchemaSerializable gives the data set's schema as an XmlSchema
			                 // object. Its TargetNamespace decides whether copies already in xs
			                 // have to be compared.
			                 global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
			                 // A byte comparison is needed only when xs already holds schemas for
			                 // that target namespace; otherwise control goes straight to xs.Add.
			                 if (xs.Contains(dsSchema.TargetNamespace)) {
			                     // Two in-memory buffers hold serialized schema text: s1 holds the
			                     // data set's schema, written once, and s2 holds each candidate
			                     // from xs in turn.
			                     global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
			                     global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
			                     try {
			                         dsSchema.Write(s1);
			                         // Each schema in xs with the same target namespace is written
			                         // to s2 and compared with s1. The first match ends the search
			                         // with an early return, which skips the Add below.
			                         for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
			                             global::System.Xml.Schema.XmlSchema schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
			                             // Truncating s2 before each write keeps the bytes of a
			                             // longer earlier candidate from trailing behind a shorter
			                             // one.
			                             s2.SetLength(0);
			                             schema.Write(s2);
			                             // Equal length is checked first as a cheap filter: a
			                             // 4,000-byte s1 and a 4,012-byte candidate are passed
			                             // over without reading a single byte.
			                             if ((s1.Length == s2.Length)) {
			                                 // Both writes left their streams positioned at the
			                                 // end, so both are rewound before the byte-by-byte
			                                 // reading.
			                                 s1.Position = 0;
			                                 s2.Position = 0;
			                                 // The loop body is empty because the condition does
			                                 // the work: each test reads one byte from each stream
			                                 // and advances both. It stops at the end of s1 or at
			                                 // the first pair of bytes that differ.
			                                 for (; ((s1.Position != s1.Length) 
			                                             && (s1.ReadByte() == s2.ReadByte())); ) {
			                                     ;
			                                 }
			                                 // Reaching the end of s1 counts as a match. The
			                                 // schema is then treated as already present, and type
			                                 // is returned without adding dsSchema again; the
			                                 // finally block still closes both streams.
			                                 if ((s1.Position == s1.Length)) {
			                                     return type;
			                                 }
			                             }
			                         }
			                     }
			                     finally {
			                         // Runs whether the search returned early, fell through to the
			                         // Add, or a Write call threw, so both streams are closed on
			                         // every path.
			                         if ((s1 != null)) {
			                             s1.Close();
			                         }
			                         if ((s2 != null)) {
			                             s2.Close();
			                         }
			                     }
			                 }
			                 // Reached when xs holds no schema for the target namespace or none of
			                 // them matched, so the data set's schema is added to xs before type
			                 // is returned.
			                 xs.Add(dsSchema);
			                 return type;
			             }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class Electrical_moduleDataTable : global::System.Data.TypedTableBase<Electrical_moduleRow> {
            /// <summary>
            /// One DataColumn field per column of this table, from Id to Is_used, fifteen in all.
            /// Names such as Id and Selected also occur in Article_attributesDataTable, but these
            /// fields belong to this table alone.
            /// </summary>
            private global::System.Data.DataColumn columnId;
            private global::System.Data.DataColumn columnName;
            private global::System.Data.DataColumn columnDescription;
            private global::System.Data.DataColumn columnGroup;
            private global::System.Data.DataColumn columnSubgroup;
            private global::System.Data.DataColumn columnEnabled;
            private global::System.Data.DataColumn columnProductId;
            private global::System.Data.DataColumn columnPanelId;
            private global::System.Data.DataColumn columnIOItemId;
            private global::System.Data.DataColumn columnFunction;
            private global::System.Data.DataColumn columnSelected;
            private global::System.Data.DataColumn columnValuesetId;
            private global::System.Data.DataColumn columnSequence_number;
            private global::System.Data.DataColumn columnCompanyStandardId;
            private global::System.Data.DataColumn columnIs_used;
            /// <summary>
            /// Creates an empty table named "Electrical module", with a space, and sets that name
            /// before any columns are built. BeginInit and EndInit bracket InitClass so the table's
            /// setup runs as one initialization, and EndInit has to come after InitClass.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public Electrical_moduleDataTable() {
                this.TableName = "Electrical module";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Copies only table-level settings from an existing table: its name, prefix and
            /// minimum capacity, plus CaseSensitive, Locale and Namespace when they differ from
            /// those of its DataSet. No columns, rows or constraints are copied. Because
            /// table.DataSet is read, the table passed in must belong to a data set.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal Electrical_moduleDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                // CaseSensitive is set only when the source table overrides its data set's value.
                // Setting it explicitly fixes the value on this table, while leaving it unset lets
                // this table follow the data set it belongs to.
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared by culture name, for example "en-US" against "de-DE", and
                // only a differing locale is copied, for the same reason as CaseSensitive.
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                // Namespace follows the same rule: a namespace equal to the data set's is not
                // copied, so this table keeps taking the namespace from the data set it belongs
                // to.
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                // Prefix and MinimumCapacity are copied in every case, without comparing them to
                // the data set.
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            /// <summary>
            /// Used when a serialized table is deserialized. The base constructor restores the
            /// table from info first, and InitVars is called only after that, so it runs against
            /// the restored table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected Electrical_moduleDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
        }
    }
}
