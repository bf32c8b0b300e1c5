using Fentavex.TypicalManager.Interface.BusinessLayer.Link;

namespace Fentavex.TypicalManager.Services
{
  /// <summary>
  /// Provides a contract for link options for UI.
  /// </summary>
  public interface ILinkStrategy
  {
    /// <summary>
    /// Returns name of link option.
    /// </summary>
    /// <returns>Name of link option.</returns>
    string GetLinkCaption();

    /// <summary>
    /// Gets a link option.
    /// </summary>
    ILinkStrategyOption LinkOption { get; }

    /// <summary>
    /// Gets an indication, if link option supports whole collection.
    /// </summary>
    bool IsLinkRequired { get; }

  }
}
