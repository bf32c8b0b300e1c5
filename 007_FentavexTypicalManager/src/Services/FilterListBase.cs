/*
 * Holds the state and key strings shared by the filter-list classes: six lazily resolved services,
 * a protected filterProperties list and a set of static lookup keys. Subclasses supply filters by
 * implementing three abstract methods, each taking an IFilterable. They reach the services through
 * protected properties that return the Lazy wrappers, so no service is created until a subclass
 * reads its Value. Keys are built once, when the type is initialized. Composite keys join a root
 * key, a separator from ResourceStrings and a lower-cased catalog text.
 */
using System;
using System.Collections.Generic;

namespace Fentavex.TypicalManager.Services
{
    internal abstract partial class FilterListBase : IAttributeFilterProvider
    {
        /// <summary>
        /// This field is protected and not readonly, so subclasses can assign or replace it; it
        /// stays null until one does.
        /// </summary>
        protected IReadOnlyList<Fentavex.TypicalManager.Interface.BusinessLayer.Basic.IFilterPropertyBase> filterProperties;
        /// <summary>
        /// The dependencies are stored as Lazy wrappers and the constructor never reads Value, so
        /// building a filter list does not create any of these services.
        /// </summary>
        private readonly Lazy<IAttributeRepository> attributeService;
        private readonly Lazy<ICompanyStandardRepository> companyStandardService;
        private readonly Lazy<IAttributeRowProvider> filterValueHelper;
        private readonly Lazy<IModuleFilterProvider> filterHelperModuleHelper;
        private readonly Lazy<IProductCatalog> libraryProductService;
        private readonly Lazy<IModuleIoProvider> ioService;

        /// <summary>
        /// Each of the three abstract methods receives the IFilterable being filtered;
        /// GetFilterProperties returns the narrower IFilterProperty type, while the other two
        /// return IFilterPropertyBase.
        /// </summary>
        protected abstract IReadOnlyList<Fentavex.TypicalManager.Interface.BusinessLayer.Basic.IFilterPropertyBase> GetPropertyFilters(Fentavex.TypicalManager.Interface.BusinessLayer.Basic.IFilterable helperContent);

        protected abstract IReadOnlyList<Fentavex.TypicalManager.Interface.BusinessLayer.Basic.IFilterPropertyBase> GetBaseFilters(Fentavex.TypicalManager.Interface.BusinessLayer.Basic.IFilterable helperContent);

        protected abstract IReadOnlyList<Fentavex.TypicalManager.Interface.BusinessLayer.Basic.IFilterProperty> GetFilterProperties(Fentavex.TypicalManager.Interface.BusinessLayer.Basic.IFilterable helperContent);

        /// <summary>
        /// This parameter order differs from some subclass constructors, which reorder
        /// libraryProductService when they forward it, so match arguments by name rather than by
        /// position.
        /// </summary>
        protected FilterListBase(
            Lazy<IAttributeRepository> attributeService,
            Lazy<ICompanyStandardRepository> companyStandardService,
            Lazy<IAttributeRowProvider> filterValueHelper,
            Lazy<IModuleFilterProvider> filterHelperModuleHelper,
            Lazy<IProductCatalog> libraryProductService,
            Lazy<IModuleIoProvider> ioService)
        {
            // Each dependency goes through ArgumentGuard.CastAs with its own message from
            // ResourceStrings before any field is assigned, so all checks run ahead of the first
            // store.
            ArgumentGuard.CastAs<Lazy<IAttributeRepository>>(attributeService, ResourceStrings.GetMessage(1800));
            ArgumentGuard.CastAs<Lazy<ICompanyStandardRepository>>(companyStandardService, ResourceStrings.GetMessage(1835));
            ArgumentGuard.CastAs<Lazy<IAttributeRowProvider>>(filterValueHelper, ResourceStrings.GetMessage(1882));
            ArgumentGuard.CastAs<Lazy<IModuleFilterProvider>>(filterHelperModuleHelper, ResourceStrings.GetMessage(1919));
            ArgumentGuard.CastAs<Lazy<IProductCatalog>>(libraryProductService, ResourceStrings.GetMessage(1970));
            ArgumentGuard.CastAs<Lazy<IModuleIoProvider>>(ioService, ResourceStrings.GetMessage(2015));

            this.attributeService = attributeService;
            this.companyStandardService = companyStandardService;
            this.filterValueHelper = filterValueHelper;
            this.filterHelperModuleHelper = filterHelperModuleHelper;
            this.libraryProductService = libraryProductService;
            this.ioService = ioService;
        }

        #region Properties

        /// <summary>
        /// These static readonly keys are computed once, in declaration order, when the type is
        /// initialized; each root key is the catalog text that MessageCatalog.Lookup returns for a
        /// ResourceStrings message.
        /// </summary>
        protected static readonly string ProductRootKey = MessageCatalog.Lookup(ResourceStrings.GetMessage(2036));
        protected static readonly string PanelRootKey = MessageCatalog.Lookup(ResourceStrings.GetMessage(2071));
        protected static readonly string ModuleRootKey = MessageCatalog.Lookup(ResourceStrings.GetMessage(2104));

        protected static readonly string ProjectRootKey = MessageCatalog.Lookup(ResourceStrings.GetMessage(2125));
        protected static readonly string ItemRootKey = MessageCatalog.Lookup(ResourceStrings.GetMessage(1431));
        protected static readonly string GroupRootKey = MessageCatalog.Lookup(ResourceStrings.GetMessage(2162));
        protected static readonly string SubGroupRootKey = MessageCatalog.Lookup(ResourceStrings.GetMessage(2203));
        protected static readonly string CodeRootKey = MessageCatalog.Lookup(ResourceStrings.GetMessage(2236));
        protected static readonly string NameRootKey = MessageCatalog.Lookup(ResourceStrings.GetMessage(2281));
        protected static readonly string ValueRootKey = MessageCatalog.Lookup(ResourceStrings.GetMessage(2326));
        protected static readonly string TypeRootKey = MessageCatalog.Lookup(ResourceStrings.GetMessage(2381));
        /// <summary>
        /// Composite keys read root keys declared above them, and static initializers run top to
        /// bottom. If a composite were moved above its root, it would concatenate null, which C#
        /// treats as empty, and silently drop the root. With root R, separator S and catalog text
        /// X, the key is R + S + X, with X lower-cased using the current culture.
        /// </summary>
        protected static readonly string ProjectProductKey = ProjectRootKey + ResourceStrings.GetMessage(2422) + MessageCatalog.Lookup(ResourceStrings.GetMessage(2425)).ToLower();
        protected static readonly string ProjectPanelKey = ProjectRootKey + ResourceStrings.GetMessage(2422) + MessageCatalog.Lookup(ResourceStrings.GetMessage(2458)).ToLower();
        protected static readonly string ProjectModuleKey = ProjectRootKey + ResourceStrings.GetMessage(2422) + MessageCatalog.Lookup(ResourceStrings.GetMessage(2497)).ToLower();
        protected static readonly string StatusRootKey = MessageCatalog.Lookup(ResourceStrings.GetMessage(2542));
        protected static readonly string LabelRootKey = MessageCatalog.Lookup(ResourceStrings.GetMessage(2591));
        protected static readonly string OwnerRootKey = MessageCatalog.Lookup(ResourceStrings.GetMessage(2628));
        protected static readonly string DateRootKey = MessageCatalog.Lookup(ResourceStrings.GetMessage(2687));

        /// <summary>
        /// Several suffix lookups here reappear under ModuleRootKey, so a panel key and a module
        /// key with the same suffix differ only in their root.
        /// </summary>
        protected static readonly string PanelProductKey = PanelRootKey + ResourceStrings.GetMessage(2422) + MessageCatalog.Lookup(ResourceStrings.GetMessage(1507)).ToLower();
        protected static readonly string PanelGroupKey = PanelRootKey + ResourceStrings.GetMessage(2422) + MessageCatalog.Lookup(ResourceStrings.GetMessage(2756)).ToLower();
        protected static readonly string PanelSubGroupKey = PanelRootKey + ResourceStrings.GetMessage(2422) + MessageCatalog.Lookup(ResourceStrings.GetMessage(2793)).ToLower();
        protected static readonly string PanelCodeKey = PanelRootKey + ResourceStrings.GetMessage(2422) + MessageCatalog.Lookup(ResourceStrings.GetMessage(2822)).ToLower();
        protected static readonly string PanelNameKey = PanelRootKey + ResourceStrings.GetMessage(2422) + MessageCatalog.Lookup(ResourceStrings.GetMessage(2865)).ToLower();
        protected static readonly string PanelValueKey = PanelRootKey + ResourceStrings.GetMessage(2422) + MessageCatalog.Lookup(ResourceStrings.GetMessage(2896)).ToLower();

        /// <summary>
        /// ModuleProductKey and ModuleProductSubKey reuse the catalog texts of PanelGroupKey and
        /// PanelSubGroupKey rather than a product text, so only the root tells each pair apart.
        /// </summary>
        protected static readonly string ModuleProductKey = ModuleRootKey + ResourceStrings.GetMessage(2422) + MessageCatalog.Lookup(ResourceStrings.GetMessage(2756)).ToLower();
        protected static readonly string ModuleProductSubKey = ModuleRootKey + ResourceStrings.GetMessage(2422) + MessageCatalog.Lookup(ResourceStrings.GetMessage(2793)).ToLower();
        protected static readonly string ModuleCodeKey = ModuleRootKey + ResourceStrings.GetMessage(2422) + MessageCatalog.Lookup(ResourceStrings.GetMessage(2822)).ToLower();
        protected static readonly string ModuleNameKey = ModuleRootKey + ResourceStrings.GetMessage(2422) + MessageCatalog.Lookup(ResourceStrings.GetMessage(2865)).ToLower();
        protected static readonly string ModuleCatalogKey = ModuleRootKey + ResourceStrings.GetMessage(2422) + MessageCatalog.Lookup(ResourceStrings.GetMessage(2935)).ToLower();
        protected static readonly string ModuleTitleKey = ModuleRootKey + ResourceStrings.GetMessage(2422) + MessageCatalog.Lookup(ResourceStrings.GetMessage(2972)).ToLower();
        protected static readonly string ModuleVersionKey = ModuleRootKey + ResourceStrings.GetMessage(2422) + MessageCatalog.Lookup(ResourceStrings.GetMessage(3029)).ToLower();
        protected static readonly string ModuleStatusKey = ModuleRootKey + ResourceStrings.GetMessage(2422) + MessageCatalog.Lookup(ResourceStrings.GetMessage(3090)).ToLower();
        protected static readonly string ModuleOwnerKey = ModuleRootKey + ResourceStrings.GetMessage(2422) + MessageCatalog.Lookup(ResourceStrings.GetMessage(3141)).ToLower();
        protected static readonly string ModuleDateKey = ModuleRootKey + ResourceStrings.GetMessage(2422) + MessageCatalog.Lookup(ResourceStrings.GetMessage(3196)).ToLower();
        protected static readonly string ModuleLabelKey = ModuleRootKey + ResourceStrings.GetMessage(2422) + MessageCatalog.Lookup(ResourceStrings.GetMessage(3269)).ToLower();

        /// <summary>
        /// This key uses the same lookup as PanelProductKey, under ProductRootKey instead of
        /// PanelRootKey.
        /// </summary>
        protected static readonly string ProductNameKey = ProductRootKey + ResourceStrings.GetMessage(2422) + MessageCatalog.Lookup(ResourceStrings.GetMessage(1507)).ToLower();
        /// <summary>
        /// Unlike its neighbours, this key is a bare lookup with no root and no separator.
        /// </summary>
        protected static readonly string ProductSeedKey = MessageCatalog.Lookup(ResourceStrings.GetMessage(3346));
        /// <summary>
        /// ProductPanelKey, ProductModuleKey and ProductItemKey take the same three lookups as
        /// ProjectProductKey, ProjectPanelKey and ProjectModuleKey, in that order, so each Product
        /// key differs from its Project counterpart only by root.
        /// </summary>
        protected static readonly string ProductPanelKey = ProductRootKey + ResourceStrings.GetMessage(2422) + MessageCatalog.Lookup(ResourceStrings.GetMessage(2425)).ToLower();
        protected static readonly string ProductModuleKey = ProductRootKey + ResourceStrings.GetMessage(2422) + MessageCatalog.Lookup(ResourceStrings.GetMessage(2458)).ToLower();
        protected static readonly string ProductItemKey = ProductRootKey + ResourceStrings.GetMessage(2422) + MessageCatalog.Lookup(ResourceStrings.GetMessage(2497)).ToLower();

        /// <summary>
        /// These accessors return the Lazy wrappers themselves; reading Value on one is what first
        /// creates that service, and later reads return the same instance.
        /// </summary>
        protected Lazy<IAttributeRepository> AttributeService => attributeService;

        protected Lazy<IModuleFilterProvider> FilterHelperModuleHelper => filterHelperModuleHelper;

        protected Lazy<ICompanyStandardRepository> CompanyStandardService => companyStandardService;

        protected Lazy<IAttributeRowProvider> FilterValueHelper => filterValueHelper;

        protected Lazy<IProductCatalog> LibraryProductService => libraryProductService;

        protected Lazy<IModuleIoProvider> IOService => ioService;

        /// <summary>
        /// This is virtual so that a subclass can change it; RestrictedFilterList is the subclass
        /// here that returns false.
        /// </summary>
        protected virtual bool IsDefaultEnabled => true;

        #endregion
    }
}
