namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    /// <summary>
    /// An I/O unit that is a CPU.
    /// </summary>
    public interface IIoUnitCpu : IIoUnit
    {
    }
}
