/*
 * Inherits IProductDetailTreeBaseController and declares no members of its own.
 */
namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IProductDetailTreeElectricalController : IProductDetailTreeBaseController
    {
    }
}
