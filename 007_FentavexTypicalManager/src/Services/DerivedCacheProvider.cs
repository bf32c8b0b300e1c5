namespace Fentavex.TypicalManager.Services
{
  /// <summary>
  /// Implements the value factory interface; no state is held.
  /// </summary>
  internal class DerivedCacheProvider : IProductConfigurationValueFactory
  {
  }
}
