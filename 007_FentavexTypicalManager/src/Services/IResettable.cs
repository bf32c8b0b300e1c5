namespace Fentavex.TypicalManager.Services
{
  /// <summary>
  /// Provides a contract for project content structure
  /// </summary>
  public interface IResettable
  {
    /// <summary>
    /// Handle OnProjectInitialLoaded
    /// </summary>
    void Apply(object sender);

    /// <summary>
    /// Function calls always at start of any project load
    /// </summary>
    void Reset();
  }
}
