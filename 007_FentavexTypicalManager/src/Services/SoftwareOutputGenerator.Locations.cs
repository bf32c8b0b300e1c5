using System.Collections.Generic;
using System.Text;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services {
    internal partial class SoftwareOutputGenerator {
        /// <summary>
        /// Adds the location level of every software location, with the plugin's definition id as its Guid level.
        /// </summary>
        private void InitializeSoftwareLocations(IList<ISoftwareLocation> locations, IPluginModuleSetting plugin) {
            foreach (var location in locations)
                this.swLocationVarPropDic[location] = new Dictionary<System.Guid, Dictionary<ITemplateSoftware, Dictionary<string, StringBuilder>>> {
                    [plugin.DefinitionId] = new Dictionary<ITemplateSoftware, Dictionary<string, StringBuilder>>()
                };
        }
    }
}
