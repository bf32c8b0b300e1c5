/*
 * Declares spare IO for a project: an assignable IO module, its IO configurations, and a text form
 * of that configuration.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IProjectSpareIo : IFentavexOid, ILinked
    {
        string IoConfigurationAsString { get; }

        /// <summary>
        /// This is the only settable member here, so a spare IO entry can be moved to another IO
        /// module.
        /// </summary>
        IModuleIo ModuleIo { get; set; }
        IEnumerable<IProjectSpareIoConfiguration> ProjectSpareIoConfigurations { get; }
    }
}
