using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Services
{
    /// <summary>
    /// The Cogineer tab's generation: for each typical group among the configurations of the selected typicals, the
    /// configurator's xml file of its selected instances (<see cref="IConfigurationProvider.BuildConfigurationText"/>),
    /// named after the group, in the output folder; the name of the last file written is returned.
    /// </summary>
    internal sealed class ElectricalGeneratorEplanCogineerClient : IElectricalGeneratorEplanCogineer
    {
        private readonly IConfigurationProvider fConfigurationProvider;

        public ElectricalGeneratorEplanCogineerClient(IConfigurationProvider configurationProvider)
        {
            fConfigurationProvider = configurationProvider;
        }

        public string Generate(string outputFolderPath, IList<ISelectionTypicalElectrical> selectedTypicals, bool isSilentGeneration)
        {
            string fileName = null;
            foreach (var group in new CogineerGeneratorHelper().GetSelectedConfigurations(selectedTypicals).Select(c => c.Typical).Distinct())
            {
                fileName = Path.Combine(outputFolderPath, group + ".xml");
                File.WriteAllText(fileName, fConfigurationProvider.BuildConfigurationText(group, selectedTypicals, false), Encoding.Unicode);
            }
            return fileName;
        }
    }
}
