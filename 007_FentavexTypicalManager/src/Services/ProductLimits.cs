namespace Fentavex.TypicalManager.Services
{
  /// <summary>
  /// Both constants are private and unused inside this class.
  /// </summary>
  internal static class ProductLimits
  {
    /// <summary>
    /// The order of the project attribute groups
    /// </summary>
    private const int design = 0;

    /// <summary>
    /// The offset for the next project attribue-group
    /// </summary>
    private const int offset = 10;
  }
}
