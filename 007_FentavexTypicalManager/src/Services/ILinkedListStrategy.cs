using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
  /// <summary>
  /// Provides a contract for static link option, that creates only one down link.
  /// </summary>
  internal interface ILinkedListStrategy : ILinkedListOperations
  {
    /// <summary>
    /// Gets an indication, if link option creates a single link.
    /// </summary>
    bool IsSingleLink { get; }

    /// <summary>
    /// Links a collection to an owner at a specified position.
    /// </summary>
    /// <param name="owner">An owner of link objects.</param>
    /// <param name="linkedList">The collection to link.</param>
    /// <param name="index">The position.</param>
    /// <returns>The linked objects.</returns>
    IList<ILinked> LinkAt(ILinkedOwner owner, IList<ILinked> linkedList, int index);
  }
}
