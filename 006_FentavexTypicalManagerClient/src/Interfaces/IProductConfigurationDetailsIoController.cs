/*
 * Declares nothing itself; all members come from IProductConfigurationDetailsBaseController.
 */
using Fentavex.TypicalManager.Client.Controllers.ProductConfiguration;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IProductConfigurationDetailsIoController : IProductConfigurationDetailsBaseController
    {
    }
}
