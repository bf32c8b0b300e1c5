namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    /// <summary>
    /// A software typical of the SCADA discipline.
    /// </summary>
    public interface ITypicalScada : ITypicalSoftware
    {
    }
}
