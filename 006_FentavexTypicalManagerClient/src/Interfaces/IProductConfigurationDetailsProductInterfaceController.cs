using Fentavex.TypicalManager.Client.Controllers.ProducConfiguration;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IProductConfigurationDetailsProductInterfaceController : IProductConfigurationDetailsBaseController
    {
    }
}
