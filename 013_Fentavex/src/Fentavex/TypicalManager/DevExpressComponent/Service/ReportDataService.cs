/*
 * Supplies the collections that report data sources bind to, read from projects, company
 * standards, panels, products, modules, templates and documents. Most collections come in pairs: a
 * plain getter, and a ByFilterString twin that narrows it with a text filter through the string
 * Where overload in scope. Where both a plain and an instance type can arrive, the filtered twin
 * switches on the concrete type and throws for anything else. Article attributes of ModuleBase
 * modules are queried through a new XPCollection, and the selected-article walks recurse through
 * BottomAttributeContainers into one shared list. The class keeps no fields, so each call depends
 * only on its arguments and the services it reaches.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using Fentavex.TypicalManager.DevExpressComponent.Enums;
using Fentavex.TypicalManager.DevExpressComponent.Utils;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Instances;
using System;
using AppBootstrap;

namespace Fentavex.TypicalManager.DevExpressComponent.Service
{
    /// <summary>
    /// Report data access helper: every member is a read-only query over objects handed in by the
    /// caller, and the only work beyond property access is in the prefetch, the article attribute
    /// queries and the recursive selected-article walks.
    /// </summary>
    class ReportDataService
    {
        #region "Project"
        internal IEnumerable<IProjectProduct> GetAllRootProjectProducts(Project project)
        {
            // Only the project's top-level products are returned; nested products are reached one
            // level at a time through GetAllProjectProductsFromProjectProduct. The same
            // ToQueryable wrapping is used by the filtered variant below, so both hand back the
            // same kind of sequence.
            return project.RootProjectProducts.ToQueryable();
        }

        /// <summary>
        /// Gets all the root 'ProjectProduct's from the project filtered by the filterstring.
        /// </summary>
        internal IEnumerable<IProjectProduct> GetAllRootProjectProductsByFilterString(string filterString, Project project)
        {
            // The filter is applied to the root products only, so a child product that would match
            // is never returned from here; filtering below the root goes through
            // GetProjectProductsFromProjectProductByFilterString on each parent.
            return project.RootProjectProducts.Where(filterString).ToQueryable();
        }

        /// <summary>
        /// Gets all the 'ProjectProduct' from a certain projectProduct. Unfiltered!
        /// </summary>
        internal IEnumerable<IProjectProduct> GetAllProjectProductsFromProjectProduct(IProjectProduct projectProduct)
        {
            // Returns the direct children of the given product only; grandchildren are not
            // included, so a caller wanting the whole tree has to call this again for each child.
            return projectProduct.Children.ToQueryable();
        }

        /// <summary>
        /// Gets 'ProjectProduct's from a certain projectProduct. Filtered by the filter string
        /// </summary>
        internal IEnumerable<IProjectProduct> GetProjectProductsFromProjectProductByFilterString(string filterString, IProjectProduct projectProduct)
        {
            // Builds on the unfiltered child query rather than reading Children again, so both
            // methods stay one level deep and share the same ToQueryable wrapping before the
            // filter is applied.
            return GetAllProjectProductsFromProjectProduct(projectProduct).Where(filterString);
        }

        internal IEnumerable<ProjectManufacturerGroupLink> GetAllProjectManufacturerGroupLinkFromProject(Project project)
        {
            return project.ProjectManufacturerGroupLinks;
        }

        internal IEnumerable<ProjectManufacturerGroupLink> GetProjectManufacturerGroupLinkByFilterStringInProject(string filterString, Project project)
        {
            // The filter runs over all manufacturer group links of the project; there is no root
            // or level restriction for this collection.
            return project.ProjectManufacturerGroupLinks.Where(filterString);
        }

        /// <summary>
        /// Batch-loads related data for the given project items, but only the relations that the
        /// report's used tables map to in GetInstanceProductPrefetchDictionary. dataTablesUsed
        /// holds table names as produced by TableType.Name(); a name that matches no entry simply
        /// adds nothing, and when nothing at all matches the method returns without loading.
        /// </summary>
        internal void PrefetchProjectProductData(IEnumerable<IProductStructureBase> projectProducts, List<string> dataTablesUsed)
        {
            // The items are materialized once so that the emptiness check and the prefetch call
            // work on the same items instead of enumerating the incoming sequence again.
            var projectItems = projectProducts.ToList();
            // Keeps only the entries whose table name is in dataTablesUsed and collapses repeated
            // relation names. Example: tables ProductInProject_attributes,
            // Scada_module_Module_attributes and Scada_typicals give InstanceAttributeDEs,
            // InstanceAttributeDEs and InstanceSelectionTypicalSoftwareDEs, which Distinct reduces
            // to two names.
            var prefetchAttributes = GetInstanceProductPrefetchDictionary().Where(x => dataTablesUsed.Contains(x.tableType.Name())).Select(x => x.prefetchValue).Distinct().ToList();

            // No used table needs any relation, so there is nothing to load and no prefetch object
            // is created.
            if (!prefetchAttributes.Any())
            {
                return;
            }

            // With no project items there is nothing to attach prefetched data to, so the method
            // returns before any loading starts.
            if (!projectItems.Any())
            {
                return;
            }

            // Attribute tables need two further relations loaded alongside the attributes.
            // AddIfNotExists keeps each name once, so if ProductInProject_Interfaces already
            // contributed InstanceSelectionProductInterfaceDEs it is not added a second time.
            // Continuing the example above, the list grows from two names to four.
            if (prefetchAttributes.Contains("InstanceAttributeDEs"))
            {
                prefetchAttributes.AddIfNotExists("InactiveValueSets");
                prefetchAttributes.AddIfNotExists("InstanceSelectionProductInterfaceDEs");
            }

            // A new prefetch object is built on each call, so nothing loaded for one report is
            // carried over by this class into the next call.
            var prefetch = new DataModelPrefetch(null);
            prefetch.PrefetchData(projectItems.ToList(), prefetchAttributes.ToArray());
        }

        /// <summary>
        /// Dictionary used for prefetching which attribute needs to be prefetched when which data table is used.
        /// </summary>
        private List<(TableType tableType, string prefetchValue)> GetInstanceProductPrefetchDictionary()
        {
            // Maps each report table to the relation its rows read. Several tables share one
            // relation, and Scada_typicals and Logical_typicals both map to
            // InstanceSelectionTypicalSoftwareDEs, which is why the caller applies Distinct. The
            // list is rebuilt on every call; adding a table here is enough for
            // PrefetchProjectProductData to start loading its relation.
            return new List<(TableType tableType, string prefetchValue)>()
            {
                (TableType.ProductInProject_attributes, "InstanceAttributeDEs"),
                (TableType.Document_module_Module_attributes, "InstanceAttributeDEs"),
                (TableType.Scada_module_Module_attributes, "InstanceAttributeDEs"),
                (TableType.Logical_module_Module_attributes, "InstanceAttributeDEs"),
                (TableType.Electrical_module_Module_attributes, "InstanceAttributeDEs"),
                (TableType.IO_Module_Module_Attributes, "InstanceAttributeDEs"),
                (TableType.ProductInProject_Article_attributes, "InstanceAttributeDEs"),
                (TableType.Document_module_article_attributes, "InstanceAttributeDEs"),
                (TableType.Scada_module_Article_attributes, "InstanceAttributeDEs"),
                (TableType.Logical_module_article_attributes, "InstanceAttributeDEs"),
                (TableType.Electrical_module_article_attributes, "InstanceAttributeDEs"),
                (TableType.ProductInProject_Interfaces, "InstanceSelectionProductInterfaceDEs"),
                (TableType.ProductInProject_IO_Module, "InstanceModuleIoDEs"),
                (TableType.ProductInProject_Electrical_module, "InstanceModuleElectricalDEs"),
                (TableType.Document_typicals, "InstanceSelectionTypicalDocumentDEs"),
                (TableType.Electrical_typicals, "InstanceSelectionTypicalElectricalDEs"),
                (TableType.Scada_typicals, "InstanceSelectionTypicalSoftwareDEs"),
                (TableType.Logical_typicals, "InstanceSelectionTypicalSoftwareDEs"),
            };
        }

        #endregion

        #region "Project Specifications"

        internal IEnumerable<AttributeBase> GetAllProjectSpecifications(Project project)
        {
            return project.Attributes;
        }

        internal IEnumerable<AttributeBase> GetProjectSpecificationsByFiltersStringInProject(string filterString, Project project)
        {
            // The filter runs over all attributes attached directly to the project; attributes
            // nested in attribute collections are not searched here.
            return project.Attributes.Where(filterString);
        }

        #endregion

        #region "CompanyStandard"

        internal IEnumerable<IAttributeGroup> GetAllAttributeGroupsInCompanyStandard(ICompanyStandard companyStandard)
        {
            return companyStandard.AttributeGroups;
        }

        internal IEnumerable<IAttributeGroup> GetAttributeGroupsByFilterStringInCompanyStandard(string filterString, ICompanyStandard companyStandard)
        {
            // The filter is applied to the attribute groups of the given company standard only.
            return companyStandard.AttributeGroups.Where(filterString);
        }

        internal IEnumerable<IAttributeBase> GetAllAttributeDefinitionsInCompanyStandard(ICompanyStandard companyStandard)
        {
            // The lambda x => x.IsRoot is turned into an XPO criteria expression using the company
            // standard's own session, and that criterion restricts the attribute definitions to
            // root ones. Attributes that are not root are therefore never returned, neither here
            // nor from the filtered variant.
            return companyStandard.AttributeDefinitions.Where(XPQuery<AttributeBase>.TransformExpression(companyStandard.ToFentavexBase().Session, x => x.IsRoot));
        }

        internal IEnumerable<IAttributeBase> GetAttributeByFilterStringInCompanyStandard(string filterString, ICompanyStandard companyStandard)
        {
            // The filter is layered on top of the root-only result, so an attribute that matches
            // the filter but is not a root attribute is still left out.
            return GetAllAttributeDefinitionsInCompanyStandard(companyStandard).Where(filterString);
        }

        internal IEnumerable<IAttributeFilter> GetAllAttributeFiltersInCompanyStandard(ICompanyStandard companyStandard)
        {
            // Returns the attribute filters defined on the company standard itself.
            return companyStandard.AttributeFilters;
        }

        internal IEnumerable<IAttributeFilter> GetAttributeFiltersByFilterStringInCompanyStandard(string filterString, ICompanyStandard companyStandard)
        {
            return companyStandard.AttributeFilters.Where(filterString);
        }

        #endregion

        #region "Attribute"

        internal IEnumerable<IAttributeBase> GetAllAttributes(IModuleBase moduleBase)
        {
            // Goes through the interface property, so both plain and instance modules are accepted
            // here without a type check, unlike the filtered variant below.
            return moduleBase.Attributes;
        }

        internal IEnumerable<IAttributeBase> GetAllAttributesByFilterString(string filterString, IModuleBase iModuleBase)
        {
            // Each branch calls Where on the concrete type's own Attributes property. ModuleBase
            // is tested first, then IInstanceModuleBase, and any other type throws
            // NotSupportedException naming the type. A null module matches neither pattern and
            // fails in the default branch when GetType is called on it.
            switch (iModuleBase)
            {
                case ModuleBase m: return m.Attributes.Where(filterString);
                case IInstanceModuleBase i: return i.Attributes.Where(filterString);
                default: throw new NotSupportedException(iModuleBase.GetType().ToString());
            }
        }
        #endregion

        #region "AttributeArticle"
        internal IEnumerable<IAttributeArticle> GetAllArticleAttributes(IModuleBase iModuleBase)
        {
            switch (iModuleBase)
            {
                case ModuleBase m:
                    {
                        // For a plain module the attributes are not read from the module itself:
                        // its Oid is turned into an XPO criterion, built with the module's own
                        // session, that selects every AttributeArticle whose Module has that Oid.
                        var criteriaOperator = XPQuery<AttributeArticle>.TransformExpression(m.Session, x => x.Module.Oid == m.Oid);
                        // The collection is created on the unit of work from
                        // AppSettings<LinkingModule>.Instance.Current rather than on the module's
                        // session. With XPO's BeforeTransaction behavior the criterion is
                        // evaluated against stored data, so article attributes that are only
                        // changed in that unit of work and not yet committed are not reflected.
                        return new XPCollection<AttributeArticle>(PersistentCriteriaEvaluationBehavior.BeforeTransaction, AppSettings<LinkingModule>.Instance.Current.UnitOfWork, criteriaOperator);
                    }
                // Instance modules keep their article attributes in their attribute list, so they
                // are picked out in memory by type instead of being queried.
                case IInstanceModuleBase i: return i.Attributes.OfType<IAttributeArticle>();
                default: throw new NotSupportedException(iModuleBase.GetType().ToString());
            }
        }

        internal IEnumerable<IAttributeArticle> GetAllArticleAttributesByFilterString(string filterString, IModuleBase iModuleBase)
        {
            switch (iModuleBase)
            {
                case ModuleBase m:
                    {
                        // The module restriction and the caller's filter are joined with AND, and
                        // the filter is wrapped in parentheses so that an OR inside it cannot
                        // widen the result beyond this module. The module Oid is bound to the ?
                        // placeholder. Example: a filter of [Selected]=true becomes [Module.Oid] =
                        // ? AND ([Selected]=true) with ? set to the module's Oid.
                        var criteriaOperator = CriteriaOperator.Parse("[Module.Oid] = ? AND (" + filterString + ")", m.Oid);
                        // Loaded the same way as the unfiltered query, on the shared unit of work
                        // with BeforeTransaction, so the filter is evaluated against stored data
                        // as well.
                        return new XPCollection<AttributeArticle>(PersistentCriteriaEvaluationBehavior.BeforeTransaction, AppSettings<LinkingModule>.Instance.Current.UnitOfWork, criteriaOperator);
                    }
                // For instance modules the article attributes are picked out by type in memory and
                // the filter is applied to that subset only.
                case IInstanceModuleBase i: return i.Attributes.OfType<IAttributeArticle>().Where(filterString);
                default: throw new NotSupportedException(iModuleBase.GetType().ToString());
            }
        }

        #endregion

        #region "AllSelectedArticleAttribute"

        /// <summary>
        /// Gathers the selected article attributes of every product in the project, walking each
        /// product's module tree through the private overload below. The result is a new list built
        /// on each call.
        /// </summary>
        internal IEnumerable<IAttributeArticle> GetAllSelectedArticleAttributes(IProject project)
        {
            List<IAttributeArticle> articleAttributes = new List<IAttributeArticle>();

            // The product structures are obtained through the service locator, so IProjectService
            // has to be registered before this is called.
            var productStructureBases = ServiceLocator.Get<IProjectService>().GetAllProductStructureBasesFromProject(project);
            foreach (var productStructureBase in productStructureBases)
            {
                var product = productStructureBase.Product;
                // Structures without a product contribute nothing and are skipped rather than
                // passed into the recursion.
                if (product != null)
                {
                    // All products append into the same list; it is not deduplicated, so a product
                    // reached through two structures contributes its attributes twice.
                    GetAllSelectedArticleAttributes(product, articleAttributes);
                }
            }

            return articleAttributes;
        }

        /// <summary>
        /// Depth-first walk that adds the selected article attributes of a module and then of its
        /// bottom attribute containers. A module that is not selected stops the walk at that point,
        /// so its containers are never visited even if they are selected themselves.
        /// </summary>
        private void GetAllSelectedArticleAttributes(IModuleBase moduleBase, List<IAttributeArticle> articleAttributes)
        {
            if (!moduleBase.Selected)
            {
                return;
            }

            // Reuses the filtered query with a fixed [Selected]=true filter, so for ModuleBase
            // modules each visited module results in its own XPCollection query.
            articleAttributes.AddRange(GetAllArticleAttributesByFilterString("[Selected]=true", moduleBase));
            // Every bottom attribute container is cast to IModuleBase; an element that is not a
            // module makes Cast throw InvalidCastException during the loop.
            foreach (var item in moduleBase.BottomAttributeContainers.Cast<IModuleBase>())
            {
                GetAllSelectedArticleAttributes(item, articleAttributes);
            }
        }

        /// <summary>
        /// Collects the selected article attributes that belong to one panel: first those reached
        /// through the panel's products, then those of electrical modules assigned to this panel
        /// whose product is placed elsewhere.
        /// </summary>
        internal IEnumerable<IAttributeArticle> GetAllSelectedArticleAttributes(IPanel panel)
        {
            List<IAttributeArticle> articleAttributes = new List<IAttributeArticle>();

            // Every product on the panel starts its own walk; electrical modules assigned to
            // another panel are cut off inside the walk.
            foreach (var item in panel.Products)
            {
                GetAllSelectedArticleAttributes(panel, item, articleAttributes);
            }

            foreach (var item in panel.ElectricalModules)
            {
                // Modules whose product sits on this panel are skipped, since those products were
                // already walked in the first loop; only modules placed here for a product on
                // another panel are added. item.Product is dereferenced without a check, so each
                // module here is expected to have a product.
                if (item.Product.Panel != panel)
                {
                    GetAllSelectedArticleAttributes(panel, item, articleAttributes);
                }
            }

            return articleAttributes;
        }

        private void GetAllSelectedArticleAttributes(IPanel panel, IModuleBase moduleBase, List<IAttributeArticle> articleAttributes)
        {
            // The panel check applies only to electrical modules: one assigned to a different
            // panel, compared by GlobalId, is skipped together with all of its containers. An
            // electrical module with no panel is kept, and modules of other kinds are never
            // filtered by panel.
            if (moduleBase is IModuleElectrical moduleElectrical)
            {
                var modulePanel = moduleElectrical.Panel;
                if (modulePanel != null && modulePanel.GlobalId != panel.GlobalId)
                {
                    return;
                }
            }

            // As in the project walk, an unselected module ends this branch before its containers
            // are visited.
            if (!moduleBase.Selected)
            {
                return;
            }

            // Same fixed [Selected]=true query as the project walk, one query per visited
            // ModuleBase module.
            articleAttributes.AddRange(GetAllArticleAttributesByFilterString("[Selected]=true", moduleBase));
            foreach (var item in moduleBase.BottomAttributeContainers.Cast<IModuleBase>())
            {
                // The panel is passed down so that nested electrical modules are checked against
                // the same panel.
                GetAllSelectedArticleAttributes(panel, item, articleAttributes);
            }
        }

        #endregion

        #region AttributeCollection

        internal IEnumerable<IAttributeBase> GetAllAttributesInAttributeCollection(IAttributeBase attributeBase)
        {
            // When the attribute has no relation this returns null rather than an empty sequence,
            // so callers must handle null; the filtered variant below returns an empty sequence in
            // that case.
            return attributeBase.AttributeRelation?.AttributeBases;
        }

        internal IEnumerable<IAttributeBase> GetAllAttributesInAttributeCollectionByFilterString(string filterString, IAttributeBase iAttributeBase)
        {
            // A null attribute or one without a relation yields an empty sequence, so null never
            // reaches the type switch below.
            if (iAttributeBase?.AttributeRelation == null)
            {
                return Enumerable.Empty<IAttributeBase>();
            }

            // AttributeBase is tested before InstanceAttribute; any other implementation of
            // IAttributeBase throws NotSupportedException naming its type.
            switch (iAttributeBase)
            {
                case AttributeBase a:
                    {
                        var attributeRelation = a.AttributeRelation;
                        // The filter applies to the attributes of this collection only, not to
                        // attributes nested further inside them.
                        return attributeRelation?.AttributeBases.Where(filterString);
                    }
                case InstanceAttribute i:
                    {
                        var attributeRelation = i.AttributeRelation;
                        return attributeRelation?.AttributeBases.Where(filterString);
                    }
                default: throw new NotSupportedException(iAttributeBase.GetType().ToString());
            }
        }
        #endregion

        #region "AttributeLookUpItemList"

        internal IEnumerable<IAttributeLookUpItemList> GetAllAttributeLookUpItemList(ICompanyStandard companyStandard)
        {
            return companyStandard.AttributeLookUpItemLists;
        }

        internal IEnumerable<IAttributeLookUpItemList> GetAllAttributeLookUpItemListByFilterString(string filterString, ICompanyStandard companyStandard)
        {
            // The filter runs over the lookup item lists of the given company standard only.
            return companyStandard.AttributeLookUpItemLists.Where(filterString);
        }
        #endregion

        #region "Language"
        internal IEnumerable<ILanguage> GetLanguagesByCompanyStandard(ICompanyStandard companyStandard)
        {
            return companyStandard.Languages;
        }

        internal IEnumerable<ILanguage> GetLanguagesByFilterString(string filterString, ICompanyStandard companyStandard)
        {
            // The filter runs over the languages of the given company standard only.
            return companyStandard.Languages.Where(filterString);
        }
        #endregion

        #region "IoType"
        internal IEnumerable<IIoType> GetAllIoTypes(ICompanyStandard companyStandard)
        {
            return companyStandard.IOTypes;
        }

        internal IEnumerable<IIoType> GetIoTypesByFilterString(string filterString, ICompanyStandard companyStandard)
        {
            return companyStandard.IOTypes.Where(filterString);
        }
        #endregion

        #region "IoSignalType"

        internal IEnumerable<IIoSignalType> GetAllIoSignalTypes(ICompanyStandard companyStandard)
        {
            return companyStandard.IOSignalTypes;
        }

        /// <summary>
        /// Returns only the signal types linked to the given IO type, as opposed to the overload
        /// that returns all signal types of the company standard.
        /// </summary>
        internal IEnumerable<IIoSignalType> GetAllIoSignalTypes(IIoType ioType)
        {
            return ioType.IoSignalTypes;
        }

        internal IEnumerable<IIoSignalType> GetAllIoSignalTypesByFilterString(string filterString, ICompanyStandard companyStandard)
        {
            return companyStandard.IOSignalTypes.Where(filterString);
        }

        internal IEnumerable<IIoSignalType> GetAllIoSignalTypesByFilterString(string filterString, IIoType ioType)
        {
            // Narrows the signal types of one IO type; use the company standard overload to search
            // across all IO types.
            return ioType.IoSignalTypes.Where(filterString);
        }

        #endregion

        #region Io
            #region "IoStation"

        public IEnumerable<IoStation> GetAllIoStation (Panel panel)
            {
            return panel.IoStations;
            }

        internal IEnumerable<IoStation> GetAllIoStationsByFilterString(string filterString, Panel panel)
        {
            // The filter runs over the IO stations of the given panel only.
            return panel.IoStations.Where(filterString);
        }
            #endregion

            #region "ModuleIo"
        internal IEnumerable<IModuleIo> GetAllModuleIos(ICompanyStandard companyStandard)
        {
            // Returns the ModuleIo objects that the company standard exposes through
            // Children<ModuleIo>.
            return companyStandard.Children<ModuleIo>();
        }

        internal IEnumerable<IModuleIo> GetAllModuleIos(IProduct product)
        {
            return product.ModuleIos;
        }

        internal IEnumerable<IModuleIo> GetAllModuleIos(IPanel panel)
        {
            return panel.ModuleIos;
        }

        internal IEnumerable<IModuleIo> GetAllModuleIosByFilterString(string filterString, ICompanyStandard companyStandard)
        {
            // Builds on GetAllModuleIos for the company standard, so the filter sees exactly the
            // ModuleIo children returned there.
            return GetAllModuleIos(companyStandard).Where(filterString);
        }

        internal IEnumerable<IModuleIo> GetAllModuleIosByFilterString(string filterString, IProduct iProduct)
        {
            // Product and InstanceProduct each supply their own ModuleIos; any other product type
            // throws NotSupportedException, and a null product fails in the default branch at
            // GetType.
            switch (iProduct)
            {
                case Product p: return p.ModuleIos.Where(filterString);
                case InstanceProduct i: return i.ModuleIos.Where(filterString);
                default: throw new NotSupportedException(iProduct.GetType().ToString());
            }
        }

        internal IEnumerable<IModuleIo> GetModuleIosByFilterStringInPanel(string filterString, IPanel panel)
        {
            // The filter runs over the IO modules of the given panel only.
            return panel.ModuleIos.Where(filterString);
        }
        #endregion
        #endregion
        #region Electrical
        #region ElectricalTemplateTypes
        internal IEnumerable<ITemplateTypeElectrical> GetAllElectricalTemplateTypes(ICompanyStandard companyStandard)
        {
            return companyStandard.GetAllElectricalTemplateTypes();
        }

        internal IEnumerable<ITemplateTypeElectrical> GetAllElectricalTemplateTypesByFilterString(string filterString, ICompanyStandard companyStandard)
        {
            // Builds on GetAllElectricalTemplateTypes, so the filter sees exactly the template
            // types the company standard returns.
            return GetAllElectricalTemplateTypes(companyStandard).Where(filterString);
        }
        #endregion

        #region ElectricalTemplates
        internal IEnumerable<ITemplateElectrical> GetAllElectricalTemplates(ICompanyStandard companyStandard)
        {
            return companyStandard.GetElectricalTemplates();
        }

        internal IEnumerable<ITemplateElectrical> GetAllElectricalTemplatesByFilterString(string filterString, ICompanyStandard companyStandard)
        {
            // Builds on GetAllElectricalTemplates, so the filter sees exactly the templates the
            // company standard returns.
            return GetAllElectricalTemplates(companyStandard).Where(filterString);
        }
        #endregion

        #region ElectricalLocations

        internal IEnumerable<IElectricalLocation> GetAllElectricalLocations(Project project)
        {
            return project.ElectricalLocations;
        }

        internal IEnumerable<IElectricalLocation> GetAllElectricalLocationsByFilterString(string filterString, Project project)
        {
            // The filter runs over the electrical locations of the given project only.
            return project.ElectricalLocations.Where(filterString);
        }

        internal IEnumerable<ITemplateElectrical> GetElectricalTemplates(IElectricalLocation electricalLocation)
        {
            return electricalLocation.TemplateElectricals;
        }

        internal IEnumerable<ITemplateElectrical> GetElectricalTemplatesByFilterString(string filterString, IElectricalLocation electricalLocation)
        {
            // The location's own Oid is written into the expression and joined with the caller's
            // filter, which is wrapped in parentheses so that an OR inside it cannot widen the
            // result. Example: for an Oid written as 7 and a filter [Name] = 'A' the expression is
            // [ElectricalLocation.Oid] = 7 AND ([Name] = 'A').
            return electricalLocation.TemplateElectricals.Where($"[ElectricalLocation.Oid] = {electricalLocation.Oid} AND ({filterString})");
        }
        #endregion

        #region "ModuleEllectrical"
        internal IEnumerable<IModuleElectrical> GetAllElectricalModules(IPanel panel)
        {
            return panel.ElectricalModules;
        }

        internal IEnumerable<IModuleElectrical> GetAllElectricalModulesByFilterString(string filterString, IPanel panel)
        {
            // The filter runs over the electrical modules of the given panel only.
            return panel.ElectricalModules.Where(filterString);
        }

        internal IEnumerable<IModuleElectrical> GetAllModuleElectricals(IProduct product)
        {
            // Goes through the interface property, so any IProduct is accepted here, unlike the
            // filtered variant which only handles Product and InstanceProduct.
            return product.ModuleElectricals;
        }

        internal IEnumerable<IModuleElectrical> GetAllModuleElectricalsByFilterString(string filterString, IProduct iProduct)
        {
            // Product is tested before InstanceProduct; any other type throws
            // NotSupportedException, and a null product fails in the default branch at GetType.
            switch (iProduct)
            {
                case Product p: return p.ModuleElectricals.Where(filterString);
                case InstanceProduct i: return i.ModuleElectricals.Where(filterString);
                default: throw new NotSupportedException(iProduct.GetType().ToString());
            }
        }

        internal IEnumerable<IModuleElectrical> GetModuleElectricals(ICompanyStandard companyStandard)
        {
            // Returns the ModuleElectrical objects that the company standard exposes through
            // Children<ModuleElectrical>.
            return companyStandard.Children<ModuleElectrical>();
        }

        internal IEnumerable<IModuleElectrical> GetModuleElectricalsByFilterString(string filterString, ICompanyStandard companyStandard)
        {
            return GetModuleElectricals(companyStandard).Where(filterString);
        }
        #endregion
        #region TypicalElectricals
        internal IEnumerable<ITypicalElectrical> GetTypicalElectricals(ICompanyStandard companyStandard)
        {
            return companyStandard.GetTypicalElectricals();
        }

        internal IEnumerable<ITypicalElectrical> GetTypicalElectricalsByFilterString(string filterString, ICompanyStandard companyStandard)
        {
            // Builds on GetTypicalElectricals, so the filter sees exactly the typicals the company
            // standard returns.
            return GetTypicalElectricals(companyStandard).Where(filterString);
        }
        #endregion
        #region SelectionTypicalElectricals

        internal IEnumerable<ISelectionTypicalElectrical> GetAllSelectionTypicalElectricals(IModuleElectrical moduleElectrical)
        {
            return moduleElectrical.SelectionTypicalElectricals;
        }

        internal IEnumerable<ISelectionTypicalElectrical> GetAllSelectionTypicalElectricalsByFilterString(string filterString, IModuleElectrical iModuleElectrical)
        {
            // ModuleElectrical and InstanceModuleElectrical each supply their own selection
            // typicals; any other module type throws NotSupportedException naming the type.
            switch (iModuleElectrical)
            {
                case ModuleElectrical m: return m.SelectionTypicalElectricals.Where(filterString);
                case InstanceModuleElectrical i: return i.SelectionTypicalElectricals.Where(filterString);
                default: throw new NotSupportedException(iModuleElectrical.GetType().ToString());
            }
        }

        #endregion

        #region ElectricalTemplates
        internal IEnumerable<ISelectionTypicalElectrical> GetAllElectricalTypicals(ITemplateElectrical template)
        {
            return template.TypicalElectricals;
        }

        internal IEnumerable<ISelectionTypicalElectrical> GetAllElectricalTypicalsByFilterString(string filterString, ITemplateElectrical template)
        {
            // The filter runs over the typicals of the given template only.
            return template.TypicalElectricals.Where(filterString);
        }

        internal IEnumerable<ISelectionTypicalElectrical> GetElectricalTemplateTypical(ITemplateElectrical template)
        {
            // A null template or a template without a typical both yield an empty sequence, so
            // callers can bind the result without a null check.
            var typical = template?.TemplateTypical;
            if (typical == null)
            {
                return Enumerable.Empty<ISelectionTypicalElectrical>();
            }

            // The single typical is wrapped in a list so that a template typical can be returned
            // as a sequence like the other collections here.
            return new List<ISelectionTypicalElectrical>() { typical };
        }

        internal IEnumerable<ISelectionTypicalElectrical> GetElectricalTemplateTypicalByFilterString(string filterString, ITemplateElectrical template)
        {
            // Same null handling as the unfiltered variant: no template or no typical gives an
            // empty sequence.
            var typical = template?.TemplateTypical;
            if (typical == null)
            {
                return Enumerable.Empty<ISelectionTypicalElectrical>();
            }

            // Filtering a one-item list returns either that typical or nothing.
            return new List<ISelectionTypicalElectrical>() { typical }.Where(filterString);
        }
        #endregion
        #endregion

        #region Soft and SCADA
        #region "TemplateSoftware"
        internal IEnumerable<ITemplateSoftware> GetSoftwareTemplates(ISoftwareLocation softwareLocation)
        {
            // Returns the templates of any software location; the filtered variants below are
            // split into logical and SCADA locations.
            return softwareLocation.TemplateSoftwares;
        }

        internal IEnumerable<ITemplateSoftware> GetLogicalTemplatesByFilterString(string filterString, ILogicalLocation logicalLocation)
        {
            // Restricts to templates whose LogicalLocation is this location and then applies the
            // caller's filter in parentheses, in the same way as the electrical variant. Example:
            // for an Oid written as 3 and a filter [Name] = 'B' the expression is
            // [LogicalLocation.Oid] = 3 AND ([Name] = 'B').
            return logicalLocation.TemplateSoftwares.Where($"[LogicalLocation.Oid] = {logicalLocation.Oid} AND ({filterString})");
        }

        internal IEnumerable<ITemplateSoftware> GetScadaTemplatesByFilterString(string filterString, IScadaLocation scadaLocation)
        {
            // Same pattern as the logical variant, restricting on ScadaLocation.Oid before
            // applying the caller's filter in parentheses.
            return scadaLocation.TemplateSoftwares.Where($"[ScadaLocation.Oid] = {scadaLocation.Oid} AND ({filterString})");
        }
        #endregion

        #endregion

        #region Logical
        #region "LogicalTemplateTypes"
        internal IEnumerable<ITemplateTypeLogical> GetAllLogicalTemplateTypes(ICompanyStandard companyStandard)
        {
            return companyStandard.GetAllLogicalTemplateTypes();
        }

        internal IEnumerable<ITemplateTypeLogical> GetAllLogicalTemplateTypesByFilterString(string filterString, ICompanyStandard companyStandard)
        {
            // Builds on GetAllLogicalTemplateTypes, so the filter sees exactly the template types
            // the company standard returns.
            return GetAllLogicalTemplateTypes(companyStandard).Where(filterString);
        }
        #endregion

        #region "LogicalTemplates"
        internal IEnumerable<ITemplateLogical> GetAllLogicalTemplates(ICompanyStandard companyStandard)
        {
            return companyStandard.GetLogicalTemplates();
        }

        internal IEnumerable<ITemplateLogical> GetAllLogicalTemplatesByFilterString(string filterString, ICompanyStandard companyStandard)
        {
            // Builds on GetAllLogicalTemplates, so the filter sees exactly the templates the
            // company standard returns.
            return GetAllLogicalTemplates(companyStandard).Where(filterString);
        }

        #endregion

        #region LogicalLocations
        internal IEnumerable<ILogicalLocation> GetAllLogicalLocations(Project project)
        {
            // Logical locations are held among the project's software locations and are picked out
            // by type; SCADA locations in the same collection are left out.
            return project.SoftwareLocations.OfType<ILogicalLocation>();
        }

        internal IEnumerable<ILogicalLocation> GetAllLogicalLocationsByFilterString(string filterString, Project project)
        {
            // The type filter runs before the text filter, so the filter only sees logical
            // locations.
            return project.SoftwareLocations.OfType<ILogicalLocation>().Where(filterString);
        }

        #endregion

        #region "ModuleLogical"
        internal IEnumerable<IModuleLogical> GetAllModuleLogicals(IProduct product)
        {
            return product.ModuleLogicals;
        }

        internal IEnumerable<IModuleLogical> GetAllModuleLogicalsByFilterString(string filterString, IProduct iProduct)
        {
            switch (iProduct)
            {
                // Product and InstanceProduct each supply their own logical modules; any other
                // type throws NotSupportedException naming the type.
                case Product p: return p.ModuleLogicals.Where(filterString);
                case InstanceProduct i: return i.ModuleLogicals.Where(filterString);
                default: throw new NotSupportedException(iProduct.GetType().ToString());
            }
        }

        internal IEnumerable<IModuleLogical> GetModuleLogicals(ICompanyStandard companyStandard)
        {
            // Returns the ModuleLogical objects that the company standard exposes through
            // Children<ModuleLogical>.
            return companyStandard.Children<ModuleLogical>();
        }

        internal IEnumerable<IModuleLogical> GetModuleLogicalsByFilterString(string filterString, ICompanyStandard companyStandard)
        {
            return GetModuleLogicals(companyStandard).Where(filterString);
        }
        #endregion
        #region SelectionTypicalLogicals
        internal IEnumerable<ISelectionTypicalLogical> GetAllSelectionTypicalLogicals(IModuleLogical moduleLogical)
        {
            return moduleLogical.SelectionTypicalLogicals;
        }

        internal IEnumerable<ISelectionTypicalLogical> GetAllSelectionTypicalLogicalsByFilterString(string filterString, IModuleLogical iModuleLogical)
        {
            // ModuleLogical and InstanceModuleLogical each supply their own selection typicals;
            // any other module type throws NotSupportedException.
            switch (iModuleLogical)
            {
                case ModuleLogical m: return m.SelectionTypicalLogicals.Where(filterString);
                case InstanceModuleLogical i: return i.SelectionTypicalLogicals.Where(filterString);
                default: throw new NotSupportedException(iModuleLogical.GetType().ToString());
            }
        }
        #endregion
        #region "TypicalLogical"
        internal IEnumerable<ITypicalLogical> GetTypicalLogicals(ICompanyStandard companyStandard)
        {
            // Logical typicals are picked by type from the company standard's software typicals;
            // other software typicals in that collection are dropped.
            return companyStandard.GetTypicalSoftwares().OfType<ITypicalLogical>();
        }

        internal IEnumerable<ITypicalLogical> GetTypicalLogicalsByFilterString(string filterString, ICompanyStandard companyStandard)
        {
            return GetTypicalLogicals(companyStandard).Where(filterString);
        }
        #endregion

        #region LogicalTemplates
        internal IEnumerable<ISelectionTypicalLogical> GetAllLogicalTypicals(TemplateLogical template)
        {
            // Templates hold typicals of mixed kinds, so only those that are logical selection
            // typicals are returned.
            return template.Typicals.OfType<ISelectionTypicalLogical>();
        }

        internal IEnumerable<ISelectionTypicalLogical> GetAllLogicalTypicalsByFilterString(string filterString, TemplateLogical template)
        {
            // The type filter runs first, so the caller's filter only sees logical selection
            // typicals.
            return template.Typicals.OfType<ISelectionTypicalLogical>().Where(filterString);
        }

        internal IEnumerable<ISelectionTypicalLogical> GetLogicalTemplateTypical(ITemplateSoftware template)
        {
            // The pattern fails for a null template, a template without a typical, and a typical
            // of another kind, such as a SCADA one; all three give an empty sequence.
            if (!(template?.TemplateTypical is ISelectionTypicalLogical typical))
            {
                return Enumerable.Empty<ISelectionTypicalLogical>();
            }

            return new List<ISelectionTypicalLogical>() { typical };
        }

        internal IEnumerable<ISelectionTypicalLogical> GetLogicalTemplateTypicalByFilterString(string filterString, ITemplateSoftware template)
        {
            if (!(template?.TemplateTypical is ISelectionTypicalLogical typical))
            {
                return Enumerable.Empty<ISelectionTypicalLogical>();
            }

            // Filtering a one-item list returns either the logical typical or nothing.
            return new List<ISelectionTypicalLogical>() { typical }.Where(filterString);
        }
        #endregion
        #endregion

        #region SCADA
        #region "ScadaTemplateTypes"
        internal IEnumerable<ITemplateTypeScada> GetAllScadaTemplateTypes(ICompanyStandard companyStandard)
        {
            return companyStandard.GetAllScadaTemplateTypes();
        }

        internal IEnumerable<ITemplateTypeScada> GetAllScadaTemplateTypesByFilterString(string filterString, ICompanyStandard companyStandard)
        {
            // Builds on GetAllScadaTemplateTypes, so the filter sees exactly the template types
            // the company standard returns.
            return GetAllScadaTemplateTypes(companyStandard).Where(filterString);
        }
        #endregion

        #region "ScadaTemplates"
        internal IEnumerable<ITemplateScada> GetAllScadaTemplates(ICompanyStandard companyStandard)
        {
            return companyStandard.GetScadaTemplates();
        }

        internal IEnumerable<ITemplateScada> GetAllScadaTemplatesByFilterString(string filterString, ICompanyStandard companyStandard)
        {
            // Builds on GetAllScadaTemplates, so the filter sees exactly the templates the company
            // standard returns.
            return GetAllScadaTemplates(companyStandard).Where(filterString);
        }

        #endregion

        #region ScadaLocations
        internal IEnumerable<IScadaLocation> GetAllScadaLocations(Project project)
        {
            // SCADA locations are picked by type from the project's software locations, which also
            // hold the logical ones.
            return project.SoftwareLocations.OfType<IScadaLocation>();
        }

        internal IEnumerable<IScadaLocation> GetAllScadaLocationsByFilterString(string filterString, Project project)
        {
            // The type filter runs before the text filter, so the filter only sees SCADA
            // locations.
            return project.SoftwareLocations.OfType<IScadaLocation>().Where(filterString);
        }
        #endregion

        #region "ModuleScada"
        internal IEnumerable<IModuleScada> GetAllModuleScadas(IProduct product)
        {
            return product.ModuleScadas;
        }

        internal IEnumerable<IModuleScada> GetAllModuleScadasByFilterString(string filterString, IProduct iProduct)
        {
            switch (iProduct)
            {
                // Product and InstanceProduct each supply their own SCADA modules; any other type
                // throws NotSupportedException naming the type.
                case Product p: return p.ModuleScadas.Where(filterString);
                case InstanceProduct i: return i.ModuleScadas.Where(filterString);
                default: throw new NotSupportedException(iProduct.GetType().ToString());
            }
        }

        internal IEnumerable<IModuleScada> GetModuleScadas(ICompanyStandard companyStandard)
        {
            // Returns the ModuleScada objects that the company standard exposes through
            // Children<ModuleScada>.
            return companyStandard.Children<ModuleScada>();
        }

        internal IEnumerable<IModuleScada> GetModuleScadasByFilterString(string filterString, ICompanyStandard companyStandard)
        {
            return GetModuleScadas(companyStandard).Where(filterString);
        }
    #endregion

    #region SelactionTypicalScadas

    internal IEnumerable<ISelectionTypicalScada> GetAllSelectionTypicalScadas(IModuleScada moduleScada)
    {
        return moduleScada.SelectionTypicalScadas;
    }

    #endregion

    #region "TypicalScada"
    internal IEnumerable<ITypicalScada> GetTypicalScadas(ICompanyStandard companyStandard)
        {
            // SCADA typicals are picked by type from the company standard's SCADA software
            // typicals.
            return companyStandard.GetScadaTypicalSoftwares().OfType<ITypicalScada>();
        }

        internal IEnumerable<ITypicalScada> GetTypicalScadasByFilterString(string filterString, ICompanyStandard companyStandard)
        {
            return GetTypicalScadas(companyStandard).Where(filterString);
        }
        #endregion

        internal IEnumerable<ISelectionTypicalScada> GetAllSelectionTypicalScadasByFilterString(string filterString, IModuleScada iModuleScada)
        {
            // ModuleScada and InstanceModuleScada each supply their own selection typicals; any
            // other module type throws NotSupportedException.
            switch (iModuleScada)
            {
                case ModuleScada m: return m.SelectionTypicalScadas.Where(filterString);
                case InstanceModuleScada i: return i.SelectionTypicalScadas.Where(filterString);
                default: throw new NotSupportedException(iModuleScada.GetType().ToString());
            }
        }

        #region ScadaTemplates
        internal IEnumerable<ISelectionTypicalScada> GetAllScadaTypicals(TemplateScada template)
        {
            // Only the typicals of the template that are SCADA selection typicals are returned;
            // typicals of other kinds are dropped.
            return template.Typicals.OfType<ISelectionTypicalScada>();
        }

        internal IEnumerable<ISelectionTypicalScada> GetAllScadaTypicalsByFilterString(string filterString, TemplateScada template)
        {
            return template.Typicals.OfType<ISelectionTypicalScada>().Where(filterString);
        }

        internal IEnumerable<ISelectionTypicalScada> GetScadaTemplateTypical(ITemplateSoftware template)
        {
            // A null template, a template without a typical, or a typical that is not a SCADA one,
            // such as a logical one, all give an empty sequence.
            if (!(template?.TemplateTypical is ISelectionTypicalScada typical))
            {
                return Enumerable.Empty<ISelectionTypicalScada>();
            }

            return new List<ISelectionTypicalScada>() { typical };
        }

        internal IEnumerable<ISelectionTypicalScada> GetScadaTemplateTypicalByFilterString(string filterString, ITemplateSoftware template)
        {
            if (!(template?.TemplateTypical is ISelectionTypicalScada typical))
            {
                return Enumerable.Empty<ISelectionTypicalScada>();
            }

            // Filtering a one-item list returns either the SCADA typical or nothing.
            return new List<ISelectionTypicalScada>() { typical }.Where(filterString);
        }
        #endregion
        #endregion

        #region Document
        #region "DocumentTypes"
        internal IEnumerable<IDocumentType> GetAllDocumentTypes(ICompanyStandard companyStandard)
        {
            // A new DocumentService is created on each call to read the document types of the
            // company standard.
            return new DocumentService().GetDocumentTypes(companyStandard);
        }

        internal IEnumerable<IDocumentType> GetAllDocumentTypesByFilterString(string filterString, ICompanyStandard companyStandard)
        {
            return GetAllDocumentTypes(companyStandard).Where(filterString);
        }
        #endregion

        #region Templates
        internal IEnumerable<ITemplateDocument> GetAllTemplateDocuments(ICompanyStandard companyStandard)
        {
            return companyStandard.GetTemplateDocuments();
        }

        internal IEnumerable<ITemplateDocument> GetAllTemplateDocumentsByFilterString(string filterString, ICompanyStandard companyStandard)
        {
            // Builds on GetAllTemplateDocuments, so the filter sees exactly the templates the
            // company standard returns.
            return GetAllTemplateDocuments(companyStandard).Where(filterString);
        }
        #endregion

        #region Documents
        internal IEnumerable<IDocument> GetAllDocuments(Project project)
        {
            return project.Documents;
        }

        internal IEnumerable<IDocument> GetAllDocumentsByFilterString(string filterString, Project project)
        {
            // The filter runs over the documents of the given project only.
            return project.Documents.Where(filterString);
        }

        internal IEnumerable<IDocumentLocation> GetAllDocumentTemplates(IDocument document)
        {
            // A document's levels hold both locations and typicals, so the locations are picked
            // out by type.
            return document.DocumentLevels.OfType<IDocumentLocation>();
        }

        internal IEnumerable<IDocumentLocation> GetAllDocumentTemplatesByFilterString(string filterString, IDocument document)
        {
            // Here the filter is applied to every level before the type filter, so it has to be
            // valid for typicals as well as locations.
            return document.DocumentLevels.Where(filterString).OfType<IDocumentLocation>();
        }

        internal IEnumerable<IDocumentTypical> GetAllTypicals(IDocument document)
        {
            // Matches by the IDocumentTypical interface, unlike the location overload below, which
            // matches the concrete DocumentTypical class.
            return document.DocumentLevels.OfType<IDocumentTypical>();
        }

        internal IEnumerable<IDocumentTypical> GetAllTypicals(IDocumentLocation documentLocation)
        {
            // Only levels that are DocumentTypical objects are returned; other implementations of
            // IDocumentTypical under a location are not.
            return documentLocation.DocumentLevels.OfType<DocumentTypical>();
        }

        #endregion
        #region "TypicalDocument"
        internal IEnumerable<ITypicalDocument> GetTypicalDocuments(ICompanyStandard companyStandard)
        {
            // As with document types, a new DocumentService is created on each call.
            return new DocumentService().GetTypicalDocuments(companyStandard);
        }

        internal IEnumerable<ITypicalDocument> GetTypicalDocumentsByFilterString(string filterString, ICompanyStandard companyStandard)
        {
            return GetTypicalDocuments(companyStandard).Where(filterString);
        }
        #endregion

        internal IEnumerable<IDocumentTypical> GetAllTypicalsByFilterString(string filterString, IDocument document)
        {
            // The filter is applied to all levels of the document before typicals are picked out,
            // so it must be valid for every level type.
            return document.DocumentLevels.Where(filterString).OfType<IDocumentTypical>();
        }

        internal IEnumerable<IDocumentTypical> GetAllTypicalsByFilterString(string filterString, IDocumentLocation documentLocation)
        {
            // Filters every level of the location first and then keeps only concrete
            // DocumentTypical objects, in line with the unfiltered location overload.
            return documentLocation.DocumentLevels.Where(filterString).OfType<DocumentTypical>();
        }

        #region "ModuleDocument"
        internal IEnumerable<IModuleDocument> GetModuleDocuments(IProduct product)
        {
            return product.ModuleDocuments;
        }

        internal IEnumerable<IModuleDocument> GetModuleDocuments(ICompanyStandard companyStandard)
        {
            // Returns the ModuleDocument objects that the company standard exposes through
            // Children<ModuleDocument>.
            return companyStandard.Children<ModuleDocument>();
        }

        internal IEnumerable<IModuleDocument> GetModuleDocumentsByFilterString(string filterString, IProduct iProduct)
        {
            // Product and InstanceProduct each supply their own document modules; any other type
            // throws NotSupportedException naming the type.
            switch (iProduct)
            {
                case Product p: return p.ModuleDocuments.Where(filterString);
                case InstanceProduct i: return i.ModuleDocuments.Where(filterString);
                default: throw new NotSupportedException(iProduct.GetType().ToString());
            }
        }

        internal IEnumerable<IModuleDocument> GetModuleDocumentsByFilterString(string filterString, ICompanyStandard companyStandard)
        {
            return GetModuleDocuments(companyStandard).Where(filterString);
        }
        #endregion
        #region SelectionTypicalsDocuments
        internal IEnumerable<ISelectionTypicalDocument> GetAllSelectionTypicalsDocuments(IModuleDocument moduleDocument)
        {
            return moduleDocument.SelectionTypicalDocuments;
        }

        internal IEnumerable<ISelectionTypicalDocument> GetAllSelectionTypicalDocumentsByFilterString(string filterString, IModuleDocument iModuleDocument)
        {
            // ModuleDocument and InstanceModuleDocument each supply their own selection typicals;
            // any other module type throws NotSupportedException.
            switch (iModuleDocument)
            {
                case ModuleDocument m: return m.SelectionTypicalDocuments.Where(filterString);
                case InstanceModuleDocument i: return i.SelectionTypicalDocuments.Where(filterString);
                default: throw new NotSupportedException(iModuleDocument.GetType().ToString());
            }
        }
        #endregion

        #region DocumentTemplates
        internal IEnumerable<ISelectionTypicalDocument> GetDocumentTemplateTypical(ITemplateDocument templateDocument)
        {
            // A null template or one without a typical gives an empty sequence rather than null.
            var typicalDocument = templateDocument?.TemplateTypical;
            if (typicalDocument == null)
            {
                return Enumerable.Empty<ISelectionTypicalDocument>();
            }

            return new List<ISelectionTypicalDocument>() { typicalDocument };
        }

        internal IEnumerable<ISelectionTypicalDocument> GetDocumentTemplateTypicalByFilterString(string filterString, ITemplateDocument templateDocument)
        {
            var typicalDocument = templateDocument?.TemplateTypical;
            if (typicalDocument == null)
            {
                return Enumerable.Empty<ISelectionTypicalDocument>();
            }

            // Filtering a one-item list returns either the template's typical or nothing.
            return new List<ISelectionTypicalDocument>() { typicalDocument }.Where(filterString);
        }
        #endregion
        #endregion

        #region "LibraryProducts"
        internal IEnumerable<ILibraryProduct> GetAllRootLibraryProducts(ICompanyStandard companyStandard)
        {
            // Returns the company standard's top-level library products; sub-products are read one
            // level at a time through GetLibrarySubProducts.
            return companyStandard.LibraryProducts;
        }

        internal IEnumerable<ILibraryProduct> GetAllRootLibraryProductsByFilterString(string filterString, ICompanyStandard companyStandard)
        {
            return companyStandard.LibraryProducts.Where(filterString);
        }

        internal IEnumerable<ILibraryProduct> GetLibrarySubProducts(ILibraryProduct libraryProduct)
        {
            return libraryProduct.Children;
        }

        internal IEnumerable<ILibraryProduct> GetLibrarySubProductByFilterString(string filterString, ILibraryProduct libraryProduct)
        {
            // The filter runs over the direct children of the given library product, one level
            // deep.
            return libraryProduct.Children.Where(filterString);
        }
        #endregion

        #region "Project"
        internal IEnumerable<IProject> GetAllProjects(ICompanyStandard companyStandard)
        {
            return companyStandard.Projects;
        }

        internal IEnumerable<IProject> GetAllProjectsByFilterString(string filterString, ICompanyStandard companyStandard)
        {
            // The filter runs over the projects of the given company standard only.
            return companyStandard.Projects.Where(filterString);
        }
        #endregion

        #region Panel
        internal IEnumerable<Panel> GetAllProjectPanels(Project project)
        {
            // Panels are the project's hardware locations, so this returns that collection.
            return project.HardwareLocations;
        }

        internal IEnumerable<Panel> GetAllProjectPanelsByFilterString(string filterString, Project project)
        {
            return project.HardwareLocations.Where(filterString);
        }

        internal IEnumerable<IAttributeBase> GetAllProjectPanelSpecifications(Panel panel)
        {
            return panel.Attributes;
        }

        internal IEnumerable<IAttributeBase> GetAllProjectPanelSpecificationsByFilterString(string filterString, Panel panel)
        {
            // The filter runs over the attributes attached directly to the panel.
            return panel.Attributes.Where(filterString);
        }
        #endregion

        #region "SelectionProductInterface"
        internal IEnumerable<ISelectionProductInterface> GetAllSelectionProductInterfaces(IProduct product)
        {
            return product.SelectionProductInterfaces;
        }

        internal IEnumerable<ISelectionProductInterface> GetAllSelectionProductInterfacesByFilterString(string filterString, IProduct product)
        {
            return product.SelectionProductInterfaces.Where(filterString);
        }
        #endregion

        #region "SelectionProductInterfaceAttribute"
        internal IEnumerable<ISelectionProductInterfaceAttribute> GetAllSelectionProductInterfaceAttributes(ISelectionProductInterface productInterface)
        {
            return productInterface.SelectionProductInterfaceAttributes;
        }

        internal IEnumerable<ISelectionProductInterfaceAttribute> GetAllSelectionProductInterfaceAttributesByFilterString(string filterString, ISelectionProductInterface productInterface)
        {
            // SelectionProductInterface and InstanceSelectionProductInterface each supply their
            // own attributes; any other type throws NotSupportedException naming the type.
            switch (productInterface)
            {
                case SelectionProductInterface s: return s.SelectionProductInterfaceAttributes.Where(filterString);
                case InstanceSelectionProductInterface i: return i.SelectionProductInterfaceAttributes.Where(filterString);
                default: throw new NotSupportedException(productInterface.GetType().ToString());
            }
        }
        #endregion

        #region "Products"
        internal IEnumerable<IProduct> GetAllProductsFromPanel(IPanel panel)
        {
            return panel.Products;
        }

        internal IEnumerable<IProduct> GetAllProductsFromPanelByFilterString(string filterString, IPanel panel)
        {
            // The filter runs over the products of the given panel only.
            return panel.Products.Where(filterString);
        }
        #endregion

        #region "ValueSet"
        internal IEnumerable<IValueSet> GetValueSets(ICompanyStandard companyStandard)
        {
            return companyStandard.ValueSets;
        }

        internal IEnumerable<IValueSet> GetValueSetsByFilterString(string filterString, ICompanyStandard companyStandard)
        {
            // Builds on GetValueSets, so the filter sees exactly the value sets the company
            // standard returns.
            return GetValueSets(companyStandard).Where(filterString);
        }

        #endregion
    }
}
