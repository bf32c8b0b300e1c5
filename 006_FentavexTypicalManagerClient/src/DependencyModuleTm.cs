/*
 * Registers with Ninject the bindings the client needs, mapping each interface it asks for to the
 * class the kernel creates for it. The interfaces cover controllers, forms, user controls,
 * builders, providers, helpers, tree views and their visitors, menu and column extenders, and
 * presenters. Load, run by the kernel when the module is loaded, calls one private Bind method per
 * group in turn. Those methods only record mappings, so no object is built until a service is
 * resolved. Most bindings are transient, and the kernel fills each new object's constructor
 * dependencies from the same kernel; the few in singleton scope, or mapped to a static Instance,
 * are shared.
 */
namespace Fentavex.TypicalManager.Client
{
    using Interfaces;
    using Builders;
    using Builders.Controllers;
    using Builders.Ribbons;
    using Builders.Tooltips;
    using ClientEntity;
    using Common.UI;
    using Common.UI.Interfaces;
    using Common.UI.Interfaces.ClientEntity;
    using Common.UI.Interfaces.Forms;
    using Common.UI.Interfaces.TreeView;
    using Common.UI.Interfaces.UserControls;
    using Controllers;
    using Cache;
    using Controllers.Import;
    using Controllers.InstanceProductDetails;
    using Controllers.Io;
    using Controllers.LibraryDetails;
    using Controllers.Modules;
    using Controllers.ModulesIO;
    using Controllers.ProductConfiguration;
    using UserControls.ContextMenu.ProductConfigurationContextMenuExtender;
    using UserControls.ContextMenu.ProductConfigurationMapContextMenuExtender;
    using Controllers.AttributeDefinition;
    using Controllers.ImportExportOld;
    using Controllers.IoPanel;
    using Controllers.Properties;
    using Controllers.Properties.TypicalConfiguration;
    using Controllers.TypicalConfiguration;
    using Forms;
    using Helpers;
    using Helpers.AttributeDefinition;
    using Helpers.ProductConfiguration;
    using Helpers.UserControls;
    using Interfaces.ColumnHeaderButton;
    using Interfaces.Controllers.Properties.TypicalConfiguration;
    using Interfaces.Engineering;
    using Interfaces.Logon;
    using Interfaces.TypicalConfiguration;
    using Interfaces.Utils;
    using Interfaces.Utils.Menu;
    using Ninject.Modules;
    using Providers;
    using TypicalManager.Interface.BusinessLayer.Attribute;
    using TypicalManager.Interface.BusinessLayer.BusinessObject;
    using TypicalManager.Interface.PresentationLayer.Controllers;
    using TreeView;
    using UserControls;
    using UserControls.Buttons;
    using UserControls.ColumnHeaderButton;
    using UserControls.ContextMenu;
    using UserControls.CopyPaste;
    using UserControls.ProductConfigurationDetails;
    using UserControls.Dialog;
    using UserControls.ToolTip;
    using Utils;
    using Utils.Menu;
    using Components.ExpressionEditor;


    /// <summary>
    /// A Ninject module: every mapping is added inside Load, which the kernel invokes when the
    /// module is loaded into it. The class declares no fields, so the module itself keeps no state
    /// between calls.
    /// </summary>
    public class DependencyModuleTm : NinjectModule
    {
        /// <summary>
        /// The constructor does nothing, so creating the module registers nothing; the bindings
        /// exist only once the kernel has loaded the module and run Load.
        /// </summary>
        public DependencyModuleTm()
        {
        }

        /// <summary>
        /// Adds every binding to the kernel this module is loaded into; a service requested from
        /// that kernel before Load has run finds none of these mappings.
        /// </summary>
        public override void Load()
        {
            // Each Bind method only records mappings, so the order of these calls does not change
            // what is resolved later. What matters is that no service is bound twice without
            // conditions, because a request for a single instance of it would then find several
            // matching bindings and fail.
            BindControllers();
            BindImportControllers();
            BindUserControls();
            BindForms();
            BindBuilders();
            BindProviders();
            BindClientEntities();
            BindContextMenuExtender();
            BindDependencies();
            BindHelpers();
            BindTreeViews();
            BindTreeViewsVisitors();
            BindUtils();
            BindExtenders();
            BindPresenters();
        }
        
        /// <summary>
        /// Maps controller interfaces to their concrete controllers, together with a validator and
        /// the service and generator clients bound among them. Unless a line adds a scope, each
        /// request constructs a fresh object, so state kept in its fields lasts only as long as the
        /// consumer that received it holds it.
        /// </summary>
        private void BindControllers()
        {
            Bind<IProjectManufacturerController>().To<ProjectManufacturerController>();
            Bind<IProjectSpecificationsController>().To<ProjectSpecificationsController>();
            Bind<IAttributeController>().To<AttributeController>();
            Bind<IArticleController>().To<ArticleController>();
            Bind<ILinkIoController>().To<LinkIoController>();
            Bind<IValueSetValueController>().To<ValueSetValueController>();
            Bind<IValueSetViewerController>().To<ValueSetViewerController>();
            Bind<ISelectionListController>().To<SelectionListController>();
            Bind<IAllowedValuesConfigMapPopupController>().To<AllowedValuesConfigMapPopupController>();
            // Singleton scope: the kernel builds one ReferenceController on the first request and
            // hands that same object to every later consumer, so anything it stores is shared by
            // all of them.
            Bind<IReferenceController>().To<ReferenceController>().InSingletonScope();
            Bind<IArticleSettingsController>().To<ArticleSettingsController>();
            Bind<IAttributeDefinitionInformationController>().To<AttributeDefinitionInformationController>();
            Bind<IAttributeDefinitionTypeController>().To<AttributeDefinitionTypeController>();
            Bind<IAttributeDefinitionSubtypeValueController>().To<AttributeDefinitionSubtypeValueController>();
            Bind<IAttributeDefinitionSubtypeTakeOverController>().To<AttributeDefinitionSubtypeTakeOverController>();
            Bind<IAttributeDefinitionSubtypeCountController>().To<AttributeDefinitionSubtypeCountController>();
            Bind<IAttributeDefinitionSubtypeSelectionListController>().To<AttributeDefinitionSubtypeSelectionListController>();
            Bind<IAttributeDefinitionSubtypeUniqueIdentifierController>().To<AttributeDefinitionSubtypeUniqueIdentifierController>();
            Bind<IAttributeDefinitionEditWarningController>().To<AttributeDefinitionEditWarningController>();
            Bind<IAttributeDefinitionFormController>().To<AttributeDefinitionFormController>();
            Bind<IAttributeGroupsController>().To<AttributeGroupsController>();
            Bind<IFilterController>().To<FilterController>();
            Bind<IImportProjectStructureToApplicationFormController>().To<ImportProjectStructureToApplicationFormController>();
            Bind<IHardwareConfigurationController>().To<HardwareConfigurationController>();
            Bind<IArticleSyncController>().To<ArticleSyncController>();
            Bind<ITypicalVariableAttributeStatusController>().To<TypicalVariableAttributeStatusController>();
            Bind<IElectricalLocationGenerateController>().To<ElectricalLocationGenerateController>();
            Bind<IProjectSettingsCogineerController>().To<ProjectSettingsCogineerController>();
            // The validator is bound among the controllers in the same transient way, so each
            // consumer of ICogineerSettingsValidator receives its own new
            // CogineerSettingsValidator.
            Bind<ICogineerSettingsValidator>().To<CogineerSettingsValidator>();

            Bind<ICustomCapabilitySelectionController>().To<CustomCapabilitySelectionController>();

            // One FileViewerController per kernel, created on first request and then reused for
            // every consumer.
            Bind<IFileViewerController>().To<FileViewerController>().InSingletonScope();
            // ToMethod without a scope runs the lambda on every request. Each consumer therefore
            // gets whatever FileViewerService.Instance returns at that moment, not an object the
            // kernel created or cached, and the service's lifetime follows its static Instance
            // rather than Ninject.
            Bind<IFileViewerService>().ToMethod(_ => FileViewerService.Instance);
            Bind<IProjectViewController>().To<ProjectViewController>();
            Bind<ILibraryDetailAttributesController>().To<LibraryDetailAttributesController>();
            Bind<ILibraryDetailElectricalModuleController>().To<LibraryDetailElectricalModuleController>();
            Bind<ILibraryDetailLogicalModuleController>().To<LibraryDetailLogicalModuleController>();
            Bind<ILibraryDetailScadaModuleController>().To<LibraryDetailScadaModuleController>();
            Bind<ILibraryDetailIoModuleController>().To<LibraryDetailIoModuleController>();
            Bind<ILibraryDetailProductInterfaceController>().To<LibraryDetailProductInterfaceController>();
            Bind<ILibraryDetailDocumentModuleController>().To<LibraryDetailDocumentModuleController>();
            Bind<IProductDetailTreeAttributesController>().To<ProductDetailTreeAttributesController>();
            Bind<IProductDetailTreeElectricalController>().To<ProductDetailTreeElectricalController>();
            Bind<IProductDetailTreeLogicalController>().To<ProductDetailTreeLogicalController>();
            Bind<IProductDetailTreeIoController>().To<ProductDetailTreeIoController>();
            Bind<IProductDetailTreeScadaController>().To<ProductDetailTreeScadaController>();
            Bind<IProductDetailTreeProductInterfaceController>().To<ProductDetailTreeProductInterfaceController>();
            Bind<IProductDetailTreeDocumentController>().To<ProductDetailTreeDocumentController>();
            Bind<IProductLinkController>().To<ProductLinkController>();
            Bind<IProductInterfacePropertiesController>().To<ProductInterfacePropertiesController>();
            Bind<IProductInterfaceAttributePropertiesController>().To<ProductInterfaceAttributePropertiesController>();
            Bind<IAttributePropertiesController>().To<AttributePropertiesController>();
            Bind<IAttributeRelationController>().To<AttributeRelationController>();
            Bind<IModuleElectricalPropertiesController>().To<ModuleElectricalPropertiesController>();
            Bind<IEngineeringModuleIoPropertiesController>().To<EngineeringModuleIoPropertiesController>();
            Bind<IModuleLogicalPropertiesController>().To<ModuleLogicalPropertiesController>();
            Bind<IModuleIoPropertiesController>().To<ModuleIoPropertiesController>();
            Bind<IModuleScadaPropertiesController>().To<ModuleScadaPropertiesController>();
            Bind<IModuleDocumentPropertiesController>().To<ModuleDocumentPropertiesController>();
            Bind<ITypicalElectricalPropertiesController>().To<TypicalElectricalPropertiesController>();
            Bind<ITypicalLogicalPropertiesController>().To<TypicalLogicalPropertiesController>();
            Bind<ITypicalScadaPropertiesController>().To<TypicalScadaPropertiesController>();
            Bind<ITypicalDocumentPropertiesController>().To<TypicalDocumentPropertiesController>();
            Bind<ITypicalElectricalConfigurationController>().To<TypicalElectricalConfigurationController>();
            Bind<ITypicalElectricalConfigurationProjectController>().To<TypicalElectricalConfigurationProjectController>();
            Bind<ITypicalElectricalConfigurationLibraryController>().To<TypicalElectricalConfigurationLibraryController>();
            // The same generic interface is bound three times, once per closed type argument.
            // Ninject treats the ILibraryProduct, IProjectProduct and IHardwareProduct versions as
            // separate services, so the type argument a consumer asks for picks the controller and
            // the three lines do not conflict.
            Bind<IProductConfigurationBaseController<ILibraryProduct>>().To<ProductConfigurationLibraryController>();
            Bind<IProductConfigurationBaseController<IProjectProduct>>().To<ProductConfigurationProjectProductController>();
            Bind<IProductConfigurationBaseController<IHardwareProduct>>().To<ProductConfigurationHardwareProductController>();
            Bind<IProductConfigurationMapLibraryController>().To<ProductConfigurationMapLibraryController>();
            Bind<IProductConfigurationMapProjectController>().To<ProductConfigurationMapProjectController>();
            Bind<IProductConfigurationDetailsAttributeController>().To<ProductConfigurationDetailsAttributeController>();
            Bind<IProductConfigurationDetailsElectricalController>().To<ProductConfigurationDetailsElectricalController>();
            Bind<IProductConfigurationDetailsLogicalController>().To<ProductConfigurationDetailsLogicalController>();
            Bind<IProductConfigurationDetailsIoController>().To<ProductConfigurationDetailsIoController>();
            Bind<IProductConfigurationDetailsScadaController>().To<ProductConfigurationDetailsScadaController>();
            Bind<IProductConfigurationDetailsProductInterfaceController>().To<ProductConfigurationDetailsProductInterfaceController>();
            Bind<IProductConfigurationDetailsDocumentController>().To<ProductConfigurationDetailsDocumentController>();
            Bind<IAttributeExpressionEditorController>().To<AttributeExpressionEditorController>();
            Bind<ICustomExpressionEditorController>().To<CustomExpressionEditorController>();
            // ToSelf registers the concrete ProjectController class as its own service. Consumers
            // must name ProjectController directly, and the kernel still supplies its constructor
            // dependencies.
            Bind<ProjectController>().ToSelf();
            Bind<IElectricalLocationController>().To<ElectricalLocationController>();
            // One binding serves three interfaces. It has no scope, so each request for any of
            // them creates a separate ElectricalService; a consumer that takes both
            // IElectricalService and ILocationServiceClient receives two different objects, not
            // one shared instance.
            Bind<IElectricalService, IElectricalServiceClient, ILocationServiceClient>().To<Services.ElectricalService>();
            Bind<IIoPositionController>().To<IoPositionController>();
            Bind<IEngineeringProjectController>().To<EngineeringProjectController>();
            Bind<IElectricalPanelController>().To<ElectricalPanelController>();
            Bind<IIoPanelController>().To<IoPanelController>();
            Bind<IIoPanelExportController>().To<IoPanelExportController>();
            Bind<IIoPanelImportController>().To<IoPanelImportController>();
            Bind<IIoPanelConfigStatusImageController>().To<IoPanelConfigStatusImageController>();
            Bind<IDataVariableImportUpdateController>().To<DataVariableImportController>();
            Bind<IEngineeringTabViewController>().To<EngineeringTabViewController>();
            Bind<IEngineeringDataExportController>().To<EngineeringDataExportController>();
            // Each electrical tool has its own location tab controller interface: EEC One and SEE
            // Electrical here, AutoCAD next, and Cogineer a few lines below.
            Bind<IElectricalLocationTabEplanEecOneController>().To<ElectricalLocationTabEplanEecOneController>();
            Bind<IElectricalLocationTabSeeElectricalController>().To<ElectricalLocationTabSeeElectricalController>();
            Bind<IElectricalLocationTabAutoCadController>().To<ElectricalLocationTabAutoCadController>();
            Bind<IElectricalGeneratorAutoCad>().To<Services.ElectricalGeneratorAutoCadClient>();
            // The EplanP8EecOne and SeeElectrical generator interfaces both resolve to
            // ElectricalGeneratorStructureClient, while AutoCAD and Cogineer each have their own
            // client class. As with the three-interface binding above, no scope means a new client
            // for every request.
            Bind<IElectricalGeneratorEplanP8EecOne, IElectricalGeneratorSeeElectrical>().To<Services.ElectricalGeneratorStructureClient>();
            Bind<IElectricalGeneratorEplanCogineer>().To<Services.ElectricalGeneratorEplanCogineerClient>();
            Bind<IElectricalLocationTabEplanCogineerController>().To<ElectricalLocationTabEplanCogineerController>();
            Bind<ILogicalLocationController>().To<LogicalLocationController>();
            Bind<ILogicalLocationTabController>().To<LogicalLocationTabController>();
            Bind<ILogicalLocationDetailsController>().To<LogicalLocationDetailsController>();
            Bind<IScadaLocationController>().To<ScadaLocationController>();
            Bind<IScadaLocationTabController>().To<ScadaLocationTabController>();
            Bind<IScadaLocationDetailsController>().To<ScadaLocationDetailsController>();
            Bind<ILoginController>().To<LoginController>();
            // The application object and the dialog controllers are one instance each for the whole program.
            Bind<ITmClientApplicationController>().ToMethod(_ => TmClientApplicationController.Instance).InSingletonScope();
            // ToMethod combined with singleton scope runs the lambda on the first request only,
            // and the kernel caches that result. If the static Instance were replaced later, this
            // kernel would keep handing out the first object; the same holds for the bindings on
            // the lines just above and below.
            Bind<IDialogProgressController>().ToMethod(_ => Common.UI.Controller.DialogProgressController.Instance).InSingletonScope();
            Bind<IFormDialogController>().ToMethod(_ => FormDialogController.Instance).InSingletonScope();
            // Unlike the three lines above, HelpController is constructed by the kernel itself,
            // with its constructor dependencies resolved, and that one object is then cached for
            // every later request.
            Bind<IHelpController>().To<HelpController>().InSingletonScope();
            Bind<IProductController>().To<ProductController>();
            Bind<ILoginOfflineController>().To<LoginOfflineController>();
            Bind<ICreateModulesFormController>().To<CreateModulesFormController>();
            Bind<IAllowedValuesPopupController>().To<AllowedValuesPopupController>();
        }

        /// <summary>
        /// The three import and export controllers are kept apart from BindControllers but go into
        /// the same kernel during Load, so they can be injected anywhere the other controllers can.
        /// All three are transient.
        /// </summary>
        private void BindImportControllers()
        {
            Bind<IImportExportSelectionListTextValueController>().To<ImportExportSelectionListTextValueController>();
            Bind<IImportExportSelectionListNumericValueController>().To<ImportExportSelectionListNumericValueController>();
            Bind<IImportExportHardwareConfigurationController>().To<ImportExportHardwareConfigurationController>();
        }

        /// <summary>
        /// User control bindings carry no scope, so each injection creates a new control instance
        /// and two consumers never share one control.
        /// </summary>
        private void BindUserControls()
        {
            Bind<IProductConfigurationMapLibraryUC>().To<ProductConfigurationMapLibraryUC>();
            Bind<IProductConfigurationMapProjectUC>().To<ProductConfigurationMapProjectUC>();
            Bind<IReportDefinitionsUC>().To<ReportDefinitionsUC>();
        }

        /// <summary>
        /// Forms, including the offline login and licence file dialogs, are transient. Each
        /// resolution yields a new form, so one that has been closed and disposed is never handed
        /// out again by the kernel.
        /// </summary>
        private void BindForms()
        {
            Bind<IFormPresenterController>().To<FormPresenterController>();
            Bind<IProductConfigurationProjectForm>().To<ProductConfigurationProjectForm>();
            Bind<IProductConfigurationLibraryForm>().To<ProductConfigurationLibraryForm>();
            Bind<ILoginOfflineForm>().To<LoginOfflineForm>();
            Bind<ILoginOfflineCreateActivationFileForm>().To<LoginOfflineCreateActivationFileForm>();
            Bind<ILoginOfflineObtainLicenseFileForm>().To<LoginOfflineObtainLicenseFileForm>();
            Bind<ILoginOfflineImportLicenseFileForm>().To<LoginOfflineImportLicenseFileForm>();
            Bind<ILoginOfflineCreateDeActivationFileForm>().To<LoginOfflineCreateDeActivationFileForm>();
            Bind<IOpenFileDialogForm>().To<OpenFileDialogForm>();
        }

        /// <summary>
        /// Registers the builders, all transient. Each consumer gets its own builder, so whatever a
        /// builder keeps while assembling display fields, ribbon parts or tooltips is not shared
        /// between callers.
        /// </summary>
        private void BindBuilders()
        {
            Bind<IArticleDisplayFieldsBuilder>().To<ArticleDisplayFieldsBuilder>();
            Bind<ITypicalArticleDisplayFieldsBuilder>().To<TypicalArticleDisplayFieldsBuilder>();
            Bind<IAttributeDisplayFieldsBuilder>().To<AttributeDisplayFieldsBuilder>();
            Bind<IAttributeGroupsDisplayFieldsBuilder>().To<AttributeGroupsDisplayFieldsBuilder>();
            Bind<IButtonPanelBuilder>().To<ButtonPanelBuilder>();
            Bind<ICollectionValidateDisplayFieldsBuilder>().To<CollectionValidateDisplayFieldsBuilder>();
            Bind<IDashboardDisplayFieldsBuilder>().To<DashboardDisplayFieldsBuilder>();
            Bind<IDataTransferObjectsBuilder>().To<DataTransferObjectsBuilder>();
            Bind<IDocumentLocationLookUpDisplayFieldsBuilder>().To<DocumentLocationLookUpDisplayFieldsBuilder>();
            Bind<IElectricalLocationCogineerDisplayFieldsBuilder>().To<ElectricalLocationCogineerDisplayFieldsBuilder>();
            Bind<IElectricalLocationDisplayFieldsBuilder>().To<ElectricalLocationDisplayFieldsBuilder>();
            Bind<IElectricalPanelDisplayFieldsBuilder>().To<ElectricalPanelDisplayFieldsBuilder>();
            Bind<IEngineeringDataExportEecOneDisplayFieldsBuilder>().To<EngineeringDataExportEecOneDisplayFieldsBuilder>();
            Bind<IEngineeringDataExportSeeElectricalDisplayFieldsBuilder>().To<EngineeringDataExportSeeElectricalDisplayFieldsBuilder>();
            Bind<IEngineeringDataExportAutoCadDisplayFieldsBuilder>().To<EngineeringDataExportAutoCadDisplayFieldsBuilder>();
            Bind<IEngineeringDataExportCogineerDisplayFieldsBuilder>().To<EngineeringDataExportCogineerDisplayFieldsBuilder>();
            Bind<IEngineeringDisplayFieldsBuilder>().To<EngineeringDisplayFieldsBuilder>();
            Bind<IFileViewerBuilder>().To<FileViewerBuilder>();
            Bind<IFormBuilder>().To<FormBuilder>();
            Bind<IHardwareStructureDisplayFieldsBuilder>().To<HardwareStructureDisplayFieldsBuilder>();
            Bind<IInstanceProductDetailsDisplayFieldsBuilder>().To<InstanceProductDetailsDisplayFieldsBuilder>();
            Bind<ILogicalLocationTabManufacturerBuilder>().To<LogicalLocationTabManufacturerBuilder>();
            Bind<IModuleDocumentDisplayFieldsBuilder>().To<ModuleDocumentDisplayFieldsBuilder>();
            Bind<IModuleElectricalDisplayFieldsBuilder>().To<ModuleElectricalDisplayFieldsBuilder>();
            Bind<IModuleIoDisplayFieldsBuilder>().To<ModuleIoDisplayFieldsBuilder>();
            Bind<IModuleLogicalDisplayFieldsBuilder>().To<ModuleLogicalDisplayFieldsBuilder>();
            Bind<IModulePropertiesDisplayFieldsBuilder>().To<ModulePropertiesDisplayFieldsBuilder>();
            Bind<IModuleScadaDisplayFieldsBuilder>().To<ModuleScadaDisplayFieldsBuilder>();
            Bind<IProductDetailDisplayFieldsBuilder>().To<ProductDetailDisplayFieldsBuilder>();
            Bind<IProductInterfaceDisplayFieldsBuilder>().To<ProductInterfaceDisplayFieldsBuilder>();
            Bind<IProjectProductGridLookUpUcBuilder>().To<ProjectProductGridLookUpUcBuilder>();
            Bind<IProjectStructureDisplayFieldsBuilder>().To<ProjectStructureDisplayFieldsBuilder>();
            Bind<IProjectTypicalsLogicalDisplayFieldsBuilder>().To<ProjectTypicalsLogicalDisplayFieldsBuilder>();
            Bind<IProjectTypicalsScadaDisplayFieldsBuilder>().To<ProjectTypicalsScadaDisplayFieldsBuilder>();
            Bind<IScadaLocationTabManufacturerBuilder>().To<ScadaLocationTabManufacturerBuilder>();
            Bind<ISelectionListDisplayFieldsBuilder>().To<SelectionListDisplayFieldsBuilder>();
            Bind<ISelectionListValueDisplayFieldsBuilder>().To<SelectionListValueDisplayFieldsBuilder>();
            Bind<ISoftwareLocationDetailsDisplayFieldsBuilder>().To<SoftwareLocationDetailsDisplayFieldsBuilder>();
            Bind<ISoftwareLocationTabManufacturerDisplayFieldsBuilder>().To<SoftwareLocationTabManufacturerDisplayFieldsBuilder>();
            Bind<ISystemOptionsUserControlBuilder>().To<SystemOptionsUserControlBuilder>();
            Bind<ITypicalDocumentDisplayFieldsBuilder>().To<TypicalDocumentDisplayFieldsBuilder>();
            Bind<ITypicalElectricalDisplayFieldsBuilder>().To<TypicalElectricalDisplayFieldsBuilder>();
            Bind<ITypicalLogicalDisplayFieldsBuilder>().To<TypicalLogicalDisplayFieldsBuilder>();
            Bind<ITypicalScadaDisplayFieldsBuilder>().To<TypicalScadaDisplayFieldsBuilder>();
            Bind<ITypicalVariableAttributesStatusDisplayFieldBuilder>().To<TypicalVariableAttributesStatusDisplayFieldBuilder>();
            Bind<IUserControlBuilder>().To<UserControlBuilder>();
            Bind<IValueSetLookUpDisplayFieldsBuilder>().To<ValueSetLookUpDisplayFieldsBuilder>();
            Bind<IIoUnitControllerDisplayFieldsBuilder>().To<IoUnitControllerDisplayFieldsBuilder>();
            // The ribbon builders are bound one per level (page, page group, button, drop-down
            // button), so each level is a separate service that can be injected on its own.
            Bind<IRibbonPageBuilder>().To<RibbonPageBuilder>();
            Bind<IRibbonPageGroupBuilder>().To<RibbonPageGroupBuilder>();
            Bind<IRibbonButtonBuilder>().To<RibbonButtonBuilder>();
            Bind<IRibbonButtonDropDownBuilder>().To<RibbonButtonDropDownBuilder>();
            Bind<ITooltipBuilder>().To<TooltipBuilder>();
            Bind<ITooltipItemBuilder>().To<TooltipItemBuilder>();
            Bind<ILogicalTabManufacturerBuilder>().To<LogicalTabManufacturerBuilder>();
        }

        /// <summary>
        /// Providers and the Services classes for resources, page views and library product data.
        /// Each request constructs a new instance, so the kernel gives none of them a shared
        /// lifetime.
        /// </summary>
        private void BindProviders()
        {
            Bind<IValueSetDataSourceProvider>().To<ValueSetDataSourceProvider>();
            Bind<IFileDialogProvider>().To<FileDialogProvider>();
            Bind<IResourceService>().To<Services.ResourceService>();
            Bind<IPageViewManager>().To<Services.PageViewManager>();
            Bind<ILibraryProductDataService>().To<Services.LibraryProductDataService>();
        }

        /// <summary>
        /// View models for the library and project product configuration screens, plus the team
        /// work and process controllers. All are transient, so each consumer gets its own view
        /// model.
        /// </summary>
        private void BindClientEntities()
        {
            Bind<IProductConfigurationLibraryViewModel>().To<ProductConfigurationLibraryViewModel>();
            Bind<IProductConfigurationProjectViewModel>().To<ProductConfigurationProjectViewModel>();
            Bind<ITeamWorkController>().To<TeamWorkController>();
            Bind<IProcessController>().To<ProcessController>();
        }

        /// <summary>
        /// Context menu extenders. The generic IProductConfigurationContextMenuExtender is closed
        /// separately over ILibraryProduct and IProjectProduct, so library and project consumers
        /// each receive their own extender class.
        /// </summary>
        private void BindContextMenuExtender()
        {
            Bind<IProductConfigurationContextMenuExtender<ILibraryProduct>>().To<ProductConfigurationLibraryContextMenuExtender>();
            Bind<IProductConfigurationContextMenuExtender<IProjectProduct>>().To<ProductConfigurationProjectContextMenuExtender>();
            Bind<IHardwareStructureContextMenuExtender>().To<HardwareStructureStructureContextMenuExtender>();
            Bind<IProductConfigurationMapLibraryContextMenuExtender>().To<ProductConfigurationMapLibraryContextMenuExtender>();
            Bind<IProductConfigurationMapProjectContextMenuExtender>().To<ProductConfigurationMapProjectContextMenuExtender>();
            // The base interface is bound to the concrete
            // ProductConfigurationMapContextMenuExtenderBase class. A consumer asking for it gets
            // that class, not the library or project variant bound on the two lines above.
            Bind<IProductConfigurationMapContextMenuExtenderBase>().To<ProductConfigurationMapContextMenuExtenderBase>();
            Bind<IProductConfigurationDetailContextMenuExtender>().To<ProductConfigurationDetailContextMenuExtender>();
            Bind<ICopyPasteSourceInterfaceExtender>().To<CopyPasteSourceInterfaceExtender>();
            Bind<IDetailAttributeContextMenuExtender>().To<DetailAttributeContextMenuExtender>();
            Bind<IDetailAttributeButtonExtender>().To<DetailAttributeButtonExtender>();
            Bind<IFilterableContextMenuExtender>().To<FilterableContextMenuExtender>();
            Bind<IFindReferencesContextMenuExtender>().To<FindReferencesContextMenuExtender>();
            Bind<IObsoleteItemContextMenuExtender>().To<ObsoleteItemContextMenuExtender>();
            Bind<IToggleValueSetContextMenuExtender>().To<ToggleValueSetContextMenuExtender>();
            Bind<IUserRightsContextMenuExtender>().To<UserRightsContextMenuExtender>();
            Bind<ISelectionListValueContextMenuExtender>().To<SelectionListValueContextMenuExtender>();
            Bind<IHardwareConfigurationContextMenuExtender>().To<HardwareConfigurationContextMenuExtender>();
            Bind<IModuleContextMenuExtender>().To<ModuleContextMenuExtender>();
            Bind<IProjectStructureShowAttributeChainContextMenuExtender>().To<ProjectStructureShowAttributeChainContextMenuExtender>();
        }

        /// <summary>
        /// Binds the dependency bundle interfaces for product configuration and its details,
        /// transient like the rest.
        /// </summary>
        private void BindDependencies()
        {
            Bind<IProductConfigurationDependencies>().To<ProductConfigurationDependencies>();
            Bind<IProductConfigurationDetailDependencies>().To<ProductConfigurationDetailDependencies>();
        }

        /// <summary>
        /// Helpers are transient apart from the two singleton bindings at the end of this method,
        /// whose instances are shared by every consumer.
        /// </summary>
        private void BindHelpers()
        {
            Bind<IImageService>().To<ImageService>();
            Bind<IValueSetHelper>().To<ValueSetHelper>();
            Bind<IDragDropHelper>().To<DragDropHelper>();
            Bind<IDragDropArticleHelper>().To<DragDropArticleHelper>();
            Bind<IModuleIoControllerRepositoryItemHelper>().To<ModuleIoControllerRepositoryItemHelper>();
            Bind<IProductInterfacePropertiesControllerHelper>().To<ProductInterfacePropertiesControllerHelper>();
            Bind<IElectricalLocationControllerEventHelper>().To<ElectricalLocationControllerEventHelper>();
            Bind<IGridViewHelper>().To<GridViewHelper>();
            Bind<IProductConfigurationMapLibraryUCHelper>().To<ProductConfigurationMapLibraryUCHelper>();
            Bind<IAttributeDefinitionDataSourceHelper>().To<AttributeDefinitionDataSourceHelper>();
            Bind<IAttributeDefinitionTypeDtoHelper>().To<AttributeDefinitionTypeDtoHelper>();
            Bind<IProjectConfigurationHelper>().To<ProjectConfigurationHelper>();
            Bind<IConfigurationStructureHelper>().To<ConfigurationStructureHelper>();
            Bind<ISelectionListValuesHelper>().To<SelectionListValuesHelper>();
            Bind<IProductConfigurationSessionHelper>().To<ProductConfigurationSessionHelper>();
            Bind<IRowHeightCalculator>().To<RowHeightCalculator>();
            Bind<ITreeListHelper>().To<TreeListHelper>();
            Bind<IUserControlHelper>().To<UserControlHelper>();
            Bind<IAttributeMonitorPresenter>().To<AttributeMonitorPresenter>();
            // A multi-interface binding in singleton scope shares one cache. IAttributeMonitor and
            // IAttributeMonitorReader therefore resolve to the very same AttributeMonitor object,
            // and what is written through one interface can be read through the other.
            Bind<IAttributeMonitor, IAttributeMonitorReader>().To<AttributeMonitor>().InSingletonScope();
            Bind<IImportHardwareConfigurationControllerHelper>().To<ImportHardwareConfigurationControllerHelper>();
            Bind<IInstanceProductDetailsControllerHelper>().To<InstanceProductDetailsControllerHelper>();
            // EngineeringCacheManager is one instance per kernel, so every consumer works with the
            // same cache object. In transient scope each consumer would instead get a separate
            // instance.
            Bind<IEngineeringCacheManager>().To<EngineeringCacheManager>().InSingletonScope();
        }

        /// <summary>
        /// Product detail tree views, one interface per aspect (logical, electrical, attributes,
        /// IO, SCADA, product interface, document), all transient.
        /// </summary>
        private void BindTreeViews()
        {
            Bind<ITreeViewProductDetailsLogical>().To<TreeViewProductDetailsLogical>();
            Bind<ITreeViewProductDetailsElectrical>().To<TreeViewProductDetailsElectrical>();
            Bind<ITreeViewProductDetailsAttributes>().To<TreeViewProductDetailsAttributes>();
            Bind<ITreeViewProductDetailsIo>().To<TreeViewProductDetailsIo>();
            Bind<ITreeViewProductDetailsScada>().To<TreeViewProductDetailsScada>();
            Bind<ITreeViewProductDetailsProductInterface>().To<TreeViewProductDetailsProductInterface>();
            Bind<ITreeViewProductDetailsDocument>().To<TreeViewProductDetailsDocument>();
            // ITreeViewService resolves to TreeViewFactoryV2, so consumers depend only on the
            // interface and never on that class name.
            Bind<ITreeViewService>().To<TreeViewFactoryV2>();
        }

        /// <summary>
        /// Binds the generic IVisitorTreeView&lt;T&gt; once per visited element type, and the type
        /// argument selects the visitor; a request for IVisitorTreeView&lt;IModuleIo&gt;, for
        /// example, yields VisitorProductDetailModuleIo. A type argument not listed here finds no
        /// binding, and because an interface cannot be self-bound, resolution then fails.
        /// </summary>
        private void BindTreeViewsVisitors()
        {
            Bind<TreeView.Visitors.IVisitorTreeView<IAttributeBase>>().To<TreeView.Visitors.VisitorProductDetailAttributeBase>();
            Bind<TreeView.Visitors.IVisitorTreeView<IModuleElectrical>>().To<TreeView.Visitors.VisitorProductDetailElectrical>();
            Bind<TreeView.Visitors.IVisitorTreeView<IModuleLogical>>().To<TreeView.Visitors.VisitorProductDetailLogical>();
            Bind<TreeView.Visitors.IVisitorTreeView<IModuleScada>>().To<TreeView.Visitors.VisitorProductDetailScada>();
            Bind<TreeView.Visitors.IVisitorTreeView<IModuleIo>>().To<TreeView.Visitors.VisitorProductDetailModuleIo>();
            Bind<TreeView.Visitors.IVisitorTreeView<IModuleDocument>>().To<TreeView.Visitors.VisitorProductDetailDocument>();
            Bind<TreeView.Visitors.IVisitorTreeView<IValueSetPlaceHolder>>().To<TreeView.Visitors.VisitorValueSetPlaceHolder>();
            Bind<TreeView.Visitors.IVisitorTreeView<ISelectionProductInterface>>().To<TreeView.Visitors.VisitorProductDetailSelectionProductInterface>();
            Bind<TreeView.Visitors.IVisitorTreeView<ISelectionProductInterfaceAttribute>>().To<TreeView.Visitors.VisitorProductDetailSelectionProductInterfaceAttribute>();
            // Matching is on the exact type argument, so this IProduct visitor is used only for
            // IVisitorTreeView<IProduct> and never for the element types bound above.
            Bind<TreeView.Visitors.IVisitorTreeView<IProduct>>().To<TreeView.Visitors.VisitorProduct>();
        }

        /// <summary>
        /// Utility components for component creation, Cogineer typical images and Excel export, all
        /// transient.
        /// </summary>
        private void BindUtils()
        {
            Bind<IComponentCreator>().To<ComponentCreator>();
            Bind<ICogineerTypicalImageHelper>().To<CogineerTypicalImageHelper>();
            Bind<IExcelExporter>().To<ExcelExporter>();
        }

        /// <summary>
        /// Tooltip and column extenders for grids and tree lists. They are transient, so each
        /// consumer that asks for one gets its own extender.
        /// </summary>
        private void BindExtenders()
        {
            Bind<ILookUpItemValueToolTipExtender>().To<LookUpItemValueToolTipExtender>();
            Bind<IGridColumnRefreshInUseExtender>().To<GridColumnRefreshInUseExtender>();
            Bind<ITreeListColumnRefreshInUseExtender>().To<TreeListColumnRefreshInUseExtender>();
            Bind<ITreeListColumnLoadConfigExtender>().To<TreeListColumnLoadConfigExtender>();
            Bind<ITreeListColumnConfigStatusExtender>().To<TreeListColumnConfigStatusExtender>();
        }

        /// <summary>
        /// Binds the single presenter registered in this module, for team work item menus, in
        /// transient scope.
        /// </summary>
        private void BindPresenters()
        {
            Bind<ITeamWorkItemMenuPresenter>().To<TeamWorkItemMenuPresenter>();
        }
    }
}
