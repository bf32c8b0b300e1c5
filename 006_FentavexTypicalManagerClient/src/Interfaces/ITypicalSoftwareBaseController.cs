namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// Controller of the logical or Scada typicals of the library.
    /// </summary>
    public interface ITypicalSoftwareBaseController<T>
    {
    }
}
