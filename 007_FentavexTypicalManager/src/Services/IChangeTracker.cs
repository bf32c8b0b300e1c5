using System.Collections.Generic;

namespace Fentavex.TypicalManager.Services
{
  /// <summary>
  /// Initialize is expected before Commit or Rollback. GetPendingItems returns a set, so the same
  /// attribute appears in it at most once.
  /// </summary>
  public interface IChangeTracker
  {
    /// <summary>
    /// Get all defined empty fields
    /// </summary>
    HashSet<IProductInstanceAttribute> GetPendingItems();

    /// <summary>
    /// Set the base of the product for the project product
    /// </summary>
    void Initialize();

    /// <summary>
    /// Recalculate/merge configuration for project product
    /// </summary>
    void Commit();

    /// <summary>
    /// Recalculate/merge configuration for module
    /// </summary>
    void Rollback();
  }
}
