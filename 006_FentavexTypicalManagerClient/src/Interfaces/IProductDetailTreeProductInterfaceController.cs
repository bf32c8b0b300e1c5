/*
 * IProductDetailTreeBaseController under another type name, with no added members.
 */
namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IProductDetailTreeProductInterfaceController : IProductDetailTreeBaseController
    {
    }
}
