/*
 * No members here; IProductDetailTreeBaseController defines the whole contract.
 */
namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IProductDetailTreeScadaController : IProductDetailTreeBaseController
    {
    }
}
