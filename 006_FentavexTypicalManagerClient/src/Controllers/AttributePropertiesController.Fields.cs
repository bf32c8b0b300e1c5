/*
 * Adds the controller's allowed look-up service field, which is not readonly.
 */
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Controllers
{
  internal partial class AttributePropertiesController
  {
    private IAllowedLookUpService fAllowedLookUpService;
  }
}
