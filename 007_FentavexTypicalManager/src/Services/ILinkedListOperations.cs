using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
  /// <summary>
  /// Provides a contract for static link option.
  /// </summary>
  internal interface ILinkedListOperations : ILinkedEntityStrategy
  {
    /// <summary>
    /// Determines whether a customer can link a specified collection (needed only in case of UI, when it is not one linked object in the list).
    /// </summary>
    /// <param name="owner">The owner of linked objects.</param>
    /// <param name="linkedList">The linked collection.</param>
    /// <returns>True, if can link; otherwise false.</returns>
    bool CanLinkAll(ILinkedOwner owner, IList<ILinked> linkedList);

    /// <summary>
    /// Gets link effected customers for a specified collection of linked objects.
    /// </summary>
    /// <param name="owner">The owner of linked objects.</param>
    /// <param name="linkedList">The collection to link.</param>
    /// <returns>Affected customers.</returns>
    IList<ILinked> LinkAll(ILinkedOwner owner, IList<ILinked> linkedList);

    /// <summary>
    /// Recognizes customers for specified owner and list of linked objects.
    /// </summary>
    /// <param name="owner">Object to that the collection is to be linked.</param>
    /// <param name="linkedList">Collection that is to be linked to owner.</param>
    /// <returns>Collection of customers of linked objects.</returns>
    IList<ILinked> UnlinkAll(ILinkedOwner owner, IList<ILinked> linkedList);

    /// <summary>
    /// Recognizes customers for specified owner and list of linked objects.
    /// </summary>
    /// <param name="owner">Object to that the collection is to be linked.</param>
    /// <param name="linkedList">Collection that is to be linked to owner.</param>
    /// <returns>Collection of customers of linked objects.</returns>
    IList<ILinked> ReplaceAll(ILinkedOwner owner, IList<ILinked> linkedList);
  }
}
