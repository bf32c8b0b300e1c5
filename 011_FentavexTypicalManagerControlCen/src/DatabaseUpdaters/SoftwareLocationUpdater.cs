/*
 * Assigns plugin module settings to the software sub-locations of a company standard, one project
 * at a time. Each project's sub-locations are split into a logical group and a SCADA group. Each
 * group picks one selection typical, from its template softwares or else from the project's
 * product modules, and its locations get the plugin setting with that typical's name. With no
 * typical, the project's software locations are unlinked instead.
 */
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters;

public partial class SoftwareLocationUpdater
{
    public SoftwareLocationUpdater(IPluginModuleSettingService pluginModuleSettingService, ILinkerService linkService)
    {
        PluginModuleSettingsLogical = [];
        PluginModuleSettingsScada = [];
        PluginModuleSettingService = pluginModuleSettingService;
        LinkerService = linkService;
    }

    private ILinkerService LinkerService { get; }
    /// <summary>
    /// These lists are filled on first use by SetLocationPluginModuleSetting and reused across
    /// projects for the life of this instance.
    /// </summary>
    private List<IPluginModuleSetting> PluginModuleSettingsLogical { get; }
    private List<IPluginModuleSetting> PluginModuleSettingsScada { get; }

    public void UpdateSoftwareLocationPerPlugin(ICompanyStandard companyStandard)
    {
        foreach (var project in companyStandard.Projects)
        {
            // Sub-locations of all the project's software locations are flattened, and the logical
            // group is handled before the SCADA group.
            var locations = project.SoftwareLocations.SelectMany(x => x.SubLocations).ToList();
            
            UpdateSoftwareLocationPerPlugin(locations.OfType<ILogicalLocation>(), project);

            UpdateSoftwareLocationPerPlugin(locations.OfType<IScadaLocation>(), project);
        }
    }

    /// <summary>
    /// All locations are expected to be of one kind, because the first one decides which modules
    /// and which settings list are used.
    /// </summary>
    private void UpdateSoftwareLocationPerPlugin(IEnumerable<ISoftwareLocation> locations,
        IProject project)
    {
        var locationsToUpdate = locations.ToList();

        // An empty group returns at once, so it never reaches the unlink step.
        if (locationsToUpdate.IsNullOrEmpty()) return;

        var templateSoftwares = locationsToUpdate
            .SelectMany(location => location.TemplateSoftwares) // Flatten to TemplateSoftwares
            .ToList();

        // The first typical software of any template wins, and the first non-null template typical
        // is used only if there is none. With templates A (no typical softwares) and B (typical
        // softwares t1, t2), t1 is chosen.
        var typical = templateSoftwares
            .SelectMany(template => template.TypicalSoftwares)
            .FirstOrDefault() ?? templateSoftwares.Select(template => template.TemplateTypical)
            .FirstOrDefault(templateTypical => templateTypical != null);

        if (typical == null)
        {
            // As a fallback, the first selection typical of the matching module kind is taken,
            // from the project's products that are not null.
            switch (locationsToUpdate.First())
            {
                case ILogicalLocation:
                    typical = project.ProjectProducts
                        .Where(projectProduct => projectProduct.Product != null)
                        .SelectMany(projectProduct => projectProduct.Product.ModuleLogicals)
                        .SelectMany(module => module.SelectionTypicalLogicals)
                        .FirstOrDefault();
                    break;
                
                case IScadaLocation:
                    typical = project.ProjectProducts
                        .Where(projectProduct => projectProduct.Product != null)
                        .SelectMany(projectProduct => projectProduct.Product.ModuleScadas)
                        .SelectMany(module => module.SelectionTypicalScadas)
                        .FirstOrDefault();
                    break;
            }
        }

        if (typical == null)
        {
            // Every software location of the project is unlinked, not only this group's, and the
            // loop runs over a ToList copy.
            foreach (var softwareLocation in project.SoftwareLocations.ToList())
            {
                LinkerService.UnLink(project, (ILinked)softwareLocation);
            }
            
            return;
        }

        SetLocationPluginModuleSetting(locationsToUpdate, typical);
    }

    private void SetLocationPluginModuleSetting(List<ISoftwareLocation> locations,
        ISelectionTypicalSoftware typical)
    {
        switch (locations.First())
        {
            case ILogicalLocation:
                // Settings are loaded only while the list is empty, so a single load serves later
                // projects, and an empty load is tried again on the next call.
                if (PluginModuleSettingsLogical.IsNullOrEmpty())
                {
                    PluginModuleSettingsLogical.AddRange(PluginModuleSettingService.LoadLogicalSoftware());
                }

                foreach (var location in locations)
                {
                    // Single needs exactly one setting with the typical's plugin name. Zero or
                    // duplicate matches throw, and any earlier locations in the group stay set.
                    location.SetPluginModuleSetting(
                        PluginModuleSettingsLogical.Single(plugin => plugin.Name ==
                                                                     typical.TypicalSoftware.PluginModuleSetting
                                                                         .Name));
                }

                break;

            case IScadaLocation:
                if (PluginModuleSettingsScada.IsNullOrEmpty())
                {
                    PluginModuleSettingsScada.AddRange(PluginModuleSettingService.LoadScadaSoftware());
                }

                foreach (var location in locations)
                {
                    location.SetPluginModuleSetting(
                        PluginModuleSettingsScada.Single(plugin => plugin.Name ==
                                                                   typical.TypicalSoftware.PluginModuleSetting
                                                                       .Name));
                }

                break;
        }
    }
}
