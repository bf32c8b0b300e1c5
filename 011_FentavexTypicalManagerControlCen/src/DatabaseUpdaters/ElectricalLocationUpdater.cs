/*
 * For each project in a company standard that has electrical sub-locations, picks one selection
 * typical electrical and gives all those sub-locations the plugin module setting that matches its
 * name. A project with sub-locations but no typical electrical anywhere has all its electrical
 * locations unlinked from it. Plugin settings are read from the service on first use and kept in a
 * list for the lifetime of the updater.
 */
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters
{
    public partial class ElectricalLocationUpdater
    {
        public ElectricalLocationUpdater(IPluginModuleSettingService pluginModuleSettingService, ILinkerService linkService)
        {
            PluginModuleSettings = new List<IPluginModuleSetting>();

            PluginModuleSettingService = pluginModuleSettingService ?? throw new System.ArgumentNullException(nameof(pluginModuleSettingService));
            LinkerService = linkService ?? throw new System.ArgumentNullException(nameof(linkService));
        }

        private ILinkerService LinkerService { get; }
        private List<IPluginModuleSetting> PluginModuleSettings { get; }

        public void UpdateElectricalLocationPerPlugin(ICompanyStandard companyStandard)
        {
            foreach (var project in companyStandard.Projects)
            {
                // Only the sub-locations of the project's electrical locations are collected. A
                // project with none is skipped and keeps its locations.
                var electricalLocations = project.ElectricalLocations.SelectMany(x => x.SubLocations).ToList();
                if (!electricalLocations.Any())
                {
                    continue;
                }

                var templateElectricals = electricalLocations.SelectMany(location => location.TemplateElectricals).ToList();
                // Search order: the first typical electrical of any template, then the first
                // non-null template typical, then the first selection typical of an electrical
                // module on a project product that has a product.
                var typicalElectrical = templateElectricals
                                            .SelectMany(template => template.TypicalElectricals).FirstOrDefault()
                                        ?? templateElectricals.Select(template => template.TemplateTypical)
                                            .FirstOrDefault(templateTypical => templateTypical != null)
                                        ?? project.ProjectProducts.WhereNotNull(projectProduct => projectProduct)
                                            .Where(projectProduct => projectProduct.Product != null)
                                            .SelectMany(projectProduct => projectProduct.Product.ModuleElectricals)
                                            .SelectMany(module => module.SelectionTypicalElectricals).FirstOrDefault();

                if (typicalElectrical != null)
                {
                    SetLocationPluginModuleSetting(electricalLocations, typicalElectrical);
                    continue;
                }

                // Copied to a list so the loop does not enumerate the collection that UnLink may
                // change.
                foreach (var electricalLocation in project.ElectricalLocations.ToList())
                {
                    LinkerService.UnLink(project, (ILinked)electricalLocation);
                }
            }
        }

        private void SetLocationPluginModuleSetting(IEnumerable<IElectricalLocation> locations, ISelectionTypicalElectrical typical)
        {
            // The cache is filled only while empty, so if the service returns no plugins it is
            // asked again on the next call.
            if (!PluginModuleSettings.Any())
            {
                PluginModuleSettings.AddRange(PluginModuleSettingService.GetAllPlugins());
            }

            foreach (var location in locations)
            {
                // Single throws unless exactly one cached plugin has the typical's setting name. A
                // null typical electrical or setting also throws here.
                location.SetPluginModuleSetting(PluginModuleSettings.Single(plugin => plugin.Name == typical.TypicalElectrical.PluginModuleSetting.Name));
            }
        }
    }
}
