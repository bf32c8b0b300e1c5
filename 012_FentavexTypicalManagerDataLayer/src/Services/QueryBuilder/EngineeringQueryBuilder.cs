/*
 * Builds the SQL text used to read one project's engineering data: the product tree, document,
 * electrical, I/O, logical and SCADA modules, their templates, and the attributes of those
 * templates. Most builders take a nullable attribute filter id and use it only as a switch between
 * an all-rows query and a filtered query; the id's value is never written into the text. Every
 * query except the allowed-signal-type query limits rows with a @ProjectId parameter. Filtered
 * variants and the attribute-selection queries also reference @AttributeFilterId, so the caller
 * must bind those parameters when it runs the returned string. Column and table names are
 * interpolated from the definition classes, and module type names are spliced in as quoted
 * literals.
 */
using Fentavex.TypicalManager.DataLayer.Definition;
using Fentavex.TypicalManager.DataLayer.Definition.Views;

namespace Fentavex.TypicalManager.DataLayer.Services.QueryBuilder
{
    internal class EngineeringQueryBuilder
    {
        #region Mathods

        /// <summary>
        /// return project of the product tree, where the project product oid is sequence number as path id
        /// </summary>
        internal string CreateSelectProjectProductAsPath()
        {
            // Reads InternalProjectProductPath filtered only by project, so the result has four
            // columns and one row for each source row of @ProjectId. The query has no ORDER BY, so
            // rows come back in no fixed order; any tree order has to come from the returned path
            // column or from the caller.
            return $@"SELECT {InternalProjectProductPath.ProjectProductOid}
	                ,{InternalProjectProductPath.FullTagCodeDescription}
	                ,{InternalProjectProductPath.FullProductNameTranslation}
	                ,{InternalProjectProductPath.ProductSequenceNumberAsPath}
                FROM InternalProjectProductPath 
                WHERE {InternalProjectProductPath.ProjectOid} = @ProjectId";
        }

        /// <summary>
        /// create selection string on ProjectproductViewLayer object
        /// </summary>
        internal string CreateSelectProjectProducts(int? attributeFilterId)
        {
            // Only the presence of the filter id is tested here. A value of 0 still counts as
            // present: attributeFilterId = 0 selects the filtered query, and the caller must bind
            // @AttributeFilterId = 0. A null value selects the all-rows query, which references
            // only @ProjectId.
            if (!attributeFilterId.HasValue)
            {
                // The all-rows result has eighteen columns. It is the filtered result without its
                // leading AttributeFilterId column, with the remaining product columns in the same
                // order.
                return CreateSelectProjectProductsAllRows();
            }

            // The filtered view returns only rows whose filter id equals the bound
            // @AttributeFilterId. An id that has no rows in the view for this project therefore
            // gives an empty result, not the full product list.
            return CreateSelectProjectProductsAttributeFilter();
        }

        private static string CreateSelectProjectProductsAttributeFilter()
        {
            // Both conditions are joined with AND, so a row is returned only when it belongs to
            // @ProjectId and carries the requested filter id. The view name after FROM is literal
            // text, while the selected columns come from the
            // ViewEngineeringProjectProductsAttributeFilter members, so renaming the view means
            // changing both places.
            return $@"
                SELECT {ViewEngineeringProjectProductsAttributeFilter.AttributeFilterId}
                    ,{ViewEngineeringProjectProductsAttributeFilter.ExternalRefId}
                    ,{ViewEngineeringProjectProductsAttributeFilter.GuiPresentationType}
                    ,{ViewEngineeringProjectProductsAttributeFilter.InstanceProductGlobalId}
                    ,{ViewEngineeringProjectProductsAttributeFilter.LibraryProductOid}
                    ,{ViewEngineeringProjectProductsAttributeFilter.ParentProjectProductOid}
                    ,{ViewEngineeringProjectProductsAttributeFilter.ProductId}
                    ,{ViewEngineeringProjectProductsAttributeFilter.Description}
                    ,{ViewEngineeringProjectProductsAttributeFilter.ProductNameExtra}
                    ,{ViewEngineeringProjectProductsAttributeFilter.ProductNameTranslated}
                    ,{ViewEngineeringProjectProductsAttributeFilter.ProductSequenceNumber}
                    ,{ViewEngineeringProjectProductsAttributeFilter.ProjectOid}
                    ,{ViewEngineeringProjectProductsAttributeFilter.ProductStructureBaseOid}
                    ,{ViewEngineeringProjectProductsAttributeFilter.StructureCode}
                    ,{ViewEngineeringProjectProductsAttributeFilter.StructureGlobalId}
                    ,{ViewEngineeringProjectProductsAttributeFilter.StructureId}
                    ,{ViewEngineeringProjectProductsAttributeFilter.TagCodeDescriptionExtra}
                    ,{ViewEngineeringProjectProductsAttributeFilter.TagCodeDescription}
                    ,{ViewEngineeringProjectProductsAttributeFilter.TagId}
                FROM ViewEngineeringProjectProductsAttributeFilter
                WHERE {ViewEngineeringProjectProductsAttributeFilter.ProjectOid} = @ProjectId 
	                AND {ViewEngineeringProjectProductsAttributeFilter.AttributeFilterId} = @AttributeFilterId";
        }

        /// <summary>
        /// All projectproducts in the tree
        /// </summary>
        private static string CreateSelectProjectProductsAllRows()
        {
            // Same columns as the filtered query except AttributeFilterId. Only @ProjectId is
            // referenced, so no filter parameter is needed for this text.
            return $@"
                SELECT {ViewEngineeringProjectProductsAllRows.ExternalRefId}
                    ,{ViewEngineeringProjectProductsAllRows.GuiPresentationType}
                    ,{ViewEngineeringProjectProductsAllRows.InstanceProductGlobalId}
                    ,{ViewEngineeringProjectProductsAllRows.LibraryProductOid}
                    ,{ViewEngineeringProjectProductsAllRows.ParentProjectProductOid}
                    ,{ViewEngineeringProjectProductsAllRows.ProductId}
                    ,{ViewEngineeringProjectProductsAllRows.Description}
                    ,{ViewEngineeringProjectProductsAllRows.ProductNameExtra}
                    ,{ViewEngineeringProjectProductsAllRows.ProductNameTranslated}
                    ,{ViewEngineeringProjectProductsAllRows.ProductSequenceNumber}
                    ,{ViewEngineeringProjectProductsAllRows.ProjectOid}
                    ,{ViewEngineeringProjectProductsAllRows.ProductStructureBaseOid}
                    ,{ViewEngineeringProjectProductsAllRows.StructureCode}
                    ,{ViewEngineeringProjectProductsAllRows.StructureGlobalId}
                    ,{ViewEngineeringProjectProductsAllRows.StructureId}
                    ,{ViewEngineeringProjectProductsAllRows.TagCodeDescriptionExtra}
                    ,{ViewEngineeringProjectProductsAllRows.TagCodeDescription}
                    ,{ViewEngineeringProjectProductsAllRows.TagId}
                FROM ViewEngineeringProjectProductsAllRows
                WHERE {ViewEngineeringProjectProductsAllRows.ProjectOid} = @ProjectId";
        }

        internal string CreateSelectAttributesByModuleSelection(string moduleTypeName)
        {
            // Doubling each single quote keeps the name inside the SQL string literal it is
            // spliced into. For example, Pump'A becomes Pump''A, and the clause reads LIKE
            // '%.Pump''A'. A null name stays null and is interpolated as an empty string, which
            // gives LIKE '%.' and matches only type names that end in a dot. The characters % and
            // _ are not changed, so they keep their LIKE wildcard meaning inside the name.
            var escapedModuleTypeName = moduleTypeName?.Replace("'", "''");
            // The pattern '%.name' anchors the name at the end, after a dot. With moduleTypeName
            // Valve, the type names Core.Valve and A.B.Valve match, but Valve with no dot and
            // Core.ValveX do not. Whether the match is case sensitive depends on the database
            // collation, not on this code.
            return $@"
            SELECT  {ViewEngineeringAttributesByModuleSelection.InstanceProductId}
                    ,{ViewEngineeringAttributesByModuleSelection.ProductModuleId}
                    ,{ViewEngineeringAttributesByModuleSelection.ProductAttributeId}
                    ,{ViewEngineeringAttributesByModuleSelection.AttributeFilter}
            FROM ViewEngineeringAttributesByModuleSelection
            WHERE {ViewEngineeringAttributesByModuleSelection.ProjectOid} = @ProjectId
                 AND {ViewEngineeringAttributesByModuleSelection.AttributeFilter} = @AttributeFilterId
                 AND {ViewEngineeringAttributesByModuleSelection.ModuleTypeName} LIKE '%.{escapedModuleTypeName}'";
        }

        /// <summary>
        /// Same parameters and suffix matching as the module-selection query, but the rows come
        /// from ViewEngineeringAttributesByAttributeSelection. Both queries select members with the
        /// same four names, so their results have the same shape when read by column name.
        /// </summary>
        internal string CreateSelectAttributesByAttributeSelection(string moduleTypeName)
        {
            // Quotes are doubled exactly as in the module-selection query, and a null name again
            // produces the pattern '%.'.
            var escapedModuleTypeName = moduleTypeName?.Replace("'", "''");
            // The AttributeFilter column must equal @AttributeFilterId, so attributes come back
            // only for the requested filter. The suffix match on ModuleTypeName then narrows them
            // to modules of the requested type within @ProjectId.
            return $@"
            SELECT  {ViewEngineeringAttributesByAttributeSelection.InstanceProductId}
                    ,{ViewEngineeringAttributesByAttributeSelection.ProductModuleId}
                    ,{ViewEngineeringAttributesByAttributeSelection.ProductAttributeId}
                    ,{ViewEngineeringAttributesByAttributeSelection.AttributeFilter}
            FROM ViewEngineeringAttributesByAttributeSelection
            WHERE {ViewEngineeringAttributesByAttributeSelection.ProjectOid} = @ProjectId
                 AND {ViewEngineeringAttributesByAttributeSelection.AttributeFilter} = @AttributeFilterId
                 AND {ViewEngineeringAttributesByAttributeSelection.ModuleTypeName} LIKE '%.{escapedModuleTypeName}'";
        }

        /// <summary>
        /// For all modules where an attribute is selected
        /// </summary>
        internal string CreateSelectSelectedAttributesOfModule(string moduleTypeName)
        {
            // This query has neither an attribute filter condition nor an AttributeFilter column.
            // Only @ProjectId needs binding, and the result has three columns. The module type
            // name is quote-escaped the same way as in the two queries above.
            var escapedModuleTypeName = moduleTypeName?.Replace("'", "''");
            // Example: with moduleTypeName Motor and project 7, every row of project 7 whose
            // ModuleTypeName ends in .Motor, such as Lib.Motor, is returned. There is no DISTINCT,
            // so duplicate view rows are not collapsed.
            return $@"
            SELECT  {ViewEngineeringSelectedAttributesOfModule.InstanceProductId}
                    ,{ViewEngineeringSelectedAttributesOfModule.ProductModuleId}
                    ,{ViewEngineeringSelectedAttributesOfModule.ProductAttributeId}
            FROM ViewEngineeringSelectedAttributesOfModule
            WHERE {ViewEngineeringSelectedAttributesOfModule.ProjectOid} = @ProjectId
                 AND {ViewEngineeringSelectedAttributesOfModule.ModuleTypeName} LIKE '%.{escapedModuleTypeName}'";
        }

        /// <summary>
        /// Create selection string on ViewEngineeringDocumentModulesAttributeFilter
        /// </summary>
        internal string CreateSelectDocumentModules(int? attributeFilterId)
        {
            // Uses the same switch as the product queries. Null selects
            // ViewEngineeringDocumentModulesAllRows; any value, including 0, selects the filtered
            // view and requires @AttributeFilterId to be bound.
            if (!attributeFilterId.HasValue)
            {
                return CreateSelectDocumentModulesAllRows();
            }

            // The filtered text is fixed, so the same string comes back for every non-null filter
            // id. The actual id reaches the database only through the bound parameter.
            return CreateSelectDocumentModulesAttributeFilters();
        }

        private static string CreateSelectDocumentModulesAttributeFilters()
        {
            // Selects nineteen module columns, the same columns in the same order as the all-rows
            // variant. Unlike the product queries, the filter id is not part of the result, so the
            // two document-module results share one shape.
            return $@"
                    SELECT {ViewEngineeringDocumentModulesAttributeFilter.ExternalRefId}
                          ,{ViewEngineeringDocumentModulesAttributeFilter.InstanceProductGlobalId}
                          ,{ViewEngineeringDocumentModulesAttributeFilter.LibraryProductOid}
                          ,{ViewEngineeringDocumentModulesAttributeFilter.ModuleFunction}
                          ,{ViewEngineeringDocumentModulesAttributeFilter.ModuleGlobalId}
                          ,{ViewEngineeringDocumentModulesAttributeFilter.ModuleName}
                          ,{ViewEngineeringDocumentModulesAttributeFilter.Description}
                          ,{ViewEngineeringDocumentModulesAttributeFilter.ModuleSequenceNumber}
                          ,{ViewEngineeringDocumentModulesAttributeFilter.ProductId}
                          ,{ViewEngineeringDocumentModulesAttributeFilter.ProductNameExtra}
                          ,{ViewEngineeringDocumentModulesAttributeFilter.ProductNameTranslated}
                          ,{ViewEngineeringDocumentModulesAttributeFilter.ProjectOid}
                          ,{ViewEngineeringDocumentModulesAttributeFilter.ProductStructureBaseOid}
                          ,{ViewEngineeringDocumentModulesAttributeFilter.StructureCode}
                          ,{ViewEngineeringDocumentModulesAttributeFilter.StructureGlobalId}
                          ,{ViewEngineeringDocumentModulesAttributeFilter.StructureId}
                          ,{ViewEngineeringDocumentModulesAttributeFilter.TagCodeDescriptionExtra}
                          ,{ViewEngineeringDocumentModulesAttributeFilter.TagCodeDescription}
                          ,{ViewEngineeringDocumentModulesAttributeFilter.TagId}
                    FROM ViewEngineeringDocumentModulesAttributeFilter
                    WHERE {ViewEngineeringDocumentModulesAttributeFilter.ProjectOid} = @ProjectId AND
                          {ViewEngineeringDocumentModulesAttributeFilter.AttributeFilterId} = @AttributeFilterId";
        }

        private static string CreateSelectDocumentModulesAllRows()
        {
            // Project-only query over the all-rows view. Document-module rows carry no
            // ParentProjectProductOid or ProductSequenceNumber, unlike the product and I/O
            // queries, so they cannot be placed in the product tree from these columns alone.
            return $@"SELECT {ViewEngineeringDocumentModulesAllRows.ExternalRefId}
                          ,{ViewEngineeringDocumentModulesAllRows.InstanceProductGlobalId}
                          ,{ViewEngineeringDocumentModulesAllRows.LibraryProductOid}
                          ,{ViewEngineeringDocumentModulesAllRows.ModuleFunction}
                          ,{ViewEngineeringDocumentModulesAllRows.ModuleGlobalId}
                          ,{ViewEngineeringDocumentModulesAllRows.ModuleName}
                          ,{ViewEngineeringDocumentModulesAllRows.Description}
                          ,{ViewEngineeringDocumentModulesAllRows.ModuleSequenceNumber}
                          ,{ViewEngineeringDocumentModulesAllRows.ProductId}
                          ,{ViewEngineeringDocumentModulesAllRows.ProductNameExtra}
                          ,{ViewEngineeringDocumentModulesAllRows.ProductNameTranslated}
                          ,{ViewEngineeringDocumentModulesAllRows.ProjectOid}
                          ,{ViewEngineeringDocumentModulesAllRows.ProductStructureBaseOid}
                          ,{ViewEngineeringDocumentModulesAllRows.StructureCode}
                          ,{ViewEngineeringDocumentModulesAllRows.StructureGlobalId}
                          ,{ViewEngineeringDocumentModulesAllRows.StructureId}
                          ,{ViewEngineeringDocumentModulesAllRows.TagCodeDescriptionExtra}
                          ,{ViewEngineeringDocumentModulesAllRows.TagCodeDescription}
                          ,{ViewEngineeringDocumentModulesAllRows.TagId}
                    FROM ViewEngineeringDocumentModulesAllRows
                    WHERE {ViewEngineeringDocumentModulesAllRows.ProjectOid} = @ProjectId";
        }

        internal string CreateSelectDocumentTemplates(int? attributeFilterId)
        {
            if (!attributeFilterId.HasValue)
            {
                // The all-rows template text returns one more column than the filtered text, so
                // the column set of the result depends on whether a filter id was given.
                return CreateSelectDocumentTemplatesAllRows();
            }

            return CreateSelectDocumentTemplatesAttributeFilter();
        }

        private string CreateSelectDocumentTemplatesAllRows()
        {
            // Selects Level, Level1 to Level10, and the template fields, eighteen columns in all,
            // for @ProjectId only. The filtered variant does not select Level, so Level is present
            // only when no filter id was passed.
            return $@" SELECT {ViewEngineeringDocumentTemplatesAllRows.Level}
                          ,{ViewEngineeringDocumentTemplatesAllRows.Level1}
                          ,{ViewEngineeringDocumentTemplatesAllRows.Level2}
                          ,{ViewEngineeringDocumentTemplatesAllRows.Level3}
                          ,{ViewEngineeringDocumentTemplatesAllRows.Level4}
                          ,{ViewEngineeringDocumentTemplatesAllRows.Level5}
                          ,{ViewEngineeringDocumentTemplatesAllRows.Level6}
                          ,{ViewEngineeringDocumentTemplatesAllRows.Level7}
                          ,{ViewEngineeringDocumentTemplatesAllRows.Level8}
                          ,{ViewEngineeringDocumentTemplatesAllRows.Level9}
                          ,{ViewEngineeringDocumentTemplatesAllRows.Level10}
                          ,{ViewEngineeringDocumentTemplatesAllRows.Description}
                          ,{ViewEngineeringDocumentTemplatesAllRows.TemplateDocumentName}
                          ,{ViewEngineeringDocumentTemplatesAllRows.TemplateDocumentTypeName}
                          ,{ViewEngineeringDocumentTemplatesAllRows.TemplateName}
                          ,{ViewEngineeringDocumentTemplatesAllRows.TemplateSequenceNumber}
                          ,{ViewEngineeringDocumentTemplatesAllRows.LocationSequenceNumber}
                          ,{ViewEngineeringDocumentTemplatesAllRows.TemplateOid}
                    FROM ViewEngineeringDocumentTemplatesAllRows
                    WHERE {ViewEngineeringDocumentTemplatesAllRows.ProjectOid} = @ProjectId";
        }

        private string CreateSelectDocumentTemplatesAttributeFilter()
        {
            // The result has seventeen columns and no Level column. A reader shared with the
            // all-rows result finds Level missing whenever a filter is applied.
            return $@"SELECT {ViewEngineeringDocumentTemplatesAttributeFilter.Level1}
                        ,{ViewEngineeringDocumentTemplatesAttributeFilter.Level2}
                        ,{ViewEngineeringDocumentTemplatesAttributeFilter.Level3}
                        ,{ViewEngineeringDocumentTemplatesAttributeFilter.Level4}
                        ,{ViewEngineeringDocumentTemplatesAttributeFilter.Level5}
                        ,{ViewEngineeringDocumentTemplatesAttributeFilter.Level6}
                        ,{ViewEngineeringDocumentTemplatesAttributeFilter.Level7}
                        ,{ViewEngineeringDocumentTemplatesAttributeFilter.Level8}
                        ,{ViewEngineeringDocumentTemplatesAttributeFilter.Level9}
                        ,{ViewEngineeringDocumentTemplatesAttributeFilter.Level10}
                        ,{ViewEngineeringDocumentTemplatesAttributeFilter.Description}
                        ,{ViewEngineeringDocumentTemplatesAttributeFilter.TemplateDocumentName}
                        ,{ViewEngineeringDocumentTemplatesAttributeFilter.TemplateDocumentTypeName}
                        ,{ViewEngineeringDocumentTemplatesAttributeFilter.TemplateName}
                        ,{ViewEngineeringDocumentTemplatesAttributeFilter.TemplateSequenceNumber}
                        ,{ViewEngineeringDocumentTemplatesAttributeFilter.LocationSequenceNumber}
                        ,{ViewEngineeringDocumentTemplatesAttributeFilter.TemplateOid}
                    FROM ViewEngineeringDocumentTemplatesAttributeFilter
                    WHERE {ViewEngineeringDocumentTemplatesAttributeFilter.ProjectOid} = @ProjectId AND
                          {ViewEngineeringDocumentTemplatesAttributeFilter.AttributeFilterId} = @AttributeFilterId";
        }

        /// <summary>
        /// Template-document attributes switch the same way. Both variants join base tables named
        /// through TableNames rather than a view, and link each attribute to the template document
        /// that owns it.
        /// </summary>
        internal string CreateSelectTemplateDocumentAttributes(int? attributeFilterId)
        {
            if (!attributeFilterId.HasValue)
            {
                return CreateSelectTemplateDocumentAttributesAllRows();
            }

            return CreateSelectTemplateDocumentAttributesAttributeFilter();
        }

        /// <summary>
        /// Builds on the all-rows query below and adds a FilterAttributes step, so the filtered
        /// result has the same three columns but fewer rows.
        /// </summary>
        private static string CreateSelectTemplateDocumentAttributesAttributeFilter()
        {
            // FilterAttributes collects the DefinitionId of each attribute linked to
            // @AttributeFilterId in AttributeFilterLink. The outer query keeps template attributes
            // whose own DefinitionId is one of those, so a template attribute matches by sharing a
            // definition with a linked attribute, not by being linked itself. Example: filter 3
            // links attribute 10 with definition D, and template attribute 55 also has definition
            // D, so 55 is returned for filter 3. If two linked attributes share D, the inner join
            // returns 55 twice.
            return $@"WITH FilterAttributes
                AS (
		            SELECT AFL.AttributeFilter AS AttributeFilterId, 
			               ATB.DefinitionId AS DefinitionAttributeGlobalId
		            FROM {TableNames.AttributeFilterLink} AFL
			             INNER JOIN {TableNames.AttributeBase} ATB ON ATB.OID = AFL.Attribute
		            WHERE AFL.AttributeFilter = @AttributeFilterId
		        )
                SELECT ATB.[Name] AS AttributeName,
	                   ATB.GlobalId AS AttributeId,
	                   TED.Oid AS TemplateOid
                FROM {TableNames.AttributeBase} ATB
                    INNER JOIN {TableNames.ModuleBase} MOB ON MOB.Oid = ATB.Module
                    INNER JOIN {TableNames.TemplateDocument} TED ON TED.Oid = MOB.Oid
                    INNER JOIN FilterAttributes FAT ON FAT.DefinitionAttributeGlobalId = ATB.DefinitionId
                    LEFT JOIN {TableNames.DocumentLocation} DLO ON DLO.Oid = TED.DocumentLocation
                    LEFT JOIN {TableNames.Document} DOC ON DOC.TemplateDocument = TED.Oid
                WHERE (TED.Document IS NOT NULL OR 
                      TED.DocumentLocation IS NOT NULL) AND
                        CASE WHEN DLO.Project IS NOT NULL THEN DLO.Project ELSE DOC.Project END = @ProjectId";
        }

        /// <summary>
        /// The first WHERE condition drops template documents that have neither a Document nor a
        /// DocumentLocation, before the project test is applied.
        /// </summary>
        private static string CreateSelectTemplateDocumentAttributesAllRows()
        {
            // ModuleBase is joined where its Oid equals the TemplateDocument Oid, so each template
            // document is also a module row, and its attributes point to it through
            // AttributeBase.Module. The project comes from the document location when that
            // location has one, otherwise from a document that uses the template. Example: a
            // location in project 5 matches @ProjectId 5 whatever its documents are. If both
            // projects are null, the CASE yields NULL and the row is dropped. Each document using
            // the template adds its own joined row, so attributes can repeat.
            return $@"SELECT ATB.[Name] AS AttributeName,
	                    ATB.GlobalId AS AttributeId,
	                    TED.Oid AS TemplateOid
                FROM {TableNames.AttributeBase} ATB
                    INNER JOIN {TableNames.ModuleBase} MOB ON MOB.Oid = ATB.Module
                    INNER JOIN {TableNames.TemplateDocument} TED ON TED.Oid = MOB.Oid
                    LEFT JOIN {TableNames.DocumentLocation} DLO ON DLO.Oid = TED.DocumentLocation
                    LEFT JOIN {TableNames.Document} DOC ON DOC.TemplateDocument = TED.Oid
                WHERE (TED.Document IS NOT NULL OR 
                      TED.DocumentLocation IS NOT NULL) AND 
                      CASE WHEN DLO.Project IS NOT NULL THEN DLO.Project ELSE DOC.Project END = @ProjectId";
        }

        internal string CreateSelectElectricalModules(int? attributeFilterId)
        {
            if (!attributeFilterId.HasValue)
            {
                return CreateSelectElectricalModulesAllRows();
            }

            return CreateSelectElectricalModulesAttributeFilters();
        }

        private string CreateSelectElectricalModulesAttributeFilters()
        {
            // Selects twenty-one columns, including the electrical and I/O panel names. The set
            // matches the all-rows query, but the order differs: InstanceProductGlobalId comes
            // after the two panel names here and before them there. The two results therefore line
            // up only when read by column name.
            return $@"SELECT  
                         {ViewEngineeringElectricalModulesAttributeFilter.ExternalRefId}
                        ,{ViewEngineeringElectricalModulesAttributeFilter.InstanceModuleElectricalPanelName}
                        ,{ViewEngineeringElectricalModulesAttributeFilter.InstanceModuleIoPanelName}
                        ,{ViewEngineeringElectricalModulesAttributeFilter.InstanceProductGlobalId}
                        ,{ViewEngineeringElectricalModulesAttributeFilter.LibraryProductOid}
                        ,{ViewEngineeringElectricalModulesAttributeFilter.ModuleFunction}
                        ,{ViewEngineeringElectricalModulesAttributeFilter.ModuleGlobalId}
                        ,{ViewEngineeringElectricalModulesAttributeFilter.ModuleName}
                        ,{ViewEngineeringElectricalModulesAttributeFilter.Description}
                        ,{ViewEngineeringElectricalModulesAttributeFilter.ModuleSequenceNumber}
                        ,{ViewEngineeringElectricalModulesAttributeFilter.ProductId}
                        ,{ViewEngineeringElectricalModulesAttributeFilter.ProductNameExtra}
                        ,{ViewEngineeringElectricalModulesAttributeFilter.ProductNameTranslated}
                        ,{ViewEngineeringElectricalModulesAttributeFilter.ProjectOid}
                        ,{ViewEngineeringElectricalModulesAttributeFilter.ProductStructureBaseOid}
                        ,{ViewEngineeringElectricalModulesAttributeFilter.StructureCode}
                        ,{ViewEngineeringElectricalModulesAttributeFilter.StructureGlobalId}
                        ,{ViewEngineeringElectricalModulesAttributeFilter.StructureId}
                        ,{ViewEngineeringElectricalModulesAttributeFilter.TagCodeDescriptionExtra}
                        ,{ViewEngineeringElectricalModulesAttributeFilter.TagCodeDescription}
                        ,{ViewEngineeringElectricalModulesAttributeFilter.TagId}
                    FROM ViewEngineeringElectricalModulesAttributeFilter 
                    WHERE {ViewEngineeringElectricalModulesAttributeFilter.ProjectOid} = @ProjectId 
                        AND {ViewEngineeringElectricalModulesAttributeFilter.AttributeFilterId} = @AttributeFilterId";
        }

        private string CreateSelectElectricalModulesAllRows()
        {
            // Only @ProjectId is referenced. The filter condition and its parameter do not appear.
            return $@"SELECT  
                         {ViewEngineeringElectricalModulesAllRows.ExternalRefId}
                        ,{ViewEngineeringElectricalModulesAllRows.InstanceProductGlobalId}
                        ,{ViewEngineeringElectricalModulesAllRows.InstanceModuleElectricalPanelName}
                        ,{ViewEngineeringElectricalModulesAllRows.InstanceModuleIoPanelName}
                        ,{ViewEngineeringElectricalModulesAllRows.LibraryProductOid}
                        ,{ViewEngineeringElectricalModulesAllRows.ModuleFunction}
                        ,{ViewEngineeringElectricalModulesAllRows.ModuleGlobalId}
                        ,{ViewEngineeringElectricalModulesAllRows.ModuleName}
                        ,{ViewEngineeringElectricalModulesAllRows.Description}
                        ,{ViewEngineeringElectricalModulesAllRows.ModuleSequenceNumber}
                        ,{ViewEngineeringElectricalModulesAllRows.ProductId}
                        ,{ViewEngineeringElectricalModulesAllRows.ProductNameExtra}
                        ,{ViewEngineeringElectricalModulesAllRows.ProductNameTranslated}
                        ,{ViewEngineeringElectricalModulesAllRows.ProjectOid}
                        ,{ViewEngineeringElectricalModulesAllRows.ProductStructureBaseOid}
                        ,{ViewEngineeringElectricalModulesAllRows.StructureCode}
                        ,{ViewEngineeringElectricalModulesAllRows.StructureGlobalId}
                        ,{ViewEngineeringElectricalModulesAllRows.StructureId}
                        ,{ViewEngineeringElectricalModulesAllRows.TagCodeDescriptionExtra}
                        ,{ViewEngineeringElectricalModulesAllRows.TagCodeDescription}
                        ,{ViewEngineeringElectricalModulesAllRows.TagId}
                    FROM ViewEngineeringElectricalModulesAllRows
                    WHERE {ViewEngineeringElectricalModulesAllRows.ProjectOid} = @ProjectId";
        }

        internal string CreateSelectElectricalTemplates(int? attributeFilterId)
        {
            if (!attributeFilterId.HasValue)
            {
                return CreateSelectElectricalTemplatesAllRows();
            }

            return CreateSelectElectricalTemplatesAttributeFilter();
        }

        private string CreateSelectElectricalTemplatesAllRows()
        {
            // Electrical templates use six level columns plus Level, a page number and a
            // manufacturer. This all-rows result also carries ProjectOid, which the filtered
            // result does not select, so the two shapes differ by that one column.
            return $@"SELECT  
                         {ViewEngineeringElectricalTemplatesAllRows.Level}
                        ,{ViewEngineeringElectricalTemplatesAllRows.Level1}
                        ,{ViewEngineeringElectricalTemplatesAllRows.Level2}
                        ,{ViewEngineeringElectricalTemplatesAllRows.Level3}
                        ,{ViewEngineeringElectricalTemplatesAllRows.Level4}
                        ,{ViewEngineeringElectricalTemplatesAllRows.Level5}
                        ,{ViewEngineeringElectricalTemplatesAllRows.Level6}
                        ,{ViewEngineeringElectricalTemplatesAllRows.PageNumber}  
                        ,{ViewEngineeringElectricalTemplatesAllRows.LocationSequenceNumber}
                        ,{ViewEngineeringElectricalTemplatesAllRows.Manufacturer}                        
                        ,{ViewEngineeringElectricalTemplatesAllRows.TemplateName}
                        ,{ViewEngineeringElectricalTemplatesAllRows.Description}
                        ,{ViewEngineeringElectricalTemplatesAllRows.TemplateSequenceNumber}
                        ,{ViewEngineeringElectricalTemplatesAllRows.TemplateOid}
                        ,{ViewEngineeringElectricalTemplatesAllRows.ProjectOid}
                    FROM ViewEngineeringElectricalTemplatesAllRows 
                    WHERE {ViewEngineeringElectricalTemplatesAllRows.ProjectOid} = @ProjectId";
        }

        private string CreateSelectElectricalTemplatesAttributeFilter()
        {
            // Same columns as the all-rows variant except ProjectOid. Rows are limited to
            // @ProjectId and @AttributeFilterId together, and the view is given the alias T.
            return $@"SELECT  
                         {ViewEngineeringElectricalTemplatesAttributeFilter.Level}
                        ,{ViewEngineeringElectricalTemplatesAttributeFilter.Level1}
                        ,{ViewEngineeringElectricalTemplatesAttributeFilter.Level2}
                        ,{ViewEngineeringElectricalTemplatesAttributeFilter.Level3}
                        ,{ViewEngineeringElectricalTemplatesAttributeFilter.Level4}
                        ,{ViewEngineeringElectricalTemplatesAttributeFilter.Level5}
                        ,{ViewEngineeringElectricalTemplatesAttributeFilter.Level6}
                        ,{ViewEngineeringElectricalTemplatesAttributeFilter.PageNumber}  
                        ,{ViewEngineeringElectricalTemplatesAttributeFilter.LocationSequenceNumber}
                        ,{ViewEngineeringElectricalTemplatesAttributeFilter.Manufacturer}                        
                        ,{ViewEngineeringElectricalTemplatesAttributeFilter.TemplateName}
                        ,{ViewEngineeringElectricalTemplatesAttributeFilter.Description}
                        ,{ViewEngineeringElectricalTemplatesAttributeFilter.TemplateSequenceNumber}
                        ,{ViewEngineeringElectricalTemplatesAttributeFilter.TemplateOid}
                    FROM ViewEngineeringElectricalTemplatesAttributeFilter T
                    WHERE {ViewEngineeringElectricalTemplatesAttributeFilter.ProjectOid} = @ProjectId AND
                          {ViewEngineeringElectricalTemplatesAttributeFilter.AttributeFilterId} = @AttributeFilterId";
        }

        /// <summary>
        /// Electrical template attributes use the same switch. Both variants start from
        /// ElectricalLocation rows of the project rather than from a view.
        /// </summary>
        internal string CreateSelectTemplateElectricalAttributes(int? attributeFilterId)
        {
            if (!attributeFilterId.HasValue)
            {
                return CreateSelectTemplateElectricalAttributesAllRows();
            }

            return CreateSelectTemplateElectricalAttributesAttributeFilter();
        }

        private static string CreateSelectTemplateElectricalAttributesAttributeFilter()
        {
            // Uses the same shared-definition filter as the document template query. Here the
            // project comes straight from ElectricalLocation.Project via the template's
            // ElectricalLocation, with no fallback through documents. Example: a template in an
            // electrical location of project 2 whose attribute shares a DefinitionId with an
            // attribute linked to @AttributeFilterId is returned for @ProjectId 2. Duplicate
            // definitions among the linked attributes repeat rows, as in the document case.
            return $@"WITH FilterAttributes
                AS 
                (
                    SELECT  AFL.AttributeFilter AS AttributeFilterId, 
		                    ATB.DefinitionId AS DefinitionAttributeGlobalId
	                FROM {TableNames.AttributeFilterLink} AFL
		                  INNER JOIN {TableNames.AttributeBase} ATB ON ATB.OID = AFL.Attribute
	                WHERE AFL.AttributeFilter = @AttributeFilterId
                )
                SELECT AB.[Name] AS AttributeName, 
	                AB.GlobalId AS AttributeId,
	                TE.Oid AS TemplateOid
                FROM {TableNames.ElectricalLocation} EL
	                 INNER JOIN {TableNames.TemplateElectrical} TE ON TE.ElectricalLocation = EL.Oid
	                 INNER JOIN {TableNames.AttributeBase} AB ON AB.Module = TE.Oid
	                 INNER JOIN FilterAttributes FA ON FA.DefinitionAttributeGlobalId = AB.DefinitionId
                WHERE EL.Project = @ProjectId";
        }

        private static string CreateSelectTemplateElectricalAttributesAllRows()
        {
            // Returns every attribute whose module is an electrical template in a location of
            // @ProjectId. All joins are inner, so templates without attributes, and locations
            // without templates, produce no rows.
            return $@"SELECT AB.[Name] AS AttributeName, 
	                     AB.GlobalId AS AttributeId,
	                     TE.Oid AS TemplateOid
                FROM {TableNames.ElectricalLocation} EL
	                 INNER JOIN {TableNames.TemplateElectrical} TE ON TE.ElectricalLocation = EL.Oid
	                 INNER JOIN {TableNames.AttributeBase} AB ON AB.Module = TE.Oid
                WHERE EL.Project = @ProjectId";
        }

        internal string CreateSelectIoModules(int? attributeFilterId)
        {
            if (!attributeFilterId.HasValue)
            {
                return CreateSelectIoModulesAllRows();
            }

            return CreateSelectIoModulesAttributeFilters();
        }

        private static string CreateSelectIoModulesAttributeFilters()
        {
                // I/O module rows add the channel address, symbolic name, translated text, I/O
                // type, signal type name and spare flag to the product fields. Neither I/O variant
                // selects LibraryProductOid or StructureGlobalId. Both variants list the same
                // twenty-six columns in the same order.
                return $@"SELECT  
                           {ViewEngineeringIoModulesAttributeFilter.ChannelAddress}
                          ,{ViewEngineeringIoModulesAttributeFilter.ExternalRefId}
                          ,{ViewEngineeringIoModulesAttributeFilter.InstanceModuleGlobalId}
                          ,{ViewEngineeringIoModulesAttributeFilter.InstanceProductGlobalId}
                          ,{ViewEngineeringIoModulesAttributeFilter.IoSymbolicName}
                          ,{ViewEngineeringIoModulesAttributeFilter.IoTextItemTranslatedValue}
                          ,{ViewEngineeringIoModulesAttributeFilter.IoTypeName}
                          ,{ViewEngineeringIoModulesAttributeFilter.IoSignalTypeName}
                          ,{ViewEngineeringIoModulesAttributeFilter.ModuleFunction}
                          ,{ViewEngineeringIoModulesAttributeFilter.ModuleGlobalId}
                          ,{ViewEngineeringIoModulesAttributeFilter.ModuleIsSpare}
                          ,{ViewEngineeringIoModulesAttributeFilter.ModuleName}
                          ,{ViewEngineeringIoModulesAttributeFilter.ModuleSequenceNumber}
                          ,{ViewEngineeringIoModulesAttributeFilter.Description}
                          ,{ViewEngineeringIoModulesAttributeFilter.ParentProjectProductOid}
                          ,{ViewEngineeringIoModulesAttributeFilter.ProductId}
                          ,{ViewEngineeringIoModulesAttributeFilter.ProductNameExtra}
                          ,{ViewEngineeringIoModulesAttributeFilter.ProductNameTranslated}
                          ,{ViewEngineeringIoModulesAttributeFilter.ProductSequenceNumber}
                          ,{ViewEngineeringIoModulesAttributeFilter.ProductStructureBaseOid}
                          ,{ViewEngineeringIoModulesAttributeFilter.ProjectOid}
                          ,{ViewEngineeringIoModulesAttributeFilter.StructureCode}
                          ,{ViewEngineeringIoModulesAttributeFilter.StructureId}
                          ,{ViewEngineeringIoModulesAttributeFilter.TagCodeDescriptionExtra}
                          ,{ViewEngineeringIoModulesAttributeFilter.TagCodeDescription}
                          ,{ViewEngineeringIoModulesAttributeFilter.TagId}
                    FROM ViewEngineeringIoModulesAttributeFilter
                    WHERE {ViewEngineeringIoModulesAttributeFilter.ProjectOid} = @ProjectId  AND
                          {ViewEngineeringIoModulesAttributeFilter.AttributeFilterId} = @AttributeFilterId";
        }

        private static string CreateSelectIoModulesAllRows()
        {
            // Project-only version of the I/O query, with the same twenty-six columns in the same
            // order. Rows for other filters are not excluded because no filter condition is
            // present.
            return $@"SELECT  
                           {ViewEngineeringIoModulesAllRows.ChannelAddress}
                          ,{ViewEngineeringIoModulesAllRows.ExternalRefId}
                          ,{ViewEngineeringIoModulesAllRows.InstanceModuleGlobalId}
                          ,{ViewEngineeringIoModulesAllRows.InstanceProductGlobalId}
                          ,{ViewEngineeringIoModulesAllRows.IoSymbolicName}
                          ,{ViewEngineeringIoModulesAllRows.IoTextItemTranslatedValue}
                          ,{ViewEngineeringIoModulesAllRows.IoTypeName}
                          ,{ViewEngineeringIoModulesAllRows.IoSignalTypeName}
                          ,{ViewEngineeringIoModulesAllRows.ModuleFunction}
                          ,{ViewEngineeringIoModulesAllRows.ModuleGlobalId}
                          ,{ViewEngineeringIoModulesAllRows.ModuleIsSpare}
                          ,{ViewEngineeringIoModulesAllRows.ModuleName}
                          ,{ViewEngineeringIoModulesAllRows.ModuleSequenceNumber}
                          ,{ViewEngineeringIoModulesAllRows.Description}
                          ,{ViewEngineeringIoModulesAllRows.ParentProjectProductOid}
                          ,{ViewEngineeringIoModulesAllRows.ProductId}
                          ,{ViewEngineeringIoModulesAllRows.ProductNameExtra}
                          ,{ViewEngineeringIoModulesAllRows.ProductNameTranslated}
                          ,{ViewEngineeringIoModulesAllRows.ProductSequenceNumber}
                          ,{ViewEngineeringIoModulesAllRows.ProductStructureBaseOid}
                          ,{ViewEngineeringIoModulesAllRows.ProjectOid}
                          ,{ViewEngineeringIoModulesAllRows.StructureCode}
                          ,{ViewEngineeringIoModulesAllRows.StructureId}
                          ,{ViewEngineeringIoModulesAllRows.TagCodeDescriptionExtra}
                          ,{ViewEngineeringIoModulesAllRows.TagCodeDescription}
                          ,{ViewEngineeringIoModulesAllRows.TagId}
                    FROM ViewEngineeringIoModulesAllRows
                    WHERE {ViewEngineeringIoModulesAllRows.ProjectOid} = @ProjectId";
        }

        /// <summary>
        /// Produces one row per module GlobalId, with the names of its I/O signal types joined by
        /// '; ' through ModuleIoSignalType. Example: a module linked to AI and DI yields its
        /// GlobalId and 'AI; DI'. Without a WITHIN GROUP clause, the order of names inside the
        /// string is not fixed. Modules with no linked signal type get no row, and the query has no
        /// WHERE clause, so it spans all projects and takes no parameters.
        /// </summary>
        internal string CreateAllowedIoSignalTypes()
        {
            return $@"SELECT MOB.GlobalId,
	                STRING_AGG(IST.[Name], '; ') AS ALLOWED_SIGNAL_TYPES
                FROM {TableNames.IoSignalType} IST
                    INNER JOIN {TableNames.ModuleIoSignalType} MST ON MST.IoSignalType = IST.Oid
                    INNER JOIN {TableNames.ModuleBase} MOB ON MOB.Oid = MST.ModuleIo
                GROUP BY MOB.GlobalId";
        }

        /// <summary>
        /// Logical modules use the same switch. Any non-null id, including 0, selects the filtered
        /// view.
        /// </summary>
        internal string CreateSelectLogicalModules(int? attributeFilterId)
        {
            if (!attributeFilterId.HasValue)
            {
                return CreateSelectLogicalModulesAllRows();
            }

            return CreateSelectLogicalModulesAttributeFilter();
        }

        private string CreateSelectLogicalModulesAttributeFilter()
        {
            // Selects twenty columns, including ParentProjectProductOid. The all-rows logical
            // query selects the same columns in the same order, so both results share one shape.
            return $@"SELECT  
                           {ViewEngineeringLogicalModulesAttributeFilter.ExternalRefId}
                          ,{ViewEngineeringLogicalModulesAttributeFilter.InstanceProductGlobalId}
                          ,{ViewEngineeringLogicalModulesAttributeFilter.LibraryProductOid}
                          ,{ViewEngineeringLogicalModulesAttributeFilter.ModuleFunction}
                          ,{ViewEngineeringLogicalModulesAttributeFilter.ModuleGlobalId}
                          ,{ViewEngineeringLogicalModulesAttributeFilter.ModuleName}
                          ,{ViewEngineeringLogicalModulesAttributeFilter.ModuleSequenceNumber}
                          ,{ViewEngineeringLogicalModulesAttributeFilter.Description}
                          ,{ViewEngineeringLogicalModulesAttributeFilter.ParentProjectProductOid}
                          ,{ViewEngineeringLogicalModulesAttributeFilter.ProductId}
                          ,{ViewEngineeringLogicalModulesAttributeFilter.ProductNameExtra}
                          ,{ViewEngineeringLogicalModulesAttributeFilter.ProductNameTranslated}
                          ,{ViewEngineeringLogicalModulesAttributeFilter.ProjectOid}
                          ,{ViewEngineeringLogicalModulesAttributeFilter.ProductStructureBaseOid}
                          ,{ViewEngineeringLogicalModulesAttributeFilter.StructureCode}
                          ,{ViewEngineeringLogicalModulesAttributeFilter.StructureGlobalId}
                          ,{ViewEngineeringLogicalModulesAttributeFilter.StructureId}
                          ,{ViewEngineeringLogicalModulesAttributeFilter.TagCodeDescriptionExtra}
                          ,{ViewEngineeringLogicalModulesAttributeFilter.TagCodeDescription}
                          ,{ViewEngineeringLogicalModulesAttributeFilter.TagId}
                    FROM ViewEngineeringLogicalModulesAttributeFilter 
                    WHERE {ViewEngineeringLogicalModulesAttributeFilter.ProjectOid} = @ProjectId AND
                          {ViewEngineeringLogicalModulesAttributeFilter.AttributeFilterId} = @AttributeFilterId";
        }

        private string CreateSelectLogicalModulesAllRows()
        {
            // Only @ProjectId is referenced, and every logical-module row of the project is
            // returned whatever filter it belongs to.
            return $@"SELECT  
                           {ViewEngineeringLogicalModulesAllRows.ExternalRefId}
                          ,{ViewEngineeringLogicalModulesAllRows.InstanceProductGlobalId}
                          ,{ViewEngineeringLogicalModulesAllRows.LibraryProductOid}
                          ,{ViewEngineeringLogicalModulesAllRows.ModuleFunction}
                          ,{ViewEngineeringLogicalModulesAllRows.ModuleGlobalId}
                          ,{ViewEngineeringLogicalModulesAllRows.ModuleName}
                          ,{ViewEngineeringLogicalModulesAllRows.ModuleSequenceNumber}
                          ,{ViewEngineeringLogicalModulesAllRows.Description}
                          ,{ViewEngineeringLogicalModulesAllRows.ParentProjectProductOid}
                          ,{ViewEngineeringLogicalModulesAllRows.ProductId}
                          ,{ViewEngineeringLogicalModulesAllRows.ProductNameExtra}
                          ,{ViewEngineeringLogicalModulesAllRows.ProductNameTranslated}
                          ,{ViewEngineeringLogicalModulesAllRows.ProjectOid}
                          ,{ViewEngineeringLogicalModulesAllRows.ProductStructureBaseOid}
                          ,{ViewEngineeringLogicalModulesAllRows.StructureCode}
                          ,{ViewEngineeringLogicalModulesAllRows.StructureGlobalId}
                          ,{ViewEngineeringLogicalModulesAllRows.StructureId}
                          ,{ViewEngineeringLogicalModulesAllRows.TagCodeDescriptionExtra}
                          ,{ViewEngineeringLogicalModulesAllRows.TagCodeDescription}
                          ,{ViewEngineeringLogicalModulesAllRows.TagId}
                    FROM ViewEngineeringLogicalModulesAllRows 
                    WHERE {ViewEngineeringLogicalModulesAllRows.ProjectOid} = @ProjectId";
        }

        internal string CreateSelectScadaModules(int? attributeFilterId)
        {
            if (!attributeFilterId.HasValue)
            {
                return CreateSelectScadaModulesAllRows();
            }

            return CreateSelectScadaModulesAttributeFilter();
        }

        private string CreateSelectScadaModulesAttributeFilter()
        {
            // The filtered SCADA result includes ParentProjectProductOid, which the all-rows SCADA
            // query does not select. It also lists StructureId, StructureGlobalId and
            // StructureCode in the reverse of the all-rows order, so the two results match only
            // when read by column name.
            return $@"SELECT  
                         {ViewEngineeringScadaModulesAttributeFilter.ExternalRefId}
                        ,{ViewEngineeringScadaModulesAttributeFilter.InstanceProductGlobalId}
                        ,{ViewEngineeringScadaModulesAttributeFilter.LibraryProductOid}
                        ,{ViewEngineeringScadaModulesAttributeFilter.ModuleFunction}
                        ,{ViewEngineeringScadaModulesAttributeFilter.ModuleGlobalId}
                        ,{ViewEngineeringScadaModulesAttributeFilter.ModuleName}
                        ,{ViewEngineeringScadaModulesAttributeFilter.ModuleSequenceNumber}
                        ,{ViewEngineeringScadaModulesAttributeFilter.Description}
                        ,{ViewEngineeringScadaModulesAttributeFilter.ParentProjectProductOid}
                        ,{ViewEngineeringScadaModulesAttributeFilter.ProductId}
                        ,{ViewEngineeringScadaModulesAttributeFilter.ProductNameExtra}
                        ,{ViewEngineeringScadaModulesAttributeFilter.ProductNameTranslated}
                        ,{ViewEngineeringScadaModulesAttributeFilter.ProjectOid}
                        ,{ViewEngineeringScadaModulesAttributeFilter.ProductStructureBaseOid}
                        ,{ViewEngineeringScadaModulesAttributeFilter.StructureId}
                        ,{ViewEngineeringScadaModulesAttributeFilter.StructureGlobalId}
                        ,{ViewEngineeringScadaModulesAttributeFilter.StructureCode}
                        ,{ViewEngineeringScadaModulesAttributeFilter.TagCodeDescriptionExtra}
                        ,{ViewEngineeringScadaModulesAttributeFilter.TagCodeDescription}
                        ,{ViewEngineeringScadaModulesAttributeFilter.TagId}
                    FROM ViewEngineeringScadaModulesAttributeFilter
                    WHERE {ViewEngineeringScadaModulesAttributeFilter.ProjectOid} = @ProjectId AND 
                          {ViewEngineeringScadaModulesAttributeFilter.AttributeFilterId} = @AttributeFilterId";
        }

        private string CreateSelectScadaModulesAllRows()
        {
            // Returns nineteen columns limited to @ProjectId. A consumer that reads both SCADA
            // results gets no ParentProjectProductOid from this one.
            return $@"SELECT  
                         {ViewEngineeringScadaModulesAllRows.ExternalRefId}
                        ,{ViewEngineeringScadaModulesAllRows.InstanceProductGlobalId}
                        ,{ViewEngineeringScadaModulesAllRows.LibraryProductOid}
                        ,{ViewEngineeringScadaModulesAllRows.ModuleFunction}
                        ,{ViewEngineeringScadaModulesAllRows.ModuleGlobalId}
                        ,{ViewEngineeringScadaModulesAllRows.ModuleName}
                        ,{ViewEngineeringScadaModulesAllRows.ModuleSequenceNumber}
                        ,{ViewEngineeringScadaModulesAllRows.Description}
                        ,{ViewEngineeringScadaModulesAllRows.ProductId}
                        ,{ViewEngineeringScadaModulesAllRows.ProductNameExtra}
                        ,{ViewEngineeringScadaModulesAllRows.ProductNameTranslated}
                        ,{ViewEngineeringScadaModulesAllRows.ProjectOid}
                        ,{ViewEngineeringScadaModulesAllRows.ProductStructureBaseOid}
                        ,{ViewEngineeringScadaModulesAllRows.StructureCode}
                        ,{ViewEngineeringScadaModulesAllRows.StructureGlobalId}
                        ,{ViewEngineeringScadaModulesAllRows.StructureId}
                        ,{ViewEngineeringScadaModulesAllRows.TagCodeDescriptionExtra}
                        ,{ViewEngineeringScadaModulesAllRows.TagCodeDescription}
                        ,{ViewEngineeringScadaModulesAllRows.TagId}
                    FROM ViewEngineeringScadaModulesAllRows 
                    WHERE {ViewEngineeringScadaModulesAllRows.ProjectOid} = @ProjectId";
        }

        internal string CreateSelectScadaTemplates(int? attributeFilterId)
        {
            if (!attributeFilterId.HasValue)
            {
                return CreateSelectScadaTemplatesAllRows();
            }

            return CreateSelectScadaTemplatesAttributeFilter();
        }

        private static string CreateSelectScadaTemplatesAllRows()
        {
            // SCADA templates carry Level, Level1 to Level10, a manufacturer and a template type.
            // Both variants select the same eighteen columns in the same order, and neither
            // includes ProjectOid.
            return $@"SELECT  
                     {ViewEngineeringScadaTemplatesAllRows.Level}
                    ,{ViewEngineeringScadaTemplatesAllRows.Level1}
                    ,{ViewEngineeringScadaTemplatesAllRows.Level2}
                    ,{ViewEngineeringScadaTemplatesAllRows.Level3}
                    ,{ViewEngineeringScadaTemplatesAllRows.Level4}
                    ,{ViewEngineeringScadaTemplatesAllRows.Level5}
                    ,{ViewEngineeringScadaTemplatesAllRows.Level6}
                    ,{ViewEngineeringScadaTemplatesAllRows.Level7}
                    ,{ViewEngineeringScadaTemplatesAllRows.Level8}
                    ,{ViewEngineeringScadaTemplatesAllRows.Level9}
                    ,{ViewEngineeringScadaTemplatesAllRows.Level10}
                    ,{ViewEngineeringScadaTemplatesAllRows.TemplateName}
                    ,{ViewEngineeringScadaTemplatesAllRows.Description}
                    ,{ViewEngineeringScadaTemplatesAllRows.Manufacturer}
                    ,{ViewEngineeringScadaTemplatesAllRows.TemplateType}
                    ,{ViewEngineeringScadaTemplatesAllRows.TemplateSequenceNumber}
                    ,{ViewEngineeringScadaTemplatesAllRows.TemplateOid}
                    ,{ViewEngineeringScadaTemplatesAllRows.LocationSequenceNumber}
                FROM ViewEngineeringScadaTemplatesAllRows 
                WHERE {ViewEngineeringScadaTemplatesAllRows.ProjectOid} = @ProjectId";
        }

        private static string CreateSelectScadaTemplatesAttributeFilter()
        {
            // Adds the @AttributeFilterId condition to the project condition. The column list is
            // identical to the all-rows query.
            return $@"SELECT  
                     {ViewEngineeringScadaTemplatesAttributeFilter.Level}                    
                    ,{ViewEngineeringScadaTemplatesAttributeFilter.Level1}
                    ,{ViewEngineeringScadaTemplatesAttributeFilter.Level2}
                    ,{ViewEngineeringScadaTemplatesAttributeFilter.Level3}
                    ,{ViewEngineeringScadaTemplatesAttributeFilter.Level4}
                    ,{ViewEngineeringScadaTemplatesAttributeFilter.Level5}
                    ,{ViewEngineeringScadaTemplatesAttributeFilter.Level6}
                    ,{ViewEngineeringScadaTemplatesAttributeFilter.Level7}
                    ,{ViewEngineeringScadaTemplatesAttributeFilter.Level8}
                    ,{ViewEngineeringScadaTemplatesAttributeFilter.Level9}
                    ,{ViewEngineeringScadaTemplatesAttributeFilter.Level10}
                    ,{ViewEngineeringScadaTemplatesAttributeFilter.TemplateName}
                    ,{ViewEngineeringScadaTemplatesAttributeFilter.Description}
                    ,{ViewEngineeringScadaTemplatesAttributeFilter.Manufacturer}
                    ,{ViewEngineeringScadaTemplatesAttributeFilter.TemplateType}
                    ,{ViewEngineeringScadaTemplatesAttributeFilter.TemplateSequenceNumber}
                    ,{ViewEngineeringScadaTemplatesAttributeFilter.TemplateOid}
                    ,{ViewEngineeringScadaTemplatesAttributeFilter.LocationSequenceNumber}
                FROM ViewEngineeringScadaTemplatesAttributeFilter 
                WHERE {ViewEngineeringScadaTemplatesAttributeFilter.ProjectOid} = @ProjectId AND
                      {ViewEngineeringScadaTemplatesAttributeFilter.AttributeFilterId} = @AttributeFilterId";
        }

        /// <summary>
        /// SCADA template attributes use the same switch. Both variants reach templates through
        /// ScadaLocation and SoftwareLocation.
        /// </summary>
        internal string CreateSelectTemplateScadaAttributes(int? attributeFilterId)
        {
            if (!attributeFilterId.HasValue)
            {
                return CreateSelectTemplateScadaAttributesAllRows();
            }

            return CreateSelectTemplateScadaAttributesAttributeFilter();
        }

        private static string CreateSelectTemplateScadaAttributesAttributeFilter()
        {
            // SCADA templates are TemplateSoftware rows whose SoftwareLocation is also a
            // ScadaLocation. Joining ScadaLocation on the shared Oid keeps only SCADA software
            // locations, and the project is read from SoftwareLocation.Project. FilterAttributes
            // matches template attributes by shared DefinitionId, as in the other template
            // attribute queries, so duplicate definitions among linked attributes repeat rows.
            return $@"WITH FilterAttributes
                AS (
                    SELECT AFL.AttributeFilter AS AttributeFilterId, 
		                   ATB.DefinitionId AS DefinitionAttributeGlobalId
	                FROM {TableNames.AttributeFilterLink} AFL
		                 INNER JOIN {TableNames.AttributeBase} ATB ON ATB.OID = AFL.Attribute
	                WHERE AFL.AttributeFilter = @AttributeFilterId
                )
                SELECT ATB.[Name] AS AttributeName, 
	                   ATB.GlobalId AS AttributeId,
	                  TES.Oid AS TemplateOid
                FROM {TableNames.ScadaLocation} SCL
	                INNER JOIN {TableNames.SoftwareLocation} SOL ON SOL.Oid = SCL.Oid
	                INNER JOIN {TableNames.TemplateSoftware} TES ON TES.SoftwareLocation = SOL.Oid
	                INNER JOIN {TableNames.AttributeBase} ATB ON ATB.Module = TES.Oid
	                INNER JOIN FilterAttributes FIA ON FIA.DefinitionAttributeGlobalId = ATB.DefinitionId
                WHERE SOL.Project = @ProjectId";
        }

        private static string CreateSelectTemplateScadaAttributesAllRows()
        {
            // With no filter, every attribute of every SCADA template in the project is returned.
            // The logical template attribute queries have the same structure, with LogicalLocation
            // joined in place of ScadaLocation.
            return $@"SELECT 
                    ATB.[Name] AS AttributeName, 
                    ATB.GlobalId AS AttributeId,
	                TES.Oid AS TemplateOid
                FROM {TableNames.ScadaLocation} SCL
	                INNER JOIN {TableNames.SoftwareLocation} SOL ON SOL.Oid = SCL.Oid
	                INNER JOIN {TableNames.TemplateSoftware} TES ON TES.SoftwareLocation = SOL.Oid
	                INNER JOIN {TableNames.AttributeBase} ATB ON ATB.Module = TES.Oid
	                WHERE SOL.Project = @ProjectId";
        }

        internal string CreateSelectLogicalTemplates(int? attributeFilterId)
        {
            if (!attributeFilterId.HasValue)
            {
                return CreateSelectLogicalTemplatesAllRows();
            }

            return CreateSelectLogicalTemplatesAttributeFilter();
        }

        private string CreateSelectLogicalTemplatesAllRows()
        {
            // Returns nineteen columns, including ProjectOid. The filtered logical template query
            // selects the same columns in the same order but without ProjectOid.
            return $@"SELECT  
                     {ViewEngineeringLogicalTemplatesAllRows.Level}
                    ,{ViewEngineeringLogicalTemplatesAllRows.Level1}
                    ,{ViewEngineeringLogicalTemplatesAllRows.Level2}
                    ,{ViewEngineeringLogicalTemplatesAllRows.Level3}
                    ,{ViewEngineeringLogicalTemplatesAllRows.Level4}
                    ,{ViewEngineeringLogicalTemplatesAllRows.Level5}
                    ,{ViewEngineeringLogicalTemplatesAllRows.Level6}
                    ,{ViewEngineeringLogicalTemplatesAllRows.Level7}
                    ,{ViewEngineeringLogicalTemplatesAllRows.Level8}
                    ,{ViewEngineeringLogicalTemplatesAllRows.Level9}
                    ,{ViewEngineeringLogicalTemplatesAllRows.Level10}
                    ,{ViewEngineeringLogicalTemplatesAllRows.TemplateName}
                    ,{ViewEngineeringLogicalTemplatesAllRows.Description}
                    ,{ViewEngineeringLogicalTemplatesAllRows.Manufacturer}
                    ,{ViewEngineeringLogicalTemplatesAllRows.TemplateType}
                    ,{ViewEngineeringLogicalTemplatesAllRows.TemplateSequenceNumber}
                    ,{ViewEngineeringLogicalTemplatesAllRows.TemplateOid}
                    ,{ViewEngineeringLogicalTemplatesAllRows.LocationSequenceNumber}
                    ,{ViewEngineeringLogicalTemplatesAllRows.ProjectOid}
                FROM ViewEngineeringLogicalTemplatesAllRows
                WHERE {ViewEngineeringLogicalTemplatesAllRows.ProjectOid} = @ProjectId";
        }

        private static string CreateSelectLogicalTemplatesAttributeFilter()
        {
            // Limits rows to both @ProjectId and @AttributeFilterId. ProjectOid is not among the
            // selected columns.
            return $@"SELECT  
                     {ViewEngineeringLogicalTemplatesAttributeFilter.Level}
                    ,{ViewEngineeringLogicalTemplatesAttributeFilter.Level1}
                    ,{ViewEngineeringLogicalTemplatesAttributeFilter.Level2}
                    ,{ViewEngineeringLogicalTemplatesAttributeFilter.Level3}
                    ,{ViewEngineeringLogicalTemplatesAttributeFilter.Level4}
                    ,{ViewEngineeringLogicalTemplatesAttributeFilter.Level5}
                    ,{ViewEngineeringLogicalTemplatesAttributeFilter.Level6}
                    ,{ViewEngineeringLogicalTemplatesAttributeFilter.Level7}
                    ,{ViewEngineeringLogicalTemplatesAttributeFilter.Level8}
                    ,{ViewEngineeringLogicalTemplatesAttributeFilter.Level9}
                    ,{ViewEngineeringLogicalTemplatesAttributeFilter.Level10}
                    ,{ViewEngineeringLogicalTemplatesAttributeFilter.TemplateName}
                    ,{ViewEngineeringLogicalTemplatesAttributeFilter.Description}
                    ,{ViewEngineeringLogicalTemplatesAttributeFilter.Manufacturer}
                    ,{ViewEngineeringLogicalTemplatesAttributeFilter.TemplateType}
                    ,{ViewEngineeringLogicalTemplatesAttributeFilter.TemplateSequenceNumber}
                    ,{ViewEngineeringLogicalTemplatesAttributeFilter.TemplateOid}
                    ,{ViewEngineeringLogicalTemplatesAttributeFilter.LocationSequenceNumber}
                FROM ViewEngineeringLogicalTemplatesAttributeFilter 
                WHERE {ViewEngineeringLogicalTemplatesAttributeFilter.ProjectOid} = @ProjectId
                AND {ViewEngineeringLogicalTemplatesAttributeFilter.AttributeFilterId} = @AttributeFilterId";
        }

        /// <summary>
        /// Logical template attributes use the same switch, built on LogicalLocation and
        /// SoftwareLocation.
        /// </summary>
        internal string CreateSelectTemplateLogicalAttributes(int? attributeFilterId)
        {
            if (!attributeFilterId.HasValue)
            {
                return CreateSelectTemplateLogicalAttributesAllRows();
            }

            return CreateSelectTemplateLogicalAttributesAttributeFilter();
        }

        private static string CreateSelectTemplateLogicalAttributesAttributeFilter()
        {
            // Same shape as the filtered SCADA attribute query, with LogicalLocation in place of
            // ScadaLocation, so templates come only from software locations that also have a
            // LogicalLocation row with the same Oid. Example: a template in such a location of
            // project 4, whose attribute shares a definition with an attribute linked to
            // @AttributeFilterId, is returned for @ProjectId 4.
            return $@"WITH FilterAttributes
                AS (
                    SELECT AFL.AttributeFilter AS AttributeFilterId, 
		                ATB.DefinitionId AS DefinitionAttributeGlobalId
	                FROM {TableNames.AttributeFilterLink} AFL
		                INNER JOIN {TableNames.AttributeBase} ATB ON ATB.OID = AFL.Attribute
	                WHERE AFL.AttributeFilter = @AttributeFilterId
                )
                SELECT ATB.[Name] AS AttributeName, 
	                   ATB.GlobalId AS AttributeId,
	                   TES.Oid AS TemplateOid
                FROM {TableNames.LogicalLocation} LOL
	                INNER JOIN {TableNames.SoftwareLocation} SOL ON SOL.Oid = LOL.Oid
	                INNER JOIN {TableNames.TemplateSoftware} TES ON TES.SoftwareLocation = SOL.Oid
	                INNER JOIN {TableNames.AttributeBase} ATB ON ATB.Module = TES.Oid
	                INNER JOIN FilterAttributes FIA ON FIA.DefinitionAttributeGlobalId = ATB.DefinitionId
                WHERE SOL.Project = @ProjectId";
        }

        private static string CreateSelectTemplateLogicalAttributesAllRows()
        {
            // Returns every attribute of logical templates in software locations of @ProjectId.
            // Only that parameter is referenced, and inner joins drop templates that have no
            // attributes.
            return $@"SELECT ATB.[Name] AS AttributeName, 
                        ATB.GlobalId AS AttributeId,
	                    TES.Oid AS TemplateOid
                FROM {TableNames.LogicalLocation} LOL
	                INNER JOIN {TableNames.SoftwareLocation} SOL ON SOL.Oid = LOL.Oid
	                INNER JOIN {TableNames.TemplateSoftware} TES ON TES.SoftwareLocation = SOL.Oid
	                INNER JOIN {TableNames.AttributeBase} ATB ON ATB.Module = TES.Oid
	                WHERE SOL.Project = @ProjectId";
        }
        #endregion
    }
}
