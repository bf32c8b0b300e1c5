namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// The electrical location tab of one drawing tool.
    /// </summary>
    public interface IElectricalLocationTabAutoCadController : IElectricalLocationTabBaseController
    {
    }
}
