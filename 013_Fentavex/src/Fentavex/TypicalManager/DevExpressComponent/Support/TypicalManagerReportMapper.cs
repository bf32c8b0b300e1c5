/*
 * Rewrites report filter expressions so that bracketed column names such as [Project number]
 * become property paths such as [ProjectId]. A private builder fills one lookup keyed by a
 * TableType plus a column name, with the property path as the value. The public
 * GetReMappedFilterStrings builds that lookup once per call and walks the caller's table-name to
 * filter-string pairs. For each pair it keeps only the entries whose TableType, turned into text
 * by FilterTable, equals the pair's key, then substitutes every bracketed column name it finds. A
 * filter whose table name matches no entries comes back unchanged, and nothing is kept between
 * calls.
 */
using Fentavex.TypicalManager.DevExpressComponent.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Fentavex.TypicalManager.DevExpressComponent.Support
{
    /// <summary>
    /// Has no fields, so an instance carries nothing from one call to the next and can be reused or
    /// shared freely between calls.
    /// </summary>
    class TypicalManagerReportMapper
    {
        /// <summary>
        /// Empty constructor. All work happens in the methods, which rebuild their lookup data on
        /// every public call.
        /// </summary>
        public TypicalManagerReportMapper()
        {
        }

        /// <summary>
        /// Builds the complete lookup from (table type, column name) to property path. The key
        /// pairs the enum value with the name exactly as it appears between brackets in a filter.
        /// Each call returns a new dictionary, so callers may change it without affecting later
        /// calls. Dictionary.Add throws ArgumentException on a repeated key, so adding a column
        /// name already present for the same table type fails the whole build and every remapping
        /// call with it.
        /// </summary>
        private Dictionary<KeyValuePair<TableType, string>, string> GetReportFilterStringMapper()
        {
            // KeyValuePair is a struct with value equality, so two pairs holding the same enum
            // value and an equal string find the same entry. Lookups here are never by key,
            // though; the per-table filter scans all entries instead.
            Dictionary<KeyValuePair<TableType, string>, string> ret = new Dictionary<KeyValuePair<TableType, string>, string>();

            #region company administration

            // Worked example: the pair ("CompanyStandard", "[Active] = True") comes out as
            // ("CompanyStandard", "[IsActive] = True"), because
            // FilterTable(TableType.CompanyStandard) yields "CompanyStandard" and "[Active]" is
            // replaced by "[IsActive]".
            ret.Add(new KeyValuePair<TableType, string>(TableType.CompanyStandard, "Active"), "IsActive");

            #endregion

            #region Attributes in Module manager

            // FilterTable turns Selection_lists into "Selection lists", so a caller must key this
            // table's filter with a space, not an underscore. Under any other spelling no entries
            // apply and the filter passes through untouched.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Selection_lists, "Type"), "TypeAsString");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Selection_lists, "Unit"), "UnitAsString");

            // The same column names ("Type", "Attributegroup", "Variable") recur under many table
            // types further down. The TableType half of the key keeps them apart, and only the set
            // for the requested table is applied.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Attributes, "Attributegroup"), "Group");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Attributes, "Type"), "TypeAsString");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Attributes, "Variable"), "CadFieldName");
            // "Enable" is matched only as the exact bracketed text "[Enable]". A filter written
            // with "[Enabled]" is left as it is for this table, because the closing bracket stops
            // a prefix match.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Attributes, "Enable"), "Enabled");
            // Column names may contain spaces. The match is against "[In use]" as one literal
            // piece of text, so "[In use]" becomes "[InUse]" with no tokenising of the filter.
            ret.Add(new KeyValuePair<TableType, string>(TableType.IO_type, "In use"), "InUse");

            #endregion

            #region Language administration

            // Three entries for the Languages table. Each one is tested and replaced
            // independently, so a filter naming any subset of them is rewritten for just those
            // names.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Languages, "Active"), "IsActive");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Languages, "Complete"), "IsComplete");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Languages, "Shortening"), "CultureKey");

            #endregion

            #region Project views

            // Several entries for one table combine in one filter. For example, "[Project number]
            // = 5 And [Active] = True" keyed "Projects" becomes "[ProjectId] = 5 And [IsActive] =
            // True", one substitution per matching entry.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Projects, "Project number"), "ProjectId");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Projects, "Principal number"), "PrincipalId");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Projects, "End user"), "EndUser");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Projects, "In use"), "InUse");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Projects, "Active"), "IsActive");

            // Project_ProjectProduct becomes "Project ProjectProduct" through FilterTable. Only
            // the underscore changes and the internal capitals stay, so the caller's key must
            // reproduce that mix exactly, since comparison is case-sensitive.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Project_ProjectProduct, "Sequence number"), "SequenceNumber");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Project_ProjectProduct, "IdStructure"), "StructureId");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Project_ProjectProduct, "Hardware product"), "IsFixed");
            // Values may be dotted paths. The rewriter only puts the text between brackets, so
            // "[Tag code]" becomes "[Tag.Code]"; the path itself is never checked here against any
            // object.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Project_ProjectProduct, "Tag code"), "Tag.Code");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Project_ProjectProduct, "Tag code description"), "Tag.CodeDescription");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Project_ProjectProduct, "Id tag"), "Tag.Id");
            // Here "Product name" reaches one level further to LanguageValue, while "Product name
            // extra" on the next line stays on the row. The two names are distinct keys because
            // the bracketed match includes the closing bracket, so "[Product name]" never matches
            // inside "[Product name extra]".
            ret.Add(new KeyValuePair<TableType, string>(TableType.Project_ProjectProduct, "Product name"), "ProductName.LanguageValue");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Project_ProjectProduct, "Product name extra"), "ProductNameExtra");

            // This block and the next repeat the Project_ProjectProduct names minus "Hardware
            // product". A filter on those two tables that names "[Hardware product]" is therefore
            // left unrewritten.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Project_ProjectStructure, "Sequence number"), "SequenceNumber");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Project_ProjectStructure, "IdStructure"), "StructureId");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Project_ProjectStructure, "Tag code"), "Tag.Code");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Project_ProjectStructure, "Tag code description"), "Tag.CodeDescription");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Project_ProjectStructure, "Id tag"), "Tag.Id");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Project_ProjectStructure, "Product name"), "ProductName.LanguageValue");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Project_ProjectStructure, "Product name extra"), "ProductNameExtra");

            ret.Add(new KeyValuePair<TableType, string>(TableType.ProjectStructure_ProjectStructure, "Sequence number"), "SequenceNumber");
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProjectStructure_ProjectStructure, "IdStructure"), "StructureId");
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProjectStructure_ProjectStructure, "Tag code"), "Tag.Code");
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProjectStructure_ProjectStructure, "Tag code description"), "Tag.CodeDescription");
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProjectStructure_ProjectStructure, "Id tag"), "Tag.Id");
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProjectStructure_ProjectStructure, "Product name"), "ProductName.LanguageValue");
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProjectStructure_ProjectStructure, "Product name extra"), "ProductNameExtra");

            // Both ProductInProject tables map "IdProduct" to the bare "Id".
            // ProjectProduct_ProductInProject also gains the user-defined and article columns
            // further down; those keys differ, so the Adds do not collide.
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProjectStructure_ProductInProject, "IdProduct"), "Id");
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProjectProduct_ProductInProject, "IdProduct"), "Id");

            #endregion

            #region Module manager


            // For Product most columns go through ProductDefinition. "IdStructure" and "Tag code"
            // below point at the row itself, just as they do in the project tables above.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product, "IdProduct"), "ProductDefinition.Id");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product, "Name"), "ProductDefinition.Name");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product, "NameExtra"), "ProductDefinition.NameExtra");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product, "Description"), "ProductDefinition.Description");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product, "Enabled"), "ProductDefinition.Enabled");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product, "Selected"), "ProductDefinition.Selected");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product, "Group"), "ProductDefinition.Group");
            // The column name "Subgroup" and the path segment "SubGroup" differ only in case. The
            // match and the replacement are both case-sensitive, so only "[Subgroup]" triggers the
            // rewrite.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product, "Subgroup"), "ProductDefinition.SubGroup");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product, "IsRoot"), "ProductDefinition.IsRoot");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product, "IdStructure"), "StructureId");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product, "Tag code"), "Tag.Code");

            // Each of these interface-related tables gets a single entry, so any other bracketed
            // name in their filters passes through as written.
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProductInProject_Interfaces, "Sequence number"), "SequenceNumber");

            ret.Add(new KeyValuePair<TableType, string>(TableType.Product_Interfaces, "Sequence number"), "SequenceNumber");

            ret.Add(new KeyValuePair<TableType, string>(TableType.Interfaces_SourceInterfaces, "Sequence number"), "SequenceNumber");

            ret.Add(new KeyValuePair<TableType, string>(TableType.Interfaces_InterfaceAttributes, "Sequence number"), "SequenceNumber");

            ret.Add(new KeyValuePair<TableType, string>(TableType.InterfaceAttributes_SourceInterfaceAttributes, "Sequence number"), "SequenceNumber");
            
            #endregion

            #region Attributes

            // This seven-entry set (Value, Type, Attributegroup, Variable, Read only, Has
            // relation, Original value) is repeated, unchanged, for every module-attribute table
            // in this region. A change to one set does not reach the others, so each copy must be
            // edited on its own.
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProductInProject_attributes, "Value"), "ValueAsText");
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProductInProject_attributes, "Type"), "TypeAsString");
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProductInProject_attributes, "Attributegroup"), "Group");
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProductInProject_attributes, "Variable"), "CadFieldName");
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProductInProject_attributes, "Read only"), "ReadOnly");
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProductInProject_attributes, "Has relation"), "HasRelation");
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProductInProject_attributes, "Original value"), "ValueOriginal");

            ret.Add(new KeyValuePair<TableType, string>(TableType.ProductInProject_Value_set, "Complete"), "IsComplete");
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProductInProject_Value_set, "Key attribute(s)"), "KeyNames");

            // This eleven-entry IO set is repeated for Product_IO_Module,
            // Electrical_module_IO_Module and Panel_IO_Module later on. The id-style names resolve
            // to Oid properties of related objects, for example "[PanelId]" becomes "[Panel.Oid]".
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProductInProject_IO_Module, "IO symbolic"), "IoSymbolic.Symbolic");
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProductInProject_IO_Module, "IO text"), "IoSymbolic.LanguageValue");
            // The slash in "I/OTypeId" is ordinary text to both Contains and Replace, so
            // "[I/OTypeId]" is matched literally with no escaping.
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProductInProject_IO_Module, "I/OTypeId"), "IoSymbolic.IoType.Oid");
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProductInProject_IO_Module, "PanelId"), "Panel.Oid");
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProductInProject_IO_Module, "ProductId"), "Product.Oid");
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProductInProject_IO_Module, "IO address"), "IoChannel.Address");
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProductInProject_IO_Module, "Position"), "IoChannel.Position");
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProductInProject_IO_Module, "Priority"), "IoSymbolic.Priority");
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProductInProject_IO_Module, "IOUnitId"), "IoChannel.IoUnit.Oid");
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProductInProject_IO_Module, "IsSpare"), "IoSymbolic.IsSpare");
            // "IO data type" maps to a row-level DataTypeAsString, unlike its neighbours, which go
            // through IoSymbolic or IoChannel.
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProductInProject_IO_Module, "IO data type"), "DataTypeAsString");

            // Same seven-entry attribute set as above, keyed to Product_attributes.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product_attributes, "Value"), "ValueAsText");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product_attributes, "Type"), "TypeAsString");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product_attributes, "Attributegroup"), "Group");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product_attributes, "Variable"), "CadFieldName");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product_attributes, "Read only"), "ReadOnly");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product_attributes, "Has relation"), "HasRelation");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product_attributes, "Original value"), "ValueOriginal");

            // Electrical_module_Module_attributes becomes "Electrical module Module attributes"
            // through FilterTable. Every underscore becomes a space while the capitals stay put.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_module_Module_attributes, "Value"), "ValueAsText");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_module_Module_attributes, "Type"), "TypeAsString");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_module_Module_attributes, "Attributegroup"), "Group");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_module_Module_attributes, "Variable"), "CadFieldName");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_module_Module_attributes, "Read only"), "ReadOnly");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_module_Module_attributes, "Has relation"), "HasRelation");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_module_Module_attributes, "Original value"), "ValueOriginal");

            // Attribute set for the logical module table.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_module_Module_attributes, "Value"), "ValueAsText");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_module_Module_attributes, "Type"), "TypeAsString");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_module_Module_attributes, "Attributegroup"), "Group");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_module_Module_attributes, "Variable"), "CadFieldName");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_module_Module_attributes, "Read only"), "ReadOnly");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_module_Module_attributes, "Has relation"), "HasRelation");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_module_Module_attributes, "Original value"), "ValueOriginal");

            // Attribute set for the SCADA module table.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_module_Module_attributes, "Value"), "ValueAsText");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_module_Module_attributes, "Type"), "TypeAsString");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_module_Module_attributes, "Attributegroup"), "Group");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_module_Module_attributes, "Variable"), "CadFieldName");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_module_Module_attributes, "Read only"), "ReadOnly");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_module_Module_attributes, "Has relation"), "HasRelation");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_module_Module_attributes, "Original value"), "ValueOriginal");

            // Attribute set for the document module table.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Document_module_Module_attributes, "Value"), "ValueAsText");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Document_module_Module_attributes, "Type"), "TypeAsString");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Document_module_Module_attributes, "Attributegroup"), "Group");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Document_module_Module_attributes, "Variable"), "CadFieldName");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Document_module_Module_attributes, "Read only"), "ReadOnly");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Document_module_Module_attributes, "Has relation"), "HasRelation");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Document_module_Module_attributes, "Original value"), "ValueOriginal");

            // Attribute set for the SCADA template table.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_templates_Module_attributes, "Value"), "ValueAsText");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_templates_Module_attributes, "Type"), "TypeAsString");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_templates_Module_attributes, "Attributegroup"), "Group");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_templates_Module_attributes, "Variable"), "CadFieldName");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_templates_Module_attributes, "Read only"), "ReadOnly");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_templates_Module_attributes, "Has relation"), "HasRelation");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_templates_Module_attributes, "Original value"), "ValueOriginal");

            // Attribute set for the logical template table.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_templates_Module_attributes, "Value"), "ValueAsText");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_templates_Module_attributes, "Type"), "TypeAsString");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_templates_Module_attributes, "Attributegroup"), "Group");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_templates_Module_attributes, "Variable"), "CadFieldName");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_templates_Module_attributes, "Read only"), "ReadOnly");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_templates_Module_attributes, "Has relation"), "HasRelation");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_templates_Module_attributes, "Original value"), "ValueOriginal");

            // Attribute set for Module_Attributes_In_Relation, which maps "Has relation" to
            // HasRelation like the other tables.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Module_Attributes_In_Relation, "Value"), "ValueAsText");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Module_Attributes_In_Relation, "Type"), "TypeAsString");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Module_Attributes_In_Relation, "Attributegroup"), "Group");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Module_Attributes_In_Relation, "Variable"), "CadFieldName");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Module_Attributes_In_Relation, "Read only"), "ReadOnly");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Module_Attributes_In_Relation, "Has relation"), "HasRelation");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Module_Attributes_In_Relation, "Original value"), "ValueOriginal");

            #endregion

            #region Article details

            #region Add user defined attributes

            // Adds 100 numbered columns to each of six tables, 600 entries in all, before the
            // fixed article columns. Scada_module_Article_attributes is not in this loop, so it
            // receives only its fifteen fixed article columns below.
            for (int i = 1; i <= 100; i++)
            {
                // The key text and the property segment share the same spelling, so the caller's
                // filter must name the columns exactly as "UserDefind1" through "UserDefind100".
                var defaultPropertyName = $"UserDefind{i}";
                // Worked example with i = 7: the key is "UserDefind7" and the value
                // "Article.UserDefind7". Because matching includes the brackets, "[UserDefind7]"
                // is not found inside "[UserDefind70]". The rewritten "[Article.UserDefind7]" does
                // not contain "[UserDefind7]" either, since a dot sits between the bracket and the
                // name.
                var articlePropertyName = $"Article.{defaultPropertyName}";
                ret.Add(new KeyValuePair<TableType, string>(TableType.Product_article_attributes, defaultPropertyName), articlePropertyName);
                ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_module_article_attributes, defaultPropertyName), articlePropertyName);
                ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_module_article_attributes, defaultPropertyName), articlePropertyName);
                ret.Add(new KeyValuePair<TableType, string>(TableType.Document_module_article_attributes, defaultPropertyName), articlePropertyName);
                ret.Add(new KeyValuePair<TableType, string>(TableType.Project_Article_attributes_project_overview, defaultPropertyName), articlePropertyName);
                // ProjectProduct_ProductInProject also gets "IdProduct" and the fifteen fixed
                // article columns. None of those names has the "UserDefind" form, so these 100
                // Adds cannot hit a repeated key.
                ret.Add(new KeyValuePair<TableType, string>(TableType.ProjectProduct_ProductInProject, defaultPropertyName), articlePropertyName);
            }

            #endregion


            // The fifteen fixed article columns, all routed through Article. The same fifteen
            // names and paths are repeated below for each article-bearing table.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product_article_attributes, "Article number"), "Article.Article_number");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product_article_attributes, "Description1"), "Article.Description1");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product_article_attributes, "Description2"), "Article.Description2");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product_article_attributes, "Description3"), "Article.Description3");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product_article_attributes, "EAN code"), "Article.EAN_code");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product_article_attributes, "Manufacturer code"), "Article.Manufacturer_code");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product_article_attributes, "Manufacturer name"), "Article.Manufacturer_name");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product_article_attributes, "Order number"), "Article.Order_number");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product_article_attributes, "Product group"), "Article.Product_group");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product_article_attributes, "Remark1"), "Article.Remark1");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product_article_attributes, "Remark2"), "Article.Remark2");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product_article_attributes, "Spare part factor"), "Article.Spare_part_factor");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product_article_attributes, "Supplier code"), "Article.Supplier_code");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product_article_attributes, "Supplier name"), "Article.Supplier_name");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product_article_attributes, "Type number"), "Article.Type_number");

            // Article columns for Electrical_module_article_attributes.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_module_article_attributes, "Article number"), "Article.Article_number");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_module_article_attributes, "Description1"), "Article.Description1");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_module_article_attributes, "Description2"), "Article.Description2");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_module_article_attributes, "Description3"), "Article.Description3");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_module_article_attributes, "EAN code"), "Article.EAN_code");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_module_article_attributes, "Manufacturer code"), "Article.Manufacturer_code");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_module_article_attributes, "Manufacturer name"), "Article.Manufacturer_name");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_module_article_attributes, "Order number"), "Article.Order_number");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_module_article_attributes, "Product group"), "Article.Product_group");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_module_article_attributes, "Remark1"), "Article.Remark1");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_module_article_attributes, "Remark2"), "Article.Remark2");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_module_article_attributes, "Spare part factor"), "Article.Spare_part_factor");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_module_article_attributes, "Supplier code"), "Article.Supplier_code");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_module_article_attributes, "Supplier name"), "Article.Supplier_name");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_module_article_attributes, "Type number"), "Article.Type_number");

            // Article columns for Logical_module_article_attributes.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_module_article_attributes, "Article number"), "Article.Article_number");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_module_article_attributes, "Description1"), "Article.Description1");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_module_article_attributes, "Description2"), "Article.Description2");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_module_article_attributes, "Description3"), "Article.Description3");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_module_article_attributes, "EAN code"), "Article.EAN_code");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_module_article_attributes, "Manufacturer code"), "Article.Manufacturer_code");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_module_article_attributes, "Manufacturer name"), "Article.Manufacturer_name");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_module_article_attributes, "Order number"), "Article.Order_number");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_module_article_attributes, "Product group"), "Article.Product_group");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_module_article_attributes, "Remark1"), "Article.Remark1");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_module_article_attributes, "Remark2"), "Article.Remark2");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_module_article_attributes, "Spare part factor"), "Article.Spare_part_factor");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_module_article_attributes, "Supplier code"), "Article.Supplier_code");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_module_article_attributes, "Supplier name"), "Article.Supplier_name");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_module_article_attributes, "Type number"), "Article.Type_number");

            // The capital A in Scada_module_Article_attributes survives FilterTable ("Scada module
            // Article attributes"). Because the table name comparison is ordinal, a caller key
            // written with a lowercase "article" matches nothing here.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_module_Article_attributes, "Article number"), "Article.Article_number");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_module_Article_attributes, "Description1"), "Article.Description1");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_module_Article_attributes, "Description2"), "Article.Description2");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_module_Article_attributes, "Description3"), "Article.Description3");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_module_Article_attributes, "EAN code"), "Article.EAN_code");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_module_Article_attributes, "Manufacturer code"), "Article.Manufacturer_code");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_module_Article_attributes, "Manufacturer name"), "Article.Manufacturer_name");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_module_Article_attributes, "Order number"), "Article.Order_number");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_module_Article_attributes, "Product group"), "Article.Product_group");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_module_Article_attributes, "Remark1"), "Article.Remark1");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_module_Article_attributes, "Remark2"), "Article.Remark2");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_module_Article_attributes, "Spare part factor"), "Article.Spare_part_factor");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_module_Article_attributes, "Supplier code"), "Article.Supplier_code");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_module_Article_attributes, "Supplier name"), "Article.Supplier_name");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_module_Article_attributes, "Type number"), "Article.Type_number");

            // Article columns for Document_module_article_attributes.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Document_module_article_attributes, "Article number"), "Article.Article_number");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Document_module_article_attributes, "Description1"), "Article.Description1");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Document_module_article_attributes, "Description2"), "Article.Description2");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Document_module_article_attributes, "Description3"), "Article.Description3");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Document_module_article_attributes, "EAN code"), "Article.EAN_code");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Document_module_article_attributes, "Manufacturer code"), "Article.Manufacturer_code");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Document_module_article_attributes, "Manufacturer name"), "Article.Manufacturer_name");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Document_module_article_attributes, "Order number"), "Article.Order_number");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Document_module_article_attributes, "Product group"), "Article.Product_group");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Document_module_article_attributes, "Remark1"), "Article.Remark1");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Document_module_article_attributes, "Remark2"), "Article.Remark2");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Document_module_article_attributes, "Spare part factor"), "Article.Spare_part_factor");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Document_module_article_attributes, "Supplier code"), "Article.Supplier_code");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Document_module_article_attributes, "Supplier name"), "Article.Supplier_name");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Document_module_article_attributes, "Type number"), "Article.Type_number");

            // Article columns for the project-overview table, whose table name becomes "Project
            // Article attributes project overview".
            ret.Add(new KeyValuePair<TableType, string>(TableType.Project_Article_attributes_project_overview, "Article number"), "Article.Article_number");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Project_Article_attributes_project_overview, "Description1"), "Article.Description1");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Project_Article_attributes_project_overview, "Description2"), "Article.Description2");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Project_Article_attributes_project_overview, "Description3"), "Article.Description3");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Project_Article_attributes_project_overview, "EAN code"), "Article.EAN_code");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Project_Article_attributes_project_overview, "Manufacturer code"), "Article.Manufacturer_code");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Project_Article_attributes_project_overview, "Manufacturer name"), "Article.Manufacturer_name");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Project_Article_attributes_project_overview, "Order number"), "Article.Order_number");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Project_Article_attributes_project_overview, "Product group"), "Article.Product_group");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Project_Article_attributes_project_overview, "Remark1"), "Article.Remark1");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Project_Article_attributes_project_overview, "Remark2"), "Article.Remark2");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Project_Article_attributes_project_overview, "Spare part factor"), "Article.Spare_part_factor");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Project_Article_attributes_project_overview, "Supplier code"), "Article.Supplier_code");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Project_Article_attributes_project_overview, "Supplier name"), "Article.Supplier_name");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Project_Article_attributes_project_overview, "Type number"), "Article.Type_number");

            // Article columns for ProjectProduct_ProductInProject, alongside its "IdProduct" and
            // numbered user-defined entries.
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProjectProduct_ProductInProject, "Article number"), "Article.Article_number");
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProjectProduct_ProductInProject, "Description1"), "Article.Description1");
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProjectProduct_ProductInProject, "Description2"), "Article.Description2");
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProjectProduct_ProductInProject, "Description3"), "Article.Description3");
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProjectProduct_ProductInProject, "EAN code"), "Article.EAN_code");
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProjectProduct_ProductInProject, "Manufacturer code"), "Article.Manufacturer_code");
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProjectProduct_ProductInProject, "Manufacturer name"), "Article.Manufacturer_name");
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProjectProduct_ProductInProject, "Order number"), "Article.Order_number");
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProjectProduct_ProductInProject, "Product group"), "Article.Product_group");
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProjectProduct_ProductInProject, "Remark1"), "Article.Remark1");
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProjectProduct_ProductInProject, "Remark2"), "Article.Remark2");
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProjectProduct_ProductInProject, "Spare part factor"), "Article.Spare_part_factor");
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProjectProduct_ProductInProject, "Supplier code"), "Article.Supplier_code");
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProjectProduct_ProductInProject, "Supplier name"), "Article.Supplier_name");
            ret.Add(new KeyValuePair<TableType, string>(TableType.ProjectProduct_ProductInProject, "Type number"), "Article.Type_number");
            #endregion

            #region IO list and IO modules

            // The IO set again, for Product_IO_Module. Its entries are identical to those for
            // ProductInProject_IO_Module.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product_IO_Module, "IO symbolic"), "IoSymbolic.Symbolic");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product_IO_Module, "IO text"), "IoSymbolic.LanguageValue");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product_IO_Module, "I/OTypeId"), "IoSymbolic.IoType.Oid");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product_IO_Module, "PanelId"), "Panel.Oid");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product_IO_Module, "ProductId"), "Product.Oid");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product_IO_Module, "IO address"), "IoChannel.Address");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product_IO_Module, "Position"), "IoChannel.Position");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product_IO_Module, "Priority"), "IoSymbolic.Priority");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product_IO_Module, "IOUnitId"), "IoChannel.IoUnit.Oid");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product_IO_Module, "IsSpare"), "IoSymbolic.IsSpare");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Product_IO_Module, "IO data type"), "DataTypeAsString");

            // The IO set again, for Electrical_module_IO_Module.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_module_IO_Module, "IO symbolic"), "IoSymbolic.Symbolic");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_module_IO_Module, "IO text"), "IoSymbolic.LanguageValue");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_module_IO_Module, "I/OTypeId"), "IoSymbolic.IoType.Oid");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_module_IO_Module, "PanelId"), "Panel.Oid");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_module_IO_Module, "ProductId"), "Product.Oid");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_module_IO_Module, "IO address"), "IoChannel.Address");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_module_IO_Module, "Position"), "IoChannel.Position");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_module_IO_Module, "Priority"), "IoSymbolic.Priority");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_module_IO_Module, "IOUnitId"), "IoChannel.IoUnit.Oid");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_module_IO_Module, "IsSpare"), "IoSymbolic.IsSpare");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_module_IO_Module, "IO data type"), "DataTypeAsString");

            // Only table names pass through FilterTable. Column names are used verbatim, so this
            // entry matches "[In_use]" with its underscore and not "[In use]".
            ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_module_panel, "In_use"), "InUse");
            #endregion

            #region file typical brosers

            // Electrical typicals read through TypicalElectrical, and "Manufacturer" follows three
            // levels to a Name. "New template" on the last line of this block maps to a property
            // on the row itself.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_typicals, "Manufacturer"), "TypicalElectrical.PluginModuleSetting.Name");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_typicals, "Filename"), "TypicalElectrical.FileName");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_typicals, "Import date"), "TypicalElectrical.FileDate");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_typicals, "User"), "TypicalElectrical.UserName");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_typicals, "In use"), "TypicalElectrical.InUse");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Electrical_typicals, "New template"), "NewTemplate");

            // Logical typicals read through TypicalSoftware, as do the SCADA tables below. They
            // differ only in which template-type object supplies "Template type" and in the name
            // of the template-id column.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_typicals, "Manufacturer"), "TypicalSoftware.PluginModuleSetting.Name");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_typicals, "Filename"), "TypicalSoftware.FileName");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_typicals, "Import date"), "TypicalSoftware.FileDate");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_typicals, "User"), "TypicalSoftware.UserName");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_typicals, "In use"), "TypicalSoftware.InUse");
            // Logical tables take their template type from TemplateTypeLogical, while the SCADA
            // blocks use TemplateTypeScada.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_typicals, "Template type"), "TemplateTypeLogical.Name");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_typicals, "LogicalTemplateId"), "TemplateSoftware.Oid");

            // Logical_template_typicals repeats the Logical_typicals entries exactly.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_template_typicals, "Manufacturer"), "TypicalSoftware.PluginModuleSetting.Name");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_template_typicals, "Filename"), "TypicalSoftware.FileName");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_template_typicals, "Import date"), "TypicalSoftware.FileDate");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_template_typicals, "User"), "TypicalSoftware.UserName");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_template_typicals, "In use"), "TypicalSoftware.InUse");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_template_typicals, "Template type"), "TemplateTypeLogical.Name");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_template_typicals, "LogicalTemplateId"), "TemplateSoftware.Oid");

            // SCADA typicals use "ScadaTemplateId" as the column name but the same
            // TemplateSoftware.Oid target as the logical tables.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_typicals, "Manufacturer"), "TypicalSoftware.PluginModuleSetting.Name");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_typicals, "Filename"), "TypicalSoftware.FileName");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_typicals, "Import date"), "TypicalSoftware.FileDate");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_typicals, "User"), "TypicalSoftware.UserName");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_typicals, "In use"), "TypicalSoftware.InUse");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_typicals, "Template type"), "TemplateTypeScada.Name");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_typicals, "ScadaTemplateId"), "TemplateSoftware.Oid");

            // Scada_template_typicals repeats the Scada_typicals entries exactly.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_template_typicals, "Manufacturer"), "TypicalSoftware.PluginModuleSetting.Name");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_template_typicals, "Filename"), "TypicalSoftware.FileName");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_template_typicals, "Import date"), "TypicalSoftware.FileDate");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_template_typicals, "User"), "TypicalSoftware.UserName");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_template_typicals, "In use"), "TypicalSoftware.InUse");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_template_typicals, "Template type"), "TemplateTypeScada.Name");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_template_typicals, "ScadaTemplateId"), "TemplateSoftware.Oid");

            // Document typicals have no Manufacturer column and read through Typical rather than
            // TypicalSoftware or TypicalElectrical.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Document_typicals, "Filename"), "Typical.FileName");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Document_typicals, "Import date"), "Typical.FileDate");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Document_typicals, "User"), "Typical.UserName");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Document_typicals, "In use"), "Typical.InUse");

            #endregion

            #region Panel view

            // A single-entry table; only "[In use]" is rewritten.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Panels, "In use"), "InUse");

            // The id-style names map to Oid properties of related objects, except "IdProduct",
            // which maps to the row's own Id, as in the project tables.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Panel_ProductInProject, "IdProduct"), "Id");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Panel_ProductInProject, "ProjectProductId"), "ProductStructureBase.Oid");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Panel_ProductInProject, "ValueSetId"), "ValueSet.Oid");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Panel_ProductInProject, "PanelId"), "Panel.Oid");

            // The IO set again, for Panel_IO_Module.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Panel_IO_Module, "IO symbolic"), "IoSymbolic.Symbolic");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Panel_IO_Module, "IO text"), "IoSymbolic.LanguageValue");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Panel_IO_Module, "I/OTypeId"), "IoSymbolic.IoType.Oid");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Panel_IO_Module, "PanelId"), "Panel.Oid");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Panel_IO_Module, "ProductId"), "Product.Oid");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Panel_IO_Module, "IO address"), "IoChannel.Address");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Panel_IO_Module, "Position"), "IoChannel.Position");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Panel_IO_Module, "Priority"), "IoSymbolic.Priority");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Panel_IO_Module, "IOUnitId"), "IoChannel.IoUnit.Oid");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Panel_IO_Module, "IsSpare"), "IoSymbolic.IsSpare");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Panel_IO_Module, "IO data type"), "DataTypeAsString");

            // Project specifications carry five of the seven attribute names. "[Read only]" and
            // "[Has relation]" in such a filter are left as written.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Project_specifications, "Value"), "ValueAsText");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Project_specifications, "Attributegroup"), "Group");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Project_specifications, "Type"), "TypeAsString");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Project_specifications, "Variable"), "CadFieldName");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Project_specifications, "Original value"), "ValueOriginal");

            // Panel specifications use the same five names as project specifications.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Panel_specifications, "Value"), "ValueAsText");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Panel_specifications, "Attributegroup"), "Group");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Panel_specifications, "Type"), "TypeAsString");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Panel_specifications, "Variable"), "CadFieldName");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Panel_specifications, "Original value"), "ValueOriginal");
            #endregion

            // Two names on one table lead to Name on two different related objects, so
            // "[Manufacturer]" and "[Manufacturer group]" are distinct matches. Brackets stop the
            // shorter name from matching inside the longer one.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Manufacturers, "Manufacturer group"), "ManufacturerGroup.Name");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Manufacturers, "Manufacturer"), "Manufacturer.Name");

            // Single entry for Logical_locations.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_locations, "Sequence number"), "SequenceNumber");

            // Single entry for Scada_locations.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_locations, "Sequence number"), "SequenceNumber");

            // Logical and SCADA templates share nine column names. They differ only in the
            // location column and its target.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_templates, "Address prefix"), "AddressPrefix");
            // The key includes a trailing space. Matching is exact, so only the bracketed text
            // "[Type prefix ]", with the space before the closing bracket, is rewritten to
            // "[TypePrefix]".
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_templates, "Type prefix "), "TypePrefix");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_templates, "Manufacturer"), "TemplateTypical.TypicalSoftware.PluginModuleSetting.Name");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_templates, "Symbol prefix"), "PrefixSymbol");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_templates, "Symbol suffix"), "SuffixSymbol");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_templates, "Symbol comment"), "SymbolComment");
            // "Order" maps to ProcessOrder. The bracketed match means the text "Order" inside
            // other names such as "[Order number]" is untouched.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_templates, "Order"), "ProcessOrder");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_templates, "Type"), "TemplateTypical.TypeAsString");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Logical_templates, "LogicalLocationId"), "LogicalLocation.Oid");

            // Template entries for SCADA, mirroring the logical block apart from the location id.
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_templates, "Address prefix"), "AddressPrefix");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_templates, "Type prefix "), "TypePrefix");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_templates, "Manufacturer"), "TemplateTypical.TypicalSoftware.PluginModuleSetting.Name");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_templates, "Symbol prefix"), "PrefixSymbol");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_templates, "Symbol suffix"), "SuffixSymbol");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_templates, "Symbol comment"), "SymbolComment");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_templates, "Order"), "ProcessOrder");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_templates, "Type"), "TemplateTypical.TypeAsString");
            ret.Add(new KeyValuePair<TableType, string>(TableType.Scada_templates, "ScadaLocationId"), "ScadaLocation.Oid");
            // Returns the freshly built dictionary. The caller owns it and it is not cached, so
            // every GetReMappedFilterStrings call pays the full build cost, including the
            // 600-entry loop.
            return ret;
        }

        /// <summary>
        /// Public entry point. The input maps a table name, in the form FilterTable produces, to a
        /// filter string; the result has the same keys with rewritten filter strings. A null input
        /// dictionary makes the foreach throw NullReferenceException, and an empty one returns an
        /// empty dictionary.
        /// </summary>
        public Dictionary<string, string> GetReMappedFilterStrings(Dictionary<string, string> filterStringDictionary)
        {
            // The lookup is built once here and passed down, so it is shared by all pairs in this
            // call rather than rebuilt for each filter string.
            var mapper = GetReportFilterStringMapper();

            // A new output dictionary; the input dictionary is not modified.
            var mappedFilterStrings = new Dictionary<string, string>();
            // Pairs are processed one at a time and independently, so one table's filter never
            // affects another's.
            foreach (var filterString in filterStringDictionary)
            {
                // The returned pair always carries the input key unchanged.
                var remappedFilterString = GetReMappedFilterString(filterString, mapper);
                // Add cannot see a repeated key here, because the keys come from the input
                // dictionary, which already holds each key once.
                mappedFilterStrings.Add(remappedFilterString.Key, remappedFilterString.Value);
            }
            // The output holds exactly as many entries as the input.
            return mappedFilterStrings;
        }

        /// <summary>
        /// Rewrites one filter string. It first narrows the lookup to the table named by the pair's
        /// key, then replaces every bracketed column name from that narrowed set that appears in
        /// the filter.
        /// </summary>
        private KeyValuePair<string, string> GetReMappedFilterString(KeyValuePair<string, string> filterStringPair, Dictionary<KeyValuePair<TableType, string>, string>  mapper)
        {
            // Scans the whole lookup to pick this table's entries, so the cost of each filter
            // string grows with the size of the full lookup, not just the table's share.
            var tableSpecificPropertyNameMapper = GetReportFilterStringMapperByTableType(filterStringPair.Key, mapper);

            // The value may be null. If the table has no entries the loop body never runs and null
            // is returned as is; otherwise the Contains call throws NullReferenceException.
            var filterString = filterStringPair.Value;
            // Replacements are applied one after another to the evolving string, so a later entry
            // sees the output of earlier ones.
            foreach (var item in tableSpecificPropertyNameMapper)
            {
                // Wrapping the name in brackets limits the match to a whole bracketed column
                // reference. "[Active]" cannot match inside "[IsActive]", because the opening
                // bracket must come directly before the name.
                var propertyName = "[" + item.Key + "]";
                // Contains and Replace on strings both compare ordinally, so matching is
                // case-sensitive: "[active]" is not rewritten for a table whose key is "Active".
                if (filterString.Contains(propertyName))
                {
                    var defaultPropertyName = "[" + item.Value + "]";
                    // Replace changes every occurrence, so "[Active] = True Or [Active] Is Null"
                    // has both references rewritten in one step.
                    filterString = filterString.Replace(propertyName, defaultPropertyName);
                }
            }

            // The key is passed through untouched; only the filter text changes.
            return new KeyValuePair<string, string>(filterStringPair.Key, filterString);
        }

        /// <summary>
        /// Returns the column-name to property-path entries for one table, identified by its text
        /// form. An unknown or misspelled table name yields an empty dictionary, which makes the
        /// caller return the filter unchanged.
        /// </summary>
        private Dictionary<string, string> GetReportFilterStringMapperByTableType(string tableType, Dictionary<KeyValuePair<TableType, string>, string> mapper)
        {
            var ret = new Dictionary<string, string>();

            // Every lookup entry is visited, and FilterTable is called for each, so each visit
            // converts an enum value to text.
            foreach (var item in mapper)
            {
                var key = item.Key;
                // Uses string ==, an ordinal, case-sensitive comparison. For example, "Selection
                // lists" matches Selection_lists but "selection lists" and "Selection_lists" do
                // not.
                if (FilterTable(key.Key) == tableType)
                {
                    // Only the column name becomes the key here. Within one table type each column
                    // name appears once in the lookup, so this Add does not meet a repeated key
                    // for a given table.
                    ret.Add(key.Value, item.Value);
                }
            }
            // Possibly empty. Each call builds its own result and nothing is cached.
            return ret;
        }


        /// <summary>
        /// Produces the table name that callers of GetReMappedFilterStrings must use as keys. It is
        /// internal, so other code in the assembly can produce matching keys.
        /// </summary>
        internal string FilterTable(TableType tableType)
        {
            // Swaps every underscore in the enum member name for a space and leaves case alone.
            // For example, Electrical_module_IO_Module becomes "Electrical module IO Module", and
            // a name with no underscores, such as Projects, is returned as is.
            return tableType.ToString().Replace('_', ' ');
        }
    }
}
