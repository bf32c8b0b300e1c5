namespace Fentavex.TypicalManager.Interface.BusinessLayer.Link
{
    /// <summary>
    /// A selected product interface that can be linked to a product.
    /// </summary>
    public interface ILinkSelectionProductInterfaceToProductDto : ILinkFentavexBaseToProductDto
    {
    }
}
