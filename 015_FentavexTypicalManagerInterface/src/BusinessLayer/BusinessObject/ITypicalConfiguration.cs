/*
 * Placement settings of a typical: settable offsets, with read-only size, direction, stamp and
 * position-change flags; ITypicalElectrical redeclares the read-only ones with setters.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ITypicalConfiguration
    {
        double OffSetX { get; set; }
        double OffSetY { get; set; }
        double Width { get; }
        double Height { get; }
        Direction PlacementDirection { get; }
        bool Stamp { get; }
        bool AllowPositionChanges { get; }
    }
}
