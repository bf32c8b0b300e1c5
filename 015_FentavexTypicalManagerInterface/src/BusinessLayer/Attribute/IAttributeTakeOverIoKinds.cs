namespace Fentavex.TypicalManager.Interface.BusinessLayer.Attribute
{
    /// <summary>
    /// Take-over of an I/O attribute of a unit.
    /// </summary>
    public interface IAttributeTakeOverUnitIo : IAttributeTakeOverIo
    {
    }

    /// <summary>
    /// Take-over of an I/O attribute of a station's I/O channel.
    /// </summary>
    public interface IAttributeTakeOverStationIoChannel : IAttributeTakeOverIo
    {
    }
}
