namespace Fentavex.TypicalManager.Services
{
  /// <summary>
  /// Implements the value factory interface; no state is held.
  /// </summary>
  internal partial class DerivedCacheProvider : IProductConfigurationValueFactory
  {
  }
}
