/*
 * Keeps instance products by Guid and empties that table when the store is disposed.
 */
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using JetBrains.Annotations;
using System;
using System.Collections.Generic;

namespace Fentavex.TypicalManager.Services
{
	internal sealed partial class InstanceProductStore : IDisposable
    {
        [NotNull]
        private Dictionary<Guid, InstanceProduct> _cachedInstances = new Dictionary<Guid, InstanceProduct>();

        public void Dispose()
        {
            _cachedInstances.Clear();
            // The table is null afterwards, so Dispose may run only once and the store cannot be
            // used after it.
            _cachedInstances = null;
        }
    }
}
