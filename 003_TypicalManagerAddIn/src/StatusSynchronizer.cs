/*
 * Owns one SynchronizationService created with each instance, plus a two-dimensional array of
 * StatusObject. Dispose follows the standard pattern.
 */
using System;
using Fentavex.TypicalManager.Api.Service;

namespace TypicalManager.AddIn;

internal partial class StatusSynchronizer : IDisposable
{
    private readonly SynchronizationService synchronizationService = new SynchronizationService();
    private StatusObject[,] statuses;

    public StatusSynchronizer()
    {
    }

    public void Dispose()
    {
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }
}
