using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Services
{
    /// <summary>
    /// The electrical location screen's data: the active standard's electrical templates and typicals (all, or those of
    /// one drawing tool, known by its plug-in's name), the active project's typicals, the drawing tools the licence
    /// enables, and the location levels.
    /// </summary>
    internal sealed class ElectricalService : IElectricalService, IElectricalServiceClient, ILocationServiceClient
    {
        private static readonly string[] ElectricalModules = { App.VendorNames.SeeElectricalName, App.VendorNames.AutoCadName, App.VendorNames.EplanP8EecOne, App.VendorNames.EplanCogineer };

        private readonly IProjectService fProjectService;
        private readonly ICompanyStandardRepository fCompanyStandard;
        private readonly IPluginModuleSettingService fPluginModuleSetting;
        private readonly IElectricalLocationProvider fLocationProvider;

        public ElectricalService(IProjectService projectService, ICompanyStandardRepository companyStandard, IPluginModuleSettingService pluginModuleSetting, IElectricalLocationProvider locationProvider)
        {
            fProjectService = projectService;
            fCompanyStandard = companyStandard;
            fPluginModuleSetting = pluginModuleSetting;
            fLocationProvider = locationProvider;
        }

        // A template belongs to the drawing tool of its template typical; one without such a plug-in belongs to none.
        private IEnumerable<ITemplateElectrical> Templates(string pluginName)
            => fCompanyStandard.Get.Modules.OfType<TemplateElectrical>().Where(t => t.TemplateTypical?.TypicalElectrical?.PluginModuleSetting?.Name == pluginName).ToList();

        private IEnumerable<ModuleElectrical> ProjectModules => ((Project)fProjectService.ActiveProject).Modules.OfType<ModuleElectrical>();

        public IEnumerable<ITemplateElectrical> GetLibraryElectricalTemplates() => Templates(null);

        public IEnumerable<ITemplateElectrical> GetTemplateElectricalAutoCad() => Templates(App.VendorNames.AutoCadName);

        public IEnumerable<ITemplateElectrical> GetElectricalTemplatesEplanCogineer() => Templates(App.VendorNames.EplanCogineer);

        public IEnumerable<ITemplateElectrical> GetLibraryElectricalTemplatesOfEplanEecOneGenerator() => Templates(App.VendorNames.EplanP8EecOne);

        public IEnumerable<ITemplateElectrical> GetLibraryElectricalTemplatesOfSeeElectricalGenerator() => Templates(App.VendorNames.SeeElectricalName);

        public IEnumerable<ISelectionTypicalElectrical> GetProjectTypicals(string manufacturer) => GetAllSelectionTypicalElectricals(manufacturer);

        public IList<ISelectionTypicalElectrical> GetAllSelectionTypicalElectricals(string pluginName)
            => ProjectModules.SelectMany(m => m.SelectionTypicalElectricals).Where(s => s.TypicalElectrical?.PluginModuleSetting?.Name == pluginName).Cast<ISelectionTypicalElectrical>().ToList();

        public IEnumerable<ITypicalElectrical> GetTypicalsByPluginName(string pluginName)
            => fCompanyStandard.Get.TypicalBases.OfType<TypicalElectrical>().Where(t => t.PluginModuleSetting?.Name == pluginName).ToList();

        public void LockedItems(IList<IFentavexBase> items) => SetLocked(items, true);

        public void UnLockedItems(IList<IFentavexBase> items) => SetLocked(items, false);

        // Of the location tree's items only the pages (templates) keep a lock state.
        private static void SetLocked(IEnumerable<IFentavexBase> items, bool locked)
        {
            foreach (var template in items.OfType<ITemplateElectrical>())
                template.IsLocked = locked;
        }

        /// <summary>
        /// Each electrical drawing tool by name, enabled when the licence permits its plug-in's module.
        /// </summary>
        public IDictionary<string, bool> GetSystemElectricalModulesEnabledState()
        {
            var active = fPluginModuleSetting.GetActivePlugins(ModulePermission.Electrical).Select(p => p.Name).ToList();
            return ElectricalModules.ToDictionary(name => name, active.Contains);
        }

        /// <summary>
        /// No file tells which typicals are SEE Electrical's standard ones, so none is added.
        /// </summary>
        public void AddSeeElectricalStandardTypicalsDuringFirstOpen()
        {
        }

        public IEnumerable<IEntityBase> GetIosOfProjectTypicals()
            => ProjectModules.Where(m => m.SelectionTypicalElectricals.Any() && m.ModuleIo != null).Select(m => m.ModuleIo).ToList();

        public IEnumerable<LocationLevelDto> GetLocationLevelsView() => fLocationProvider.GetElectricalLocationLevels();
    }
}
