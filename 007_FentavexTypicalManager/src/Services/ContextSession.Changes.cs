/*
 * Forwards the session's change tracking to the data service: checking for changes, committing and
 * cancelling, both for all changes and for isolated changes only. Dispose(true) has the data
 * service dispose the session's unit of work; with false nothing happens.
 */
using DevExpress.Xpo;

namespace Fentavex.TypicalManager.Services
{
  internal partial class ContextSession
  {
    public bool HasChanges()
    {
      return DataService.HasChanges(this);
    }

    public void CommitIsolatedChanges()
    {
      // The unit of work is cast with as, so one that isn't a NestedUnitOfWork is passed as null.
      DataService.CommitIsolatedChanges(UnitOfWork as NestedUnitOfWork, false);
    }

    public void CommitAllChanges()
    {
      DataService.CommitAll(this);
    }

    public void CancelAllChanges()
    {
      DataService.CancelAll(this);
    }

    public void CancelIsolatedChanges()
    {
      DataService.CancelIsolatedChanges(this);
    }

    /// <summary>
    /// Disposing the session disposes its unit of work.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
        DataService.DisposeUnitOfWork(this);
    }

    private void ReloadRaw<T>(T item)
    {
      Reload(item);
    }
  }
}
