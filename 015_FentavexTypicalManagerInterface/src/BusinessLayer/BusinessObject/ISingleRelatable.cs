namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    /// <summary>
    /// An object related to one value attribute.
    /// </summary>
    public interface ISingleRelatable<out T>
    {
        T ValueAttribute { get; }
    }
}
