/*
 * Declares the private service container field that each builder instance creates and keeps.
 */
namespace Fentavex.TypicalManager.Services
{
  internal partial class GlobalIdResolver : IProductConfigurationBuilder
  {
    private readonly ServiceContainer serviceContainer = new ServiceContainer();
  }
}
