/*
 * Declares a factory for I/O hardware. It lists the I/O module libraries, creates I/O units on a
 * station and creates I/O stations on a panel, each from a position, name, type, article number
 * and description.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    public interface IIoUnitFactory
    {
        IEnumerable<IIoModuleLibrary> GetIoModuleLibraries();

        /// <summary>
        /// Takes the station as the IIoStation interface but returns the concrete IoUnitBase class;
        /// CreateIoUnitBase below has the same parameters and return type.
        /// </summary>
        IoUnitBase CreateIoUnit(IIoStation station, int position, string name, string type, string articleNumber, string description);

        IoUnitBase CreateIoUnitBase(IIoStation station, int position, string name, string type, string articleNumber, string description);

        IoStation CreateIoStation(IPanel panel, int position,
            string name,
            string type,
            string articleNumber,
            string description);

        IoStation CreateIoStationForPanel(IPanel panel, int position, string name, string type, string articleNumber, string description);
    }
}
