namespace Fentavex.TypicalManager.Services
{
  /// <summary>
  /// The numeric values are written out so they stay stable if this enum is stored.
  /// </summary>
  public enum SelectionMode
  {
    /// <summary>
    /// Used when in single mode
    /// </summary>
    Primary = 0,

    /// <summary>
    /// Used when grouping the same <see cref="Fentavex.TypicalManager.BusinessLayer.BusinessObjects.TagClasses.Tag"/>
    /// </summary>
    Secondary = 1,

    /// <summary>
    /// Used when grouping the same <see cref="Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Product"/>
    /// </summary>
    Tertiary = 2
  }
}
