namespace Fentavex.TypicalManager.Services
{
  /// <summary>
  /// Provides a contract for a project.
  /// </summary>
  public interface IDescribable
  {
    /// <summary>
    /// Gets the description.
    /// </summary>
    string GetDescription();

    /// <summary>
    /// Used for the OnProjectChanged event to check if the project has a diff monitor.
    /// </summary>
    bool IsVisible { get; }
  }
}
