using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
  /// <summary>
  /// Provides a contract for a Link option object.
  /// </summary>
  public interface ILinkedEntityStrategy : ILinkStrategy
  {

    /// <summary>
    /// Determines whether a customer can link a specified object.
    /// </summary>
    /// <param name="owner">The owner of linked objects.</param>
    /// <param name="linked">The linked object.</param>
    /// <returns>True, if can link; otherwise false.</returns>
    bool CanLink(ILinkedOwner owner, ILinked linked);

    /// <summary>
    /// Gets a customer for a specified link object.
    /// </summary>
    /// <param name="owner">An owner of linked objects.</param>
    /// <param name="linked">An object to link.</param>
    /// <returns>Effected customer.</returns>
    ILinked Link(ILinkedOwner owner, ILinked linked);

    /// <summary>
    /// Gets a linked object for specified owner and linked object.
    /// </summary>
    /// <param name="owner">An object owning the collection of linked objects.</param>
    /// <param name="linked">An object that is intended to be linked to owner object.</param>
    /// <returns>New linked object.</returns>
    ILinked Unlink(ILinkedOwner owner, ILinked linked);

    /// <summary>
    /// Gets linked.
    /// </summary>
    /// <param name="owner">The owner of link.</param>
    /// <param name="linked">The linked.</param>
    /// <returns>Linked</returns>
    ILinked MoveLink(ILinkedOwner owner, ILinked linked);

    /// <summary>
    /// Gets a description of the link between an owner and a linked object.
    /// </summary>
    /// <param name="owner">The owner of link.</param>
    /// <param name="linked">The linked.</param>
    /// <returns>The description.</returns>
    string GetLinkDescription(ILinkedOwner owner, ILinked linked);
  }
}
