using System.Collections.Generic;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Declares one lookup that returns the IoStation objects of a given Panel as an IEnumerable.
    /// </summary>
    public interface IIoStationProvider
    {
        IEnumerable<Fentavex.TypicalManager.BusinessLayer.BusinessObjects.IoStation> GetAllIoStation(Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Panel panel);
    }
}
