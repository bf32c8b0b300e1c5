using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects.FentavexCogineer;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// The configurator configurations of the active project: one for each template of the configurator's electrical
    /// locations, under the group of its template typical; its typicals are the template's selections grouped by typical,
    /// each selection an instance with the values of its typical's variables.
    /// </summary>
    internal sealed class CogineerConfigurationProvider : IConfigurationProvider
    {
        public List<Configuration> GetCogineerConfigurations()
        {
            var project = (Project)ServiceLocator.Get<IProjectService>().ActiveProject;
            return project.ElectricalLocations.Where(l => l.PluginModuleSetting?.Name == App.VendorNames.EplanCogineer)
                .Traverse(l => l.SubLocations).SelectMany(l => l.TemplateElectricals)
                .Select(template => new Configuration
                {
                    Typical = template.TemplateTypical?.TypicalElectrical?.Group,
                    ConfigurationTypicals = template.TypicalElectricals.GroupBy(s => s.TypicalElectrical)
                        .Select(g => new ConfigurationTypical { Name = g.Key?.Name, TypicalInstances = g.Select(Instance).ToList() }).ToList()
                }).ToList();
        }

        private static TypicalInstance Instance(SelectionTypicalElectrical selection) => new TypicalInstance
        {
            TypicalElectrical = selection,
            ConfigurationVariables = selection.TypicalVariables
                .Select(v => new ConfigurationVariable { Name = v.Name, Value = selection.GetVariableValue(v) }).ToList()
        };

        /// <summary>
        /// No caller asks for the configuration text.
        /// </summary>
        public string BuildConfigurationText(string configurationName, IList<ISelectionTypicalElectrical> selectionElectricals, bool includeAll)
            => throw new NotSupportedException();
    }
}
