namespace Fentavex.TypicalManager.Interface.BusinessLayer.Enum
{
    /// <summary>
    /// Below is 0, so an unset position inserts below.
    /// </summary>
    public enum InsertPosition
    {
        Below = 0,
        AsChild = 1,
        // The name the document designer uses.
        After = Below,
        // The names the product tree uses.
        Sibling = Below, Child = AsChild, Within = AsChild
    }
}
