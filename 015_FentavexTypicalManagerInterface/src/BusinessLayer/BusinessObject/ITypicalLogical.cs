namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    /// <summary>
    /// A software typical of the logical (PLC/DCS) discipline.
    /// </summary>
    public interface ITypicalLogical : ITypicalSoftware
    {
    }
}
