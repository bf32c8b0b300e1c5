using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Link
{
    /// <summary>
    /// An item linked many-to-many with items of another kind; either side owns the link.
    /// </summary>
    public interface ILinkedManyToMany : ILinked, ILinkedOwner
    {
    }
}
