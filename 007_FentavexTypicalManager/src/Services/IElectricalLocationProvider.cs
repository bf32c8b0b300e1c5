/*
 * Declares queries for a project's electrical locations, split into primary, secondary, a plain
 * set and an all set. It also provides the list of electrical location levels, which takes no
 * project.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services;

public interface IElectricalLocationProvider
{
    IEnumerable<ElectricalLocation> GetElectricalLocations(IProject project);
    IEnumerable<ElectricalLocation> GetPrimaryElectricalLocations(IProject project);
    IEnumerable<ElectricalLocation> GetSecondaryElectricalLocations(IProject project);
    IEnumerable<ElectricalLocation> GetAllElectricalLocations(IProject project);
    IEnumerable<LocationLevelElectrical> GetElectricalLocationLevels();
}
