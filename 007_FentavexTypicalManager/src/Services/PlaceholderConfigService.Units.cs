/*
 * Creates I/O stations under a panel and I/O units under a station, each in its parent's session
 * and marked enabled. It also lists the libraries' enabled root entries. Both unit kinds go
 * through Describe, which fills the same descriptive fields; stations fill them inline and take
 * the position unchanged.
 */
using System.Collections.Generic;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// New I/O stations in a panel and I/O units in a station, at the position given.
    /// </summary>
    internal sealed partial class PlaceholderConfigService
    {
        /// <summary>
        /// The enabled root I/O stations and units of the libraries.
        /// </summary>
        public IEnumerable<IIoModuleLibrary> GetIoModuleLibraries()
        {
            // InTransaction makes the criteria also see objects not yet committed in the unit of
            // work, so newly created library entries are listed.
            return new XPCollection<IoModuleLibrary>(PersistentCriteriaEvaluationBehavior.InTransaction, SessionUnitOfWork, CriteriaOperator.Parse("IsRoot = true And Enabled = true"));
        }

        public IoUnitBase CreateIoUnit(IIoStation station, int position, string name, string type, string articleNumber, string description)
        {
            // The cast requires the station to be an IoStation, and the unit is created in that
            // station's session.
            var ioStation = (IoStation)station;
            return Describe(new IoUnit(ioStation.Session), ioStation, position, name, type, articleNumber, description);
        }

        /// <summary>
        /// A unit that carries no channels of its own.
        /// </summary>
        public IoUnitBase CreateIoUnitBase(IIoStation station, int position, string name, string type, string articleNumber, string description)
        {
            var ioStation = (IoStation)station;
            // Same fields as CreateIoUnit, but the object is an IoUnitUtility.
            return Describe(new IoUnitUtility(ioStation.Session), ioStation, position, name, type, articleNumber, description);
        }

        public IoStation CreateIoStation(IPanel panel, int position, string name, string type, string articleNumber, string description)
        {
            var ioPanel = (Panel)panel;
            // The type is stored as Group and the article number as Coding; unlike units, the
            // position is kept as given.
            var station = new IoStation(ioPanel.Session) { Name = name, Description = description, Group = type, Coding = articleNumber, Position = position, Enabled = true };
            station.Panel = ioPanel;
            return station;
        }

        public IoStation CreateIoStationForPanel(IPanel panel, int position, string name, string type, string articleNumber, string description)
        {
            var station = CreateIoStation(panel, position, name, type, articleNumber, description);
            // Guarantees at least one slot: 0 becomes 1, and 8 stays 8.
            station.NumberOfSlots = System.Math.Max(station.NumberOfSlots, 1);
            return station;
        }

        private static IoUnitBase Describe(IoUnitBase unit, IoStation station, int position, string name, string type, string articleNumber, string description)
        {
            unit.Name = name;
            unit.Description = description;
            unit.Group = type;
            unit.Coding = articleNumber;
            unit.Enabled = true;
            // Positions are one-based and sequence numbers zero-based, so position 3 gives
            // sequence number 2.
            unit.SetSequenceNumber(position - 1);
            unit.IoStation = station;
            return unit;
        }
    }
}
