using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer
{
    public partial class DependencyModuleBusiness
    {
        // The services of 007/Services that callers resolve by interface.
        partial void LoadServices()
        {
            Bind<IProjectProductService>().To<ProgressService>();
            Bind<FormatService>().To<ElectricalTemplateLinker>();
            Bind<LocationService>().To<ElectricalTemplateTypeLinker>();
            Bind<IIoPanelService>().To<IoPanelService>();
            Bind<IIoChannelEditor>().To<IoTypeProjector>();
            Bind<IPanelService>().To<PanelService>();
            Bind<IProjectSettingService>().To<ProjectSettingService>();
            Bind<IManufacturerGroupService>().To<ManufacturerGroupService>();
            Bind<ILinkedEntityStrategy>().To<DocumentProjectRule>();
            Bind<ILinkedEntityStrategy>().To<InstanceModuleIoRule>();
            Bind<ILinkedEntityStrategy>().To<SelectionProductLinkRule>();
            Bind<ILinkedEntityStrategy>().To<ProjectProductRule>();
            Bind<IModuleIoProvider>().To<ProgressReportingService>();
            Bind<ITemplateProvider>().To<TypicalProgressService>();
            Bind<ITemplateTypeManager<ITemplateTypeElectrical>>().To<ElectricalTemplateTypeLinker>();
            Bind<ITemplateTypeManager<ITemplateTypeLogical>>().To<LogicalTemplateTypeLinker>();
            Bind<ITemplateTypeManager<ITemplateTypeScada>>().To<ScadaTemplateTypeLinker>();
            Bind<ITemplateTypeManager<IDocumentType>, IDocumentTypeLocationProvider>().To<DocumentTypeTemplates>();
            Bind<IFilteredTemplateProvider>().To<CompanyStandardHost>();
        }
    }
}
