/*
 * Registers the business services, the linked-entity strategies, the module and template
 * providers, and the product configuration services with the container. Most bindings have no
 * scope, so each request builds a new instance. A class bound to several interfaces in one Bind
 * call serves them all through one binding, while separate Bind calls for the same class give
 * separate instances. The many ILinkedEntityStrategy bindings form one multi-binding that
 * consumers receive as a collection.
 */
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer
{
    public partial class DependencyModuleBusiness
    {
        // The services of 007/Services that callers resolve by interface.
        partial void LoadServices()
        {
            // One binding covers two interfaces, but with no scope each request still gets its own
            // TypicalFileLoader.
            Bind<ITypicalElectricalLoader, ITypicalDocumentLoader>().To<TypicalFileLoader>();
            // ProgressService is bound twice under different interfaces, so the two never share an
            // instance.
            Bind<IProjectProductService>().To<ProgressService>();
            Bind<Interface.BusinessLayer.Service.ProductStructure.IProductCatalogService>().To<ProgressService>();
            Bind<IProjectProductTagIdGenerator>().To<ProjectProductTagIdGenerator>();
            Bind<IProjectProductValidator>().To<ProjectProductValidation>();
            Bind<IReferenceService>().To<ReferenceService>();
            Bind<IAttributeLookUpService>().To<AttributeLookUpService>();
            Bind<IAttributeTypeService>().To<AttributeTypeService>();
            Bind<IAttributeService>().To<AttributeService>();
            Bind<IAttributeExpressionHelper>().To<AttributeExpressionHelper>();
            Bind<IValueSetService>().To<ValueSetService>();
            Bind<IDashboardService>().To<ProjectPanelModel>();
            Bind<ILicenseService>().To<LicenseService>();
            Bind<IDataLastService>().To<TypicalDocumentQueries>();
            // CompanyStandardFormats also serves the three location format interfaces below, with
            // each request getting a new instance.
            Bind<ITagCodeFormatService, ITagStructureFormatService>().To<CompanyStandardFormats>();
            Bind<ITypicalSoftwareService>().To<TypicalSoftwareService>();
            // These are closed generic interfaces, one per location format type, all served by the
            // same class.
            Bind<ILocationFormatService<LocationFormatElectrical>, ILocationFormatService<LocationFormatLogical>,
                ILocationFormatService<LocationFormatScada>>().To<CompanyStandardFormats>();
            // Binds concrete classes to classes that must derive from them: a request for
            // FormatService gets an ElectricalTemplateLinker, and one for LocationService gets an
            // ElectricalTemplateTypeLinker.
            Bind<FormatService>().To<ElectricalTemplateLinker>();
            Bind<LocationService>().To<ElectricalTemplateTypeLinker>();
            Bind<IIoPanelService>().To<IoPanelService>();
            Bind<IIoPanelConfigStatusService>().To<IoPanelConfigStatusService>();
            // Only a request for exactly this closed validator type resolves
            // IoPanelImportValidator.
            Bind<Interface.ImportExport.IImportMergeValidator<Interface.ImportExport.IIoPanelImportValidationContainer>>().To<IoPanelImportValidator>();
            Bind<Interface.ImportExport.IIoPanelImporter>().To<IoPanelImporter>();
            Bind<IProjectSpareIoService>().To<ProjectSpareIoService>();
            Bind<IProductLinkService, IProductItemLinker>().To<ProductLinkService>();
            Bind<ITypicalVariableService>().To<TypicalVariableService>();
            // The attribute group repository also serves as the group service, through its own
            // separate binding.
            Bind<IAttributeGroupService>().To<AttributeGroupRepository>();
            Bind<Interface.BusinessLayer.Service.IModuleService>().To<ModuleLookupService>();
            Bind<Interface.BusinessLayer.Service.IInstanceProductService>().To<InstanceProductService>();
            Bind<IIoChannelEditor>().To<IoTypeProjector>();
            Bind<IPanelService>().To<PanelService>();
            Bind<IProjectSettingService>().To<ProjectSettingService>();
            Bind<IManufacturerGroupService>().To<ManufacturerGroupService>();
            Bind<IManufacturerService>().To<ManufacturerService>();
            Bind<IEngineeringService>().To<EngineeringService>();
            Bind<Interface.BusinessLayer.Basic.IFilterService>().To<FilterService>();
            // Every binding of ILinkedEntityStrategy adds one more implementation. Consumers take
            // them as a collection, because asking for a single ILinkedEntityStrategy fails when
            // several bindings match.
            Bind<ILinkedEntityStrategy>().To<DocumentProjectRule>();
            Bind<ILinkedEntityStrategy>().To<InstanceModuleIoRule>();
            Bind<ILinkedEntityStrategy>().To<SelectionProductLinkRule>();
            Bind<ILinkedEntityStrategy>().To<PanelIoStationRule>();
            Bind<ILinkedEntityStrategy>().To<PanelProjectProductRule>();
            Bind<ILinkedEntityStrategy>().To<DocumentDocumentLocationRule>();
            Bind<ILinkedEntityStrategy>().To<DocumentLocationSubLocationRule>();
            Bind<ILinkedEntityStrategy>().To<ProjectProductRule>();
            Bind<ILinkedEntityStrategy>().To<LogicalSelectionRule>();
            Bind<ILinkedEntityStrategy>().To<ScadaSelectionRule>();
            Bind<ILinkedEntityStrategy>().To<ModuleDocumentRule>();
            Bind<ILinkedEntityStrategy>().To<ModuleElectricalRule>();
            Bind<ILinkedEntityStrategy>().To<ModuleSoftwareRule>();
            Bind<ILinkedEntityStrategy>().To<AttributeLookUpStrategy>();
            Bind<ILinkedEntityStrategy>().To<TagStructureFormatRule>();
            Bind<ILinkedEntityStrategy>().To<TagCodeFormatRule>();
            Bind<ILinkedEntityStrategy>().To<PanelDefinitionLookup>();
            Bind<ILinkedEntityStrategy>().To<ProjectDefinitionLookup>();
            Bind<ILinkedEntityStrategy>().To<TemplateDocumentLookup>();
            Bind<ILinkedEntityStrategy>().To<LocationFormatDocumentLookup>();
            Bind<ILinkedEntityStrategy>().To<HardwareProductLookup>();
            Bind<ILinkedEntityStrategy>().To<TemplateDocumentTypeLookup>();
            Bind<ILinkedEntityStrategy>().To<ValueSetModuleRule>();
            Bind<ILinkedEntityStrategy>().To<ValueSetConfigAttributeRule>();
            Bind<ILinkedEntityStrategy>().To<IoFormatConfigElementRule>();
            Bind<ILinkedEntityStrategy>().To<IoFormatDescriptionRule>();
            Bind<ILinkedEntityStrategy>().To<IoTypeSignalTypeRule>();
            Bind<ILinkedEntityStrategy>().To<ProjectDefinitionAttributeRule>();
            Bind<ILinkedEntityStrategy>().To<PanelDefinitionAttributeRule>();
            Bind<ILinkedEntityStrategy>().To<ManufacturerGroupConfigAttributeRule>();
            Bind<ILinkedEntityStrategy>().To<CompanyStandardManufacturerGroupRule>();
            Bind<ILinkedEntityStrategy>().To<CompanyStandardManufacturerRule>();
            Bind<ILinkedEntityStrategy>().To<CompanyStandardTemplateTypeRule>();
            // A product interface's attributes, a product's interfaces (the product link dialog's rows), a document's typicals.
            Bind<ILinkedEntityStrategy>().To<ProductInterfaceRule>();
            Bind<ILinkedEntityStrategy>().To<LinkToProductRule>();
            Bind<ILinkedEntityStrategy>().To<DocumentDocumentTypicalRule>();
            Bind<ILinkedEntityStrategy>().To<DocumentLocationDocumentTypicalRule>();
            // A project's locations: levels dropped on the location trees make locations, locations move under others.
            Bind<ILinkedEntityStrategy>().To<LocationLevelElectricalRule>();
            Bind<ILinkedEntityStrategy>().To<ElectricalLocationRule>();
            Bind<ILinkedEntityStrategy>().To<ElectricalLocationDtoLinker>();
            Bind<ILinkedEntityStrategy>().To<ElectricalLocationLinker>();
            Bind<ILinkedEntityStrategy>().To<LocationLevelLogicalRule>();
            Bind<ILinkedEntityStrategy>().To<LogicalLocationRule>();
            Bind<ILinkedEntityStrategy>().To<LocationLevelScadaRule>();
            Bind<ILinkedEntityStrategy>().To<ScadaLocationRule>();
            Bind<ILinkedEntityStrategy>().To<ScadaLevelLinkRule>();
            Bind<ILinkedEntityStrategy>().To<ScadaLocationLinkRule>();
            Bind<ILinkedEntityStrategy>().To<LogicalLevelLinkRule>();
            Bind<ILinkedEntityStrategy>().To<LogicalLocationLinkRule>();
            // A standard's modules made through its module lists, with their typicals.
            Bind<ILinkedEntityStrategy>().To<CompanyStandardModuleRule>();
            // This is the last strategy binding; the bindings after it are single ones again.
            Bind<ILinkedEntityStrategy>().To<ElectricalSelectionRule>();
            Bind<IModuleIoProvider>().To<ModuleIoProvider>();
            // TypicalProgressService is a different class from ProgressService, which serves the
            // product services above.
            Bind<ITemplateProvider>().To<TypicalProgressService>();
            // There is one provider per module kind, told apart by the closed generic interface.
            Bind<IModuleProvider<IModuleDocument>>().To<ModuleDocumentRepository>();
            // ModuleElectricalRepository also acts as the electrical module factory through the
            // same binding.
            Bind<IModuleProvider<IModuleElectrical>, IModuleElectricalFactory>().To<ModuleElectricalRepository>();
            Bind<IModuleProvider<IModuleIo>>().To<ModuleIoRepository>();
            Bind<IModuleProvider<IModuleLogical>>().To<ModuleLogicalRepository>();
            Bind<IModuleProvider<IModuleScada>>().To<ModuleScadaRepository>();
            Bind<IModuleProvider<IProduct>>().To<ProductRepository>();
            // Each template type linker serves both its generic manager interface and its own
            // service interface.
            Bind<ITemplateTypeManager<ITemplateTypeElectrical>, ITemplateTypeElectricalService>().To<ElectricalTemplateTypeLinker>();
            Bind<ITemplateTypeManager<ITemplateTypeLogical>, ITemplateTypeLogicalService>().To<LogicalTemplateTypeLinker>();
            Bind<ITemplateTypeManager<ITemplateTypeScada>, ITemplateTypeScadaService>().To<ScadaTemplateTypeLinker>();
            // DocumentTypeTemplates serves three interfaces through one binding.
            Bind<ITemplateTypeManager<IDocumentType>, IDocumentTypeLocationProvider, ITemplateTypeDocumentService>().To<DocumentTypeTemplates>();
            Bind<IFilteredTemplateProvider>().To<CompanyStandardHost>();
            Bind<IProductStructureQuery>().To<ProjectServiceProvider>();
            Bind<IProductInterfaceService>().To<SelectionProductService>();
            Bind<ISessionDataAccess>().To<NonLockingDerivedPolicy>();
            Bind<ITypicalElectricalService>().To<TypicalSelectionSyncService>();
            Bind<ITypicalElectricalRepository>().To<TypicalElectricalRepository>();
            Bind<IElectricalLocationProvider>().To<ElectricalLocationService>();
            // Attribute counts: AttributeCount resolves its formatter by its main type.
            Bind<INodeResolver>().To<SessionStoreRegistry>();
            // ProjectService is a different class from ProjectService2, which serves
            // IProjectService.
            Bind<IAttributeCountFormatter, IProjectOperations>().To<ProjectService>();
            // Concrete helper classes are bound to other classes here, just as FormatService is
            // above.
            Bind<SimpleCountHelper>().To<AttributeCountProvider>();
            Bind<ScopedCountHelper>().To<ProjectHardwarePresenter>();

            // Product configuration
            Bind<ILibraryProductService, Fentavex.TypicalManager.Interface.BusinessLayer.Service.ProductStructure.IProductLibraryService>().To<SelectionCacheProvider>();
            Bind<ILibraryProductManager>().To<LibraryProductTracker>();
            Bind<IDeleteEntityService>().To<DeleteEntityService>();
            Bind<IProductConfigurationSettings>().To<ProductConfigurationSettings>();
            Bind<IProductConfigurationBuilder>().To<GlobalIdResolver>();
            Bind<ILibraryProductConfiguration>().To<LibraryProductConfiguration>();
            // LibraryConfigurationReader is bound twice, so the two interfaces get separate
            // instances.
            Bind<IProductConfigurationService2>().To<LibraryConfigurationReader>();
            Bind<IProductConfigurationCompositionService>().To<LibraryConfigurationReader>();
            // The element and value factories come from two different cache providers, each built
            // anew on every request.
            Bind<IProductConfigurationElementFactory>().To<RelationCacheProvider>();
            Bind<IProductConfigurationValueFactory>().To<DerivedCacheProvider>();
            Bind<IProductConfigurationEditor>().To<ConfigurationLinker>();
            Bind<IProductConfigurationService>().To<ProductConfigurator>();
            Bind<IProductConfigurationCompositionProvider>().To<ProductConfigurationCompositionProvider>();
            Bind<ILocationLevelProvider>().To<LocationLevelProvider>();

            // Asked for by the client's screens and trees.
            Bind<IAllowedLookUpService>().To<AttributeLookUpMapper>();
            // TeamWorkAgent also serves ISelectableInstanceChecker through a separate binding, so
            // the two do not share an instance.
            Bind<ITeamItemService>().To<TeamWorkAgent>();
            // ElectricalLocationService is bound here and also to IElectricalLocationProvider
            // above, again as separate instances.
            Bind<IElectricalLocationService>().To<ElectricalLocationService>();
            Bind<IConfigurationProvider>().To<CogineerConfigurationProvider>();
            Bind<Interface.Utils.IConfigurationSettingSystem>().To<App.ConfigurationSettings>();
        }
    }
}
