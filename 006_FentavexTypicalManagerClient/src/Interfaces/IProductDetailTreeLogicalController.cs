/*
 * Declares nothing beyond IProductDetailTreeBaseController, which supplies every member.
 */
namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IProductDetailTreeLogicalController : IProductDetailTreeBaseController
    {
    }
}
