/*
 * Declares the private service container field that each resolver instance creates and keeps.
 */
namespace Fentavex.TypicalManager.Services
{
  internal partial class ModelCacheProvider : IAttributeBaseResolver
  {
    private readonly ServiceContainer serviceContainer = new ServiceContainer();
  }
}
