namespace Fentavex.TypicalManager.Services
{
  /// <summary>
  /// Implements the element factory interface; no state is held.
  /// </summary>
  internal partial class RelationCacheProvider : IProductConfigurationElementFactory
  {
  }
}
