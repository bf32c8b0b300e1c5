/*
 * Link entries between an item and a product. They carry a read-only Name, a settable Function,
 * and link and sequence data; the covariant generic form adds the typed item being linked.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Link
{
    public interface ILinkFentavexBaseToProductDto : ILinked, ISequenceNumber
    {
        string Name
        {
            get;
        }

        string Function
        { get; set; }
    }

    public interface ILinkFentavexBaseToProductDto<out T> : ILinkFentavexBaseToProductDto
        where T : IFentavexBase, ILinked
    {
        T ItemToLink
        {
            get;
        }
    }
}
