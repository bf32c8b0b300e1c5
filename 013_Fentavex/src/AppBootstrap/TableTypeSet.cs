/*
 * Builds a fixed set of table-name strings by passing each listed TableType through Construct and
 * keeping the results in a string set. The set is filled once, in the constructor, and then stored
 * in a readonly field for the rest of the partial class to consult. The blank lines only group
 * related types; order has no effect on the set's contents.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.DevExpressComponent.Enums;

namespace AppBootstrap
{
    public sealed partial class TableTypeSet : IReportRowClassifier
    {
        /// <summary>
        /// Holds one Construct result per TableType listed in the constructor. Only the reference
        /// is readonly, and lookups use the default string comparer, which is ordinal and
        /// case-sensitive.
        /// </summary>
        private readonly HashSet<string> _allSqlOnlyTableNames;

        public TableTypeSet()
        {
            // Filled as a local so that the field receives a complete set; if any Construct call
            // throws, the constructor fails and no instance is created.
            var all = new HashSet<string>();
            // The bool results of Add are not read, so a duplicate name here passes without
            // notice.
            all.Add(Construct(TableType.ProductInProject_attributes));
            all.Add(Construct(TableType.IO_unit_ProjectProduct));
            all.Add(Construct(TableType.IO_station_ProjectProduct));
            all.Add(Construct(TableType.IO_unit_ProductInProject));
            all.Add(Construct(TableType.IO_station_ProductInProject));
            all.Add(Construct(TableType.ProjectProduct_ProductInProject));
            all.Add(Construct(TableType.ProjectStructure_ProductInProject));
            all.Add(Construct(TableType.Panel_ProductInProject));
            all.Add(Construct(TableType.Electrical_module_ProductInProject));
            all.Add(Construct(TableType.Logical_module_ProductInProject));
            all.Add(Construct(TableType.Scada_module_ProductInProject));

            // Product entries and links to logical and Scada modules.
            all.Add(Construct(TableType.Product));
            all.Add(Construct(TableType.Product_Product));
            all.Add(Construct(TableType.ProductInProject_Logical_module));
            all.Add(Construct(TableType.Product_Logical_module));
            all.Add(Construct(TableType.Logical_typical_Logical_module));
            all.Add(Construct(TableType.ProductInProject_Scada_module));
            all.Add(Construct(TableType.Product_Scada_module));
            all.Add(Construct(TableType.Scada_typical_Scada_module));

            // Links to electrical, document and IO modules.
            all.Add(Construct(TableType.ProductInProject_Electrical_module));
            all.Add(Construct(TableType.Panel_Electrical_modules));
            all.Add(Construct(TableType.Product_electrical_module));
            all.Add(Construct(TableType.Electrical_typical_Electrical_module));
            all.Add(Construct(TableType.ProductInProject_document_module));
            all.Add(Construct(TableType.Product_document_module));
            all.Add(Construct(TableType.Product_IO_Module));
            all.Add(Construct(TableType.ProductInProject_IO_Module));
            all.Add(Construct(TableType.Panel_IO_Module));
            all.Add(Construct(TableType.Electrical_module_IO_Module));
            all.Add(Construct(TableType.Logical_Module_IO_Module));
            all.Add(Construct(TableType.Scada_Module_IO_Module));
            all.Add(Construct(TableType.Document_Module_IO_Module));
            all.Add(Construct(TableType.IO_address_IO_Module));

            // Template tables.
            all.Add(Construct(TableType.Logical_templates));
            all.Add(Construct(TableType.Scada_templates));
            all.Add(Construct(TableType.Document_templates));
            all.Add(Construct(TableType.Divided_document_typicals_Document_template));

            // The module tables themselves.
            all.Add(Construct(TableType.Io_modules));
            all.Add(Construct(TableType.Document_modules));
            all.Add(Construct(TableType.Electrical_modules));
            all.Add(Construct(TableType.Logical_modules));
            all.Add(Construct(TableType.Scada_modules));

            // The Root_ template variants, kept apart from the plain template types above.
            all.Add(Construct(TableType.Root_Document_templates));
            all.Add(Construct(TableType.Root_Electrical_templates));
            all.Add(Construct(TableType.Root_Logical_templates));
            all.Add(Construct(TableType.Root_Scada_templates));

            // Assigned as the last step, after all 46 Add calls, so the field is never left
            // holding a partly filled set.
            _allSqlOnlyTableNames = all;
        }
    }
}
