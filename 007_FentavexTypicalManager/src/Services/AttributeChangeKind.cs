namespace Fentavex.TypicalManager.Services
{
  /// <summary>
  /// Attribute Monitor Dictionary key.
  /// </summary>
  internal enum AttributeChangeKind
  {
    /// <summary>
    /// Used as a dictionary key, so each kind maps to its own set of monitors.
    /// </summary>
    Add,
    Remove,
    Update,
    Link,
    Unlink,
    Validate,
    Reset,
    Refresh,
    Import,
    Export,
    Archive,
    ProductConfiguration,
  }
}
