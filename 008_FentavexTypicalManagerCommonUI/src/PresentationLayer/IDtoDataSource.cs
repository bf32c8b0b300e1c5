namespace Fentavex.TypicalManager.Interface.PresentationLayer
{
    /// <summary>
    /// Marks a row object that a grid shows in place of a business object (a wrapper over a dto).
    /// </summary>
    public interface IDtoDataSource
    {
    }
}
