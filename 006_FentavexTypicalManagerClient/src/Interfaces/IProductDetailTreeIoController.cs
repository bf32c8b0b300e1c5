/*
 * Empty interface; all members come from IProductDetailTreeBaseController unchanged.
 */
namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IProductDetailTreeIoController : IProductDetailTreeBaseController
    {
    }
}
