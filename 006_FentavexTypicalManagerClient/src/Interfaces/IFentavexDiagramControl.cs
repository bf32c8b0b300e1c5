namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// The diagram control of the configuration maps (FentavexDiagramControl).
    /// </summary>
    public interface IFentavexDiagramControl
    {
    }
}
