/*
 * Adds no members to IProductDetailTreeBaseController; it differs only by name.
 */
namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IProductDetailTreeDocumentController : IProductDetailTreeBaseController
    {
    }
}
