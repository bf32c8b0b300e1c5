using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects.FentavexCogineer;
using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;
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
        /// The configurator's file of the configurations of the given typical group: each typical with its instances among
        /// the selections (all of them when <paramref name="includeAll"/>), each instance with its variables' values.
        /// </summary>
        public string BuildConfigurationText(string configurationName, IList<ISelectionTypicalElectrical> selectionElectricals, bool includeAll)
        {
            var configuration = new EplanCogineer.Configuration
            {
                Typical = configurationName,
                TypicalInstance = GetCogineerConfigurations().Where(c => c.Typical == configurationName).SelectMany(c => c.ConfigurationTypicals)
                    .Select(t => new EplanCogineer.ConfigurationTypicalInstance
                    {
                        Name = t.Name,
                        Instance = t.TypicalInstances.Where(i => includeAll || selectionElectricals.Contains(i.TypicalElectrical))
                            .Select(i => new EplanCogineer.ConfigurationTypicalInstanceInstance
                            {
                                ConfigurationVariables = i.ConfigurationVariables
                                    .Select(v => new EplanCogineer.ConfigurationTypicalInstanceInstanceConfigurationVariable { Name = v.Name, Value = v.Value }).ToArray()
                            }).ToArray()
                    }).Where(t => t.Instance.Length > 0).ToArray()
            };
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(EplanCogineer.Configuration)).Serialize(writer, configuration);
                return writer.ToString();
            }
        }
    }
}
