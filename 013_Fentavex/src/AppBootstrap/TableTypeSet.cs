using System.Collections.Generic;
using Fentavex.TypicalManager.DevExpressComponent.Enums;

namespace AppBootstrap
{
    public sealed partial class TableTypeSet : IReportRowClassifier
    {
        /// <summary>
        /// Names of tables that exist only on the SQL side, held as strings so a lookup needs no
        /// enum conversion. The set is filled once in the constructor and never reassigned.
        /// </summary>
        private readonly HashSet<string> _allSqlOnlyTableNames;

        public TableTypeSet()
        {
            // HashSet drops repeats, so if two table types build the same name the set holds it
            // once and Add returns false for the second.
            var all = new HashSet<string>();
            // The bool results of Add are kept in locals but never read, so a duplicate name here
            // passes without notice.
            var project1 = all.Add(Construct(TableType.ProductInProject_attributes));
            var project2 = all.Add(Construct(TableType.IO_unit_ProjectProduct));
            var project3 = all.Add(Construct(TableType.IO_station_ProjectProduct));
            var project4 = all.Add(Construct(TableType.IO_unit_ProductInProject));
            var project5 = all.Add(Construct(TableType.IO_station_ProductInProject));
            var project7 = all.Add(Construct(TableType.ProjectProduct_ProductInProject));
            var project8 = all.Add(Construct(TableType.ProjectStructure_ProductInProject));
            var project9 = all.Add(Construct(TableType.Panel_ProductInProject));
            var project10 = all.Add(Construct(TableType.Electrical_module_ProductInProject));
            var project11 = all.Add(Construct(TableType.Logical_module_ProductInProject));
            var project12 = all.Add(Construct(TableType.Scada_module_ProductInProject));

            // Product-side link tables follow. Module kinds (logical, SCADA, electrical, document,
            // IO) are each listed here with their ProductInProject and Product variants.
            var product13 = all.Add(Construct(TableType.Product));
            var product14 = all.Add(Construct(TableType.Product_Product));
            var product15 = all.Add(Construct(TableType.ProductInProject_Logical_module));
            var product16 = all.Add(Construct(TableType.Product_Logical_module));
            var product17 = all.Add(Construct(TableType.Logical_typical_Logical_module));
            var product17_1 = all.Add(Construct(TableType.ProductInProject_Scada_module));
            var product17_2 = all.Add(Construct(TableType.Product_Scada_module));
            var product17_3 = all.Add(Construct(TableType.Scada_typical_Scada_module));

            var product18 = all.Add(Construct(TableType.ProductInProject_Electrical_module));
            var product19 = all.Add(Construct(TableType.Panel_Electrical_modules));
            var product20 = all.Add(Construct(TableType.Product_electrical_module));
            var product21 = all.Add(Construct(TableType.Electrical_typical_Electrical_module));
            var product22 = all.Add(Construct(TableType.ProductInProject_document_module));
            var product23 = all.Add(Construct(TableType.Product_document_module));
            var product24 = all.Add(Construct(TableType.Product_IO_Module));
            var product25 = all.Add(Construct(TableType.ProductInProject_IO_Module));
            var product26 = all.Add(Construct(TableType.Panel_IO_Module));
            var product27 = all.Add(Construct(TableType.Electrical_module_IO_Module));
            var product28 = all.Add(Construct(TableType.Logical_Module_IO_Module));
            var product28_1 = all.Add(Construct(TableType.Scada_Module_IO_Module));
            var product28_2 = all.Add(Construct(TableType.Document_Module_IO_Module));
            var product29 = all.Add(Construct(TableType.IO_address_IO_Module));

            // Template and module catalogue tables follow, then the Root_ template tables. A new
            // module kind needs entries in every group to be treated as SQL-only.
            var templates30 = all.Add(Construct(TableType.Logical_templates));
            var templates30_1 = all.Add(Construct(TableType.Scada_templates));
            var templates30_2 = all.Add(Construct(TableType.Document_templates));
            var templates31 = all.Add(Construct(TableType.Divided_document_typicals_Document_template));

            var templates32 = all.Add(Construct(TableType.Io_modules));
            var templates33 = all.Add(Construct(TableType.Document_modules));
            var templates34 = all.Add(Construct(TableType.Electrical_modules));
            var templates35 = all.Add(Construct(TableType.Logical_modules));
            var templates35_1 = all.Add(Construct(TableType.Scada_modules));

            var templates36 = all.Add(Construct(TableType.Root_Document_templates));
            var templates37 = all.Add(Construct(TableType.Root_Electrical_templates));
            var templates38 = all.Add(Construct(TableType.Root_Logical_templates));
            var templates39 = all.Add(Construct(TableType.Root_Scada_templates));

            // The set is assigned only after every name is added, so the field never points at a
            // half-filled set.
            _allSqlOnlyTableNames = all;
        }
    }
}
