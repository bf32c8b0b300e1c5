/*
 * Declares the private service container field that each service instance creates and keeps.
 */
namespace Fentavex.TypicalManager.Services
{
  internal partial class SelectionCacheProvider : ILibraryProductService
  {
    private readonly ServiceContainer serviceContainer = new ServiceContainer();
  }
}
