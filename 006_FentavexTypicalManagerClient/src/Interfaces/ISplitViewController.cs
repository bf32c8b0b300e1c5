namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// Controller of a screen split into a left grid and a right view.
    /// </summary>
    public interface ISplitViewController
    {
    }
}
