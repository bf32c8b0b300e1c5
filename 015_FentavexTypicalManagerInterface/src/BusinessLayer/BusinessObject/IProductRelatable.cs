/*
 * Declares a single read-only link from an object to its product.
 */
namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IProductRelatable
    {
        IProduct Product { get; }
    }
}
