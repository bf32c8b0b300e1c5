using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// The electrical locations of a project, as each electrical drawing tool shows them.
    /// </summary>
    public interface IElectricalLocationService
    {
        IEnumerable<ElectricalLocation> GetElectricalConfigByProject(IProject project);

        IEnumerable<ElectricalLocation> GetAutoCADElectricalLocations(IProject project);

        IEnumerable<ElectricalLocation> GetEecOneElectricalLocations(IProject project);

        IEnumerable<ElectricalLocation> GetSeeElectricalElectricalLocations(IProject project);
    }
}
