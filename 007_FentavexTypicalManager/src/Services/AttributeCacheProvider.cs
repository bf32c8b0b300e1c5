/*
 * Declares the private service container field that each resolver instance creates and keeps for
 * itself.
 */
namespace Fentavex.TypicalManager.Services
{
  internal partial class AttributeCacheProvider : IAttributeRelationResolver
  {
    private readonly ServiceContainer serviceContainer = new ServiceContainer();
  }
}
