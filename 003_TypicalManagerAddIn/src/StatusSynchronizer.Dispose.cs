/*
 * Clears the status collection only on explicit, non-finalizer disposal.
 */
namespace TypicalManager.AddIn;

internal partial class StatusSynchronizer
{
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
            statuses = null;
    }
}
