using DevExpress.Xpo;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
  /// <summary>
  /// Provides a contract for static link option.
  /// </summary>
  internal interface ILinkedCollectionStrategy : ILinkedListOperations
  {
    /// <summary>
    /// Gets an object to link for an owner.
    /// </summary>
    /// <param name="owner">An owner of these link objects.</param>
    /// <returns>An object to link.</returns>
    XPBaseCollection GetLinkedCollection(ILinkedOwner owner);
  }
}
