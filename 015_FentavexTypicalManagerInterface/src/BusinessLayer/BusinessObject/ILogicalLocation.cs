namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    /// <summary>
    /// A software location of the logical (control) kind; the other kind is IScadaLocation.
    /// </summary>
    public interface ILogicalLocation : ISoftwareLocation
    {
    }
}
