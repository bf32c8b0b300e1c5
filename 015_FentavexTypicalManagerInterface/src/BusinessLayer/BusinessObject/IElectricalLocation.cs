/*
 * A linked electrical location at some LocationLevel within a project, pointing to its top
 * location and listing sub-locations and electrical templates, with an attached plugin module
 * setting.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IElectricalLocation : ILocationBase, ILinked
    {
        LocationLevel Level { get; }

        IElectricalLocation TopLocation { get; }
        IProject Project { get; }
        IEnumerable<IElectricalLocation> SubLocations { get; }
        IEnumerable<ITemplateElectrical> TemplateElectricals { get; }
        /// <summary>
        /// PluginModuleSetting has no setter; SetPluginModuleSetting is the only way this contract
        /// offers to change it.
        /// </summary>
        IPluginModuleSetting PluginModuleSetting { get; }

        void SetPluginModuleSetting(IPluginModuleSetting pluginModuleSetting);
    }
}
