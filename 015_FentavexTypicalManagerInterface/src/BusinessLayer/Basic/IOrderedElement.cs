namespace Fentavex.TypicalManager.Interface.BusinessLayer.Basic
{
    /// <summary>
    /// An element that keeps its place in a list by its sequence number.
    /// </summary>
    public interface IOrderedElement
    {
        int SequenceNumber { get; set; }
    }
}
