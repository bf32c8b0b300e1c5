/*
 * Supplies the rows of an engineering table for one project and one module type, and resolves each
 * row's attribute values, module IOs and default order. Rows come from the engineering service as
 * DTOs wrapped in EngineeringWrapper. Rows, attribute values, attribute dictionaries, instance
 * products and module IOs are all cached in the engineering cache manager under string keys built
 * here. Product and module rows are resolved against the project's product tree, and template rows
 * are resolved against the project's location trees or the document service. The ModuleType passed
 * to the constructor fixes which branch every type-dependent lookup takes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MoreLinq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Interfaces.Engineering;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Dto;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Instances;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Utils;

namespace Fentavex.TypicalManager.Client.TreeView.DataSource
{
    internal partial class EngineeringProductDataSource
    {
        /// <summary>
        /// Project whose products and locations back every attribute and template lookup; checked
        /// for null in the constructor.
        /// </summary>
        private readonly IProject fProject;
        /// <summary>
        /// Module type chosen at construction; GetAttribute, GetAttributes and
        /// GetTemplateAttributes branch on it rather than on the row's own presentation type.
        /// </summary>
        private readonly ModuleType fModuleType;
        private readonly IEngineeringService fEngineeringService;

        /// <summary>
        /// The engineering service is resolved eagerly here, while the document and team item
        /// services are resolved only on first use.
        /// </summary>
        internal EngineeringProductDataSource(IProject project, ModuleType moduleType)
        {
            fEngineeringService = ServiceLocator.Resolve<IEngineeringService>();
            fProject = project.CheckForNull("IProject");
            fModuleType = moduleType.CheckForNull("ModuleType");
        }

        /// <summary>
        /// Resolves the document service on first read and keeps it in its backing field for later
        /// reads.
        /// </summary>
        private IDocumentService DocumentService
        {
            get
            {
                return fDocumentService ?? (fDocumentService = ServiceLocator.Resolve<IDocumentService>());
            }
        }

        /// <summary>
        /// Resolves the team item service on first read and keeps it for later reads, like
        /// DocumentService.
        /// </summary>
        private ITeamItemService TeamItemService
        {
            get
            {
                return fTeamItemService ?? (fTeamItemService = ServiceLocator.Resolve<ITeamItemService>());
            }
        }

        /// <summary>
        /// Resolved through the locator on every read, never stored, so each call goes to whatever
        /// cache manager the locator currently returns.
        /// </summary>
        private IEngineeringCacheManager CacheManager => ServiceLocator.Resolve<IEngineeringCacheManager>();

        /// <summary>
        /// Returns the wrapped rows for this module type, serving them from the cache when a list
        /// for the same type, filter and show-all flag was built before, and otherwise loading and
        /// caching them.
        /// </summary>
        internal IList<EngineeringWrapper> GetDataSource(int? attributeFilterId, bool showAllRows)
        {
            // The key uses the raw arguments, so showAllRows=true with filter 5 and with filter
            // null give two keys even though both load the same rows.
            string cacheKey = BuildDataSourceCacheKey(fModuleType, attributeFilterId, showAllRows);
            if (CacheManager.TryGetDataSource(cacheKey, out IList<EngineeringWrapper> result))
            {
                return result;
            }

            // Each DTO is wrapped once here, and the resulting list is cached as a whole; callers
            // share that same list instance on later hits.
            result = GetFromDatabase(fModuleType, attributeFilterId, showAllRows)
                .Select(dto => new EngineeringWrapper(dto)).ToList();
            CacheManager.SetDataSource(cacheKey, result);
            return result;
        }

        /// <summary>
        /// Returns a row's attribute value from a per-row, per-attribute cache, falling back to
        /// GetAttribute on a miss.
        /// </summary>
        internal object GetAttributeValue(EngineeringWrapper wrapper, string attributeName)
        {
            // GetUniqueModuleKey throws for presentation types it does not handle, so this method
            // throws for them as well.
            var moduleKey = GetUniqueModuleKey(wrapper);
            var cacheKey = BuildAttributeValueCacheKey(fModuleType, moduleKey, attributeName);
            if (CacheManager.TryGetAttributeValue(cacheKey, out var result))
            {
                return result;
            }

            // A missing attribute, or one that is not an IAttributeValue, yields an empty string,
            // and that empty string is cached like any real value.
            result = (GetAttribute(wrapper, attributeName) as IAttributeValue)?.ValueAsObject ?? string.Empty;
            CacheManager.SetAttributeValue(cacheKey, result);
            return result;
        }

        /// <summary>
        /// For Products, filter 5 and showAllRows false this gives "TAB:Products|||5|||False"; a
        /// null filter leaves its slot empty.
        /// </summary>
        private static string BuildDataSourceCacheKey(
            ModuleType moduleType, int? attributeFilterId, bool showAllRows) => 
            $"TAB:{moduleType}|||{attributeFilterId}|||{showAllRows}";

        private static string BuildAttributeValueCacheKey(
            ModuleType moduleType, string moduleKey, string attributeName)
            => $"AttVal:{moduleType}|||{moduleKey}|||{attributeName}";

        /// <summary>
        /// A null module id is folded through GetValueOrDefault, so rows without a module id share
        /// one key per product.
        /// </summary>
        private static string BuildModuleAttributeCacheKey(
            Guid instanceProductGlobalId, Guid? moduleGlobalId) => 
            $"Att:{instanceProductGlobalId}|||{moduleGlobalId.GetValueOrDefault()}";

        /// <summary>
        /// Template attribute keys carry the module type in place of a product id, so they sit
        /// beside module keys under the same "Att:" prefix.
        /// </summary>
        private static string BuildTemplateAttributeCacheKey(ModuleType moduleType, int templateOid) => 
            $"Att:{moduleType}|||{templateOid}";

        /// <summary>
        /// Internal so other parts of the class can build the same key that AddModuleIosToCache
        /// fills.
        /// </summary>
        internal static string BuildModuleIoCacheKey(
            Guid instanceProductGlobalId, Guid moduleIoGlobalId) => 
            $"ModIo:{instanceProductGlobalId}|||{moduleIoGlobalId}";

        /// <summary>
        /// Dispatches to the service query matching the module type, passing the effective filter
        /// oid.
        /// </summary>
        private IList<EngineeringDto> GetFromDatabase(
            ModuleType moduleType, int? attributeFilter, bool showAllRows)
        {
            // Without show-all and without a filter there is nothing to query, so an empty list is
            // returned before any service call.
            var filterOid = DetermineAttributeFilterOid(attributeFilter, showAllRows);
            if (filterOid == null && !showAllRows)
            {
                return new List<EngineeringDto>();
            }

            switch (moduleType)
            {
                case ModuleType.Products: return GetProducts(filterOid);
                case ModuleType.ModuleIos: return GetIoModules(filterOid);
                case ModuleType.ModuleLogicals: return GetLogicalModules(filterOid);
                case ModuleType.ModuleScadas: return GetScadaModules(filterOid);
                case ModuleType.ModuleDocuments: return GetDocumentModules(filterOid);
                case ModuleType.ModuleElectricals: return GetElectricalModules(filterOid);
                // TemplateSoftwares rows are loaded through the electrical template query,
                // matching the electrical branches in GetTemplateAttributes and
                // GetProjectTemplates.
                case ModuleType.TemplateSoftwares:
                    return GetElectricalTemplates(filterOid);
                case ModuleType.TemplateSoftwareLogicals:
                    return GetLogicalTemplates(filterOid);
                case ModuleType.TemplateSoftwareScadas:
                    return GetScadaTemplates(filterOid);
                case ModuleType.TemplateSoftwareDocuments:
                    return GetDocumentTemplates(filterOid);
                default:
                    // Module types not listed yield an empty list rather than an exception.
                    return new List<EngineeringDto>(0);
            }
        }

        /// <summary>
        /// Show-all drops the filter: (5, true) gives null, (5, false) gives 5, (null, false) gives
        /// null.
        /// </summary>
        private static int? DetermineAttributeFilterOid(int? attributeFilterId, bool showAllRows) => 
            showAllRows ? null : attributeFilterId;

        private IList<EngineeringDto> GetProducts(int? attributeFilterId)
            => fEngineeringService.GetProjectProducts(attributeFilterId);

        private IList<EngineeringDto> GetIoModules(int? attributeFilterId)
            => fEngineeringService.GetProjectModules(attributeFilterId);

        private IList<EngineeringDto> GetDocumentModules(int? attributeFilterId)
            => fEngineeringService.GetDocumentModules(attributeFilterId);

        private IList<EngineeringDto> GetLogicalModules(int? attributeFilterId)
            => fEngineeringService.GetLogicalModules(attributeFilterId);

        private IList<EngineeringDto> GetScadaModules(int? attributeFilterId)
            => fEngineeringService.GetScadaModules(attributeFilterId);

        private IList<EngineeringDto> GetElectricalModules(int? attributeFilterId)
            => fEngineeringService.GetElectricalModules(attributeFilterId);

        private IList<EngineeringDto> GetElectricalTemplates(int? attributeFilterId)
            => fEngineeringService.GetElectricalTemplates(attributeFilterId);

        private IList<EngineeringDto> GetScadaTemplates(int? attributeFilterId)
            => fEngineeringService.GetScadaTemplates(attributeFilterId);

        private IList<EngineeringDto> GetLogicalTemplates(int? attributeFilterId)
            => fEngineeringService.GetLogicalTemplates(attributeFilterId);

        private IList<EngineeringDto> GetDocumentTemplates(int? attributeFilterId)
            => fEngineeringService.GetDocumentTemplates(attributeFilterId);

        /// <summary>
        /// Builds the per-row part of the attribute value cache key. Product rows use the product
        /// id alone, module rows add name and function, and template rows use level, level name,
        /// page number and template name.
        /// </summary>
        private string GetUniqueModuleKey(EngineeringWrapper wrapper)
        {
            switch (wrapper.GuiPresentationType)
            {
                case GuiPresentationType.Product:
                case GuiPresentationType.ProductLogical:
                    return $"{wrapper.InstanceProductGlobalId}";
                case GuiPresentationType.ModuleLogical:
                case GuiPresentationType.ModuleScada:
                case GuiPresentationType.ModuleElectrical:
                case GuiPresentationType.ModuleDocument:
                case GuiPresentationType.ModulIo:
                    // For example a module row yields "<product id>-M1-Pump", so two modules of
                    // one product with equal name and function share a cache entry.
                    return $"{wrapper.InstanceProductGlobalId}-" +
                           $"{wrapper.ModuleName}-{wrapper.ModuleFunction}";
                case GuiPresentationType.TemplateLogical:
                case GuiPresentationType.TemplateScada:
                case GuiPresentationType.TemplateElectrical:
                case GuiPresentationType.TemplateDocument:
                    // Template keys contain no template oid, so rows agreeing in all four parts
                    // share cached values.
                    return
                        $"{wrapper.Level}-{GetLevelName(wrapper)}-" +
                        $"{wrapper.PageNumber}-{wrapper.TemplateName}";
                default:
                    // Any other presentation type, including ones added later, makes
                    // GetAttributeValue throw.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Picks the level name column matching the row's Level. For Level 3 it returns Level3, and
        /// a level outside 1 to 10 gives an empty string.
        /// </summary>
        private string GetLevelName(EngineeringWrapper wrapper)
        {
            switch (wrapper.Level)
            {
                case 1: return wrapper.Level1;
                case 2: return wrapper.Level2;
                case 3: return wrapper.Level3;
                case 4: return wrapper.Level4;
                case 5: return wrapper.Level5;
                case 6: return wrapper.Level6;
                case 7: return wrapper.Level7;
                case 8: return wrapper.Level8;
                case 9: return wrapper.Level9;
                case 10: return wrapper.Level10;
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Returns the IO module of a row, or null when the row lacks a product or module id or no
        /// matching IO module exists.
        /// </summary>
        internal IModuleIo GetModuleIo(EngineeringWrapper wrapper)
        {
            if (wrapper.InstanceProductGlobalId is not { } productGlobalId ||
                wrapper.ModuleGlobalId is not { } rowModuleGlobalId)
            {
                return null;
            }

            string moduleIoKey = BuildModuleIoCacheKey(productGlobalId, rowModuleGlobalId);
            // On a miss the whole product's IO modules are loaded and cached at once. A null
            // result is not stored, so each later call for that row scans the product again.
            if (!CacheManager.TryGetModuleIo(moduleIoKey, out IModuleIo moduleIo))
            {
                moduleIo = AddModuleIosToCache(productGlobalId, rowModuleGlobalId);
            }

            return moduleIo;
        }

        /// <summary>
        /// Caches every IO module of the product under its own key and returns the one whose
        /// definition id matches the row.
        /// </summary>
        private IModuleIo AddModuleIosToCache(Guid productGlobalId, Guid rowModuleGlobalId)
        {
            IInstanceProduct instanceProduct = GetInstanceProduct(productGlobalId);
            if (instanceProduct == null)
            {
                return null;
            }

            IEnumerable<IModuleBase> moduleIos = GetProductModules(
                instanceProduct, ModuleType.ModuleIos);

            IModuleIo rowModuleIo = null;
            foreach (var moduleIo in moduleIos)
            {
                // The module is read both as IModuleIo to be cached and as IInstanceModuleBase to
                // get its definition id for the key.
                var io = moduleIo.CheckCast<IModuleIo>(false);
                var moduleGlobalId = moduleIo.CheckCast
                            <IInstanceModuleBase>(false).Definition.GlobalId;
                var cacheKey = BuildModuleIoCacheKey(productGlobalId, moduleGlobalId);
                CacheManager.SetModuleIo(cacheKey, io);

                // The loop does not stop at the match, because the remaining modules still have to
                // be cached.
                if (moduleGlobalId == rowModuleGlobalId)
                {
                    rowModuleIo = io;    
                }
            }

            return rowModuleIo;
        }

        /// <summary>
        /// Chooses the attribute lookup by the data source's module type: module and product types
        /// go through the product tree, template types through template attributes.
        /// </summary>
        internal IAttributeBase GetAttribute(EngineeringWrapper wrapper, string attributeName)
        {
            switch (fModuleType)
            {
                case ModuleType.Products:
                case ModuleType.ModuleLogicals:
                case ModuleType.ModuleScadas:
                case ModuleType.ModuleElectricals:
                case ModuleType.ModuleDocuments:
                case ModuleType.ModuleIos:
                    return GetModuleAttribute(wrapper, attributeName);
                case ModuleType.TemplateSoftwares:
                case ModuleType.TemplateSoftwareLogicals:
                case ModuleType.TemplateSoftwareScadas:
                case ModuleType.TemplateSoftwareDocuments:
                    return GetTemplateAttribute(wrapper, attributeName);    
                default:
                    throw new ArgumentOutOfRangeException(nameof(ModuleType), fModuleType, null);
            }
        }

        /// <summary>
        /// Finds a named attribute on the row's product or module, using the cached
        /// name-to-attribute dictionary.
        /// </summary>
        private IAttributeBase GetModuleAttribute(
            EngineeringWrapper wrapper, string attributeName)
        {
            // Rows without a product id have no attributes here; the null-conditional also covers
            // a null wrapper.
            if (wrapper?.InstanceProductGlobalId is not { } productGlobalId)
            {
                return null;
            }

            var cacheKey = BuildModuleAttributeCacheKey(productGlobalId, 
                wrapper.ModuleGlobalId);
            if (!CacheManager.TryGetAttribute(cacheKey, out var attributes))
            {
                attributes = GetAttributes(productGlobalId, wrapper.ModuleGlobalId);

                // An empty dictionary is returned as null without being cached, so such rows are
                // reloaded on every call.
                if (attributes.IsEmpty())
                {
                    return null;
                }

                CacheManager.SetAttribute(cacheKey, attributes);
            }

            // Only attributes that are ISelectableInstance are returned; any other attribute type
            // found under the name yields null.
            if (attributes.TryGetValue(attributeName, out var attribute)
                && attribute is ISelectableInstance instance)
            {
                // When attributes are configurable, an attribute the team item service does not
                // report as referenced is hidden by returning null.
                if (TypicalManager.Services.ApplicationContext.Instance.AttributesAreConfigurable && 
                    !TeamItemService.IsReferenced(instance))
                {
                    return null;
                }

                return attribute;
            }

            return null;
        }

        /// <summary>
        /// Turns the product or module attributes into a dictionary keyed by name. A missing
        /// product, or a module with no match, gives an empty dictionary.
        /// </summary>
        private Dictionary<string, IAttributeBase> GetAttributes(
            Guid productGlobalId, Guid? moduleGlobalId)
        {
            var instanceProduct = GetInstanceProduct(productGlobalId);
            // ToDictionary throws ArgumentException if two attributes share a name.
            return instanceProduct == null 
                ? new() 
                : GetAttributes(instanceProduct, moduleGlobalId)
                    ?.ToDictionary(x => x.Name) ?? new Dictionary<string, IAttributeBase>();
        }

        /// <summary>
        /// Looks up an instance product by global id, returning null for Guid.Empty or an id not in
        /// the project.
        /// </summary>
        private IInstanceProduct GetInstanceProduct(Guid instanceProductGlobalId)
        {
            if (instanceProductGlobalId == Guid.Empty)
            {
                return null;
            }

            // On a miss every project product is cached, not just the requested one, so later
            // lookups for other products hit the cache.
            if (!CacheManager.TryGetInstanceProduct(instanceProductGlobalId, out var instanceProduct))
            {
                foreach (var p in fProject.Products.Select(x => x as IInstanceProduct))
                {
                    CacheManager.SetInstanceProduct(p);
                    if (p.GlobalId == instanceProductGlobalId)
                    {
                        instanceProduct = p;                        
                    }
                }
            }

            return instanceProduct;
        }

        /// <summary>
        /// For Products the product's own attributes are returned. For module types the first
        /// module whose definition id equals moduleGlobalId is used, and null is returned when none
        /// matches.
        /// </summary>
        private IEnumerable<IAttributeBase> GetAttributes(
            IProduct instanceProduct, Guid? moduleGlobalId)
        {
            switch (fModuleType)
            {
                case ModuleType.Products:
                    return instanceProduct.Attributes;
                case ModuleType.ModuleLogicals:
                case ModuleType.ModuleScadas:
                case ModuleType.ModuleElectricals:
                case ModuleType.ModuleDocuments:
                case ModuleType.ModuleIos:
                    return GetProductModules(instanceProduct, fModuleType)
                        .FirstOrDefault(x => (x as ISelectableInstance)?.DefinitionGlobalId 
                            == moduleGlobalId)?.Attributes;
                default:
                    // Template types never reach this method through GetModuleAttribute, so for
                    // them it throws.
                    throw new ArgumentOutOfRangeException(nameof(ModuleType), fModuleType, null);
            }
        }

        /// <summary>
        /// Maps a module type to the matching module collection on the product; Products and
        /// template types throw.
        /// </summary>
        private IEnumerable<IModuleBase> GetProductModules(
            IProduct instanceProduct, ModuleType moduleType)
        {
            switch (moduleType)
            {
                case ModuleType.ModuleLogicals:
                    return instanceProduct.ModuleLogicals;
                case ModuleType.ModuleScadas:
                    return instanceProduct.ModuleScadas;
                case ModuleType.ModuleElectricals:
                    return instanceProduct.ModuleElectricals;
                case ModuleType.ModuleDocuments:
                    return instanceProduct.ModuleDocuments;
                case ModuleType.ModuleIos:
                    return instanceProduct.ModuleIos;
                default:
                    throw new ArgumentOutOfRangeException(nameof(moduleType), moduleType, null);
            }
        }

        /// <summary>
        /// Finds a named attribute on the row's template, caching the template's name-to-attribute
        /// dictionary by module type and template oid.
        /// </summary>
        private IAttributeBase GetTemplateAttribute(
            EngineeringWrapper wrapper, string attributeName)
        {
            var cacheKey = BuildTemplateAttributeCacheKey(fModuleType, 
                wrapper.TemplateOid);
            if (!CacheManager.TryGetAttribute(cacheKey, out var attributes))
            {
                // Unlike the module path, an empty dictionary is cached here, and duplicate
                // attribute names make ToDictionary throw.
                attributes = GetTemplateAttributes(wrapper.TemplateOid)
                    .ToDictionary(x => x.Name);
                CacheManager.SetAttribute(cacheKey, attributes);
            }

            if (!attributes.TryGetValue(attributeName, out var attribute))
            {
                return null;
            }

            return attribute;
        }

        /// <summary>
        /// Collects the template candidates for the module type and returns the attributes of the
        /// one whose oid matches, or an empty sequence if none matches.
        /// </summary>
        private IEnumerable<IAttributeBase> GetTemplateAttributes(int templateOid)
        {
            IEnumerable<ITemplateBase> templateModels;
            switch (fModuleType)
            {

                case ModuleType.TemplateSoftwares:
                    // Walks the electrical locations and all nested sublocations, gathering each
                    // location's electrical templates.
                    templateModels = fProject.ElectricalLocations
                        .Traverse(l => l.SubLocations).SelectMany(l => l.TemplateElectricals);
                    break;
                case ModuleType.TemplateSoftwareLogicals:
                case ModuleType.TemplateSoftwareScadas:
                    // Logical and SCADA templates are both searched among the software templates
                    // of the software location tree.
                    templateModels = fProject.SoftwareLocations
                        .Traverse(l => l.SubLocations).SelectMany(l => l.TemplateSoftwares);
                    break;
                case ModuleType.TemplateSoftwareDocuments:
                    templateModels = DocumentService.GetProjectTemplateDocuments();
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(ModuleType), fModuleType, 
                        "Not supported Module Type");
            }

            return templateModels.FirstOrDefault(t => t.Oid == templateOid)?.Attributes 
                ?? Enumerable.Empty<IAttributeBase>();
        }

        /// <summary>
        /// Resolves an attribute value without the cache, for an explicit module type. Null means
        /// the product, module or attribute was not found, and an empty string means it was found
        /// but is not selected on the row.
        /// </summary>
        internal object GetAttributeValueAsObject(
            ModuleType moduleType, EngineeringWrapper wrapper, string attributeName)
        {
            switch (moduleType)
            {
                case ModuleType.Products: 
                    return GetAttributeValueForProduct(wrapper, attributeName);
                case ModuleType.ModuleLogicals: 
                    return GetAttributeValueForModuleLogical(wrapper, attributeName);
                case ModuleType.ModuleScadas: 
                    return GetAttributeValueForModuleScada(wrapper, attributeName);
                case ModuleType.ModuleElectricals: 
                    return GetAttributeValueForModuleElectrical(wrapper, attributeName);
                case ModuleType.ModuleDocuments: 
                    return GetAttributeValueForModuleDocument(wrapper, attributeName);
                case ModuleType.ModuleIos:
                    return GetAttributeValueForModuleIo(wrapper, attributeName);
                case ModuleType.TemplateSoftwares: 
                case ModuleType.TemplateSoftwareLogicals: 
                case ModuleType.TemplateSoftwareScadas: 
                case ModuleType.TemplateSoftwareDocuments: 
                    return GetAttributeValueForTemplate(moduleType, wrapper, attributeName);
                default:
                    return null;
            }
        }

        /// <summary>
        /// The product attribute's value is returned only when the row's selected attributes
        /// contain its definition id.
        /// </summary>
        private object GetAttributeValueForProduct(EngineeringWrapper wrapper, string attributeName)
        {
            if (wrapper?.InstanceProductGlobalId == null)
            {
                return null;
            }

            // The product is found by scanning the project's products, not through the instance
            // product cache.
            var instance = fProject.Products.FirstOrDefault(
                p => p.GlobalId == wrapper.InstanceProductGlobalId.Value);

            var attribute = instance?.Attributes.FirstOrDefault(
                x => x.Name == attributeName);

            if (attribute == null)
            {
                return null;
            }

            // Attribute types other than InstanceAttribute and InstanceAttributeTakeOver give
            // Guid.Empty, which is then compared like any other id.
            var attDefId = GetDefinitionGlobalId(attribute);

            if (wrapper.SelectedAttributes.Any(a => a.ProductAttributeId == attDefId))
            {
                return attribute.ValueAsObject;
            }

            return string.Empty;
        }

        /// <summary>
        /// Reads the definition global id from the two attribute classes that carry one.
        /// </summary>
        private Guid GetDefinitionGlobalId(IAttributeBase attributeBase)
        {
            if (attributeBase is InstanceAttribute attribute)
            {
                return attribute.Definition.GlobalId;
            }
            if (attributeBase is InstanceAttributeTakeOver attributeTakeOver)
            {
                return attributeTakeOver.Definition.GlobalId;
            }
            return Guid.Empty;
        }

        /// <summary>
        /// Returns the module owning an attribute, cast to T, or null if the attribute type is not
        /// handled or the module is not a T.
        /// </summary>
        private T GetModelBase<T>(IAttributeBase attributeBase) where T : class
        {
            if (attributeBase is InstanceAttribute attribute)
            {
                return attribute.Module as T;
            }
            if (attributeBase is InstanceAttributeTakeOver attributeTakeOver)
            {
                return attributeTakeOver.Module as T;
            }
            return null;
        }

        /// <summary>
        /// Finds the logical module by name and function, then reports its attribute's value only
        /// when the row selected that module and attribute pair.
        /// </summary>
        private object GetAttributeValueForModuleLogical(
            EngineeringWrapper wrapper, string attributeName)
        {
            if (wrapper?.InstanceProductGlobalId == null)
            {
                return null;
            }

            var instance = fProject.Products.FirstOrDefault(
                p => p.GlobalId == wrapper.InstanceProductGlobalId.Value);

            var module = instance?.ModuleLogicals.FirstOrDefault(
                m => m.Name == wrapper.ModuleName
                     && m.Function == wrapper.ModuleFunction);

            var attribute = module?.Attributes.FirstOrDefault(
                x => x.Name == attributeName);

            if (attribute == null)
            {
                return null;
            }

            // Both ids must match one entry. If the owning module is not an InstanceModuleLogical,
            // the module id side is null and matches only entries with a null module id.
            if (wrapper.SelectedAttributes.Any(a =>
                a.ProductModuleId == GetModelBase<InstanceModuleLogical>(attribute)?.Definition.GlobalId
                && a.ProductAttributeId == GetDefinitionGlobalId(attribute)))
            {
                return attribute.ValueAsObject;
            }

            return string.Empty;
        }

        /// <summary>
        /// Same lookup as the logical variant, over the product's SCADA modules.
        /// </summary>
        private object GetAttributeValueForModuleScada(
            EngineeringWrapper wrapper, string attributeName)
        {
            if (wrapper?.InstanceProductGlobalId == null)
            {
                return null;
            }

            var instance = fProject.Products.FirstOrDefault(
                p => p.GlobalId == wrapper.InstanceProductGlobalId.Value);

            var module = instance?.ModuleScadas.FirstOrDefault(
                m => m.Name == wrapper.ModuleName
                     && m.Function == wrapper.ModuleFunction);

            var attribute = module?.Attributes.FirstOrDefault(
                x => x.Name == attributeName);

            if (attribute == null)
            {
                return null;
            }

            if (wrapper.SelectedAttributes.Any(a =>
                a.ProductModuleId == GetModelBase<InstanceModuleScada>(attribute)?.Definition.GlobalId
                && a.ProductAttributeId == GetDefinitionGlobalId(attribute)))
            {
                return attribute.ValueAsObject;
            }

            return string.Empty;
        }

        /// <summary>
        /// Same lookup as the logical variant, over the product's electrical modules.
        /// </summary>
        private object GetAttributeValueForModuleElectrical(
            EngineeringWrapper wrapper, string attributeName)
        {
            if (wrapper?.InstanceProductGlobalId == null)
            {
                return null;
            }

            var instance = fProject.Products.FirstOrDefault(
                p => p.GlobalId == wrapper.InstanceProductGlobalId.Value);

            var module = instance?.ModuleElectricals.FirstOrDefault(
                m => m.Name == wrapper.ModuleName
                     && m.Function == wrapper.ModuleFunction);

            var attribute = module?.Attributes.FirstOrDefault(
                x => x.Name == attributeName);

            if (attribute == null)
            {
                return null;
            }

            if (wrapper.SelectedAttributes.Any(a =>
                a.ProductModuleId == GetModelBase<InstanceModuleElectrical>(attribute)?.Definition.GlobalId
                && a.ProductAttributeId == GetDefinitionGlobalId(attribute)))
            {
                return attribute.ValueAsObject;
            }

            return string.Empty;
        }

        /// <summary>
        /// Same lookup as the logical variant, over the product's document modules.
        /// </summary>
        private object GetAttributeValueForModuleDocument(
            EngineeringWrapper wrapper, string attributeName)
        {
            if (wrapper?.InstanceProductGlobalId == null)
            {
                return null;
            }

            var instance = fProject.Products.FirstOrDefault(
                p => p.GlobalId == wrapper.InstanceProductGlobalId.Value);

            var module = instance?.ModuleDocuments.FirstOrDefault(
                m => m.Name == wrapper.ModuleName
                     && m.Function == wrapper.ModuleFunction);

            var attribute = module?.Attributes.FirstOrDefault(
                x => x.Name == attributeName);

            if (attribute == null)
            {
                return null;
            }

            if (wrapper.SelectedAttributes.Any(a =>
                a.ProductModuleId == GetModelBase<InstanceModuleDocument>(attribute)?.Definition.GlobalId
                && a.ProductAttributeId == GetDefinitionGlobalId(attribute)))
            {
                return attribute.ValueAsObject;
            }

            return string.Empty;
        }

        /// <summary>
        /// Same lookup as the logical variant, over the product's IO modules, matched by name and
        /// function rather than by module id.
        /// </summary>
        private object GetAttributeValueForModuleIo(
            EngineeringWrapper wrapper, string attributeName)
        {
            if (wrapper?.InstanceProductGlobalId == null)
            {
                return null;
            }

            var instance = fProject.Products.FirstOrDefault(
                p => p.GlobalId == wrapper.InstanceProductGlobalId.Value);

            var module = instance?.ModuleIos.FirstOrDefault(
                m => m.Name == wrapper.ModuleName
                     && m.Function == wrapper.ModuleFunction);

            var attribute = module?.Attributes.FirstOrDefault(
                x => x.Name == attributeName);

            if (attribute == null)
            {
                return null;
            }

            if (wrapper.SelectedAttributes.Any(a =>
                a.ProductModuleId == GetModelBase<InstanceModuleIo>(attribute)?.Definition.GlobalId
                && a.ProductAttributeId == GetDefinitionGlobalId(attribute)))
            {
                return attribute.ValueAsObject;
            }

            return string.Empty;
        }

        /// <summary>
        /// Lists the project's templates for a template module type; any other type gives an empty
        /// sequence.
        /// </summary>
        private IEnumerable<ITemplateBase> GetProjectTemplates(ModuleType moduleType)
        {
            switch (moduleType)
            {
                case ModuleType.TemplateSoftwares:
                    // OfType keeps only TemplateBase instances, so templates of other classes are
                    // skipped here, although GetTemplateAttributes still sees them.
                    return fProject.ElectricalLocations
                        .Traverse(l => l.SubLocations).SelectMany(s => s.TemplateElectricals)
                        .OfType<TemplateBase>();
                case ModuleType.TemplateSoftwareLogicals:
                case ModuleType.TemplateSoftwareScadas:
                    return fProject.SoftwareLocations.Traverse(l => l.SubLocations)
                        .SelectMany(s => s.TemplateSoftwares).OfType<TemplateBase>();
                case ModuleType.TemplateSoftwareDocuments:
                    return DocumentService.GetProjectTemplateDocuments();
            }
            return Enumerable.Empty<TemplateBase>();
        }

        /// <summary>
        /// The template comes from the row's selected template attribute entry, not from the row's
        /// own TemplateOid.
        /// </summary>
        private object GetAttributeValueForTemplate(
            ModuleType moduleType, EngineeringWrapper wrapper, string attributeName)
        {
            var dto = wrapper?.SelectedTemplateAttributes.FirstOrDefault(
                a => a.AttributeName == attributeName);

            // An attribute not selected on the row gives null here, whereas the module variants
            // give an empty string in the matching case.
            if (dto == null)
            {
                return null;
            }

            var templateSoftware = GetProjectTemplates(moduleType).FirstOrDefault(
                t => t.Oid == dto.TemplateOid);

            if (templateSoftware == null)
            {
                return null;
            }

            // SingleOrDefault throws if the template has two attributes with this name.
            var attribute = templateSoftware.Attributes.SingleOrDefault(
                a => a.Name == attributeName);

            if (attribute == null)
            {
                // The template exists but lacks the attribute, which yields an empty string.
                return string.Empty;
            }

            return attribute.ValueAsObject;
        }

        /// <summary>
        /// Returns the rows in the default order for the module type; an unhandled type returns the
        /// same collection instance unchanged.
        /// </summary>
        internal EntityCollection<EngineeringWrapper> GetDefaultSorting(
            ModuleType moduleType, EntityCollection<EngineeringWrapper> collection)
        {
            switch (moduleType)
            {
                case ModuleType.Products:
                    return SortProductsToDefaultSorting(collection);
                case ModuleType.ModuleLogicals:
                case ModuleType.ModuleScadas:
                case ModuleType.ModuleElectricals:
                case ModuleType.ModuleDocuments:
                case ModuleType.ModuleIos:
                    return SortModulesToDefaultSorting(collection);
                case ModuleType.TemplateSoftwares:
                    return SortTemplateElectricalToDefaultSorting(collection);
                case ModuleType.TemplateSoftwareLogicals:
                    return SortTemplateSoftwareToDefaultSorting(collection);
                case ModuleType.TemplateSoftwareScadas:
                    return SortTemplateSoftwareToDefaultSorting(collection);
                case ModuleType.TemplateSoftwareDocuments:
                    return SortTemplateDocumentToDefaultSorting(collection);
                default:
                    return collection;
            }
        }

        /// <summary>
        /// ProductLogical rows come first, ordered by StructureName, followed by Product rows
        /// ordered by sequence path. Rows of any other presentation type are left out of the
        /// result.
        /// </summary>
        private EntityCollection<EngineeringWrapper>
            SortProductsToDefaultSorting(EntityCollection<EngineeringWrapper> collection)
        {
            var hardwareProducts = collection.Where(
                x => x.GuiPresentationType == GuiPresentationType.ProductLogical)
                .OrderBy(x => x.StructureName);
            var softwareProducts = collection.Where(
                x => x.GuiPresentationType == GuiPresentationType.Product).ToEntityCollection();
            return hardwareProducts
                .Concat(softwareProducts.OrderBy(
                    x => x.ProductSequenceNumberAsPath)).ToEntityCollection();
        }

        private EntityCollection<EngineeringWrapper> 
            SortModulesToDefaultSorting(EntityCollection<EngineeringWrapper> modules)
        {
            // Modules of hardware products come first, ordered by structure name and then module
            // sequence, and the rest follow, ordered by product path and then module sequence.
            var hardwareIos = modules.Where(x => x.IsModuleFromHardwareProduct)
                .OrderBy(x => x.StructureName).ThenBy(
                    x => x.ModuleSequenceNumber);
            var softwareIos = modules.Where(x => !x.IsModuleFromHardwareProduct)
                .OrderBy(x => x.ProductSequenceNumberAsPath).ThenBy(
                    x => x.ModuleSequenceNumber);  
            return hardwareIos.Concat(softwareIos).ToEntityCollection();
        }

        private EntityCollection<EngineeringWrapper> SortTemplateSoftwareToDefaultSorting(
            EntityCollection<EngineeringWrapper> templates)
        {
            // Orders by level, then location sequence, then template sequence. OrderBy is stable,
            // so rows equal in all three keep their input order.
            return templates.OrderBy(x => x.Level)
                .ThenBy(x => x.LocationSequenceNumber)
                .ThenBy(x => x.TemplateSequenceNumber).ToEntityCollection();
        }

        private EntityCollection<EngineeringWrapper> SortTemplateDocumentToDefaultSorting(
            EntityCollection<EngineeringWrapper> templates)
        {
            // Groups document templates by document name before applying the level and sequence
            // order used for software templates.
            return templates.OrderBy(x => x.TemplateDocumentName).ThenBy(x => x.Level)
                .ThenBy(x => x.LocationSequenceNumber)
                .ThenBy(x => x.TemplateSequenceNumber).ToEntityCollection();
        }

        private static EntityCollection<EngineeringWrapper> 
            SortTemplateElectricalToDefaultSorting(EntityCollection<EngineeringWrapper> templates)
        {
            // Electrical templates are grouped by manufacturer before the level and sequence
            // order.
            return templates.OrderBy(x => x.Manufacturer)
                .ThenBy(x => x.Level)
                .ThenBy(x => x.LocationSequenceNumber)
                .ThenBy(x => x.TemplateSequenceNumber).ToEntityCollection();
        }
    }
}
