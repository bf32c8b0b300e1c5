/*
 * Declares a software location within a project, with a level, a top location, sub-locations,
 * software templates and a plugin module setting.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ISoftwareLocation : ILocationBase
    {
        IProject Project { get; }
        LocationLevel Level { get; }
        ISoftwareLocation TopLocation { get; }
        IPluginModuleSetting PluginModuleSetting { get; }
        IEnumerable<ISoftwareLocation> SubLocations { get; }
        IEnumerable<ITemplateSoftware> TemplateSoftwares { get; }
        /// <summary>
        /// PluginModuleSetting is get-only, so through this contract it is changed only by this
        /// method.
        /// </summary>
        void SetPluginModuleSetting(IPluginModuleSetting pluginModuleSetting);
        /// <summary>
        /// Returns an indexable IList of software templates, unlike the TemplateSoftwares sequence.
        /// </summary>
        IList<ITemplateSoftware> GetSortedSelectedTemplateList();
    }
}
