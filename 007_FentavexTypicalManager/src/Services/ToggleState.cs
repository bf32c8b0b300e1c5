namespace Fentavex.TypicalManager.Services
{
  /// <summary>
  /// No explicit values are given, so Disabled is 0 and the default.
  /// </summary>
  public enum ToggleState
  {
    /// <summary>
    /// A non-blocking setting
    /// </summary>
    Disabled,

    /// <summary>
    /// A blocking setting
    /// </summary>
    Enabled,
    CollectionLoad,
    Copy,
    CreateCopy,
    Derive,
    Full,
    Off,
  }
}
