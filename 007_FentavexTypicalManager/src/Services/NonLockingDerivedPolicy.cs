/*
 * Data-access policy whose ISessionDataAccess.IsAvailable reports false on every read, visible
 * only through the interface.
 */
namespace Fentavex.TypicalManager.Services
{
  internal sealed partial class NonLockingDerivedPolicy : ISessionDataAccess
  {
    public NonLockingDerivedPolicy()
    {
    }

    bool ISessionDataAccess.IsAvailable
    {
      get
      {
        return false;
      }
    }
  }
}
