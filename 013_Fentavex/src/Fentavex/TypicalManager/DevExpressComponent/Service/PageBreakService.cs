namespace Fentavex.TypicalManager.DevExpressComponent.Service
{
    /// <summary>
    /// Moves a typical's bookmark onto a new page of the document.
    /// </summary>
    public interface PageBreakService
    {
        void InsertPageBreak(object documentControl, object bookmarkControl);
    }
}
