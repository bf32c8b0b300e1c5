using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Link
{
    /// <summary>
    /// An item linked many-to-many with items of another kind.
    /// </summary>
    public interface ILinkedManyToMany : ILinked
    {
    }
}
