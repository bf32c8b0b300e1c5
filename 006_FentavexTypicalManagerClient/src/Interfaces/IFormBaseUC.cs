namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// A user control that fills the form it is placed on.
    /// </summary>
    public interface IFormBaseUC
    {
    }
}
